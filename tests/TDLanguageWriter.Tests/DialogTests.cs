/*
 * Tests the language writer's dialogs and its command-line words by driving its windows.
 * WithDialog clicks a tool item on the main window and polls for the dialog that opens, then runs
 * the test's checks on it. Any failure inside the dialog is carried back out once the click
 * returns. Some tests copy the built program into a fresh temp folder and start it as a separate
 * process with a word such as "MultiLanguage=Save", "MultiLanguage=de" or "Help". They then check
 * the files it leaves beside the copy, or find its windows by title and press keys through
 * xdotool.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using TDDraw;
using TDDrawUser;
using Xunit;

namespace TDLanguageWriter.Tests
{
    /// <summary>
    /// The settings and language dialogs, the program's own texts, help and info windows.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// CodeBase is a file URI, so it goes through Uri.LocalPath to become a plain path before
        /// the folder name is taken.
        /// </summary>
        private static string ExeFolder
        {
            get
            {
                return Path.GetDirectoryName(new Uri(typeof(TDLanguageWriterWindow).Assembly.CodeBase).LocalPath);
            }
        }

        /// <summary>
        /// Clicks the tool and acts on the dialog it opens: the visible TDWindowUser other than the main window.
        /// </summary>
        private static void WithDialog(TDLanguageWriterWindow Window, string Tool, Action<Form> Act)
        {
            // The main window is left out of the search below, so that only a second, newly shown
            // window counts as the dialog.
            Form Main = Ui.Field<TDWindowUser>(Window, "MyWindow");
            // This error stays in place if no tick ever finds a dialog, so a tool that opens
            // nothing makes the test fail with this message.
            Exception Error = new Exception("the dialog did not open");
            // A Windows Forms timer ticks on the UI thread's message loop. Its ticks can therefore
            // run while the click is still busy, for example while a modal dialog runs its own
            // loop.
            System.Windows.Forms.Timer Timer = new System.Windows.Forms.Timer();
            Timer.Interval = 50;
            Timer.Tick += (Sender, e) =>
            {
                // Of the visible TDWindowUser forms other than Main, the last in
                // Application.OpenForms is taken.
                Form Dialog = Application.OpenForms.OfType<TDWindowUser>().LastOrDefault(Item => Item != Main && Item.Visible);

                if (Dialog != null)
                {
                    // The timer is disposed at once so that Act runs only once, even if the dialog
                    // stays open over later ticks.
                    Timer.Dispose();

                    try
                    {
                        // The error is cleared before Act runs, so a dialog that is found and
                        // handled without an exception leaves nothing to rethrow.
                        Error = null;
                        Act(Dialog);
                    }
                    catch (Exception Exception)
                    {
                        Error = Exception;
                        // Closing the dialog after a failure lets the click that opened it finish,
                        // so the caught exception can reach the code after the click.
                        Dialog.Close();
                    }
                }
            };
            // The timer is started before the click, because the dialog opens during the click and
            // the click may not return until the dialog has closed.
            Timer.Start();
            Ui.ClickTool(Ui.Field<TDMainToolItem>(Window, Tool));
            // This stops the polling when the click returns without a dialog ever being found.
            Timer.Dispose();

            if (Error != null)
            {
                // Rethrowing through ExceptionDispatchInfo keeps the stack trace of the assertion
                // that failed inside Act.
                ExceptionDispatchInfo.Capture(Error).Throw();
            }
        }

        [Fact]
        public void SettingsWrapCopyTextApplyKeepsAndCancelDrops()
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = MainWindowTests.Browse();
                WithDialog(Window, "MyToolSetting", Dialog =>
                {
                    List<TDValueControl> Values = Ui.Find<TDValueControl>(Dialog).ToList();
                    TDButtonControl Apply = Control<TDButtonControl>(Dialog, "Apply");
                    // Apply starts disabled and must become enabled only after a value has
                    // changed.
                    Assert.False(Apply.Enabled);
                    Edit(Values[0], "<<");
                    // Every change shows at once in a preview label. After "<<" the label contains
                    // ": <<TEXT", and after ">>" as well it ends with ": <<TEXT>>".
                    Assert.Contains(Ui.Find<TDLabelControl>(Dialog), Item => Item.Text.Contains(": <<TEXT"));
                    Edit(Values[1], ">>");
                    Assert.Contains(Ui.Find<TDLabelControl>(Dialog), Item => Item.Text.EndsWith(": <<TEXT>>"));
                    Assert.True(Apply.Enabled);
                    Apply.PerformClick();
                });
                // Copy text wraps each text in the two values just applied, one text per line:
                // "Hello" becomes "<<Hello>>".
                string Wrapped = "<<Hello>>" + Environment.NewLine + "<<Bye>>";
                Assert.Equal(Wrapped, CopyText(Window));

                WithDialog(Window, "MyToolSetting", Dialog =>
                {
                    // A change followed by Cancel must leave the applied wrapping unchanged.
                    Edit(Ui.Find<TDValueControl>(Dialog).First(), "[");
                    Control<TDButtonControl>(Dialog, "Cancel").PerformClick();
                });
                Assert.Equal(Wrapped, CopyText(Window));

                // The main window is closed and a new one is browsed, so the wrapping must outlast
                // the window it was set in.
                Ui.Field<TDWindowUser>(Window, "MyWindow").Close();
                Assert.Equal(Wrapped, CopyText(MainWindowTests.Browse()));
            });
        }

        [Fact]
        public void ExtractRunsTheProgramKeepsABackupAndApplyOpensTheFile()
        {
            string Exe = CopyProgram();
            string Folder = Path.GetDirectoryName(Exe);
            // There is both an existing output file and an existing backup, so the run must pick a
            // new backup name rather than overwrite either one.
            File.WriteAllText(Path.Combine(Folder, "MultiLanguage.xml"), "old");
            File.WriteAllText(Path.Combine(Folder, "MultiLanguage Backup.xml"), "older");

            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = MainWindowTests.Show();
                WithDialog(Window, "MyToolSetting", Dialog =>
                {
                    // The last value field holds the command-line word that the extract run passes
                    // to the program.
                    Assert.Equal("MultiLanguage=Save", Ui.Find<TDValueControl>(Dialog).Last().Text);
                    Ui.AnswerFile("TDFileThumbnailWindow", Exe);
                    // "No" still lets the run go ahead, unlike "Cancel" in
                    // ExtractOverwriteQuestionCancelRunsNothing.
                    Ui.AnswerButton("TDMessageLineWindow", "No");
                    Ui.Find<TDButtonControl>(Dialog).First(Item => Item.Image != null).PerformClick();
                    TDCheckedControl Take = Ui.Find<TDCheckedControl>(Dialog).Single();
                    Assert.True(Take.Enabled);

                    // The check box is clicked only when it is unchecked, so it ends checked
                    // whatever state it starts in.
                    if (!Take.Checked)
                    {
                        Ui.Invoke(Take, "OnClick", EventArgs.Empty);
                    }

                    Control<TDButtonControl>(Dialog, "Apply").PerformClick();
                });
                // The old output goes to "MultiLanguage Backup(1).xml", and the earlier
                // "MultiLanguage Backup.xml" keeps its content "older".
                Assert.Equal("old", File.ReadAllText(Path.Combine(Folder, "MultiLanguage Backup(1).xml")));
                Assert.Equal("older", File.ReadAllText(Path.Combine(Folder, "MultiLanguage Backup.xml")));
                // After Apply, the main window lists the copied program's own languages, de and
                // en.
                Assert.Equal(new[] { "de", "en" }, Ui.LanguageRows(MainWindowTests.Column(Window, "MyColumnLanguage")).Select(Item => Item.Letter).OrderBy(Item => Item));
            });
        }

        [Fact]
        public void ExtractOverwriteQuestionCancelRunsNothing()
        {
            string Exe = CopyProgram();
            string Folder = Path.GetDirectoryName(Exe);
            File.WriteAllText(Path.Combine(Folder, "MultiLanguage.xml"), "old");

            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = MainWindowTests.Show();
                WithDialog(Window, "MyToolSetting", Dialog =>
                {
                    Ui.AnswerFile("TDFileThumbnailWindow", Exe);
                    Ui.AnswerButton("TDMessageLineWindow", "Cancel");
                    Ui.Find<TDButtonControl>(Dialog).First(Item => Item.Image != null).PerformClick();
                    Assert.False(Ui.Find<TDCheckedControl>(Dialog).Single().Enabled);
                    Assert.False(Control<TDButtonControl>(Dialog, "Apply").Enabled);
                    Control<TDButtonControl>(Dialog, "Cancel").PerformClick();
                });
                // The pause leaves time for any write that was started, so that the checks below
                // catch it.
                Thread.Sleep(1000);
                Assert.Equal("old", File.ReadAllText(Path.Combine(Folder, "MultiLanguage.xml")));
                // Only MultiLanguage.xml may be present: no backup was made and no file was
                // written.
                Assert.Single(Directory.GetFiles(Folder, "MultiLanguage*"));
            });
        }

        [Fact]
        public void ExtractWithNoFileAppearingShowsTheError()
        {
            Ui.Run(() =>
            {
                // The script exits with success but writes no file, so the run ends without the
                // output the dialog waits for.
                string Script = Ui.WriteFile("nothing.sh", "#!/bin/sh\nexit 0\n");
                // The script has to be executable before it can be run in place of the program.
                Process.Start("chmod", "+x \"" + Script + "\"").WaitForExit();
                List<string> Lines = new List<string>();
                TDLanguageWriterWindow Window = MainWindowTests.Show();
                WithDialog(Window, "MyToolSetting", Dialog =>
                {
                    Ui.AnswerFile("TDFileThumbnailWindow", Script);
                    Ui.Answer("TDMessageLineWindow", Error =>
                    {
                        Lines.AddRange(Ui.Find<Label>(Error).Select(Item => Item.Text));
                        Ui.ClickButton(Error, "OK");
                    });
                    Ui.Find<TDButtonControl>(Dialog).First(Item => Item.Image != null).PerformClick();
                    // The check box stays disabled because the run produced nothing to take.
                    Assert.False(Ui.Find<TDCheckedControl>(Dialog).Single().Enabled);
                    Control<TDButtonControl>(Dialog, "Cancel").PerformClick();
                });
                // The error lines gathered from the message window must name the MultiLanguage.xml
                // path under Ui.Folder.
                Assert.Contains(Lines, Item => Item.Contains(Path.Combine(Ui.Folder, "MultiLanguage.xml")));
            });
        }

        [Fact]
        public void LanguageDialogAddsAMissingLanguage()
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = MainWindowTests.Open(MainWindowTests.Sample);
                WithDialog(Window, "MyToolLanguageChoose", Dialog =>
                {
                    TDColumnControl Column = Ui.Find<TDColumnControl>(Dialog).Single();
                    List<string> Letters = Ui.Rows(Column).Select(Item => Ui.CellText(Item, 1)).ToList();
                    // The dialog offers only languages that the sample does not already have, so
                    // de, en and fr must be absent.
                    Assert.Empty(Letters.Intersect(new[] { "de", "en", "fr" }));
                    Ui.ClickRow(Column, Ui.Rows(Column)[Letters.IndexOf("af")]);
                });
                // A language added by hand is not marked as automatic.
                Assert.False(MainWindowTests.Row(MainWindowTests.Column(Window, "MyColumnLanguage"), "Afrikaans").IsAutomatic);
                XmlElement Added = (XmlElement)Ui.Field<XmlDocument>(Window, "MyXmlDocument").SelectSingleNode("/MultiLanguage/Language[@ISO='af']");
                // The new Language element carries Auto "False" and has no texts yet.
                Assert.Equal("False", Added.GetAttribute("Auto"));
                Assert.False(Added.HasChildNodes);
            });
        }

        [Fact]
        public void LanguageDialogDefaultMarksAndSetsTheDefault()
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = MainWindowTests.Open(MainWindowTests.Sample);
                WithDialog(Window, "MyToolLanguageChoose", Dialog =>
                {
                    // The Default button switches the list to the file's own languages.
                    Ui.Find<ToolStrip>(Dialog).First().Items.OfType<ToolStripButton>().First(Item => Item.Text == "Default").PerformClick();
                    TDColumnControl Column = Ui.Find<TDColumnControl>(Dialog).Single();
                    Assert.Equal(new[] { "de", "en", "fr" }, Ui.Rows(Column).Select(Item => Ui.CellText(Item, 1)).OrderBy(Item => Item));
                    // ItemList is not public, so it is read by reflection to reach the row's third
                    // sub item.
                    PropertyInfo List = typeof(TDRowItem).GetProperty("ItemList", BindingFlags.NonPublic | BindingFlags.Instance);
                    // The default language is the only row whose third sub item has image index 1.
                    // In the sample that is en.
                    Assert.Equal(new[] { "en" }, Ui.Rows(Column).Where(Item => ((List<TDRowSubItem>)List.GetValue(Item))[2].ImageIndex == 1).Select(Item => Ui.CellText(Item, 1)));
                    Ui.ClickRow(Column, Ui.Rows(Column).First(Item => Ui.CellText(Item, 1) == "de"));
                });
                // Clicking a row in Default mode writes its letters into the root's Default
                // attribute.
                Assert.Equal("de", Ui.Field<XmlDocument>(Window, "MyXmlDocument").DocumentElement.GetAttribute("Default"));
            });
        }

        [Fact]
        public void HelpButtonsShowTheHelpFile()
        {
            Ui.Run(() =>
            {
                List<string> Shown = new List<string>();
                TDLanguageWriterWindow Window = MainWindowTests.Open(MainWindowTests.Sample);
                AnswerHelp(Shown);
                ClickHelp(Ui.Field<TDWindowUser>(Window, "MyWindow"));

                WithDialog(Window, "MyToolSetting", Dialog =>
                {
                    AnswerHelp(Shown);
                    ClickHelp(Dialog);
                    Control<TDButtonControl>(Dialog, "Cancel").PerformClick();
                });

                WithDialog(Window, "MyToolLanguageChoose", Dialog =>
                {
                    AnswerHelp(Shown);
                    ClickHelp(Dialog);
                    Dialog.Close();
                });

                // CRLF is first folded to LF, and then every LF becomes CRLF, so mixed endings end
                // up uniform without doubled CRs: "a\r\nb\nc" gives "a\nb\nc" and then
                // "a\r\nb\r\nc".
                string Help = File.ReadAllText(Path.Combine(ExeFolder, "LanguageWriter.tdhr")).Replace("\r\n", "\n").Replace("\n", "\r\n");
                Assert.Contains("Copy text", Help);
                // Each of the three "?" buttons, on the main window, the settings dialog and the
                // language dialog, must show the whole help file unchanged.
                Assert.Equal(new[] { Help, Help, Help }, Shown);
            });
        }

        [Fact]
        public void SaveWordWritesTheOwnTextsThatOpenLikeAnyFile()
        {
            string Exe = CopyProgram();
            string Saved = Path.Combine(Path.GetDirectoryName(Exe), "MultiLanguage.xml");
            // With "MultiLanguage=Save" the program writes its texts and ends by itself, so it
            // must exit within 30 seconds.
            Run(Exe, Program => Assert.True(Program.WaitForExit(30000)), null, "MultiLanguage=Save");
            string Text = File.ReadAllText(Saved);
            // The German and English titles appear quoted, as attribute values, so both languages
            // were written.
            Assert.Contains("\"Sprachenbearbeitung\"", Text);
            Assert.Contains("\"Language editor\"", Text);

            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = MainWindowTests.Show();
                Ui.AnswerFile("TDFileThumbnailWindow", Saved);
                Ui.ClickTool(Ui.Field<TDMainToolItem>(Window, "MyToolOpen"));
                TDColumnControl Languages = MainWindowTests.Column(Window, "MyColumnLanguage");
                Assert.Equal(new[] { "de", "en" }, Ui.LanguageRows(Languages).Select(Item => Item.Letter).OrderBy(Item => Item));
                // The third cells of the English and German rows must match for the saved file.
                Assert.Equal(Ui.CellText(MainWindowTests.Row(Languages, "English"), 2), Ui.CellText(MainWindowTests.Row(Languages, "German"), 2));
            });
        }

        [Fact]
        public void LanguageWordShowsTheTextsOfMultiLanguageXml()
        {
            string Exe = CopyProgram();
            string Saved = Path.Combine(Path.GetDirectoryName(Exe), "MultiLanguage.xml");
            Run(Exe, Program => Assert.True(Program.WaitForExit(30000)), null, "MultiLanguage=Save");
            // Only the German title in the saved file is changed, so a window showing the new
            // title can only have taken it from the file.
            File.WriteAllText(Saved, File.ReadAllText(Saved).Replace("\"Sprachenbearbeitung\"", "\"Sprachen aus der Datei\""));

            // Starting with "MultiLanguage=de" must show a window titled with the edited German
            // text.
            Run(Exe, Program => Assert.NotNull(MainWindowTests.WaitWindow("Sprachen aus der Datei")), null, "MultiLanguage=de");
        }

        [Fact]
        public void HelpWordShowsTheCommandLineHelpAndEnds()
        {
            Run(Path.Combine(ExeFolder, "TDLanguageWriter.exe"), Program =>
            {
                string Id = MainWindowTests.WaitWindow("TDLanguageWriter");
                Assert.NotNull(Id);
                // The help window keeps the program running until it is answered.
                Assert.False(Program.HasExited);
                PressReturn(Id);
                Assert.True(Program.WaitForExit(10000));
            }, null, "Help");
        }

        [Fact]
        public void ShowWindowShowsTheInfoWindowWhenTheMainWindowOpens()
        {
            // A fresh settings folder per run holds Setting.xml with ShowWindow "True", and its
            // path is handed to the program as ConfigHome.
            string Config = Path.Combine(Path.GetTempPath(), "tdlw-cfg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Config, "TDLanguageWriter"));
            File.WriteAllText(Path.Combine(Config, "TDLanguageWriter", "Setting.xml"), "<Setting ShowWindow=\"True\"/>");

            Run(Path.Combine(ExeFolder, "TDLanguageWriter.exe"), Program =>
            {
                string Id = MainWindowTests.WaitWindow("TDLanguageWriter");
                Assert.NotNull(Id);
                Assert.NotNull(MainWindowTests.WaitWindow("Language editor"));
                PressReturn(Id);
                Thread.Sleep(1000);
                // After Return, xdotool finds no visible window titled exactly "TDLanguageWriter",
                // yet the program has not exited.
                Assert.Empty(MainWindowTests.Xdotool("search --onlyvisible --name \"^TDLanguageWriter$\"").Trim());
                Assert.False(Program.HasExited);
            }, Config, "MultiLanguage=en");
        }

        private static T Control<T>(Form Dialog, string Text) where T : Control
        {
            // First throws if no control of type T has exactly this text, which fails the test.
            return Ui.Find<T>(Dialog).First(Item => Item.Text == Text);
        }

        private static void Edit(TDValueControl Value, string Text)
        {
            // The text is set and then "OnLeave" is passed to Ui.Invoke. The tests check the
            // preview and Apply only after this, never after a bare change of Text.
            Value.Text = Text;
            Ui.Invoke(Value, "OnLeave", EventArgs.Empty);
        }

        private static void AnswerHelp(List<string> Shown)
        {
            Ui.Answer("TDHelpReaderWindow", Help =>
            {
                Shown.Add(Ui.Find<TextBox>(Help).First().Text);
                Ui.ClickButton(Help, "Close");
            });
        }

        private static void ClickHelp(Control Frame)
        {
            Ui.Find<ToolStrip>(Frame).First().Items.OfType<ToolStripButton>().First(Item => Item.Text == "?").PerformClick();
        }

        private static string CopyText(TDLanguageWriterWindow Window)
        {
            Ui.ClickTool(Ui.Field<TDMainToolItem>(Window, "MyToolCopyText"));

            // The copied text is read straight from the clipboard, so this must run on a thread
            // that can reach the clipboard.
            return Clipboard.GetText();
        }

        /// <summary>
        /// A copy of the built program in the test's folder, so what it writes stays out of the build.
        /// </summary>
        private static string CopyProgram()
        {
            string Folder = Path.Combine(Path.GetTempPath(), "tdlw-exe-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);

            // Only the files directly in the build folder are copied, since Directory.GetFiles
            // does not descend into subfolders.
            foreach (string FilePath in Directory.GetFiles(ExeFolder))
            {
                File.Copy(FilePath, Path.Combine(Folder, Path.GetFileName(FilePath)));
            }

            return Path.Combine(Folder, "TDLanguageWriter.exe");
        }

        private static void Run(string Exe, Action<Process> Body, string ConfigHome, params string[] Arguments)
        {
            Ui.RunProgram(Path.GetDirectoryName(Exe), ConfigHome, Body, Arguments);
        }

        private static void PressReturn(string Id)
        {
            // "--sync" makes xdotool wait until the window has the focus, so the Return key below
            // reaches that window.
            MainWindowTests.Xdotool("windowfocus --sync " + Id);
            MainWindowTests.Xdotool("key Return");
        }
    }
}
