/*
 * Supplies the interface texts for three windows of a language editor, and defines a row item type
 * that wraps one element of a language XML document. The texts live in three static string arrays.
 * Each array is indexed by its own group of integer constants. Each is built lazily on first read
 * for the current two-letter language code: German for "de" and English for every other code.
 * Assigning a new code drops all three cached arrays, so the next read of each one rebuilds it.
 * TDLanguageRowItem holds a row's kind, name, letter and XmlElement, reads and writes the
 * element's "Auto" attribute, and counts the child elements below it and how many of the deepest
 * ones have no "String" text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Globalization;
using Microsoft.Win32;

namespace TDLanguageWriter
{
    /// <summary>
    /// Static text tables. Each public constant is an index into exactly one of the three arrays,
    /// and the numbering restarts at 0 for each array. A constant from one group used on another
    /// group's array therefore reads an unrelated text, or runs past the end of the shorter arrays
    /// and throws IndexOutOfRangeException.
    /// </summary>
    public class TDLanguageWriterLanguage
    {
        /// <summary>
        /// Indices into LanguageWriterWindowText, numbered 0 through 45 without gaps. The array
        /// built for them has 50 slots.
        /// </summary>
        public const int LanguageWriterWindowTitel = 0;
        public const int LanguageWriterWindowToolLanguage = 1;
        public const int LanguageWriterWindowToolTipLanguage = 2;
        public const int LanguageWriterWindowToolTipInstall = 3;
        public const int LanguageWriterWindowToolTipCopy = 4;
        public const int LanguageWriterWindowToolTipInsert = 5;
        public const int LanguageWriterWindowToolTipCopyText = 6;
        public const int LanguageWriterWindowToolTipInsertText = 7;
        public const int LanguageWriterWindowToolTipDelete = 8;
        public const int LanguageWriterWindowToolTipRemove = 9;
        public const int LanguageWriterWindowToolReference = 10;
        public const int LanguageWriterWindowToolTipReference = 11;
        public const int LanguageWriterWindowToolTipReferenceOpen = 12;
        public const int LanguageWriterWindowToolTipReferenceDisplay = 13;
        public const int LanguageWriterWindowToolLibrary = 14;
        public const int LanguageWriterWindowToolTipLibrary = 15;
        public const int LanguageWriterWindowToolModule = 16;
        public const int LanguageWriterWindowToolTipModule = 17;
        public const int LanguageWriterWindowToolTipValue = 18;
        public const int LanguageWriterWindowToolTipValueOpen = 19;
        public const int LanguageWriterWindowToolTipValueSaveAs = 20;
        public const int LanguageWriterWindowToolTipValueSave = 21;
        public const int LanguageWriterWindowToolTipValueSetting = 22;
        public const int LanguageWriterWindowToolTipValueDelete = 23;
        public const int LanguageWriterWindowColumnName = 24;
        public const int LanguageWriterWindowColumnContent = 25;
        public const int LanguageWriterWindowColumnFile = 26;
        public const int LanguageWriterWindowColumnAuto = 27;
        public const int LanguageWriterWindowMessageContentOverride = 28;
        public const int LanguageWriterWindowMessageTipContentOverride = 29;
        public const int LanguageWriterWindowMessageContentInsert = 30;
        public const int LanguageWriterWindowMessageTipContentInsert = 31;
        public const int LanguageWriterWindowMessageContentCreate = 32;
        public const int LanguageWriterWindowMessageTipContentCreate = 33;
        public const int LanguageWriterWindowMessageCopyTextCountA = 34;
        public const int LanguageWriterWindowMessageCopyTextCountB = 35;
        public const int LanguageWriterWindowMessageCopyTextCountC = 36;
        public const int LanguageWriterWindowMessageErrorClipboard = 37;
        public const int LanguageWriterWindowMessageCopyElement = 38;
        public const int LanguageWriterWindowMessageCopyElementContent = 39;
        public const int LanguageWriterWindowMessageLoadNoExits = 40;
        public const int LanguageWriterWindowMessageLoadError = 41;
        public const int LanguageWriterWindowMessageLoadNoLanguage = 42;
        public const int LanguageWriterWindowMessageSaveError = 43;
        public const int LanguageWriterWindowToolTipLanguageInstall = 44;
        public const int LanguageWriterWindowToolTipLanguageDefault = 45;
        /// <summary>
        /// Indices into LanguageWriterSettingWindowText, restarting at 0 and running to 20 without
        /// gaps.
        /// </summary>
        public const int LanguageWriterSettingWindowTextCopyExample = 0;
        public const int LanguageWriterSettingWindowLabelCopyText = 1;
        public const int LanguageWriterSettingWindowTipLabelCopyText = 2;
        public const int LanguageWriterSettingWindowTipImageCopyText = 3;
        public const int LanguageWriterSettingWindowLabelCopyTextBegin = 4;
        public const int LanguageWriterSettingWindowTipLabelCopyTextBegin = 5;
        public const int LanguageWriterSettingWindowLabelCopyTextEnd = 6;
        public const int LanguageWriterSettingWindowTipLabelCopyTextEnd = 7;
        public const int LanguageWriterSettingWindowLabelExecute = 8;
        public const int LanguageWriterSettingWindowTipLabelExecute = 9;
        public const int LanguageWriterSettingWindowTipButtonExecute = 10;
        public const int LanguageWriterSettingWindowLabelExecuteCommand = 11;
        public const int LanguageWriterSettingWindowTipLabelExecuteCommand = 12;
        public const int LanguageWriterSettingWindowCheckedExecute = 13;
        public const int LanguageWriterSettingWindowTipCheckedExecute = 14;
        public const int LanguageWriterSettingWindowButtonApply = 15;
        public const int LanguageWriterSettingWindowButtonCancel = 16;
        public const int LanguageWriterSettingWindowMessageFileOverride = 17;
        public const int LanguageWriterSettingWindowMessageFileNoRename = 18;
        public const int LanguageWriterSettingWindowMessageExecuteNoRun = 19;
        public const int LanguageWriterSettingWindowMessageExecuteNoExtracted = 20;
        /// <summary>
        /// Indices into LanguageWriterLanguageWindowText, restarting at 0 and running to 6 without
        /// gaps.
        /// </summary>
        public const int LanguageWriterLanguageWindowColumnName = 0;
        public const int LanguageWriterLanguageWindowColumnLetter = 1;
        public const int LanguageWriterLanguageWindowColumnDefault = 2;
        public const int LanguageWriterLanguageWindowButtonInstall = 3;
        public const int LanguageWriterLanguageWindowButtonInstallTip = 4;
        public const int LanguageWriterLanguageWindowButtonDefault = 5;
        public const int LanguageWriterLanguageWindowButtonDefaultTip = 6;
        /// <summary>
        /// Code that picks the text set. Only "de" has its own branch in the builders; null or any
        /// other value gets the English texts.
        /// </summary>
        private static string MyTwoLetterISOLanguageName;
        /// <summary>
        /// A change of code takes effect on the next read of each text array, not on arrays already
        /// handed out. A caller that kept a reference to an old array keeps seeing the old
        /// language.
        /// </summary>
        public static string TwoLetterISOLanguageName
        {
            get
            {
                return MyTwoLetterISOLanguageName;
            }
            set
            {
                MyTwoLetterISOLanguageName = value;
                // Clearing the three caches is what makes each getter rebuild; without it the
                // arrays would keep the previous language. Assigning the same code again still
                // forces a rebuild into newly allocated arrays.
                MyLanguageWriterWindowText = null;
                MyLanguageWriterSettingWindowText = null;
                MyLanguageWriterLanguageWindowText = null;
            }
        }

        /// <summary>
        /// Cache for the main window texts. Null means not built yet, or dropped by a language
        /// change.
        /// </summary>
        private static string[] MyLanguageWriterWindowText;
        /// <summary>
        /// Returns the cached array itself, not a copy. A write by one caller into it is seen by
        /// every later reader until the next language change.
        /// </summary>
        public static string[] LanguageWriterWindowText
        {
            get
            {
                if (MyLanguageWriterWindowText == null)
                {
                    // Only reached when the cache is null, so the builder allocates and stores a
                    // new array before filling it.
                    SetLanguageWriterWindowText();
                }
                return MyLanguageWriterWindowText;
            }
        }

        /// <summary>
        /// Cache for the settings window texts; null until first read or after a language change.
        /// </summary>
        private static string[] MyLanguageWriterSettingWindowText;
        /// <summary>
        /// Same lazy pattern as LanguageWriterWindowText: built on the first read after type
        /// initialization or after a language change, then returned as the same shared array.
        /// </summary>
        public static string[] LanguageWriterSettingWindowText
        {
            get
            {
                if (MyLanguageWriterSettingWindowText == null)
                {
                    SetLanguageWriterSettingWindowText();
                }
                return MyLanguageWriterSettingWindowText;
            }
        }

        /// <summary>
        /// Cache for the language-list window texts; null until first read or after a language
        /// change.
        /// </summary>
        private static string[] MyLanguageWriterLanguageWindowText;
        /// <summary>
        /// Same lazy pattern as the other two getters. The returned array is shared, not copied.
        /// </summary>
        public static string[] LanguageWriterLanguageWindowText
        {
            get
            {
                if (MyLanguageWriterLanguageWindowText == null)
                {
                    SetLanguageWriterLanguageWindowText();
                }
                return MyLanguageWriterLanguageWindowText;
            }
        }


        /// <summary>
        /// Runs once before the first use of the type and seeds the code from the current culture
        /// at that moment. For example, a culture of de-DE or de-AT gives "de", and fr-FR gives
        /// "fr" and so English texts. Later changes to CurrentCulture are not followed unless
        /// TwoLetterISOLanguageName is assigned.
        /// </summary>
        static TDLanguageWriterLanguage()
        {
            MyTwoLetterISOLanguageName = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
        }

        /// <summary>
        /// Fills the main window array for the current code. It is called only from the getter when
        /// the cache is null, so on that path it always allocates a fresh array first.
        /// </summary>
        private static void SetLanguageWriterWindowText()
        {
            string[] LanguageText = MyLanguageWriterWindowText;
            if (LanguageText == null)
            {
                // 50 slots for indices 0 to 45. Slots 46 to 49 are never written and stay null.
                LanguageText = new string[50];
                // The local and the cache refer to the same array, so the writes in the switch
                // below need no assignment back.
                MyLanguageWriterWindowText = LanguageText;
            }
            // An exact, case-sensitive match. "de" selects German, while "DE", an empty string or
            // null fall to the English default.
            switch (MyTwoLetterISOLanguageName)
            {
                // Writes a German text to every index from 0 to 45, the same slots the default
                // branch fills.
                case "de":
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowTitel] = "Sprachenbearbeitung";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolLanguage] = "Sprachen";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipLanguage] = "Die Sprachen zum Bearbeiten auswählen.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipInstall] = "Installiert eine leere Struktur entsprechend der ausgewählen Sprachvorlage.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipCopy] = "Kopiert das ausgewählte Element in die Zwischenablage.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipInsert] = "Das Element aus der Zwischenablage wird eingefügt oder ersetzt ein vorhandenes Element.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipCopyText] = "Kopiert alle Textinhalte in die Zwischenablage. Die Formatierung kann unter Einstellung geändert werden.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipInsertText] = "Die Textzeilen aus der Zwischenablage ersetzen alle Textinhalte der ausgewählten Struktur.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipDelete] = "Alle Elemente der ausgewählten Struktur werden gelöscht.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipRemove] = "Das ausgewählte Element wird entfernt.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolReference] = "Sprachvorlage";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipReference] = "Die Sprachvorlage zum Vergleichen auswählen.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipReferenceOpen] = "Laden einer Sprachdatei (.xml) zum Vergleichen.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipReferenceDisplay] = "Die geladene Sprachdatei anzeigen oder verstecken.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolLibrary] = "Bibliotheken";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipLibrary] = "Eine Bibliothek zum Bearbeiten auswählen.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolModule] = "Module";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipModule] = "Ein Modul zum Bearbeiten auswählen.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValue] = "Einen Textinhalt zum Bearbeiten auswählen.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValueOpen] = "Datei öffnen";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValueSaveAs] = "Speichern unter";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValueSave] = "Speichern";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValueSetting] = "Einstellungen";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValueDelete] = "Der Textinhalt des ausgewählten Elements wird gelöscht.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowColumnName] = "Name";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowColumnContent] = "Inhalte";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowColumnFile] = "Datei";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowColumnAuto] = "Automatische Übersetzung";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageContentOverride] = "Sollen vorhandene Inhalte überschrieben werden?";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageTipContentOverride] = "Es werden alle Textinhalte der Sprache, Bibliotheken, Module oder Werte überschrieben.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageContentInsert] = "Sollen neue Inhalte eingefügt werden?";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageTipContentInsert] = "Es werden alle Bibliotheken, Module oder Werte erstellt, die nicht vorhanden sind.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageContentCreate] = "Sollen alle Inhalte erstellt werden?";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageTipContentCreate] = "Es werden alle Bibliotheken, Module und Werte erstellt.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageCopyTextCountA] = "Die Anzahl der Zeilen sind mit den Inhalten nicht identisch.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageCopyTextCountB] = "Textzeilen aus der Zwischenablage";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageCopyTextCountC] = "Textinhalte des ausgewählten Elements";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageErrorClipboard] = "Der Inhalt aus der Zwischenablage konnte nicht eingefügt werden.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageCopyElement] = "Soll das vorhandene Element eingefügt werden?";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageCopyElementContent] = "Sollen die Inhalte des vorhandenen Elements eingefügt werden?";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageLoadNoExits] = "Die angegebene Sprachdatei konnte nicht gefunden werden.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageLoadError] = "Die Sprachdatei konnte nicht geladen werden.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageLoadNoLanguage] = "Die geladene Datei enthält keine Sprachinformationen.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageSaveError] = "Die Sprachendatei konnte nicht gespeichert werden.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipLanguageInstall] = "Neue Sprache hinzufügen";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipLanguageDefault] = "Standard Sprache eingeben";
                    break;
                // English texts for any code other than "de". Each index set here has a
                // counterpart in the German branch, so no slot in 0 to 45 is left null in either
                // language.
                default:
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowTitel] = "Language editor";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolLanguage] = "Languages";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipLanguage] = "Select the languages for editing.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipInstall] = "Installs an empty structure corresponding to the out select language template.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipCopy] = "Copies the selected item to the clipboard.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipInsert] = "The element from the clipboard is inserted or replaced an existing element.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipCopyText] = "Copies all text contents to the clipboard. The formatting can be changed by setting.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipInsertText] = "The lines of text from the clipboard to replace all text contents of the selected structure.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipDelete] = "All members of the selected structure will be deleted.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipRemove] = "The selected item is removed.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolReference] = "Language template";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipReference] = "Select the language template to compare.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipReferenceOpen] = "Loading a language file (xml) for comparing.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipReferenceDisplay] = "Show me the loaded language file or hide.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolLibrary] = "Libraries";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipLibrary] = "Select a library for editing.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolModule] = "Modules";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipModule] = "Select a module for editing.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValue] = "Select a text content for editing.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValueOpen] = "Open File";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValueSaveAs] = "Save as";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValueSave] = "Save";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValueSetting] = "Settings";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipValueDelete] = "The text content of the selected element is deleted.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowColumnName] = "Name";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowColumnContent] = "Content";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowColumnFile] = "File";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowColumnAuto] = "Automatic translation";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageContentOverride] = "Should existing content will be overwritten?";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageTipContentOverride] = "It will overwrite any text contents of the language, libraries, modules, or values.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageContentInsert] = "If new content is added?";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageTipContentInsert] = "It created all the libraries, modules or values, that are not present.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageContentCreate] = "If all content is created?";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageTipContentCreate] = "There are all created libraries, modules and values.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageCopyTextCountA] = "The number of rows are not identical with the contents.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageCopyTextCountB] = "Lines of text from the clipboard";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageCopyTextCountC] = "Text content of the selected element";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageErrorClipboard] = "The contents of the clipboard could not be inserted.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageCopyElement] = "Should the existing item to be inserted?";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageCopyElementContent] = "Should the contents of the existing element to be inserted?";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageLoadNoExits] = "The specified language file could not be found.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageLoadError] = "The language file could not be loaded.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageLoadNoLanguage] = "The uploaded file contains no language information.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowMessageSaveError] = "The language file could not be saved.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipLanguageInstall] = "Add new language";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterWindowToolTipLanguageDefault] = "Enter default language";
                    break;
            }
        }

        /// <summary>
        /// Builds the settings window array with the same allocate-then-fill steps as
        /// SetLanguageWriterWindowText. It is reached only from its getter when the cache is null.
        /// </summary>
        private static void SetLanguageWriterSettingWindowText()
        {
            string[] LanguageText = MyLanguageWriterSettingWindowText;
            if (LanguageText == null)
            {
                // Room for indices 0 to 24. Indices 0 to 20 are written, so the remaining slots
                // stay null.
                LanguageText = new string[25];
                MyLanguageWriterSettingWindowText = LanguageText;
            }
            // Both branches write all of indices 0 to 20, so the slot set does not depend on the
            // language.
            switch (MyTwoLetterISOLanguageName)
            {
                case "de":
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTextCopyExample] = "Beispiel: ";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowLabelCopyText] = "Textinhalte kopieren";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipLabelCopyText] = "Beim Kopieren von Textinhalten wird jede Zeile mit einem vorderen und hinteren Trenntext erweitert.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipImageCopyText] = "Symbol für Textinhalte kopieren.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowLabelCopyTextBegin] = "Begin mit";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipLabelCopyTextBegin] = "Vorderer Trenntext (siehe Beispiel)";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowLabelCopyTextEnd] = "Ende mit";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipLabelCopyTextEnd] = "Hinterer Trenntext (siehe Beispiel)";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowLabelExecute] = "Sprachdatei extrahieren";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipLabelExecute] = "Es wird eine Sprachdatei (MultiLanguage.xml) aus einer ausführbaren Datei (.exe) erzeugt.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipButtonExecute] = "Auswählen einer ausführbaren Datei (.exe) für die Extrahierung der Spachdatei.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowLabelExecuteCommand] = "Kommandozeile";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipLabelExecuteCommand] = "Die Kommandozeile, die für die Erstellen verwendet wird.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowCheckedExecute] = "Sprachdatei übernehmen";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipCheckedExecute] = "Wurde eine Sprachdatei erzeugt kann sie in das Projekt geladen werden.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowButtonApply] = "Übernehmen";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowButtonCancel] = "Abbrechen";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowMessageFileOverride] = "Eine Sprachdatei ist schon vorhanden. Soll Sie überschrieben werden?";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowMessageFileNoRename] = "Die Sprachdatei konnte nicht umbenannt werden.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowMessageExecuteNoRun] = "Die Anwendung konnte nicht geöffnet werden.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowMessageExecuteNoExtracted] = "Die Sprachdatei konnte nicht extrahiert werden.";
                    break;
                // English texts for any code other than "de", covering the same 21 indices as the
                // German branch.
                default:
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTextCopyExample] = "Example: ";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowLabelCopyText] = "Copy text content";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipLabelCopyText] = "When copying text contents each line is expanded with a front and rear partition text.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipImageCopyText] = "Symbol for text content to copy.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowLabelCopyTextBegin] = "Begin with";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipLabelCopyTextBegin] = "Front separating text (see example)";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowLabelCopyTextEnd] = "End with";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipLabelCopyTextEnd] = "Rear release text (see example)";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowLabelExecute] = "Extract the language file";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipLabelExecute] = "Produces a language file (MultiLanguage.xml) generated from executable file (.exe).";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipButtonExecute] = "Select an executable file (.exe) for the extraction of the language file.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowLabelExecuteCommand] = "Command line";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipLabelExecuteCommand] = "The command line that is used to create.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowCheckedExecute] = "Take language file";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowTipCheckedExecute] = "Did we create a language file can be loaded into the project.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowButtonApply] = "Apply";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowButtonCancel] = "Cancel";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowMessageFileOverride] = "The language file exists before you set will be overwritten?";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowMessageFileNoRename] = "The language file could not be renamed.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowMessageExecuteNoRun] = "The application could not be opened.";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterSettingWindowMessageExecuteNoExtracted] = "The language file could not be extracted.";
                    break;
            }
        }

        /// <summary>
        /// Builds the language-list window array with the same allocate-then-fill steps as the
        /// other two builders.
        /// </summary>
        private static void SetLanguageWriterLanguageWindowText()
        {
            string[] LanguageText = MyLanguageWriterLanguageWindowText;
            if (LanguageText == null)
            {
                // 10 slots for indices 0 to 6. Slots 7 to 9 are never written and stay null.
                LanguageText = new string[10];
                MyLanguageWriterLanguageWindowText = LanguageText;
            }
            // Both branches end with every index from 0 to 6 set.
            switch (MyTwoLetterISOLanguageName)
            {
                case "de":
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterLanguageWindowColumnName] = "Name";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterLanguageWindowColumnLetter] = "Zeichen";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterLanguageWindowColumnDefault] = "Standard";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterLanguageWindowColumnName] = "Name";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterLanguageWindowColumnLetter] = "Zeichen";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterLanguageWindowButtonInstall] = "Installieren";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterLanguageWindowButtonInstallTip] = "Neue Sprache installieren";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterLanguageWindowButtonDefault] = "Standard";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterLanguageWindowButtonDefaultTip] = "Standardsprache auswählen";
                    break;
                // English texts for any code other than "de", covering indices 0 to 6.
                default:
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterLanguageWindowColumnName] = "Name";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterLanguageWindowColumnLetter] = "Letter";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterLanguageWindowColumnDefault] = "Default";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterLanguageWindowButtonInstall] = "Install";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterLanguageWindowButtonInstallTip] = "Install new language";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterLanguageWindowButtonDefault] = "Default";
                    LanguageText[TDLanguageWriterLanguage.LanguageWriterLanguageWindowButtonDefaultTip] = "Select the default language";
                    break;
            }
        }
    }

    /// <summary>
    /// A row item backed by an XmlElement of a language document. Most members read Element
    /// directly, so a row built with a null element throws NullReferenceException from HasItems,
    /// Count, IsAutomatic and CountString.
    /// </summary>
    public class TDLanguageRowItem:TDDrawUser.TDRowItem
    {
        /// <summary>
        /// Builds a row without the reference flag. IsReference keeps its default of false, and
        /// Number, Text and Attribute stay at 0, null and null.
        /// </summary>
        public TDLanguageRowItem(TDLanguageItemType Type, string Name, string Letter, XmlElement Element)
            :base()
        {
            this.Type = Type;
            this.Name = Name;
            this.Letter = Letter;
            this.Element = Element;
            // Each constructor assigns a new empty list, so no two rows built here share one.
            this.ItemList = new List<TDDrawUser.TDRowSubItem>();
        }

        /// <summary>
        /// Like the first constructor, but also sets IsReference, which EqualsItem compares along
        /// with Name. Number, Text and Attribute stay at their defaults.
        /// </summary>
        public TDLanguageRowItem(bool IsReference, TDLanguageItemType Type, string Name, string Letter, XmlElement Element)
            : base()
        {
            this.IsReference = IsReference;
            this.Type = Type;
            this.Name = Name;
            this.Letter = Letter;
            this.Element = Element;
            this.ItemList = new List<TDDrawUser.TDRowSubItem>();
        }

        /// <summary>
        /// The only constructor that sets Number, Text and Attribute. Rows from the other two
        /// constructors leave them at 0, null and null.
        /// </summary>
        public TDLanguageRowItem(bool IsReference, TDLanguageItemType Type, int Number,string Name, string Letter, string Text, XmlElement Element, XmlAttribute Attribute)
            : base()
        {
            this.IsReference = IsReference;
            this.Type = Type;
            this.Number = Number;
            this.Name = Name;
            this.Letter = Letter;
            this.Text = Text;
            this.Element = Element;
            this.Attribute = Attribute;
            this.ItemList = new List<TDDrawUser.TDRowSubItem>();
        }

        /// <summary>
        /// True when Element has at least one child node of any kind.
        /// </summary>
        public bool HasItems
        {
            get 
            {
                // ChildNodes includes text and comment nodes, so such a child makes this true even
                // when Element has no child elements.
                if (this.Element.ChildNodes.Count != 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Reads and writes the "Auto" attribute on Element. The value counts as true unless it is
        /// exactly "False".
        /// </summary>
        public bool IsAutomatic
        {
            get
            {
                // Only the exact text "False", which is what false.ToString() gives, yields false.
                // A missing attribute reads as an empty string and yields true, and so do "false"
                // or "0". For example, Auto="False" gives false, while no Auto attribute gives
                // true.
                if (this.Element.GetAttribute("Auto") == false.ToString())
                {
                    return false;
                }
                return true;
            }
            set 
            {
                // Writes "True" or "False", the forms the getter compares against, and adds the
                // attribute if it was absent. The change goes straight into the live document that
                // Element belongs to.
                this.Element.SetAttribute("Auto", value.ToString());
            }
        }

        /// <summary>
        /// Compared by EqualsItem together with Name.
        /// </summary>
        public bool IsReference { get; set; }

        public TDLanguageItemType Type { get; set; }

        public string Name { get; set; }

        public string Letter { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// The live node the row reads its counts and Auto flag from. Setting IsAutomatic writes
        /// through it into the document.
        /// </summary>
        public XmlElement Element { get; set; }

        /// <summary>
        /// Set only by the third constructor; null for rows built any other way.
        /// </summary>
        public XmlAttribute Attribute { get; set; }

        /// <summary>
        /// Set only by the third constructor; 0 for rows built any other way.
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// Number of direct child nodes of any kind, the same count HasItems tests against zero.
        /// </summary>
        public int Count
        {
            get
            {
                return this.Element.ChildNodes.Count;
            }
        }

        /// <summary>
        /// Builds a summary of the subtree below Element. It gives the number of child elements at
        /// each level, then, after a dash, the number of deepest-level elements whose "String"
        /// attribute is empty or missing. How many levels are walked depends on Type.
        /// </summary>
        public String CountString
        {
            get
            {
                int CountA;
                int CountB;
                int CountC;
                int CountD;
                // Every level is walked with a foreach that casts to XmlElement. Each child node
                // at the walked levels must therefore be an element; a text or comment node there
                // throws InvalidCastException.
                switch (this.Type)
                {
                    // Walks three levels. Example: 2 children that hold 5 grandchildren in total,
                    // which in turn hold 40 elements with 3 of them lacking text, gives
                    // "2/5/40-3".
                    case TDLanguageItemType.Language:
                        CountA = 0;
                        CountB = 0;
                        CountC = 0;
                        CountD = 0;
                        foreach (XmlElement ElementA in this.Element.ChildNodes)
                        {
                            CountA++;
                            foreach (XmlElement ElementB in ElementA.ChildNodes)
                            {
                                CountB++;
                                foreach (XmlElement ElementC in ElementB.ChildNodes)
                                {
                                    CountC++;
                                    // GetAttribute returns an empty string for a missing
                                    // attribute, so an absent "String" and an empty one are
                                    // counted alike.
                                    if (ElementC.GetAttribute("String") == string.Empty)
                                    {
                                        CountD++;
                                    }
                                }
                            }
                        }
                        return CountA + "/" + CountB + "/" + CountC + "-" + CountD;
                    // Same three-level walk and "A/B/C-D" format as Language.
                    case TDLanguageItemType.Reference:
                        CountA = 0;
                        CountB = 0;
                        CountC = 0;
                        CountD = 0;
                        foreach (XmlElement ElementA in this.Element.ChildNodes)
                        {
                            CountA++;
                            foreach (XmlElement ElementB in ElementA.ChildNodes)
                            {
                                CountB++;
                                foreach (XmlElement ElementC in ElementB.ChildNodes)
                                {
                                    CountC++;
                                    if (ElementC.GetAttribute("String") == string.Empty)
                                    {
                                        CountD++;
                                    }
                                }
                            }
                        }
                        return CountA + "/" + CountB + "/" + CountC + "-" + CountD;
                    // Walks two levels. Example: 4 children holding 30 elements, none of them
                    // empty, gives "4/30-0".
                    case TDLanguageItemType.Dll:
                        CountA = 0;
                        CountB = 0;
                        CountC = 0;
                        foreach (XmlElement ElementA in this.Element.ChildNodes)
                        {
                            CountA++;
                            foreach (XmlElement ElementB in ElementA.ChildNodes)
                            {
                                CountB++;
                                // Only second-level elements are checked for empty text here,
                                // since they are the deepest level walked for this type.
                                if (ElementB.GetAttribute("String") == string.Empty)
                                {
                                    CountC++;
                                }
                            }
                        }
                        return CountA + "/" + CountB + "-" + CountC;
                    // Walks one level. Example: 12 children with 2 of them lacking text gives
                    // "12-2".
                    case TDLanguageItemType.Module:
                        CountA = 0;
                        CountB = 0;
                        foreach (XmlElement ElementA in this.Element.ChildNodes)
                        {
                            CountA++;
                            if (ElementA.GetAttribute("String") == string.Empty)
                            {
                                CountB++;
                            }
                        }
                        return CountA + "-" + CountB;
                    // Any other Type yields an empty string without touching Element, so no
                    // exception arises even if Element is null.
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Treats two rows as the same when Name and IsReference match. Type, Letter, Number, Text,
        /// Element and Attribute are ignored, so rows for different elements with the same name
        /// count as equal.
        /// </summary>
        public bool EqualsItem(TDLanguageRowItem Item)
        {
            // A null argument is never equal.
            if (Item == null)
            {
                return false;
            }
            // String inequality here is ordinal and case-sensitive, and two null names compare as
            // equal.
            if (this.Name != Item.Name)
            {
                return false;
            }
            if (this.IsReference != Item.IsReference)
            {
                return false;
            }
            return true;
        }
    }
}
