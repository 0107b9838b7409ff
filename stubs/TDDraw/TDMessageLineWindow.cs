// Stand-in for the author's UI toolkit, written on Windows Forms: message windows of text lines and columns.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TDDraw
{
    public static class TDMessageLineWindow
    {
        public static DialogResult ShowQuestion(string Text, string Detail)
        {
            return ShowLines(CreateArgs(Text, Detail), TDDrawControlLanguage.DrawControlTitleQuestion, SystemIcons.Question, DialogResult.Yes, DialogResult.No, DialogResult.Cancel);
        }

        public static void ShowInformation(string Text, string Detail)
        {
            ShowLines(CreateArgs(Text, Detail), TDDrawControlLanguage.DrawControlTitleInformation, SystemIcons.Information, DialogResult.OK);
        }

        public static void ShowError(string Text, string Detail)
        {
            ShowLines(CreateArgs(Text, Detail), TDDrawControlLanguage.DrawControlTitleError, SystemIcons.Error, DialogResult.OK);
        }

        public static void ShowArguments(TDMessageLineArgs Args, TDMessageButtons Buttons, TDMessageIcon MessageIcon)
        {
            // Ok and Tip are the only buttons and icon there are.
            ShowLines(Args, TDDrawControlLanguage.DrawControlTitleInformation, SystemIcons.Information, DialogResult.OK);
        }

        private static TDMessageLineArgs CreateArgs(string Text, string Detail)
        {
            TDMessageLineArgs Args = new TDMessageLineArgs(TDMessageLineStyleColor.Next2, 1);
            Args.AddTextStyle(true, Text, Detail, TDMessageLineStyleColor.Next2, 0, -1);
            return Args;
        }

        private static DialogResult ShowLines(TDMessageLineArgs Args, int Title, Icon ShowIcon, params DialogResult[] Results)
        {
            using (Form Window = TDDialogForm.CreateForm("TDMessageLineWindow", TDDrawControlLanguage.DrawControlText[Title]))
            {
                TableLayoutPanel Lines = Args.CreatePanel();
                PictureBox Picture = new PictureBox();
                Picture.Image = ShowIcon.ToBitmap();
                Picture.SizeMode = PictureBoxSizeMode.AutoSize;
                Picture.Margin = new Padding(8);

                TableLayoutPanel Main = TDDialogForm.CreateTable(2);
                Main.Controls.Add(Picture, 0, 0);
                Main.Controls.Add(Lines, 1, 0);
                TDDialogForm.AddButtons(Window, Main, 1, Results);
                Window.Controls.Add(Main);
                return Window.ShowDialog();
            }
        }
    }

    public class TDMessageLineArgs
    {
        private class LineItem
        {
            public bool NewLine, Visible;
            public int Column, ColumnSpan, Space;
            public string Text, Detail;
            public TDMessageLineStyleColor StyleColor;
        }

        private TDMessageLineStyleColor MyStyleColor;
        private int MyColumnCount;
        private List<LineItem> MyItems = new List<LineItem>();

        public TDMessageLineArgs(TDMessageLineStyleColor StyleColor, int ColumnCount)
        {
            MyStyleColor = StyleColor;
            MyColumnCount = Math.Max(1, ColumnCount);
        }

        /// <summary>
        /// A line across all columns with Space pixels below it; the stand-in has no images for the index.
        /// </summary>
        public void AddTextStyle(bool NewLine, string Text, object Detail, TDMessageLineStyleColor StyleColor, int Space, int ImageIndex)
        {
            AddItem(NewLine, true, 0, MyColumnCount, Text, Detail == null ? null : Detail.ToString(), StyleColor, Space);
        }

        public void AddTextStyleColumn(bool NewLine, bool Visible, int Column, string Text, string Detail)
        {
            AddItem(NewLine, Visible, Column, 1, Text, Detail, MyStyleColor, 0);
        }

        public void AddTextStyleColumn(bool NewLine, bool Visible, int Column, string Text, object Detail, TDMessageLineStyleColor StyleColor)
        {
            AddItem(NewLine, Visible, Column, 1, Text, Detail == null ? null : Detail.ToString(), StyleColor, 0);
        }

        private void AddItem(bool NewLine, bool Visible, int Column, int ColumnSpan, string Text, string Detail, TDMessageLineStyleColor StyleColor, int Space)
        {
            Column = Math.Max(0, Math.Min(Column, MyColumnCount - 1));
            MyItems.Add(new LineItem { NewLine = NewLine || MyItems.Count == 0, Visible = Visible, Column = Column, ColumnSpan = ColumnSpan,
                Text = Text, Detail = Detail, StyleColor = StyleColor, Space = Math.Max(0, Space) });
        }

        internal TableLayoutPanel CreatePanel()
        {
            TableLayoutPanel Panel = TDDialogForm.CreateTable(MyColumnCount);
            int Row = -1;

            foreach (LineItem Item in MyItems)
            {
                if (Item.NewLine)
                {
                    Row++;
                }
                if (!Item.Visible)
                {
                    continue;
                }

                Label TextLabel = TDDialogForm.AddLabel(Panel, Item.Detail == null ? Item.Text : Item.Text + Environment.NewLine + Item.Detail, Item.Column, Row);
                TextLabel.MaximumSize = new Size(480, 0);
                TextLabel.Margin = new Padding(3, 3, 12, 3 + Item.Space);
                TextLabel.ForeColor = Item.StyleColor == TDMessageLineStyleColor.Next3 ? Color.FromArgb(0x1A, 0x5E, 0x20) : Color.FromArgb(0x10, 0x30, 0x70);
                TextLabel.MinimumSize = new Size(TextLabel.PreferredSize.Width, 0);
                Panel.SetColumnSpan(TextLabel, Math.Min(Item.ColumnSpan, MyColumnCount - Item.Column));
                // Mono leaves a label that spans the columns out of their auto sizes, so the table takes its width.
                Panel.MinimumSize = new Size(Math.Max(Panel.MinimumSize.Width, TextLabel.MinimumSize.Width + TextLabel.Margin.Horizontal), 0);
            }
            return Panel;
        }
    }

    /// <summary>
    /// The plain form, table and button row the stand-in dialogs are made of.
    /// </summary>
    internal static class TDDialogForm
    {
        public static Form CreateForm(string Name, string Title)
        {
            Form Window = new Form();
            Window.Name = Name;
            Window.Text = Title;
            Window.FormBorderStyle = FormBorderStyle.FixedDialog;
            Window.StartPosition = FormStartPosition.CenterScreen;
            Window.MinimizeBox = false;
            Window.MaximizeBox = false;
            Window.ShowInTaskbar = false;
            Window.AutoSize = true;
            Window.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Window.Padding = new Padding(6);
            return Window;
        }

        public static TableLayoutPanel CreateTable(int ColumnCount)
        {
            TableLayoutPanel Table = new TableLayoutPanel();
            Table.ColumnCount = ColumnCount;
            Table.AutoSize = true;
            Table.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Table.Dock = DockStyle.Fill;
            for (int i = 0; i < ColumnCount; i++)
            {
                Table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            }
            return Table;
        }

        public static Label AddLabel(TableLayoutPanel Table, string Text, int Column, int Row)
        {
            Label NewLabel = new Label();
            NewLabel.AutoSize = true;
            NewLabel.Anchor = AnchorStyles.Left;
            NewLabel.Text = Text;
            Table.Controls.Add(NewLabel, Column, Row);
            return NewLabel;
        }

        public static Button CreateButton(string Text, DialogResult Result)
        {
            Button NewButton = new Button();
            NewButton.Text = Text;
            NewButton.DialogResult = Result;
            NewButton.AutoSize = true;
            NewButton.MinimumSize = new Size(80, 0);
            return NewButton;
        }

        /// <summary>
        /// A right-aligned row of buttons across the table; the first accepts, Cancel (or else the only button) cancels.
        /// </summary>
        public static void AddButtons(Form Window, TableLayoutPanel Table, int Row, params DialogResult[] Results)
        {
            FlowLayoutPanel Panel = new FlowLayoutPanel();
            Panel.FlowDirection = FlowDirection.RightToLeft;
            Panel.AutoSize = true;
            Panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Panel.Dock = DockStyle.Fill;
            string[] Text = TDDrawControlLanguage.DrawControlText;

            for (int i = Results.Length - 1; i >= 0; i--)
            {
                int Index = Results[i] == DialogResult.Yes ? TDDrawControlLanguage.DrawControlButtonYes : Results[i] == DialogResult.No ? TDDrawControlLanguage.DrawControlButtonNo
                    : Results[i] == DialogResult.Cancel ? TDDrawControlLanguage.DrawControlButtonCancel : TDDrawControlLanguage.DrawControlButtonOk;
                Button NewButton = CreateButton(Text[Index], Results[i]);
                Panel.Controls.Add(NewButton);
                if (i == 0)
                {
                    Window.AcceptButton = NewButton;
                }
                if (Results[i] == DialogResult.Cancel || Results.Length == 1)
                {
                    Window.CancelButton = NewButton;
                }
            }
            Table.Controls.Add(Panel, 0, Row);
            Table.SetColumnSpan(Panel, Table.ColumnCount);
        }
    }
}
