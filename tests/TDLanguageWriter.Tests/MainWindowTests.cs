/*
 * Drives the language editor window through the Ui helper, opening the multi-language XML as a
 * user would and checking what each column lists after clicks. In-process tests build on a chain
 * of helpers: Show creates the window, Open answers the file dialog, and Browse selects a
 * language, library and module in turn. Row looks up rows in a column by name. Other tests start
 * the program as a separate process and find and click its windows with xdotool, so they need an X
 * display. They also read the settings file the program writes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using TDDraw;
using TDDrawUser;
using Xunit;

namespace TDLanguageWriter.Tests
{
    /// <summary>
    /// Start, open and browse a MultiLanguage file.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// English has one library, two modules and three strings, none empty. German has one
        /// library, one module and two strings, one of them empty. French has no Auto attribute.
        /// The count and auto tests below depend on exactly these numbers.
        /// </summary>
        public const string Sample =
            "<MultiLanguage Default=\"en\">" +
            "<Language ISO=\"en\" Auto=\"False\"><LibA><ModOne><Hello String=\"Hello\"/><Bye String=\"Bye\"/></ModOne><ModTwo><Yes String=\"Yes\"/></ModTwo></LibA></Language>" +
            "<Language ISO=\"de\" Auto=\"False\"><LibA><ModOne><Hello String=\"Hallo\"/><Bye String=\"\"/></ModOne></LibA></Language>" +
            "<Language ISO=\"fr\"/>" +
            "</MultiLanguage>";

        /// <summary>
        /// The form is a private field of the window object, so it is reached by reflection.
        /// Pumping lets the form finish showing before the caller clicks anything.
        /// </summary>
        public static TDLanguageWriterWindow Show()
        {
            TDLanguageWriterWindow Window = new TDLanguageWriterWindow();
            Ui.Field<TDWindowUser>(Window, "MyWindow").Show();
            Ui.Pump();

            return Window;
        }

        /// <summary>
        /// The dialog answer must be queued before clicking Open. The file dialog is modal, so the
        /// click returns only after the Ui timer has filled in the path and pressed OK.
        /// </summary>
        public static TDLanguageWriterWindow Open(string Text)
        {
            TDLanguageWriterWindow Window = Show();
            Ui.AnswerFile("TDFileThumbnailWindow", Ui.WriteFile("sample.xml", Text));
            Ui.ClickTool(Ui.Field<TDMainToolItem>(Window, "MyToolOpen"));

            return Window;
        }

        public static TDColumnControl Column(TDLanguageWriterWindow Window, string Name)
        {
            return Ui.Field<TDColumnControl>(Window, Name);
        }

        /// <summary>
        /// Single throws on no match and on more than one match. A reference language adds rows
        /// with the same name, so IsReference picks between the language's own row and the
        /// reference row.
        /// </summary>
        public static TDLanguageRowItem Row(TDColumnControl Column, string Name, bool IsReference = false)
        {
            return Ui.LanguageRows(Column).Single(Item => Item.Name == Name && Item.IsReference == IsReference);
        }

        /// <summary>
        /// Opens the sample and clicks English, LibA and ModOne.
        /// </summary>
        public static TDLanguageWriterWindow Browse(string Text = Sample)
        {
            TDLanguageWriterWindow Window = Open(Text);
            Ui.ClickRow(Column(Window, "MyColumnLanguage"), Row(Column(Window, "MyColumnLanguage"), "English"));
            Ui.ClickRow(Column(Window, "MyColumnDll"), Row(Column(Window, "MyColumnDll"), "LibA"));
            Ui.ClickRow(Column(Window, "MyColumnModule"), Row(Column(Window, "MyColumnModule"), "ModOne"));

            return Window;
        }

        /// <summary>
        /// This is the path where the test expects the program to write its settings, under the
        /// user's application data folder.
        /// </summary>
        internal static string SettingFile
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TDLanguageWriter", "Setting.xml");
            }
        }

        /// <summary>
        /// The program is taken from the folder the window assembly was loaded from. No config home
        /// is passed, so the child process inherits this process's environment.
        /// </summary>
        internal static void RunProgram(Action<Process> Body, params string[] Arguments)
        {
            Ui.RunProgram(Path.GetDirectoryName(new Uri(typeof(TDLanguageWriterWindow).Assembly.CodeBase).LocalPath), null, Body, Arguments);
        }

        /// <summary>
        /// Polls up to 100 times, 100 ms apart, which is roughly ten seconds. It returns null if no
        /// visible window has the title by then.
        /// </summary>
        internal static string WaitWindow(string Name)
        {
            for (int i = 0; i < 100; i++)
            {
                // The name is anchored with ^ and $, so only an exact title matches. Of several
                // matches only the first id is kept, and empty output means none was found.
                string Id = Xdotool("search --onlyvisible --name \"^" + Name + "$\"").Split('\n')[0].Trim();

                if (Id != string.Empty)
                {
                    return Id;
                }

                Thread.Sleep(100);
            }

            return null;
        }

        internal static string Xdotool(string Arguments)
        {
            ProcessStartInfo Info = new ProcessStartInfo("xdotool", Arguments);
            Info.UseShellExecute = false;
            Info.RedirectStandardOutput = true;

            using (Process Tool = Process.Start(Info))
            {
                string Output = Tool.StandardOutput.ReadToEnd();
                // Standard output is read to the end before waiting. Waiting first could stall if
                // the tool filled the output pipe.
                Tool.WaitForExit();

                return Output;
            }
        }

        [Fact]
        public void StartShowsTheWindowAndClosingKeepsItsSize()
        {
            string Setting = SettingFile;
            // Deleting the settings file means the width found later can only come from this run
            // closing the window.
            File.Delete(Setting);

            RunProgram(Program =>
            {
                string Id = WaitWindow("Language editor");
                Assert.NotNull(Id);
                Assert.False(Program.HasExited);
                // With --shell, xdotool prints KEY=value lines. For example, "WIDTH=800" becomes
                // 800 after Substring(6), which skips the six characters of "WIDTH=".
                string[] Geometry = Xdotool("getwindowgeometry --shell " + Id).Split('\n');
                int X = int.Parse(Geometry.First(Line => Line.StartsWith("X=")).Substring(2));
                int Y = int.Parse(Geometry.First(Line => Line.StartsWith("Y=")).Substring(2));
                int Width = int.Parse(Geometry.First(Line => Line.StartsWith("WIDTH=")).Substring(6));
                // Clicks 10 pixels in from the top-right corner. The test then expects the program
                // to exit, so that point must close the window.
                Xdotool("mousemove " + (X + Width - 10) + " " + (Y + 10) + " click 1");
                Assert.True(Program.WaitForExit(10000));
                // The saved width must equal the width the window had on screen before it closed.
                Assert.Contains("Key=\"WindowWidth\" Value=\"" + Width + "\"", File.ReadAllText(Setting));
            });
        }

        [Theory]
        [InlineData("missing.xml", null)]
        [InlineData("root.xml", "<Other><Language ISO=\"en\"/></Other>")]
        [InlineData("nolanguage.xml", "<MultiLanguage><Language ISO=\"xx-invalid\"/><Language/></MultiLanguage>")]
        public void StartWithABadFileShowsTheErrorAndEnds(string Name, string Text)
        {
            // A new GUID prefix keeps runs from colliding. For the missing-file case nothing is
            // written, so the path does not exist.
            string FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Name);

            if (Text != null)
            {
                File.WriteAllText(FilePath, Text);
            }

            RunProgram(Program =>
            {
                // The error message must appear as a window titled Error. Return dismisses it once
                // it has focus, and then the process must end without ever showing the editor.
                string Id = WaitWindow("Error");
                Assert.NotNull(Id);
                Xdotool("windowfocus --sync " + Id);
                Xdotool("key Return");
                Assert.True(Program.WaitForExit(10000));
                Assert.Null(WaitWindowQuick("Language editor"));
            }, FilePath);
        }

        /// <summary>
        /// Searches once instead of polling, because here the test expects the window to be absent.
        /// </summary>
        private static string WaitWindowQuick(string Name)
        {
            string Id = Xdotool("search --onlyvisible --name \"^" + Name + "$\"").Trim();

            return Id == string.Empty ? null : Id;
        }

        [Fact]
        public void OpenListsTheLanguagesWithCountsAndAuto()
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = Open(Sample);
                TDColumnControl Languages = Column(Window, "MyColumnLanguage");
                // Letter is the ISO code, so the order is fixed by sorting and does not depend on
                // how the column orders its rows.
                Assert.Equal(new[] { "de", "en", "fr" }, Ui.LanguageRows(Languages).Select(Item => Item.Letter).OrderBy(Item => Item));
                TDLanguageRowItem English = Row(Languages, "English");
                // The count cell reads libraries/modules/strings-empty. English: LibA, ModOne and
                // ModTwo, Hello, Bye and Yes, with no empty string, gives 1/2/3-0.
                Assert.Equal("1/2/3-0", Ui.CellText(English, 2));
                // German: LibA, ModOne, Hello and Bye, where Bye has an empty String, gives
                // 1/1/2-1.
                Assert.Equal("1/1/2-1", Ui.CellText(Row(Languages, "German"), 2));
                Assert.False(English.IsAutomatic);
                // French has no Auto attribute and English has Auto="False", so a missing
                // attribute is expected to count as automatic.
                Assert.True(Row(Languages, "French").IsAutomatic);
            });
        }
    
        [Fact]
        public void ClickingRowsListsTheLevelsAndADeselectEmptiesThem()
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = Browse();
                TDColumnControl Values = Column(Window, "MyColumnValue");
                Assert.Equal(new[] { "ModOne", "ModTwo" }, Ui.LanguageRows(Column(Window, "MyColumnModule")).Select(Item => Item.Name).OrderBy(Item => Item));
                // Cells 0, 1 and 3 are expected to hold the position, the key name and the string
                // text of each value row.
                Assert.Equal(new[] { "1 Hello Hello", "2 Bye Bye" }, Ui.Rows(Values).Select(Item => Ui.CellText(Item, 0) + " " + Ui.CellText(Item, 1) + " " + Ui.CellText(Item, 3)));
                TDColumnControl Languages = Column(Window, "MyColumnLanguage");
                // Clicking the already selected language deselects it. That must clear every
                // column to its right.
                Ui.ClickRow(Languages, Row(Languages, "English"));
                Assert.Null(Languages.RowSelectItem);
                Assert.Equal(0, Column(Window, "MyColumnDll").RowCount + Column(Window, "MyColumnModule").RowCount + Values.RowCount);
            });
        }

        [Fact]
        public void AReferenceLanguageShowsItsRowsBesideTheSelectedOnes()
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = Open(Sample);
                TDColumnControl Languages = Column(Window, "MyColumnLanguage");
                TDColumnControl References = Column(Window, "MyColumnReference");
                // Selecting German makes the other loaded languages available as references.
                // English is the only one expected, apart from French.
                Ui.ClickRow(Languages, Row(Languages, "German"));
                Assert.Equal(new[] { "English" }, Ui.LanguageRows(References).Select(Item => Item.Name));
                Ui.ClickRow(References, Row(References, "English"));
                TDColumnControl Libraries = Column(Window, "MyColumnDll");
                // LibA appears twice, once as German's own row and once as English's reference
                // row.
                Assert.Equal(2, Ui.LanguageRows(Libraries).Count(Item => Item.Name == "LibA"));
                Ui.ClickRow(Libraries, Row(Libraries, "LibA"));
                TDColumnControl Modules = Column(Window, "MyColumnModule");
                // English's reference rows bring ModTwo, which German lacks. ModOne appears both
                // as German's own row and as a reference row.
                Assert.Equal(new[] { "ModOne False", "ModOne True", "ModTwo True" }, Ui.LanguageRows(Modules).Select(Item => Item.Name + " " + Item.IsReference).OrderBy(Item => Item));
                Ui.ClickRow(Modules, Row(Modules, "ModOne"));
                // German's Bye has an empty String, which is why its entry ends with a bare space.
                Assert.Equal(new[] { "Bye False ", "Bye True Bye", "Hello False Hallo", "Hello True Hello" }, Ui.LanguageRows(Column(Window, "MyColumnValue")).Select(Item => Item.Name + " " + Item.IsReference + " " + Item.Text).OrderBy(Item => Item));
            });
        }

        [Fact]
        public void InvalidAndRepeatedLanguagesAreSkipped()
        {
            Ui.Run(() =>
            {
                // The comment node is expected to be ignored. The second en element and the
                // element with an invalid ISO code are dropped, and so is the one with no ISO at
                // all, so only the first English with one string remains.
                TDLanguageWriterWindow Window = Open("<MultiLanguage><!-- texts --><Language ISO=\"en\"><A><B><C String=\"x\"/></B></A></Language><Language ISO=\"en\"/><Language ISO=\"zz-invalid\"/><Language/></MultiLanguage>");
                Assert.Equal(new[] { "en 1/1/1-0" }, Ui.LanguageRows(Column(Window, "MyColumnLanguage")).Select(Item => Item.Letter + " " + Item.CountString));
            });
        }

        [Fact]
        public void TheNextWindowRestoresSizeSplitterAndLastFolder()
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = Open(Sample);
                TDWindowUser Form = Ui.Field<TDWindowUser>(Window, "MyWindow");
                Form.ClientSize = new System.Drawing.Size(900, 700);
                TDSplitControl Split = Ui.Field<TDSplitControl>(Window, "MySpliteMain");
                // A quarter of the height gives a factor well away from any default, so restoring
                // it is meaningful.
                Split.SplitterDistance = Split.Height / 4;
                Ui.Pump();
                double Factor = Split.SpliterFactor;
                Form.Close();
                Ui.Pump();
                // Saving and then loading round-trips the settings through storage, so the next
                // window reads what the closed one stored.
                TDGlobalSetting.SaveValues();
                TDGlobalSetting.LoadValues();
                TDLanguageWriterWindow Next = Show();
                Assert.Equal(new System.Drawing.Size(900, 700), Ui.Field<TDWindowUser>(Next, "MyWindow").ClientSize);
                // The factor only has to match to two decimal places, since the splitter works in
                // whole pixels.
                Assert.Equal(Factor, Ui.Field<TDSplitControl>(Next, "MySpliteMain").SpliterFactor, 2);
                string Start = null;
                // Reads the path the file dialog starts with and then cancels. The expected value
                // is the file opened earlier, so the last folder and file name were kept.
                Ui.Answer("TDFileThumbnailWindow", Dialog =>
                {
                    Start = Ui.Find<System.Windows.Forms.TextBox>(Dialog).First().Text;
                    Ui.ClickButton(Dialog, "Cancel");
                });
                Ui.ClickTool(Ui.Field<TDMainToolItem>(Next, "MyToolOpen"));
                Assert.Equal(Path.Combine(Ui.Folder, "sample.xml"), Start);
            });
        }
}
}
