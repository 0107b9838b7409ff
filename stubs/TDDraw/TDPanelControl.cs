// Stand-in for the author's UI toolkit, written on Windows Forms: a panel that places its children
// by anchors and offsets, and a split control.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TDDraw
{
    /// <summary>
    /// Places each child by the edges it is anchored to, kept on resize. Offsets count inward from
    /// Right and Bottom, and downward or rightward from Left, Top, Center and Middle.
    /// </summary>
    public class TDPanelControl : Panel
    {
        private class Placement
        {
            public Control Control;
            public TDHorizontalAlignment Left;
            public TDVerticalAlignment Top;
            public TDHorizontalAlignment? Right;
            public TDVerticalAlignment Bottom;
            public Rectangle Offset;
            public Size Size;
        }

        private List<Placement> MyPlacementList = new List<Placement>();

        public void AddControl(bool Visible, int Left, int Top, int Right, int Bottom, Control Control)
        {
            AddControl(Visible, TDHorizontalAlignment.Left, TDVerticalAlignment.Top, TDHorizontalAlignment.Right, TDVerticalAlignment.Bottom, Left, Top, Right, Bottom, Control);
        }

        public void AddControl(bool Visible, TDHorizontalAlignment LeftAlignment, TDVerticalAlignment TopAlignment, TDHorizontalAlignment RightAlignment, TDVerticalAlignment BottomAlignment, int Left, int Top, int Right, int Bottom, Control Control)
        {
            AddControl(Visible, LeftAlignment, TopAlignment, RightAlignment, BottomAlignment, Left, Top, Right, Bottom, Control, Control.Size);
        }

        public void AddControl(bool Visible, TDHorizontalAlignment LeftAlignment, TDVerticalAlignment TopAlignment, TDHorizontalAlignment RightAlignment, TDVerticalAlignment BottomAlignment, int Left, int Top, int Right, int Bottom, Control Control, Size Size)
        {
            Add(Visible, new Placement { Control = Control, Left = LeftAlignment, Top = TopAlignment, Right = RightAlignment, Bottom = BottomAlignment, Offset = Rectangle.FromLTRB(Left, Top, Right, Bottom), Size = Size });
        }

        public void AddControl(bool Visible, Control Control, Point Location, Size Size)
        {
            AddControl(Visible, TDHorizontalAlignment.Left, TDVerticalAlignment.Top, Location.X, Location.Y, Control, Size);
        }

        public void AddControl(bool Visible, TDHorizontalAlignment LeftAlignment, TDVerticalAlignment TopAlignment, int Left, int Top, Control Control, Size Size)
        {
            Add(Visible, new Placement { Control = Control, Left = LeftAlignment, Top = TopAlignment, Bottom = TDVerticalAlignment.None, Offset = new Rectangle(Left, Top, 0, 0), Size = Size });
        }

        public void AddControl(bool Visible, int Right, Control Control, Point Location, int Height)
        {
            Add(Visible, new Placement { Control = Control, Left = TDHorizontalAlignment.Left, Top = TDVerticalAlignment.Top, Right = TDHorizontalAlignment.Right, Bottom = TDVerticalAlignment.None, Offset = Rectangle.FromLTRB(Location.X, Location.Y, Right, 0), Size = new Size(0, Height) });
        }

        public void DrawControl()
        {
            Invalidate(true);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            foreach (Placement Item in MyPlacementList)
            {
                int Left = PositionX(Item.Left, Item.Offset.Left);
                int Top = PositionY(Item.Top, Item.Offset.Top);
                int Right = Item.Right.HasValue ? PositionX(Item.Right.Value, Item.Offset.Right) : Left + Item.Size.Width;
                int Bottom = Item.Bottom != TDVerticalAlignment.None ? PositionY(Item.Bottom, Item.Offset.Bottom) : Top + Item.Size.Height;
                Item.Control.SetBounds(Left, Top, Math.Max(0, Right - Left), Math.Max(0, Bottom - Top));
            }
        }

        private void Add(bool Visible, Placement Item)
        {
            Item.Control.Visible = Visible;
            MyPlacementList.Add(Item);
            Controls.Add(Item.Control);
            PerformLayout();
        }

        private int PositionX(TDHorizontalAlignment Alignment, int Offset)
        {
            switch (Alignment)
            {
                case TDHorizontalAlignment.Right:
                    return ClientSize.Width - Offset;
                case TDHorizontalAlignment.Center:
                    return ClientSize.Width / 2 + Offset;
                default:
                    return Offset;
            }
        }

        private int PositionY(TDVerticalAlignment Alignment, int Offset)
        {
            switch (Alignment)
            {
                case TDVerticalAlignment.Bottom:
                    return ClientSize.Height - Offset;
                case TDVerticalAlignment.Middle:
                    return ClientSize.Height / 2 + Offset;
                default:
                    return Offset;
            }
        }
    }

    /// <summary>
    /// Two parts and a draggable bar; true puts the parts side by side, false one above the other.
    /// </summary>
    public class TDSplitControl : SplitContainer
    {
        private double MyFactor;

        public TDSplitControl(bool SideBySide, double Factor, Control First, Control Second)
        {
            Orientation = SideBySide ? Orientation.Vertical : Orientation.Horizontal;
            MyFactor = Factor;
            First.Dock = DockStyle.Fill;
            Second.Dock = DockStyle.Fill;
            Panel1.Controls.Add(First);
            Panel2.Controls.Add(Second);
            SplitterMoved += Split_SplitterMoved;
        }

        /// <summary>
        /// The first part's share of the size, 0 to 1.
        /// </summary>
        public double SpliterFactor
        {
            get
            {
                return MyFactor;
            }
        }

        public double SpliterFactorLast { get; set; }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            int Length = Orientation == Orientation.Vertical ? Width : Height;

            if (Length > SplitterWidth)
            {
                double Factor = MyFactor;

                try
                {
                    SplitterDistance = (int)Math.Round((Length - SplitterWidth) * Factor);
                }
                catch (Exception)
                {
                }

                MyFactor = Factor;
            }
        }

        private void Split_SplitterMoved(object Sender, SplitterEventArgs e)
        {
            int Length = (Orientation == Orientation.Vertical ? Width : Height) - SplitterWidth;

            if (Length > 0 && Created)
            {
                MyFactor = (double)SplitterDistance / Length;
            }
        }
    }
}
