/*
 * Runs the file tools through the dialogs they open: open, open a reference, save, save again, and
 * the folders those dialogs remember. AnswerRead queues a handler for the next dialog with a given
 * form name; the handler copies the dialog's visible texts, may type a path, and clicks a button.
 * The list it returns fills only when that dialog appears, so tests read it after the tool click.
 * Letters and PathLabel read the language letters and the path of the open file. Other is a
 * one-language Italian file, used both as a replacement file and as a reference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TDDraw;
using TDDrawUser;
using Xunit;

namespace TDLanguageWriter.Tests
{
    /// <summary>
    /// Open, open a reference file, Save and Save as with backup, and the folders the dialogs start in.
    /// </summary>
    public class FileTests
    {
        private const string Other =
            "<MultiLanguage Default=\"it\"><!-- reference --><Language ISO=\"it\" Auto=\"False\"><LibR><ModR><Ciao String=\"Ciao\"/></ModR></LibR></Language></MultiLanguage>";

        private static void Tool(TDLanguageWriterWindow Window, string Name)
        {
            // Unlike the edit tests, the caller passes the full field name, e.g. "MyToolOpen".
            Ui.ClickTool(Ui.Field<TDMainToolItem>(Window, Name));
        }

        private static string PathLabel(TDLanguageWriterWindow Window)
        {
            return Ui.Field<TDLabelControl>(Window, "MyLabelValueInfo").Text;
        }

        private static List<string> Letters(TDLanguageWriterWindow Window)
        {
            // The letters are sorted so the checks do not depend on the order the list shows.
            return Ui.LanguageRows(MainWindowTests.Column(Window, "MyColumnLanguage")).Select(Item => Item.Letter).OrderBy(Item => Item).ToList();
        }

        /// <summary>
        /// Answers the next dialog of that name: keeps the text of its labels and text boxes, then clicks the button.
        /// </summary>
        private static List<string> AnswerRead(string FormName, string Caption, string FilePath = null)
        {
            // Returned empty; it fills only when the queued dialog opens, so callers read it after
            // the tool click.
            List<string> Texts = new List<string>();
            Ui.Answer(FormName, Window =>
            {
                Texts.AddRange(Ui.Find<Label>(Window).Select(Item => Item.Text));
                Texts.AddRange(Ui.Find<TextBox>(Window).Select(Item => Item.Text));
                Texts.AddRange(Ui.Find<ListBox>(Window).SelectMany(Item => Item.Items.Cast<object>()).Select(Item => Item.ToString()));
                if (FilePath != null)
                {
                    // The path goes into the first text box before the button is clicked.
                    Ui.Find<TextBox>(Window).First().Text = FilePath;
                }
                Ui.ClickButton(Window, Caption);
            });
            return Texts;
        }

        [Fact]
        public void OpenGoesIntoAFolderAndReplacesTheOpenFile()
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = MainWindowTests.Open(MainWindowTests.Sample);
                string FilePath = Path.Combine(Directory.CreateDirectory(Path.Combine(Ui.Folder, "other")).FullName, "other.xml");
                File.WriteAllText(FilePath, Other);
                // Two answers are queued for one Open: the first types the folder name "other" and
                // enters it, and the second picks the file.
                AnswerRead("TDFileThumbnailWindow", "OK", "other");
                List<string> Dialog = AnswerRead("TDFileThumbnailWindow", "OK", "other.xml");
                Tool(Window, "MyToolOpen");
                // After the first two texts, the dialog list holds only the parent entry and
                // other.xml.
                Assert.Equal(new[] { "../", "other.xml" }, Dialog.Skip(2));
                Assert.Equal(new[] { "it" }, Letters(Window));
                Assert.Equal(FilePath, PathLabel(Window));
            });
        }

        [Theory]
        [InlineData("missing.xml", null, "could not be found")]
        [InlineData("root.xml", "<Other><Language ISO=\"it\"/></Other>", "no language information")]
        [InlineData("nolanguage.xml", "<MultiLanguage><Language ISO=\"xx-invalid\"/><Language/></MultiLanguage>", "no language information")]
        public void OpenABadFileShowsTheErrorAndKeepsTheOpenFile(string Name, string Text, string Message)
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = MainWindowTests.Open(MainWindowTests.Sample);
                string Label = PathLabel(Window);
                string FilePath = Text == null ? Path.Combine(Ui.Folder, Name) : Ui.WriteFile(Name, Text);
                Ui.AnswerFile("TDFileThumbnailWindow", FilePath);
                List<string> Error = AnswerRead("TDMessageLineWindow", "OK");
                Tool(Window, "MyToolOpen");
                Assert.Contains(Error, Item => Item.Contains(Message));
                // The sample stays open: its languages and path label are unchanged.
                Assert.Equal(new[] { "de", "en", "fr" }, Letters(Window));
                Assert.Equal(Label, PathLabel(Window));
            });
        }

        [Fact]
        public void OpenInTheReferenceGroupLoadsAReferenceFileThatCanBeHidden()
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = MainWindowTests.Open(MainWindowTests.Sample);
                TDColumnControl References = MainWindowTests.Column(Window, "MyColumnReference");
                Ui.ClickRow(MainWindowTests.Column(Window, "MyColumnLanguage"), MainWindowTests.Row(MainWindowTests.Column(Window, "MyColumnLanguage"), "French"));
                // In the reference group, Open loads a reference and leaves the open file alone,
                // as the path label shows.
                Tool(Window, "MyToolGroupReference");
                Ui.AnswerFile("TDFileThumbnailWindow", Ui.WriteFile("reference.xml", Other));
                Tool(Window, "MyToolOpen");
                Assert.Equal("sample.xml", Path.GetFileName(PathLabel(Window)));
                TDLanguageRowItem Italian = MainWindowTests.Row(References, "Italian", true);
                // Cell 3 of a reference row names its source file; English, which comes from the
                // open file, shows a blank.
                Assert.Equal("reference.xml", Ui.CellText(Italian, 3));
                Assert.Equal(" ", Ui.CellText(MainWindowTests.Row(References, "English"), 3));

                // Selecting the Italian reference lists its library LibR as a reference row.
                Ui.ClickRow(References, Italian);
                Assert.Contains(Ui.LanguageRows(MainWindowTests.Column(Window, "MyColumnDll")), Item => Item.Name == "LibR" && Item.IsReference);

                // ReferenceHide switches: the first click hides Italian and LibR, the second
                // brings Italian back with its file.
                Tool(Window, "MyToolReferenceHide");
                Assert.DoesNotContain(Ui.LanguageRows(References), Item => Item.Name == "Italian");
                Assert.DoesNotContain(Ui.LanguageRows(MainWindowTests.Column(Window, "MyColumnDll")), Item => Item.Name == "LibR");
                Tool(Window, "MyToolReferenceHide");
                Assert.Equal("reference.xml", Ui.CellText(MainWindowTests.Row(References, "Italian", true), 3));
            });
        }

        [Fact]
        public void SaveKeepsABackupAndQuickSaveWritesTheSameFile()
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = MainWindowTests.Open(MainWindowTests.Sample);
                // The old content "old" must end up in "target Backup.xml" beside the target.
                string Target = Ui.WriteFile("target.xml", "old");
                List<string> Dialog = AnswerRead("TDThumbnailSaveWindow", "OK", Target);
                Tool(Window, "MyToolSave");
                Assert.Equal("old", File.ReadAllText(Path.Combine(Ui.Folder, "target Backup.xml")));
                Assert.Contains("<Language ISO=\"fr\" />", File.ReadAllText(Target));
                // The dialog's texts include the size of the written file in bytes.
                Assert.Contains(Dialog, Item => Item.Contains(new FileInfo(Target).Length + " bytes"));
                Assert.Equal(Target, PathLabel(Window));

                // SaveTo writes to the same path again without a dialog, because no answer is
                // queued.
                File.Delete(Target);
                Tool(Window, "MyToolSaveTo");
                Assert.Contains("<Language ISO=\"fr\" />", File.ReadAllText(Target));
            });
        }

        [Fact]
        public void SaveToAFileThatCannotBeWrittenShowsTheError()
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = MainWindowTests.Open(MainWindowTests.Sample);
                // The folder "missing" is never created, so the save fails and SaveTo stays
                // disabled.
                AnswerRead("TDThumbnailSaveWindow", "OK", Path.Combine(Ui.Folder, "missing", "target.xml"));
                List<string> Error = AnswerRead("TDMessageLineWindow", "OK");
                Tool(Window, "MyToolSave");
                Assert.Contains(Error, Item => Item.Contains("could not be saved"));
                Assert.False(Ui.Field<TDMainToolItem>(Window, "MyToolSaveTo").Enabled);
            });
        }

        [Fact]
        public void TheDialogsStartInTheLastFoldersAfterARestart()
        {
            Ui.Run(() =>
            {
                string Open = Path.Combine(Directory.CreateDirectory(Path.Combine(Ui.Folder, "open")).FullName, "open.xml");
                string Reference = Path.Combine(Directory.CreateDirectory(Path.Combine(Ui.Folder, "reference")).FullName, "reference.xml");
                File.WriteAllText(Open, MainWindowTests.Sample);
                File.WriteAllText(Reference, Other);
                // The window starts with no file; the open and reference folders are set only
                // through the dialogs.
                TDLanguageWriterWindow Window = MainWindowTests.Show();
                Ui.AnswerFile("TDFileThumbnailWindow", Open);
                Tool(Window, "MyToolOpen");
                Tool(Window, "MyToolGroupReference");
                Ui.AnswerFile("TDFileThumbnailWindow", Reference);
                Tool(Window, "MyToolOpen");
                // Closing the window and then saving and reloading the global settings acts like a
                // restart.
                Ui.Field<TDWindowUser>(Window, "MyWindow").Close();
                Ui.Pump();
                TDGlobalSetting.SaveValues();
                TDGlobalSetting.LoadValues();
                // open.xml is moved away, so the open dialog must start in its folder and list
                // moved.xml.
                File.Move(Open, Path.Combine(Ui.Folder, "open", "moved.xml"));

                Window = MainWindowTests.Show();
                List<string> OpenDialog = AnswerRead("TDFileThumbnailWindow", "OK", "moved.xml");
                Tool(Window, "MyToolOpen");
                Tool(Window, "MyToolGroupReference");
                // The reference dialog is cancelled; its texts still include the full reference
                // path.
                List<string> ReferenceDialog = AnswerRead("TDFileThumbnailWindow", "Cancel");
                Tool(Window, "MyToolOpen");
                Assert.Contains("moved.xml", OpenDialog);
                Assert.Contains(Reference, ReferenceDialog);
                // The last reference path is stored in the settings file under the key
                // OpenReferenceFilePath.
                Assert.Contains("Key=\"OpenReferenceFilePath\" Value=\"" + Reference + "\"", File.ReadAllText(MainWindowTests.SettingFile));
            });
        }
    }
}
