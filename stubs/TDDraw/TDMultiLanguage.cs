// Stand-in for the author's UI toolkit, written on Windows Forms: the program's texts in a MultiLanguage file
// and the stand-in's own texts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace TDDraw
{
    /// <summary>
    /// Writes and reads MultiLanguage.xml beside the program: each const "X..." of a language class indexes
    /// the string[] property "XText".
    /// </summary>
    public static class TDMultiLanguage
    {
        private static XmlDocument MyDocument = null;

        private static readonly string MyFilePath = Path.Combine(Application.StartupPath, "MultiLanguage.xml");

        public static void SaveBeginXml(string Languages, string Default)
        {
            MyDocument = new XmlDocument();
            XmlElement Root = MyDocument.CreateElement("MultiLanguage");
            Root.SetAttribute("Default", Default);
            MyDocument.AppendChild(Root);

            foreach (string Language in Languages.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                XmlElement LanguageElement = MyDocument.CreateElement("Language");
                LanguageElement.SetAttribute("ISO", Language.Trim());
                LanguageElement.SetAttribute("Auto", false.ToString());
                Root.AppendChild(LanguageElement);
            }
        }

        public static void SaveModule(Type Type)
        {
            foreach (XmlElement LanguageElement in MyDocument.DocumentElement.ChildNodes)
            {
                SetLanguage(Type, LanguageElement.GetAttribute("ISO"));
                XmlElement Module = GetChild(GetChild(LanguageElement, Type.Assembly.GetName().Name, true), Type.Name, true);

                foreach (KeyValuePair<FieldInfo, PropertyInfo> Pair in GetValues(Type))
                {
                    string[] Texts = (string[])Pair.Value.GetValue(null, null);
                    int Index = (int)Pair.Key.GetRawConstantValue();
                    string Text = Texts != null && Index >= 0 && Index < Texts.Length ? Texts[Index] : null;
                    GetChild(Module, Pair.Key.Name, true).SetAttribute("String", Text ?? String.Empty);
                }
            }
        }

        public static void SaveEndXml()
        {
            XmlWriterSettings Settings = new XmlWriterSettings();
            Settings.Indent = true;
            using (XmlWriter Writer = XmlWriter.Create(MyFilePath, Settings))
            {
                MyDocument.Save(Writer);
            }
            MyDocument = null;
        }

        public static bool LoadBeginXml()
        {
            MyDocument = null;
            try
            {
                XmlDocument Document = new XmlDocument();
                Document.XmlResolver = null;
                Document.Load(MyFilePath);
                MyDocument = Document.DocumentElement != null && Document.DocumentElement.Name == "MultiLanguage" ? Document : null;
            }
            catch (Exception)
            {
            }
            return MyDocument != null;
        }

        /// <summary>
        /// Sets the type's language to ISO and copies the texts of that language, or else of the file's
        /// Default language, into the type's arrays.
        /// </summary>
        public static void LoadModule(Type Type, string ISO)
        {
            SetLanguage(Type, ISO);
            if (MyDocument == null)
            {
                return;
            }
            XmlElement Module = FindModule(Type, ISO);
            XmlElement DefaultModule = FindModule(Type, MyDocument.DocumentElement.GetAttribute("Default"));

            foreach (KeyValuePair<FieldInfo, PropertyInfo> Pair in GetValues(Type))
            {
                string[] Texts = (string[])Pair.Value.GetValue(null, null);
                int Index = (int)Pair.Key.GetRawConstantValue();
                if (Texts == null || Index < 0 || Index >= Texts.Length)
                {
                    continue;
                }
                string Text = GetText(Module, Pair.Key.Name);
                Text = Text.Length != 0 ? Text : GetText(DefaultModule, Pair.Key.Name);
                if (Text.Length != 0)
                {
                    Texts[Index] = Text;
                }
            }
        }

        public static void LoadEndXml()
        {
            MyDocument = null;
        }

        private static void SetLanguage(Type Type, string ISO)
        {
            PropertyInfo Language = Type.GetProperty("TwoLetterISOLanguageName", BindingFlags.Public | BindingFlags.Static);
            if (Language != null)
            {
                Language.SetValue(null, ISO, null);
            }
        }

        /// <summary>
        /// Each public const int with the string[] property whose name less "Text" is the longest start of its name.
        /// </summary>
        private static List<KeyValuePair<FieldInfo, PropertyInfo>> GetValues(Type Type)
        {
            List<KeyValuePair<FieldInfo, PropertyInfo>> Result = new List<KeyValuePair<FieldInfo, PropertyInfo>>();
            PropertyInfo[] Properties = Type.GetProperties(BindingFlags.Public | BindingFlags.Static);

            foreach (FieldInfo Field in Type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (!Field.IsLiteral || Field.FieldType != typeof(int))
                {
                    continue;
                }
                PropertyInfo Best = null;
                int BestLength = 0;
                foreach (PropertyInfo Property in Properties)
                {
                    string Prefix = Property.Name.EndsWith("Text") ? Property.Name.Substring(0, Property.Name.Length - 4) : Property.Name;
                    if (Property.PropertyType == typeof(string[]) && Property.CanRead && Prefix.Length > BestLength && Field.Name.StartsWith(Prefix, StringComparison.Ordinal))
                    {
                        Best = Property;
                        BestLength = Prefix.Length;
                    }
                }
                if (Best != null)
                {
                    Result.Add(new KeyValuePair<FieldInfo, PropertyInfo>(Field, Best));
                }
            }
            return Result;
        }

        private static XmlElement FindModule(Type Type, string ISO)
        {
            foreach (XmlNode Node in MyDocument.DocumentElement.ChildNodes)
            {
                XmlElement LanguageElement = Node as XmlElement;
                if (LanguageElement != null && LanguageElement.GetAttribute("ISO") == ISO)
                {
                    return GetChild(GetChild(LanguageElement, Type.Assembly.GetName().Name, false), Type.Name, false);
                }
            }
            return null;
        }

        private static XmlElement GetChild(XmlElement Parent, string Name, bool Create)
        {
            if (Parent == null)
            {
                return null;
            }
            foreach (XmlNode Node in Parent.ChildNodes)
            {
                if (Node is XmlElement && Node.Name == Name)
                {
                    return (XmlElement)Node;
                }
            }
            return Create ? (XmlElement)Parent.AppendChild(Parent.OwnerDocument.CreateElement(Name)) : null;
        }

        private static string GetText(XmlElement Module, string Name)
        {
            XmlElement Value = GetChild(Module, Name, false);
            return Value == null ? String.Empty : Value.GetAttribute("String");
        }
    }

    /// <summary>
    /// The texts of the stand-in's dialogs; setting the language drops the cached array, any but "de" is English.
    /// </summary>
    public class TDDrawControlLanguage
    {
        public const int DrawControlButtonOk = 0;
        public const int DrawControlButtonCancel = 1;
        public const int DrawControlButtonYes = 2;
        public const int DrawControlButtonNo = 3;
        public const int DrawControlButtonClose = 4;
        public const int DrawControlBackup = 5;
        public const int DrawControlBackupError = 6;
        public const int DrawControlFileSize = 7;
        public const int DrawControlNotFound = 8;
        public const int DrawControlVersion = 9;
        public const int DrawControlTitleQuestion = 10;
        public const int DrawControlTitleInformation = 11;
        public const int DrawControlTitleError = 12;
        public const int DrawControlHelpFile = 13;
        public const int DrawControlHelpSave = 14;
        public const int DrawControlHelpLanguage = 15;
        public const int DrawControlHelpHelp = 16;
        public const int DrawControlHelp = 17;
        private static string MyTwoLetterISOLanguageName = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
        private static string[] MyDrawControlText;

        public static string TwoLetterISOLanguageName
        {
            get
            {
                return MyTwoLetterISOLanguageName;
            }
            set
            {
                MyTwoLetterISOLanguageName = value;
                MyDrawControlText = null;
            }
        }

        public static string[] DrawControlText
        {
            get
            {
                if (MyDrawControlText == null)
                {
                    MyDrawControlText = MyTwoLetterISOLanguageName == "de" ? new string[]
                    {
                        "OK", "Abbrechen", "Ja", "Nein", "Schließen", "Sicherung", "Die Sicherung konnte nicht angelegt werden.",
                        "Dateigröße: {0} Bytes", "Die Datei wurde nicht gefunden: {0}", "Version {0}", "Frage", "Information", "Fehler",
                        "Öffnet die Datei.", "Schreibt {0} neben das Programm.", "Zeigt das Programm in der Sprache <ISO> (z. B. de, en).",
                        "Zeigt diese Hilfe.", "Hilfe"
                    } : new string[]
                    {
                        "OK", "Cancel", "Yes", "No", "Close", "Backup", "The backup could not be made.",
                        "File size: {0} bytes", "The file was not found: {0}", "Version {0}", "Question", "Information", "Error",
                        "Opens the file.", "Writes {0} beside the program.", "Shows the program in the language <ISO> (e.g. de, en).",
                        "Shows this help.", "Help"
                    };
                }
                return MyDrawControlText;
            }
        }
    }

    /// <summary>
    /// The texts of the stand-in's file windows, in the same shape as TDDrawControlLanguage.
    /// </summary>
    public class TDFileThumbnailLanguage
    {
        public const int FileThumbnailTitleOpen = 0;
        public const int FileThumbnailTitleSave = 1;
        public const int FileThumbnailPath = 2;
        public const int FileThumbnailFormat = 3;
        private static string MyTwoLetterISOLanguageName = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
        private static string[] MyFileThumbnailText;

        public static string TwoLetterISOLanguageName
        {
            get
            {
                return MyTwoLetterISOLanguageName;
            }
            set
            {
                MyTwoLetterISOLanguageName = value;
                MyFileThumbnailText = null;
            }
        }

        public static string[] FileThumbnailText
        {
            get
            {
                if (MyFileThumbnailText == null)
                {
                    MyFileThumbnailText = MyTwoLetterISOLanguageName == "de"
                        ? new string[] { "Datei öffnen", "Datei speichern", "Pfad", "Format" }
                        : new string[] { "Open file", "Save file", "Path", "Format" };
                }
                return MyFileThumbnailText;
            }
        }
    }
}
