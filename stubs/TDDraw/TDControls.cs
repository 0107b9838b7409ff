// Stand-in for the author's UI toolkit, written on Windows Forms: label, image, value field,
// button and check box.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TDDraw
{
    internal static class TDToolTip
    {
        private static ToolTip MyToolTip = new ToolTip();

        public static void Set(Control Control, string Text)
        {
            MyToolTip.SetToolTip(Control, Text);
        }
    }

    public class TDLabelControl : Label
    {
        public TDLabelControl(bool Visible, TDControlStyle Style, string Text, string TipText)
        {
            this.Visible = Visible;
            this.Text = Text;
            TextAlign = ContentAlignment.MiddleLeft;
            Size = PreferredSize + new Size(TDGlobalSetting.ZoomInt32(4), TDGlobalSetting.ZoomInt32(4));
            TDToolTip.Set(this, TipText);
        }

        public UInt32 TextColor
        {
            set
            {
                ForeColor = TDDrawColor.ToColor(value);
            }
        }

        public void DrawControl()
        {
            Invalidate();
        }
    }

    public class TDImageStripControl : Control
    {
        private TDDrawImage MyImage;
        private int MyIndex;

        public TDImageStripControl(bool Visible, TDDrawMode Mode, TDControlStyle Style, TDDrawImage Image, Size CellSize, string TipText)
        {
            this.Visible = Visible;
            MyImage = Image;
            Size = TDGlobalSetting.ZoomSize(CellSize.Width, CellSize.Height);
            TDToolTip.Set(this, TipText);
        }

        public int ImageStripIndex
        {
            set
            {
                MyIndex = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            MyImage.DrawCell(e.Graphics, MyIndex, ClientRectangle);
        }
    }

    /// <summary>
    /// A text field that reports on leaving whether its text changed.
    /// </summary>
    public class TDValueControl : TextBox
    {
        private string MyValue = string.Empty;
        private string MyDefault = string.Empty;

        public event Action<bool, object> LostFocusEvent;

        public TDValueControl()
        {
        }

        public TDValueControl(bool Visible, bool ReadOnly, bool Password, bool Multiline, TypeCode Type, string Value, object Minimum, int MaxLength, object Maximum, object Format)
        {
            this.Visible = Visible;
            this.Multiline = Multiline;
            SetValue(true, ReadOnly, Password, Type, Value, Minimum, MaxLength, Value, Format);
        }

        /// <summary>
        /// Lets the field hold an empty text; otherwise an emptied field goes back to its default.
        /// </summary>
        public bool UseStringEmpty { get; set; }

        public object Value
        {
            get
            {
                return Text;
            }
        }

        /// <summary>
        /// The last flag shows the field as resettable: emptying it restores the default.
        /// </summary>
        public void SetButtonVisible(bool Up, bool Down, bool Open, bool Clear, bool Default)
        {
            UseStringEmpty = !Default;
        }

        public void SetValue(bool Focusable, bool ReadOnly, bool Password, TypeCode Type, string Value, object Minimum, int MaxLength, string Default, object Format)
        {
            this.ReadOnly = ReadOnly;
            UseSystemPasswordChar = Password;
            this.MaxLength = MaxLength;
            MyValue = Value ?? string.Empty;
            MyDefault = Default ?? string.Empty;
            Text = MyValue;
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            if (Text == string.Empty && !UseStringEmpty)
            {
                Text = MyDefault;
            }

            bool NewValue = Text != MyValue;
            MyValue = Text;
            LostFocusEvent?.Invoke(NewValue, Text);
        }
    }

    public class TDButtonControl : Button
    {
        public event Action ButtonClick;

        public TDButtonControl(bool Visible, TDDrawImage Image, Size CellSize, int ImageIndex)
        {
            this.Visible = Visible;
            Size Cell = TDGlobalSetting.ZoomSize(CellSize.Width, CellSize.Height);
            Bitmap Picture = new Bitmap(Cell.Width, Cell.Height);

            using (Graphics Graphics = Graphics.FromImage(Picture))
            {
                Image.DrawCell(Graphics, ImageIndex, new Rectangle(Point.Empty, Cell));
            }

            this.Image = Picture;
            Size = Cell + new Size(TDGlobalSetting.ZoomInt32(8), TDGlobalSetting.ZoomInt32(8));
        }

        public TDButtonControl(bool Visible, string Text, int Space)
        {
            this.Visible = Visible;
            this.Text = Text;
            Size = new Size(PreferredSize.Width + TDGlobalSetting.ZoomInt32(Space) * 2, PreferredSize.Height + TDGlobalSetting.ZoomInt32(4));
        }

        public string TipText
        {
            set
            {
                TDToolTip.Set(this, value);
            }
        }

        public void DrawControl()
        {
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ButtonClick?.Invoke();
        }
    }

    public class TDCheckedControl : CheckBox
    {
        public new event Action<bool> CheckedChanged;

        public TDCheckedControl(bool Visible, bool Checked, TDControlStyle Style, string Text, string TipText)
        {
            this.Visible = Visible;
            this.Checked = Checked;
            this.Text = Text;
            Size = new Size(TextRenderer.MeasureText(Text, Font).Width + TDGlobalSetting.ZoomInt32(24), PreferredSize.Height + TDGlobalSetting.ZoomInt32(4));
            TDToolTip.Set(this, TipText);
        }

        public void DrawControl()
        {
            Invalidate();
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            CheckedChanged?.Invoke(Checked);
        }
    }
}
