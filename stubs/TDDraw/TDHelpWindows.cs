// Stand-in for the author's UI toolkit, written on Windows Forms: the help file reader, the command-line help
// and the program information window.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace TDDraw
{
    public static class TDHelpReaderWindow
    {
        /// <summary>
        /// Shows the text file FileName from the program's folder in a modal window titled Product.
        /// </summary>
        public static void ShowDialog(string Product, string FileName, IWin32Window Owner = null)
        {
            string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
            string Text = File.Exists(FilePath) ? File.ReadAllText(FilePath) : String.Format(TDDrawControlLanguage.DrawControlText[TDDrawControlLanguage.DrawControlNotFound], FilePath);
            TDTextWindow.Show("TDHelpReaderWindow", Product, Text, TDDrawControlLanguage.DrawControlButtonClose, Owner);
        }
    }

    public class TDHelpMessageWindow
    {
        private string MyText = String.Empty;

        public bool UseFilePath { get; set; }

        public string FileExtension { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Builds the command-line help: the program's name and one line per word it takes.
        /// </summary>
        public void Install()
        {
            string[] Text = TDDrawControlLanguage.DrawControlText;
            StringBuilder Builder = new StringBuilder();
            Builder.AppendLine(Path.GetFileName(Application.ExecutablePath));
            if (UseFilePath)
            {
                AddLine(Builder, "<" + TDFileThumbnailLanguage.FileThumbnailText[TDFileThumbnailLanguage.FileThumbnailPath] + FileExtension + ">", Text[TDDrawControlLanguage.DrawControlHelpFile]);
            }
            AddLine(Builder, "MultiLanguage=Save", String.Format(Text[TDDrawControlLanguage.DrawControlHelpSave], FileName));
            AddLine(Builder, "MultiLanguage=<ISO>", Text[TDDrawControlLanguage.DrawControlHelpLanguage]);
            AddLine(Builder, "Help", Text[TDDrawControlLanguage.DrawControlHelpHelp]);
            MyText = Builder.ToString();
        }

        /// <summary>
        /// Writes the help to the console and shows it in a modal window; returns when it is closed.
        /// </summary>
        public void Show()
        {
            Console.Write(MyText);
            TDTextWindow.Show("TDHelpMessageWindow", Path.GetFileNameWithoutExtension(Application.ExecutablePath), MyText, TDDrawControlLanguage.DrawControlButtonOk, null);
        }

        private static void AddLine(StringBuilder Builder, string Word, string Text)
        {
            Builder.AppendLine("  " + Word.PadRight(22) + Text);
        }
    }

    public static class TDMainInfoWindow
    {
        /// <summary>
        /// Shows the program's name and version and the main image, closed by OK.
        /// </summary>
        public static void ShowDialog(TDMainInfoArgs Args)
        {
            Assembly Entry = Assembly.GetEntryAssembly();
            string Name = Entry != null ? Entry.GetName().Name : Application.ProductName;
            string Version = Entry != null ? Entry.GetName().Version.ToString() : Application.ProductVersion;
            TDDrawImage Image = Args == null ? null : Args.MainImage;

            using (Form Window = TDDialogForm.CreateForm("TDMainInfoWindow", Name))
            {
                TableLayoutPanel Table = TDDialogForm.CreateTable(1);
                if (Image != null && Image.Image != null)
                {
                    PictureBox Picture = new PictureBox();
                    Picture.Size = Image.CellCount > 0 ? Image.CellSize : Image.Image.Size;
                    Picture.Margin = new Padding(12);
                    Picture.Paint += delegate(object Sender, PaintEventArgs Paint)
                    {
                        if (Image.CellCount > 0)
                        {
                            Image.DrawCell(Paint.Graphics, 0, Picture.ClientRectangle);
                        }
                        else
                        {
                            Paint.Graphics.DrawImage(Image.Image, Picture.ClientRectangle);
                        }
                    };
                    Table.Controls.Add(Picture, 0, 0);
                }
                TDDialogForm.AddLabel(Table, Name, 0, 1).Font = new Font(Window.Font.FontFamily, Window.Font.Size * 1.5f, FontStyle.Bold);
                TDDialogForm.AddLabel(Table, String.Format(TDDrawControlLanguage.DrawControlText[TDDrawControlLanguage.DrawControlVersion], Version), 0, 2);
                TDDialogForm.AddButtons(Window, Table, 3, DialogResult.OK);
                Window.Controls.Add(Table);
                Window.ShowDialog();
            }
        }
    }

    public class TDMainInfoArgs
    {
        public TDMainInfoArgs(TDDrawImage MainImage)
        {
            this.MainImage = MainImage;
        }

        public TDDrawImage MainImage { get; private set; }
    }

    /// <summary>
    /// A modal window with a read-only text and one closing button.
    /// </summary>
    internal static class TDTextWindow
    {
        public static void Show(string Name, string Title, string Text, int ButtonText, IWin32Window Owner)
        {
            using (Form Window = TDDialogForm.CreateForm(Name, Title))
            {
                TableLayoutPanel Table = TDDialogForm.CreateTable(1);
                TextBox TextView = new TextBox();
                TextView.Multiline = true;
                TextView.ReadOnly = true;
                TextView.ScrollBars = ScrollBars.Both;
                TextView.WordWrap = false;
                TextView.Font = new Font(FontFamily.GenericMonospace, Window.Font.Size);
                TextView.Text = Text.Replace("\r\n", "\n").Replace("\n", "\r\n");
                TextView.Size = new Size(620, Math.Min(360, (TextView.Lines.Length + 3) * TextView.Font.Height));
                Table.Controls.Add(TextView);
                Button Close = TDDialogForm.CreateButton(TDDrawControlLanguage.DrawControlText[ButtonText], DialogResult.OK);
                Close.Anchor = AnchorStyles.Right;
                Table.Controls.Add(Close);
                Window.AcceptButton = Close;
                Window.CancelButton = Close;
                Window.Controls.Add(Table);
                Window.ActiveControl = Close;
                Window.ShowDialog(Owner);
            }
        }
    }
}
