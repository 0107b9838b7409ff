// Stand-in for the author's UI toolkit, written on Windows Forms: an image strip and the colour sets.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TDDraw
{
    /// <summary>
    /// A strip of equal cells side by side in one bitmap.
    /// </summary>
    public class TDDrawImage
    {
        public TDDrawImage(Bitmap Image, Size CellSize)
        {
            this.Image = Image;
            this.CellSize = CellSize;
        }

        public Bitmap Image { get; private set; }

        public Size CellSize { get; private set; }

        public int CellCount
        {
            get
            {
                return Image == null || CellSize.Width <= 0 ? 0 : Image.Width / CellSize.Width;
            }
        }

        public void DrawCell(Graphics Graphics, int Index, Rectangle Rect)
        {
            if (Index < 0 || Index >= CellCount)
            {
                return;
            }

            Graphics.InterpolationMode = InterpolationMode.Bilinear;
            Graphics.DrawImage(Image, Rect, new Rectangle(Index * CellSize.Width, 0, CellSize.Width, CellSize.Height), GraphicsUnit.Pixel);
        }
    }

    public static class TDDrawColor
    {
        /// <summary>
        /// Light to dark green, 0xAARRGGBB.
        /// </summary>
        public static UInt32[] GreenLight = new UInt32[] { 0xFFE8F5E0, 0xFFCDEBBE, 0xFF9CD282, 0xFF5A9E3C };

        public static Color ToColor(UInt32 Value)
        {
            return Color.FromArgb(unchecked((int)Value));
        }
    }
}
