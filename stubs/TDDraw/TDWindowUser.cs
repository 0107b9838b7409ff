// Stand-in for the author's UI toolkit, written on Windows Forms: the window and its device.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>
    /// A top-level window whose content is one main control.
    /// </summary>
    public class TDWindowUser : Form
    {
        public TDWindowUser(string Title)
        {
            Text = Title;
            StartPosition = FormStartPosition.CenterScreen;
            Device = new TDWindowDevice(this);
        }

        public TDWindowDevice Device { get; private set; }

        /// <summary>
        /// A kept window hides instead of closing, so it can be shown again.
        /// </summary>
        public bool KeepAlive { get; set; }

        public static Size GetReferenceWindowSize(Size WindowSize, Size MinimumSize, int Margin)
        {
            Rectangle Area = Screen.PrimaryScreen.WorkingArea;

            return new Size(Math.Max(MinimumSize.Width, Math.Min(WindowSize.Width, Area.Width - 2 * Margin)), Math.Max(MinimumSize.Height, Math.Min(WindowSize.Height, Area.Height - 2 * Margin)));
        }

        public static Size GetReferenceWindowSize(Padding Margin, Size MinimumSize)
        {
            Rectangle Area = Screen.PrimaryScreen.WorkingArea;

            return new Size(Math.Max(MinimumSize.Width, Area.Width - Margin.Horizontal), Math.Max(MinimumSize.Height, Area.Height - Margin.Vertical));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if (KeepAlive && !Modal && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }

    /// <summary>
    /// What the window's content talks to: size, result and clipboard watch.
    /// </summary>
    public class TDWindowDevice
    {
        private TDWindowUser MyWindow;
        private Control MyMainControl;
        private Timer MyClipboardTimer;
        private string MyClipboardState;

        public TDWindowDevice(TDWindowUser Window)
        {
            MyWindow = Window;
        }

        public Control MainControl
        {
            set
            {
                if (MyMainControl != null)
                {
                    MyWindow.Controls.Remove(MyMainControl);
                }

                MyMainControl = value;
                MyMainControl.Dock = DockStyle.Fill;
                MyWindow.Controls.Add(MyMainControl);
            }
        }

        public Size MinimumSize
        {
            set
            {
                MyWindow.MinimumSize = MyWindow.Size - MyWindow.ClientSize + value;
            }
        }

        public Region Region
        {
            set
            {
                MyWindow.Region = value;
            }
        }

        public int Width
        {
            get
            {
                return MyWindow.ClientSize.Width;
            }
        }

        public int Height
        {
            get
            {
                return MyWindow.ClientSize.Height;
            }
        }

        /// <summary>
        /// A modal window stays above the others.
        /// </summary>
        public bool UseModal
        {
            set
            {
                MyWindow.TopMost = value;
            }
        }

        /// <summary>
        /// Raises the frame's ClipboardEvent whenever what the clipboard holds changes.
        /// </summary>
        public bool UseClipboardViewer
        {
            set
            {
                if (!value)
                {
                    MyClipboardTimer?.Dispose();
                    MyClipboardTimer = null;
                    MyWindow.Activated -= ClipboardTimer_Tick;
                    return;
                }

                MyClipboardTimer = new Timer();
                MyClipboardTimer.Interval = 500;
                MyClipboardTimer.Tick += ClipboardTimer_Tick;
                MyClipboardTimer.Start();
                MyWindow.Activated += ClipboardTimer_Tick;
                MyWindow.FormClosed += Window_FormClosed;
            }
        }

        public void ResizeWindow(int X, int Y, int Width, int Height)
        {
            MyWindow.ClientSize = new Size(Width, Height);

            if (X != 0 || Y != 0)
            {
                MyWindow.StartPosition = FormStartPosition.Manual;
                MyWindow.Location = new Point(X, Y);
            }
        }

        public void SetDialogResult(DialogResult Result)
        {
            MyWindow.DialogResult = Result;

            if (!MyWindow.Modal)
            {
                MyWindow.Close();
            }
        }

        public void CloseWindow()
        {
            MyWindow.Close();
        }

        private void Window_FormClosed(object Sender, FormClosedEventArgs e)
        {
            UseClipboardViewer = false;
        }

        private void ClipboardTimer_Tick(object Sender, EventArgs e)
        {
            string State;

            try
            {
                IDataObject Data = Clipboard.GetDataObject();
                RewindStreams(Data);
                State = Data == null ? string.Empty : string.Join("|", Data.GetFormats()) + "|" + Clipboard.GetText();
            }
            catch (Exception)
            {
                return;
            }

            TDMainFrameControl Frame = MyMainControl as TDMainFrameControl;

            if (State != MyClipboardState && Frame != null)
            {
                MyClipboardState = State;
                Frame.RaiseClipboardEvent();
            }
        }

        /// <summary>
        /// Mono's clipboard hands a stream back at the position it had when copied; Windows reads it
        /// from its start. Streams not at their start are put back on the clipboard from their start.
        /// </summary>
        private static void RewindStreams(IDataObject Data)
        {
            if (Data == null)
            {
                return;
            }

            bool Rewind = false;

            foreach (string Format in Data.GetFormats(false))
            {
                Stream Item = Data.GetData(Format, false) as Stream;

                if (Item != null && Item.CanSeek && Item.Position != 0)
                {
                    Item.Position = 0;
                    Rewind = true;
                }
            }

            if (Rewind)
            {
                Clipboard.SetDataObject(Data, false);
            }
        }
    }
}
