/*
 * Gives the tests a single STA thread that owns every form. Each Run queues its body there, blocks
 * until the body is done, and rethrows any failure on the caller's thread. Modal dialogs are
 * answered by a WinForms timer on that thread. The timer ticks whenever messages are pumped,
 * including inside a dialog's own modal loop, and each tick runs the next queued answer once its
 * form is visible. The remaining helpers use reflection on private members to reach fields, row
 * cells and mouse handlers, or launch the program under mono.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using TDDraw;
using TDDrawUser;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TDLanguageWriter.Tests
{
    /// <summary>
    /// Runs each test on one STA thread that owns every window, and acts on the windows as a user
    /// does: tool buttons, rows, dialog buttons. Modal dialogs are answered from a timer.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Work for the STA thread. Every Run body goes through this queue, so tests never touch
        /// forms from another thread.
        /// </summary>
        private static BlockingCollection<Action> MyQueue = new BlockingCollection<Action>();
        /// <summary>
        /// Pending dialog answers in the order the dialogs are expected. Only the head is ever
        /// checked, so a later answer waits until the ones before it have run.
        /// </summary>
        private static Queue<KeyValuePair<string, Action<Form>>> MyAnswers = new Queue<KeyValuePair<string, Action<Form>>>();
        /// <summary>
        /// Created once, on the STA thread, so its ticks are delivered on the same thread that owns
        /// the forms.
        /// </summary>
        private static System.Windows.Forms.Timer MyTimer;

        /// <summary>
        /// The thread is a background thread, so it does not keep the test process alive once the
        /// tests end.
        /// </summary>
        static Ui()
        {
            Thread Worker = new Thread(() =>
            {
                foreach (Action Body in MyQueue.GetConsumingEnumerable())
                {
                    Body();
                }
            });
            Worker.IsBackground = true;
            // WinForms, and dialogs such as file dialogs, need a single-threaded apartment, so
            // this must be set before the thread starts.
            Worker.SetApartmentState(ApartmentState.STA);
            Worker.Start();
        }

        /// <summary>
        /// A new temporary folder is created for each Run. WriteFile writes into it, and tests
        /// compare paths against it.
        /// </summary>
        public static string Folder { get; private set; }

        public static void Run(Action Body)
        {
            Exception Error = null;
            ManualResetEventSlim Done = new ManualResetEventSlim();
            MyQueue.Add(() =>
            {
                try
                {
                    // Creating the folder inside the queued action, on the STA thread, keeps it
                    // and all UI work in the same order as the test body.
                    Folder = Path.Combine(Path.GetTempPath(), "tdlw-" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(Folder);
                    // Setting the three language classes to English keeps captions such as OK and
                    // Cancel predictable for ClickButton.
                    TDDrawControlLanguage.TwoLetterISOLanguageName = "en";
                    TDLanguageWriterLanguage.TwoLetterISOLanguageName = "en";
                    TDFileThumbnailLanguage.TwoLetterISOLanguageName = "en";
                    MyAnswers.Clear();

                    if (MyTimer == null)
                    {
                        MyTimer = new System.Windows.Forms.Timer();
                        MyTimer.Interval = 50;
                        MyTimer.Tick += Timer_Tick;
                        MyTimer.Start();
                    }

                    Body();
                    // Any answer still queued means its dialog never opened. The message names the
                    // first such form.
                    Assert.True(MyAnswers.Count == 0, "a dialog that was to be answered did not open: " + (MyAnswers.Count == 0 ? "" : MyAnswers.Peek().Key));
                }
                catch (Exception Exception)
                {
                    Error = Exception;
                }
                finally
                {
                    MyAnswers.Clear();

                    // The list is copied first because closing a form removes it from OpenForms
                    // while the loop runs.
                    foreach (Form Window in Application.OpenForms.Cast<Form>().ToList())
                    {
                        Window.Close();
                    }

                    // Pumping lets the closes complete before the next test's body starts.
                    Pump();

                    Done.Set();
                }
            });

            // A hung test fails after two minutes instead of blocking the run. The STA thread may
            // still be busy with it afterwards.
            if (!Done.Wait(TimeSpan.FromMinutes(2)))
            {
                throw new TimeoutException("the test did not end");
            }

            if (Error != null)
            {
                // Rethrowing through ExceptionDispatchInfo keeps the original stack trace of the
                // failure raised on the STA thread.
                ExceptionDispatchInfo.Capture(Error).Throw();
            }
        }

        /// <summary>
        /// Answers the next dialog of that name, once it shows.
        /// </summary>
        public static void Answer(string FormName, Action<Form> Act)
        {
            MyAnswers.Enqueue(new KeyValuePair<string, Action<Form>>(FormName, Act));
        }

        public static void AnswerButton(string FormName, string Caption)
        {
            Answer(FormName, Window => ClickButton(Window, Caption));
        }

        /// <summary>
        /// Answers the file dialog with a path, then OK.
        /// </summary>
        public static void AnswerFile(string FormName, string FilePath)
        {
            // The first text box is expected to be the file name field. OK then closes the dialog
            // with that path.
            Answer(FormName, Window =>
            {
                Find<TextBox>(Window).First().Text = FilePath;
                ClickButton(Window, "OK");
            });
        }

        /// <summary>
        /// Five rounds of DoEvents, 10 ms apart, give queued messages and a few timer ticks time to
        /// run.
        /// </summary>
        public static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Field<T>(object Owner, string Name)
        {
            // The lookup is done on the owner's runtime type. Non-public instance or static fields
            // are found by name and cast to T.
            return (T)Owner.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(Owner);
        }

        /// <summary>
        /// The walk is depth-first. Each child is yielded before its own descendants.
        /// </summary>
        public static IEnumerable<T> Find<T>(Control Parent) where T : Control
        {
            foreach (Control Child in Parent.Controls)
            {
                if (Child is T)
                {
                    yield return (T)Child;
                }

                foreach (T Inner in Find<T>(Child))
                {
                    yield return Inner;
                }
            }
        }

        public static void ClickButton(Form Window, string Caption)
        {
            Find<Button>(Window).First(Item => Item.Text == Caption).PerformClick();
        }

        public static void ClickTool(TDMainToolItem Item)
        {
            // The tool item's private button is clicked directly. Pumping afterwards lets a
            // non-modal result show.
            Field<ToolStripButton>(Item, "MyButton").PerformClick();
            Pump();
        }

        /// <summary>
        /// Presses and releases the mouse over a cell, or over the header when Row is -1.
        /// </summary>
        public static void ClickCell(TDColumnControl Column, int Row, int SubIndex)
        {
            // The column's private list of columns gives the horizontal start of the sub-item, and
            // the click lands 3 pixels inside it.
            object Item = Field<System.Collections.IList>(Column, "MyColumnList")[SubIndex];
            int X = (int)Item.GetType().GetProperty("Left", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Item) + 3;
            // A row's Y is the header height plus its offset from the first visible row, plus half
            // a row. For example, a header of 20, a row height of 18, row 2 and a first visible
            // row of 0 give 20 + 36 + 9 = 65.
            int Y = Row < 0 ? Column.ColumnHeight / 2 : Column.ColumnHeight + (Row - Column.RowBeginIndex) * Column.RowHeight + Column.RowHeight / 2;
            MouseEventArgs Args = new MouseEventArgs(MouseButtons.Left, 1, X, Y, 0);
            // The protected mouse handlers are called directly, so a click needs neither real
            // input nor focus.
            Invoke(Column, "OnMouseDown", Args);
            Invoke(Column, "OnMouseUp", Args);
            Pump();
        }

        public static void ClickRow(TDColumnControl Column, TDRowItem RowItem)
        {
            ClickCell(Column, Rows(Column).IndexOf(RowItem), 0);
        }

        public static List<TDRowItem> Rows(TDColumnControl Column)
        {
            return Column.Cast<TDRowItem>().ToList();
        }

        public static List<TDLanguageRowItem> LanguageRows(TDColumnControl Column)
        {
            return Column.Cast<TDLanguageRowItem>().ToList();
        }

        public static string CellText(TDRowItem RowItem, int SubIndex)
        {
            // The sub-item list is a non-public property of the row. The index picks the cell.
            PropertyInfo List = typeof(TDRowItem).GetProperty("ItemList", BindingFlags.NonPublic | BindingFlags.Instance);
            return ((List<TDRowSubItem>)List.GetValue(RowItem))[SubIndex].Text;
        }

        public static void Invoke(object Target, string Method, params object[] Arguments)
        {
            Type Type = Target.GetType();

            // DeclaredOnly finds protected methods only on the type that declares them, so the
            // loop climbs base types until one does.
            while (Type.GetMethod(Method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly) == null)
            {
                Type = Type.BaseType;
            }

            Type.GetMethod(Method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).Invoke(Target, Arguments);
        }

        public static string WriteFile(string Name, string Text)
        {
            string FilePath = Path.Combine(Folder, Name);
            File.WriteAllText(FilePath, Text);

            return FilePath;
        }

        /// <summary>
        /// Runs the program of the folder with the arguments while Body looks at it, then ends it.
        /// </summary>
        public static void RunProgram(string Folder, string ConfigHome, Action<Process> Body, params string[] Arguments)
        {
            string Exe = Path.Combine(Folder, "TDLanguageWriter.exe");
            // Each argument is wrapped in double quotes so that paths with spaces reach the
            // program whole.
            ProcessStartInfo Info = new ProcessStartInfo("mono", "\"" + Exe + "\" " + string.Join(" ", Arguments.Select(Item => "\"" + Item + "\"")));
            Info.UseShellExecute = false;
            Info.WorkingDirectory = Folder;

            // When given, XDG_CONFIG_HOME points the child process at a separate config location.
            if (ConfigHome != null)
            {
                Info.EnvironmentVariables["XDG_CONFIG_HOME"] = ConfigHome;
            }

            using (Process Program = Process.Start(Info))
            {
                try
                {
                    Body(Program);
                }
                finally
                {
                    // A program the body did not close is killed, so it cannot outlive the test.
                    if (!Program.HasExited)
                    {
                        Program.Kill();
                    }
                }
            }
        }

        /// <summary>
        /// Returns at once when nothing is queued. Otherwise it looks for the latest visible open
        /// form with the name at the head of the queue.
        /// </summary>
        private static void Timer_Tick(object Sender, EventArgs e)
        {
            if (MyAnswers.Count == 0)
            {
                return;
            }

            Form Window = Application.OpenForms.Cast<Form>().LastOrDefault(Item => Item.Name == MyAnswers.Peek().Key && Item.Visible);

            if (Window != null)
            {
                // The answer is dequeued before it runs. A dialog the answer opens can then be
                // matched by the next entry on a later tick.
                MyAnswers.Dequeue().Value(Window);
            }
        }
    }
}
