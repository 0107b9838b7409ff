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
        public const string Sample =
            "<MultiLanguage Default=\"en\">" +
            "<Language ISO=\"en\" Auto=\"False\"><LibA><ModOne><Hello String=\"Hello\"/><Bye String=\"Bye\"/></ModOne><ModTwo><Yes String=\"Yes\"/></ModTwo></LibA></Language>" +
            "<Language ISO=\"de\" Auto=\"False\"><LibA><ModOne><Hello String=\"Hallo\"/><Bye String=\"\"/></ModOne></LibA></Language>" +
            "<Language ISO=\"fr\"/>" +
            "</MultiLanguage>";

        public static TDLanguageWriterWindow Show()
        {
            TDLanguageWriterWindow Window = new TDLanguageWriterWindow();
            Ui.Field<TDWindowUser>(Window, "MyWindow").Show();
            Ui.Pump();

            return Window;
        }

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
        /// Runs the built program with the arguments while Body looks at it, then ends it.
        /// </summary>
        public static void RunProgram(Action<Process> Body, params string[] Arguments)
        {
            using (Process Program = Ui.Start(Path.GetDirectoryName(new Uri(typeof(TDLanguageWriterWindow).Assembly.CodeBase).LocalPath), Arguments))
            {
                try
                {
                    Body(Program);
                }
                finally
                {
                    if (!Program.HasExited)
                    {
                        Program.Kill();
                    }
                }
            }
        }

        private static string WaitWindow(string Name)
        {
            for (int i = 0; i < 100; i++)
            {
                string Id = Xdotool("search --onlyvisible --name \"^" + Name + "$\"").Split('\n')[0].Trim();

                if (Id != string.Empty)
                {
                    return Id;
                }

                Thread.Sleep(100);
            }

            return null;
        }

        private static string Xdotool(string Arguments)
        {
            ProcessStartInfo Info = new ProcessStartInfo("xdotool", Arguments);
            Info.UseShellExecute = false;
            Info.RedirectStandardOutput = true;

            using (Process Tool = Process.Start(Info))
            {
                string Output = Tool.StandardOutput.ReadToEnd();
                Tool.WaitForExit();

                return Output;
            }
        }

        [Fact]
        public void StartShowsTheWindowAndClosingKeepsItsSize()
        {
            string Setting = TDGlobalSetting.FilePath;
            File.Delete(Setting);

            RunProgram(Program =>
            {
                string Id = WaitWindow("Language editor");
                Assert.NotNull(Id);
                Assert.False(Program.HasExited);
                string[] Geometry = Xdotool("getwindowgeometry --shell " + Id).Split('\n');
                int X = int.Parse(Geometry.First(Line => Line.StartsWith("X=")).Substring(2));
                int Y = int.Parse(Geometry.First(Line => Line.StartsWith("Y=")).Substring(2));
                int Width = int.Parse(Geometry.First(Line => Line.StartsWith("WIDTH=")).Substring(6));
                Xdotool("mousemove " + (X + Width - 10) + " " + (Y + 10) + " click 1");
                Assert.True(Program.WaitForExit(10000));
                Assert.Contains("Key=\"WindowWidth\" Value=\"" + Width + "\"", File.ReadAllText(Setting));
            });
        }

        [Theory]
        [InlineData("missing.xml", null)]
        [InlineData("root.xml", "<Other><Language ISO=\"en\"/></Other>")]
        [InlineData("nolanguage.xml", "<MultiLanguage><Language ISO=\"xx-invalid\"/><Language/></MultiLanguage>")]
        public void StartWithABadFileShowsTheErrorAndEnds(string Name, string Text)
        {
            string FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Name);

            if (Text != null)
            {
                File.WriteAllText(FilePath, Text);
            }

            RunProgram(Program =>
            {
                string Id = WaitWindow("Error");
                Assert.NotNull(Id);
                Xdotool("windowfocus --sync " + Id);
                Xdotool("key Return");
                Assert.True(Program.WaitForExit(10000));
                Assert.Null(WaitWindowQuick("Language editor"));
            }, FilePath);
        }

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
                Assert.Equal(new[] { "de", "en", "fr" }, Ui.LanguageRows(Languages).Select(Item => Item.Letter).OrderBy(Item => Item));
                TDLanguageRowItem English = Row(Languages, "English");
                Assert.Equal("1/2/3-0", Ui.CellText(English, 2));
                Assert.Equal("1/1/2-1", Ui.CellText(Row(Languages, "German"), 2));
                Assert.False(English.IsAutomatic);
                Assert.True(Row(Languages, "French").IsAutomatic);
            });
        }
    }
}
