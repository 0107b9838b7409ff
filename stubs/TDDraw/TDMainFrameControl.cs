// Stand-in for the author's UI toolkit, written on Windows Forms: the frame inside a window, with
// its tool bar and help button.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>
    /// A button of the frame's tool bar.
    /// </summary>
    public class TDMainToolItem
    {
        internal ToolStripButton MyButton;
        internal int MyGroup;

        internal TDMainToolItem(ToolStripButton Button, int Group)
        {
            MyButton = Button;
            MyGroup = Group;
        }

        public bool Select
        {
            get
            {
                return MyButton.Checked;
            }
            set
            {
                MyButton.Checked = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return MyButton.Enabled;
            }
            set
            {
                MyButton.Enabled = value;
            }
        }

        public string TipText
        {
            set
            {
                MyButton.ToolTipText = value;
            }
        }
    }

    /// <summary>
    /// The frame: main image, tool bar and help button above the main control.
    /// </summary>
    public class TDMainFrameControl : Control
    {
        public delegate void CloseHandle();
        public delegate void ClipboardHandle();
        public delegate void ClickHandle(bool Down, TDWindowFieldType FieldType);
        public delegate void ToolClickHandle(bool Down, TDMainToolItem Item, int ID);
        public delegate void OpenHandle();

        public event CloseHandle CloseEvent;
        public event ClipboardHandle ClipboardEvent;
        public event ClickHandle ClickEvent;
        public event ToolClickHandle ToolClickEvent;
        public event OpenHandle OpenEvent;

        private ToolStrip MyToolStrip;
        private ToolStripLabel MyMainImageLabel;
        private List<TDMainToolItem> MyToolList = new List<TDMainToolItem>();
        private Control MyMainControl;
        private TDDrawImage MyMainImage;
        private int MyMinimumWidth;
        private Form MyForm;

        public TDMainFrameControl(bool UseHelp, bool UseClose, bool UseApply, bool UseSizeText, int MinimumWidth)
        {
            MyMinimumWidth = MinimumWidth;
            UseButtonMaximum = true;
            UseButtonMinimum = true;
            MyToolStrip = new ToolStrip();
            MyToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            MyToolStrip.Dock = DockStyle.Top;
            MyMainImageLabel = new ToolStripLabel();
            MyToolStrip.Items.Add(MyMainImageLabel);

            AddCaptionButton("\u00D7", () => FindForm().Close()).Visible = UseClose;
            AddCaptionButton("\u25A1", () => FindForm().WindowState = FindForm().WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized).Visible = false;
            AddCaptionButton("_", () => FindForm().WindowState = FormWindowState.Minimized).Visible = false;

            ToolStripButton HelpButton = new ToolStripButton("?");
            HelpButton.Alignment = ToolStripItemAlignment.Right;
            HelpButton.ToolTipText = TDDrawControlLanguage.DrawControlText[TDDrawControlLanguage.DrawControlHelp];
            HelpButton.MouseDown += (Sender, e) => ClickEvent?.Invoke(true, TDWindowFieldType.HelpButton);
            HelpButton.Click += (Sender, e) => ClickEvent?.Invoke(false, TDWindowFieldType.HelpButton);
            HelpButton.Visible = UseHelp;
            MyToolStrip.Items.Add(HelpButton);
            Controls.Add(MyToolStrip);
        }

        public bool UseButtonApply { get; set; }

        public bool UseButtonMaximum { get; set; }

        public bool UseButtonMinimum { get; set; }

        public TDDrawImage MainImage
        {
            set
            {
                MyMainImage = value;
                MyMainImageLabel.Image = value == null ? null : value.Image;
            }
        }

        public TDDrawMode MainImageMode
        {
            set
            {
                MyMainImageLabel.ImageScaling = value == TDDrawMode.Bilinear ? ToolStripItemImageScaling.None : ToolStripItemImageScaling.SizeToFit;
            }
        }

        public TDDrawImage ToolImage { get; set; }

        public Size ToolImageSize
        {
            set
            {
                MyToolStrip.ImageScalingSize = value;
            }
        }

        public Control MainControl
        {
            set
            {
                if (MyMainControl != null)
                {
                    Controls.Remove(MyMainControl);
                }

                MyMainControl = value;
                MyMainControl.Dock = DockStyle.Fill;
                Controls.Add(MyMainControl);
                MyMainControl.BringToFront();
            }
        }

        /// <summary>
        /// What the frame adds around its content.
        /// </summary>
        public Size BorderSize
        {
            get
            {
                return new Size(0, MyToolStrip.PreferredSize.Height);
            }
        }

        public new Size MinimumSize
        {
            get
            {
                return new Size(Math.Max(MyMinimumWidth, MyToolStrip.PreferredSize.Width), MyMinimumWidth / 2 + BorderSize.Height);
            }
        }

        public TDMainInfoArgs InfoArgs
        {
            get
            {
                return new TDMainInfoArgs(MyMainImage);
            }
        }

        public TDMainToolItem AddToolImageButton(bool Visible, bool Toggle, int ID, int ImageIndex, string TipText)
        {
            TDMainToolItem Item = AddToolButton(ID, ImageIndex, Toggle ? -2 : -1, null, TipText);
            Item.MyButton.Visible = Visible;

            return Item;
        }

        public TDMainToolItem AddToolImageGroupButton(int ID, int ImageIndex, int Group, string TipText)
        {
            return AddToolButton(ID, ImageIndex, Group, null, TipText);
        }

        public TDMainToolItem AddToolImageTextGroupButton(bool Visible, bool Enabled, int ID, int ImageIndex, int Group, string Text, UInt32 TextColor, string TipText)
        {
            TDMainToolItem Item = AddToolButton(ID, ImageIndex, Group, Text, TipText);
            Item.MyButton.Visible = Visible;
            Item.MyButton.Enabled = Enabled;
            Item.MyButton.ForeColor = TDDrawColor.ToColor(TextColor);

            return Item;
        }

        public void AddToolEmpty()
        {
            MyToolStrip.Items.Add(new ToolStripSeparator());
        }

        public void DrawControl()
        {
            Invalidate(true);
        }

        internal void RaiseClipboardEvent()
        {
            ClipboardEvent?.Invoke();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            if (MyForm != null || FindForm() == null)
            {
                return;
            }

            MyForm = FindForm();
            MyForm.MaximizeBox = UseButtonMaximum;
            MyForm.MinimizeBox = UseButtonMinimum;
            MyToolStrip.Items[2].Visible = UseButtonMaximum;
            MyToolStrip.Items[3].Visible = UseButtonMinimum;
            MyForm.FormClosing += (Sender, Args) => CloseEvent?.Invoke();
            MyForm.Shown += (Sender, Args) => OpenEvent?.Invoke();
        }

        private ToolStripButton AddCaptionButton(string Text, Action Click)
        {
            ToolStripButton Button = new ToolStripButton(Text);
            Button.Alignment = ToolStripItemAlignment.Right;
            Button.Click += (Sender, e) => Click();
            MyToolStrip.Items.Add(Button);

            return Button;
        }

        /// <summary>
        /// Group -1 is a plain button, -2 a toggle button, any other a group of which one is
        /// selected.
        /// </summary>
        private TDMainToolItem AddToolButton(int ID, int ImageIndex, int Group, string Text, string TipText)
        {
            ToolStripButton Button = new ToolStripButton();
            Button.ToolTipText = TipText;

            if (ToolImage != null && ImageIndex >= 0 && ImageIndex < ToolImage.CellCount)
            {
                Bitmap Image = new Bitmap(ToolImage.CellSize.Width, ToolImage.CellSize.Height);

                using (Graphics Graphics = Graphics.FromImage(Image))
                {
                    ToolImage.DrawCell(Graphics, ImageIndex, new Rectangle(Point.Empty, Image.Size));
                }

                Button.Image = Image;
            }

            if (Text != null)
            {
                Button.Text = Text;
                Button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }

            TDMainToolItem Item = new TDMainToolItem(Button, Group);
            Button.MouseDown += (Sender, e) => ToolClickEvent?.Invoke(true, Item, ID);
            Button.Click += (Sender, e) => ToolButton_Click(Item, ID);
            MyToolList.Add(Item);
            MyToolStrip.Items.Add(Button);

            return Item;
        }

        private void ToolButton_Click(TDMainToolItem Item, int ID)
        {
            if (Item.MyGroup == -2)
            {
                Item.Select = !Item.Select;
            }
            else if (Item.MyGroup >= 0)
            {
                foreach (TDMainToolItem Other in MyToolList)
                {
                    if (Other.MyGroup == Item.MyGroup)
                    {
                        Other.Select = Other == Item;
                    }
                }
            }

            ToolClickEvent?.Invoke(false, Item, ID);
        }
    }

    /// <summary>
    /// The frame of a dialog: a help button above one client control.
    /// </summary>
    public class TDMainDialogControl : TDMainFrameControl
    {
        public TDMainDialogControl()
            : base(true, true, false, false, 0)
        {
        }

        public bool UseSizable { get; set; }

        public Control ClientControl
        {
            set
            {
                MainControl = value;
            }
        }

        /// <summary>
        /// Applies the border and button choices to the window that holds the frame.
        /// </summary>
        public void UpdateRegion()
        {
            Form Window = FindForm();

            if (Window != null)
            {
                Window.FormBorderStyle = UseSizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
                Window.MaximizeBox = UseButtonMaximum;
                Window.MinimizeBox = UseButtonMinimum;
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            UpdateRegion();
        }
    }
}
