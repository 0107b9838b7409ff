/*
 * Drives the language window through clicks on rows, cells and tools, as a user would, and checks
 * the count cells, the clipboard and the saved XML. Open loads the shared Sample through
 * MainWindowTests.Open and replays its steps through Go. Answer queues replies to message windows
 * and must run before the tool click that raises them; it records each question in MyAsked. Save
 * writes through the save dialog and reloads the result, so Text can read single values by path.
 * Tools that react to the clipboard need WaitFor, because the window only looks at the clipboard
 * from time to time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using TDDraw;
using TDDrawUser;
using Xunit;

namespace TDLanguageWriter.Tests
{
    /// <summary>
    /// Editing texts and the tools of each level, run as a user runs them in the main window.
    /// </summary>
    public class EditTests
    {
        // en: 2 libraries, 3 modules (ModOne in both), 5 values; de: LibA/ModOne only, Bye without text; fr: empty.
        private const string Sample =
            "<MultiLanguage Default=\"en\">" +
            "<Language ISO=\"en\" Auto=\"False\"><LibA><ModOne><Hello String=\"Hello\"/><Bye String=\"Bye\"/><More String=\"More\"/></ModOne>" +
            "<ModTwo><Yes String=\"Yes\"/></ModTwo></LibA><LibB><ModOne><No String=\"No\"/></ModOne></LibB></Language>" +
            "<Language ISO=\"de\" Auto=\"False\"><LibA><ModOne><Hello String=\"Hallo\"/><Bye String=\"\"/></ModOne></LibA></Language>" +
            "<Language ISO=\"fr\"/>" +
            "</MultiLanguage>";

        /// <summary>
        /// Selects German and then English in the reference list, so tools acting on German have
        /// English to compare with and install from; tests put these steps in front of their own.
        /// </summary>
        private static readonly string[] German = { "Language:German", "Reference:English" };

        /// <summary>
        /// xUnit creates a new instance for each test, so this list starts empty in every test and
        /// Single() can count the questions of one test.
        /// </summary>
        private readonly List<string> MyAsked = new List<string>();

        /// <summary>
        /// Opens the sample and clicks the steps: "List:Name" selects a row, "List:Name*" its reference
        /// row, "Value+Name" adds a value to the selection by its number cell, "Tool:Name" clicks a tool.
        /// </summary>
        private static TDLanguageWriterWindow Open(params string[] Steps)
        {
            TDLanguageWriterWindow Window = MainWindowTests.Open(Sample);
            Go(Window, Steps);

            return Window;
        }

        private static void Go(TDLanguageWriterWindow Window, params string[] Steps)
        {
            foreach (string Step in Steps)
            {
                // Splitting on both ':' and '+' turns "Value+Hello" and "Value:Hello" into the
                // same two parts; only the Step text itself still tells them apart.
                string[] Parts = Step.Split(':', '+');
                // Tool steps click and skip the row lookup, so a tool name is never read as a row.
                if (Parts[0] == "Tool")
                {
                    Ui.ClickTool(Tool(Window, Parts[1]));
                    continue;
                }
                TDColumnControl Column = List(Window, Parts[0]);
                // A trailing '*' is stripped from the name and asks Row for the reference row
                // instead, e.g. "Module:ModTwo*" picks the ModTwo row that exists only in the
                // reference.
                TDLanguageRowItem RowItem = MainWindowTests.Row(Column, Parts[1].TrimEnd('*'), Parts[1].EndsWith("*"));
                // Only a "Value:" step clicks cell 1; every other step, "Value+" ones included,
                // clicks cell 0.
                Ui.ClickCell(Column, Ui.Rows(Column).IndexOf(RowItem), Parts[0] == "Value" && Step.Contains(":") ? 1 : 0);
            }
        }

        private static TDMainToolItem Tool(TDLanguageWriterWindow Window, string Name)
        {
            // A tool is the window field named "MyTool" plus the step name, e.g. "Install" reads
            // MyToolInstall.
            return Ui.Field<TDMainToolItem>(Window, "MyTool" + Name);
        }

        private static TDColumnControl List(TDLanguageWriterWindow Window, string Name)
        {
            // A list is the column field named "MyColumn" plus the name, e.g. "Dll" reads
            // MyColumnDll.
            return MainWindowTests.Column(Window, "MyColumn" + Name);
        }

        private static string[] Names(TDLanguageWriterWindow Window, string ListName)
        {
            // Reference rows get a '*' here, the same marker Go reads, so expected arrays can be
            // written in step syntax.
            return Ui.LanguageRows(List(Window, ListName)).Select(Item => Item.Name + (Item.IsReference ? "*" : "")).ToArray();
        }

        private static string Count(TDLanguageWriterWindow Window, string ListName, string Name)
        {
            // Cell 2 holds the count string. For German in Sample it reads "1/1/2-1", which
            // matches its one library, one module and two values; the figure after the dash falls
            // to 0 once Bye gets a text.
            return Ui.CellText(MainWindowTests.Row(List(Window, ListName), Name), 2);
        }

        /// <summary>
        /// Answers the next questions with these buttons and notes what each asked.
        /// </summary>
        private void Answer(params string[] Buttons)
        {
            foreach (string Button in Buttons)
            {
                // One handler is queued per button, in order. Each handler joins the label texts
                // of the message window before it clicks, so tests can match the question
                // afterwards.
                Ui.Answer("TDMessageLineWindow", Window =>
                {
                    MyAsked.Add(string.Join(" ", Ui.Find<Label>(Window).Select(Item => Item.Text)));
                    Ui.ClickButton(Window, Button);
                });
            }
        }

        private static void Edit(TDLanguageWriterWindow Window, string Name, string Text, Keys Key = Keys.Enter)
        {
            TDColumnControl Values = List(Window, "Value");
            // Clicking cell 3 of the value row opens the in-place editor; Single fails if there is
            // not exactly one TextBox in the column.
            Ui.ClickCell(Values, Ui.Rows(Values).IndexOf(MainWindowTests.Row(Values, Name)), 3);
            TextBox Box = Values.Controls.OfType<TextBox>().Single();
            Box.Text = Text;
            // With Keys.None the text stays in the open editor. The first test then saves with the
            // editor still open, and the file shows the new text.
            if (Key != Keys.None)
            {
                // Enter commits the text and Escape drops it, as the first test shows by keeping
                // "Hallo" after an Escape.
                Ui.Invoke(Box, "OnKeyDown", new KeyEventArgs(Key));
                Ui.Pump();
            }
        }

        /// <summary>
        /// Gives the window the time to look at the clipboard (every 500 ms), as a user takes it, and
        /// waits until the tool is enabled.
        /// </summary>
        private static void WaitFor(TDMainToolItem Item)
        {
            Stopwatch Watch = Stopwatch.StartNew();
            // The loop always runs at least 600 ms, even when the tool is already enabled, so one
            // 500 ms clipboard check has passed. It gives up at 1500 ms and leaves the failure to
            // the Assert; a tool enabled at 100 ms is still waited on until 600 ms.
            while ((!Item.Enabled || Watch.ElapsedMilliseconds < 600) && Watch.ElapsedMilliseconds < 1500)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(Item.Enabled);
        }

        private static XmlDocument Save(TDLanguageWriterWindow Window)
        {
            string FilePath = Path.Combine(Ui.Folder, "saved.xml");
            // Deleting first makes sure Load reads the file this save wrote, not one left by an
            // earlier save.
            File.Delete(FilePath);
            // The path is queued for the save dialog before the click that opens it.
            Ui.AnswerFile("TDThumbnailSaveWindow", FilePath);
            Ui.ClickTool(Tool(Window, "Save"));
            XmlDocument Document = new XmlDocument();
            Document.Load(FilePath);

            return Document;
        }

        /// <summary>
        /// The String of the value at "iso/Library/Module/Value", null when there is no such value.
        /// </summary>
        private static string Text(XmlDocument Document, string ValuePath)
        {
            // The first two characters are taken as the ISO letters and the rest is appended as
            // the element path. For example, "de/LibA/ModOne/Hello" becomes
            // /MultiLanguage/Language[@ISO='de']/LibA/ModOne/Hello, so only two-letter codes work.
            XmlElement Element = (XmlElement)Document.SelectSingleNode("/MultiLanguage/Language[@ISO='" + ValuePath.Substring(0, 2) + "']" + ValuePath.Substring(2));

            return Element == null ? null : Element.GetAttribute("String");
        }

        [Fact]
        public void EditAValueWritesTheFileAndTheCountsFollow()
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = Open("Language:German", "Dll:LibA", "Module:ModOne");
                Func<string> Counts = () => Count(Window, "Language", "German") + " " + Count(Window, "Dll", "LibA") + " " + Count(Window, "Module", "ModOne");
                // Escape discards "Moin", so the cell still shows the loaded "Hallo".
                Edit(Window, "Hello", "Moin", Keys.Escape);
                Assert.Equal("Hallo", Ui.CellText(MainWindowTests.Row(List(Window, "Value"), "Hello"), 3));
                Edit(Window, "Bye", "Tschuess");
                // After Bye gets a text, no level of German has an empty value left, so every
                // count ends in "-0"; clearing Hello brings "-1" back on all three levels at once.
                Assert.Equal("1/1/2-0 1/2-0 2-0", Counts());
                Edit(Window, "Hello", "");
                Assert.Equal("1/1/2-1 1/2-1 2-1", Counts());
                Edit(Window, "Hello", "Moin");
                Assert.Equal("1/1/2-0 1/2-0 2-0", Counts());
                // With the value group active, CopyText puts the module's texts on the clipboard
                // one per line, in row order Hello then Bye.
                Ui.ClickTool(Tool(Window, "GroupValue"));
                Ui.ClickTool(Tool(Window, "CopyText"));
                Assert.Equal("Moin" + Environment.NewLine + "Tschuess", Clipboard.GetText());
                // "Ciao" stays uncommitted in the editor, yet the saved file below holds it.
                Edit(Window, "Bye", "Ciao", Keys.None);
                XmlDocument Document = Save(Window);
                Assert.Equal("Moin Ciao", Text(Document, "de/LibA/ModOne/Hello") + " " + Text(Document, "de/LibA/ModOne/Bye"));
            });
        }

        /// <summary>
        /// Each case picks the group Install acts on, the extra steps, the buttons for its
        /// questions, and German's count afterwards. Cancel leaves the sample count 1/1/2-1, and
        /// the value case installs More without asking any question.
        /// </summary>
        [Theory]
        [InlineData("Language", "", "Yes No", "2/3/5-4")]
        [InlineData("Language", "", "Yes Yes", "2/3/5-5")]
        [InlineData("Language", "", "No No", "2/1/2-1")]
        [InlineData("Language", "", "Cancel", "1/1/2-1")]
        [InlineData("Library", "Dll:LibB*", "Yes", "2/2/3-2")]
        [InlineData("Module", "Dll:LibA Module:ModTwo*", "Yes", "1/2/3-2")]
        [InlineData("Module", "Dll:LibA Module:ModOne", "No", "1/1/3-2")]
        [InlineData("Value", "Dll:LibA Module:ModOne Value:More*", "", "1/1/3-2")]
        public void InstallCreatesWhatTheReferenceHas(string Group, string Steps, string Answers, string GermanCount)
        {
            Ui.Run(() =>
            {
                // RemoveEmptyEntries lets an empty Steps add nothing to the German steps.
                TDLanguageWriterWindow Window = Open(German.Concat(Steps.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToArray());
                Ui.ClickTool(Tool(Window, "Group" + Group));
                // Install must already be enabled before the answers are queued and the tool is
                // clicked.
                Assert.True(Tool(Window, "Install").Enabled);
                Answer(Answers.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                Ui.ClickTool(Tool(Window, "Install"));
                Assert.Equal(GermanCount, Count(Window, "Language", "German"));
                if (Group == "Value")
                {
                    // Editing and saving the installed More shows that Install created a real
                    // element in the file, not only a row.
                    Edit(Window, "More", "Mehr");
                    Assert.Equal("Mehr", Text(Save(Window), "de/LibA/ModOne/More"));
                }
            });
        }

        [Fact]
        public void CopyALanguageAndInsertItWithNothingSelectedAddsIt()
        {
            Ui.Run(() =>
            {
                // Copies all of English. The other file opened next holds only an empty German, so
                // insertion must add English as a new language.
                TDLanguageWriterWindow Window = Open("Language:English", "Tool:Copy");
                Ui.AnswerFile("TDFileThumbnailWindow", Ui.WriteFile("other.xml", "<MultiLanguage Default=\"de\"><!-- texts --><Language ISO=\"de\" Auto=\"False\"/></MultiLanguage>"));
                Ui.ClickTool(Tool(Window, "Open"));
                WaitFor(Tool(Window, "Insert"));
                // Three Yes answers are queued for the questions Insert asks.
                Answer("Yes", "Yes", "Yes");
                Ui.ClickTool(Tool(Window, "Insert"));
                // The inserted English carries its full counts, and the file keeps its values,
                // such as LibB/ModOne/No.
                Assert.Equal("2/3/5-0", Count(Window, "Language", "English"));
                Assert.Equal("No", Text(Save(Window), "en/LibB/ModOne/No"));
                TDColumnControl Languages = MainWindowTests.Column(Window, "MyColumnLanguage");
                Ui.ClickRow(Languages, MainWindowTests.Row(Languages, "German"));
                // Once German is selected, the inserted English is offered as its reference.
                Assert.Contains("English", Ui.LanguageRows(MainWindowTests.Column(Window, "MyColumnReference")).Select(Item => Item.Name));
            });
        }

        /// <summary>
        /// Each case copies one English level, selects German and a target group, and checks
        /// German's count. The Hello and More cases differ only in the second answer: Yes gives
        /// 1/1/3-1 and No keeps 1/1/2-1, one value fewer. Cancel keeps the sample count 1/1/2-1.
        /// </summary>
        [Theory]
        [InlineData("Language:English Tool:Copy Language:German", "Yes Yes Yes Yes", "2/3/5-0")]
        [InlineData("Language:English Dll:LibA Tool:Copy Language:German Tool:GroupLibrary", "Yes Yes Yes", "1/2/4-0")]
        [InlineData("Language:English Dll:LibA Module:ModTwo Tool:Copy Language:German Tool:GroupModule", "Yes Yes", "1/2/3-1")]
        [InlineData("Language:English Dll:LibA Tool:Copy Language:German Dll:LibA Tool:GroupLibrary", "Yes Yes Yes Yes", "1/2/4-0")]
        [InlineData("Language:English Dll:LibA Module:ModOne Tool:Copy Language:German Module:ModOne Tool:GroupModule", "Yes Yes Yes", "1/1/3-0")]
        [InlineData("Language:English Dll:LibA Module:ModOne Value+Hello Value+More Tool:Copy Language:German Tool:GroupValue", "Yes Yes", "1/1/3-1")]
        [InlineData("Language:English Dll:LibA Module:ModOne Value+Hello Value+More Tool:Copy Language:German Tool:GroupValue", "Yes No", "1/1/2-1")]
        [InlineData("Language:English Dll:LibA Module:ModTwo Tool:Copy Language:German Tool:GroupModule", "Cancel", "1/1/2-1")]
        public void CopyAndInsertIntoAnotherLanguage(string Steps, string Answers, string GermanCount)
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = Open(Steps.Split(' '));
                WaitFor(Tool(Window, "Insert"));
                Answer(Answers.Split(' '));
                Ui.ClickTool(Tool(Window, "Insert"));
                Assert.Equal(GermanCount, Count(Window, "Language", "German"));
            });
        }

        [Theory]
        [InlineData("Language:German")]
        [InlineData("Language:German Dll:LibA")]
        [InlineData("Language:German Dll:LibA Module:ModOne")]
        [InlineData("Language:German Dll:LibA Module:ModOne Tool:GroupValue")]
        public void CopyTextAndInsertTextReplaceTheTextsInOrder(string Steps)
        {
            // TextBegin and TextEnd wrap each copied line; the finally block sets them back to
            // empty because other tests expect the clipboard without brackets.
            TDSetting Setting = TDSetting.GetModuleAlways("TDLanguageWriterSetting");
            Setting.SetString("TextBegin", "[");
            Setting.SetString("TextEnd", "]");
            try
            {
                Ui.Run(() =>
                {
                    TDLanguageWriterWindow Window = Open(Steps.Split(' '));
                    Ui.ClickTool(Tool(Window, "CopyText"));
                    // At every level of this theory the selection comes down to German's two
                    // values; the empty Bye still gives a line, "[]".
                    Assert.Equal("[Hallo]" + Environment.NewLine + "[]", Clipboard.GetText());
                    // The new lines carry the same brackets; InsertText gives them to the values
                    // in order, and the saved texts show the brackets taken off.
                    Clipboard.SetText("[Moin]" + Environment.NewLine + "[Tschuess]");
                    WaitFor(Tool(Window, "InsertText"));
                    Ui.ClickTool(Tool(Window, "InsertText"));
                    XmlDocument Document = Save(Window);
                    Assert.Equal(new[] { "Moin", "Tschuess" }, new[] { Text(Document, "de/LibA/ModOne/Hello"), Text(Document, "de/LibA/ModOne/Bye") });
                });
            }
            finally
            {
                Setting.SetString("TextBegin", "");
                Setting.SetString("TextEnd", "");
            }
        }

        [Fact]
        public void InsertTextOfAnotherLineCountShowsTheCountsAndChangesNothing()
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = Open("Language:German", "Dll:LibA", "Module:ModOne");
                // Three lines against the two values of ModOne: the window asks a question, and
                // the check below shows Hello was not changed.
                Clipboard.SetText("One" + Environment.NewLine + "Two" + Environment.NewLine + "Three");
                WaitFor(Tool(Window, "InsertText"));
                Answer("OK");
                Ui.ClickTool(Tool(Window, "InsertText"));
                // Line breaks in the question are flattened to spaces so one regex can check both
                // numbers, clipboard 3 and ModOne 2.
                Assert.Matches("number of rows.*clipboard 3.*ModOne.* 2", MyAsked.Single().Replace(Environment.NewLine, " "));
                Assert.Equal("Hallo", Text(Save(Window), "de/LibA/ModOne/Hello"));
            });
        }

        /// <summary>
        /// Delete keeps the row and its element; Remove takes both out. For example, deleting all
        /// of English leaves it at 0/0/0-0, while removing French leaves English at 2/3/5-0.
        /// </summary>
        [Theory]
        [InlineData("Language:English", "Delete", "English", "0/0/0-0")]
        [InlineData("Language:English Dll:LibA", "Delete", "English", "2/1/1-0")]
        [InlineData("Language:English Dll:LibA Module:ModOne", "Delete", "English", "2/3/2-0")]
        [InlineData("Language:French", "Remove", "English", "2/3/5-0")]
        [InlineData("Language:English Dll:LibB", "Remove", "English", "1/2/4-0")]
        [InlineData("Language:English Dll:LibA Module:ModTwo", "Remove", "English", "2/2/4-0")]
        [InlineData("Language:English Dll:LibA Module:ModOne Value+Bye", "Remove", "English", "2/3/4-0")]
        public void DeleteEmptiesAndRemoveTakesOut(string Steps, string Name, string Language, string LanguageCount)
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = Open(Steps.Split(' '));
                string Last = Steps.Split(' ').Last();
                TDColumnControl Column = List(Window, Last.Split(':', '+')[0]);
                // The selected row is kept before the click, so its name, type and letter can
                // still be checked after the tool has run.
                TDLanguageRowItem RowItem = (TDLanguageRowItem)Column.RowSelectItem;
                Ui.ClickTool(Tool(Window, Name));
                Assert.Equal(LanguageCount, Count(Window, "Language", Language));
                // The row must still be listed after Delete and gone after Remove.
                Assert.Equal(Name == "Delete", Names(Window, Last.Split(':', '+')[0]).Contains(RowItem.Name));
                XmlDocument Document = Save(Window);
                // Language rows are looked up by their ISO letter, all other rows by element name
                // under English; a node is found only after Delete.
                Assert.Equal(Name == "Delete", Document.SelectSingleNode(RowItem.Type == TDLanguageItemType.Language ? "//Language[@ISO='" + RowItem.Letter + "']" : "//Language[@ISO='en']//" + RowItem.Name) != null);
            });
        }

        [Fact]
        public void ClickOnAutoFlipsIt()
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = Open();
                TDColumnControl Languages = List(Window, "Language");
                TDLanguageRowItem French = MainWindowTests.Row(Languages, "French");
                // Cell 3 of a language row is the Auto switch. French loads without an Auto
                // attribute, and one click makes it non-automatic.
                Ui.ClickCell(Languages, Ui.Rows(Languages).IndexOf(French), 3);
                Assert.False(French.IsAutomatic);
                // ItemList is not public, so it is read through reflection to check that cell 3 of
                // French shows image 0.
                Assert.Equal(0, ((List<TDRowSubItem>)typeof(TDRowItem).GetProperty("ItemList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(French))[3].ImageIndex);
                // The flipped state is written to the file as Auto="False".
                Assert.Equal("False", Save(Window).SelectSingleNode("//Language[@ISO='fr']/@Auto").Value);
            });
        }

        [Fact]
        public void HeaderClicksSortAndReverseAndAnEditKeepsOrderAndSelection()
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = Open(German.Concat(new[] { "Dll:LibA" }).ToArray());
                TDColumnControl Languages = List(Window, "Language");
                // Row -1 is the header: the first click sorts by name and the second reverses the
                // order.
                Ui.ClickCell(Languages, -1, 0);
                Assert.Equal(new[] { "English", "French", "German" }, Names(Window, "Language"));
                Ui.ClickCell(Languages, -1, 0);
                Assert.Equal(new[] { "German", "French", "English" }, Names(Window, "Language"));
                TDColumnControl Modules = List(Window, "Module");
                Ui.ClickCell(Modules, -1, 0);
                // Reversed, the module list shows ModTwo, which only the reference has, above
                // ModOne and its reference row.
                Assert.Equal(new[] { "ModTwo*", "ModOne", "ModOne*" }, Names(Window, "Module"));
                Go(Window, "Module:ModTwo*");
                Answer("Yes");
                Ui.ClickTool(Tool(Window, "Install"));
                // The installed ModTwo is placed above its reference row, the reversed order
                // stays, and the selection stays on ModTwo*.
                Assert.Equal(new[] { "ModTwo", "ModTwo*", "ModOne", "ModOne*" }, Names(Window, "Module"));
                Assert.Equal("ModTwo*", Names(Window, "Module")[Ui.Rows(Modules).IndexOf(Modules.RowSelectItem)]);
                Assert.Equal(new[] { "German", "French", "English" }, Names(Window, "Language"));
                // The edit does not reset the sorting or the selection of the language list
                // either.
                Assert.Equal("German", ((TDLanguageRowItem)Languages.RowSelectItem).Name);
            });
        }

        [Fact]
        public void GroupButtonsPickTheListTheToolsActOn()
        {
            Ui.Run(() =>
            {
                TDLanguageWriterWindow Window = Open("Language:English", "Dll:LibA", "Module:ModOne");
                string[] Tools = { "Install", "Copy", "CopyText", "Delete", "Remove" };
                Func<string> Enabled = () => string.Join(" ", Tools.Where(Name => Tool(Window, Name).Enabled));
                // Selecting a module makes the module group the one the tools act on.
                Assert.True(Tool(Window, "GroupModule").Select);
                Assert.Equal("Copy CopyText Delete Remove", Enabled());
                Ui.ClickTool(Tool(Window, "CopyText"));
                // At module level CopyText copies ModOne's three English values, one per line; at
                // library level it copies the four values of LibA.
                Assert.Equal(3, Clipboard.GetText().Split('\n').Length);
                Ui.ClickTool(Tool(Window, "GroupLibrary"));
                Assert.False(Tool(Window, "GroupModule").Select);
                Ui.ClickTool(Tool(Window, "CopyText"));
                Assert.Equal(4, Clipboard.GetText().Split('\n').Length);
                Ui.ClickTool(Tool(Window, "GroupValue"));
                // With the value group active and no value selected, only CopyText stays enabled.
                Assert.Equal("CopyText", Enabled());
                Go(Window, "Language:German", "Reference:English");
                Assert.True(Tool(Window, "GroupReference").Select);
                // In the reference group only Copy is enabled.
                Assert.Equal("Copy", Enabled());
                Ui.ClickTool(Tool(Window, "GroupLanguage"));
                Assert.Equal("Install Copy CopyText Delete Remove", Enabled());
            });
        }

        [Fact]
        public void ReferenceOnlyRowsAreLeftAlone()
        {
            Ui.Run(() =>
            {
                // Only reference rows are selected, so Copy and Remove stay disabled.
                TDLanguageWriterWindow Window = Open(German.Concat(new[] { "Dll:LibA", "Module:ModOne", "Value+Hello*", "Value+More*" }).ToArray());
                Assert.False(Tool(Window, "Copy").Enabled);
                Assert.False(Tool(Window, "Remove").Enabled);
                // Adding German's own Hello row to the selection makes CopyText copy just its
                // text, "Hallo", and Remove take out only that row.
                Go(Window, "Value+Hello");
                Ui.ClickTool(Tool(Window, "CopyText"));
                Assert.Equal("Hallo", Clipboard.GetText());
                Ui.ClickTool(Tool(Window, "Remove"));
                Assert.Equal(new[] { "Hello*", "Bye", "Bye*", "More*" }, Names(Window, "Value"));
                Go(Window, "Module:ModTwo*");
                // ModTwo exists only in the reference, so Delete, Remove and InsertText are all
                // disabled.
                Assert.Equal(new[] { false, false, false }, new[] { "Delete", "Remove", "InsertText" }.Select(Name => Tool(Window, Name).Enabled));
            });
        }
    }
}
