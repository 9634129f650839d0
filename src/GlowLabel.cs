/*
 * Holds a label's text, font, colours and bounds and paints them onto a Graphics handed in by its
 * owner. getLines wraps the text and is shared by getNeededHeight, which measures on a throwaway
 * bitmap, and by OnPaint, so both count the same lines. OnPaint places the block by Alignment,
 * then draws each line as a path with an outline, as a glow halo under normal text, or as plain
 * text. Afterwards it puts back the Graphics settings it changed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DesktopCalendar
{
    /// <summary>
    /// A painted label: not a control, never added to Controls. The owning window calls
    /// OnPaint(Graphics) to draw it at its own Left/Top, mostly into the bitmap of a per-pixel
    /// alpha form. The text wraps to Width like StringUtil.getLines and is not clipped to Height.
    /// Without a Font of its own it uses the owner's Font (read when drawn), or Tahoma 12 px;
    /// the text is white, with a dark glow, for the desktop behind it, until ForeColor is set.
    /// </summary>
    public class GlowLabel
    {
        /// <summary>
        /// One font for every label that has neither its own Font nor an owner.
        /// </summary>
        private static Font mfntDefault = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Pixel, 0);

        private Form mfrmOwner;
        private string mstrText = "";
        /// <summary>
        /// Only stored and returned; drawing never reads it.
        /// </summary>
        private object mobjValue;
        private Font mfntFont;
        private Color mclrForeColor = Color.White;
        private Color mclrOutLineColor = Color.Black;
        private ContentAlignment mAlignment = ContentAlignment.TopLeft;
        private Rectangle mrecBounds = new Rectangle(0, 0, 100, 20);
        private TextRenderingHint mTextRenderingHint = TextRenderingHint.AntiAlias;
        private bool mblnGlowable = true;
        private bool mblnOutlinable = false;
        /// <summary>
        /// Percent; OnPaint turns it into alpha and clamps it, so 40 gives 102 and 150 gives 255.
        /// </summary>
        private int miOutLineOpacity = 100;
        private int miOutLineWidth = 2;
        private int miSpaceAfterLine = 0;

        public GlowLabel(Form owner)
        {
            mfrmOwner = owner;
        }

        #region properties
        public string Text
        {
            get { return mstrText; }
            // Null becomes empty so OnPaint and getLines can read Length and StartsWith without
            // checks.
            set { mstrText = value == null ? "" : value; }
        }

        public object Value
        {
            get { return mobjValue; }
            set { mobjValue = value; }
        }

        public Font Font
        {
            get
            {
                if (mfntFont != null) return mfntFont;
                if (mfrmOwner != null) return mfrmOwner.Font;
                return mfntDefault;
            }
            set { mfntFont = value; }
        }

        public Color ForeColor
        {
            get { return mclrForeColor; }
            set { mclrForeColor = value; }
        }

        public ContentAlignment Alignment
        {
            get { return mAlignment; }
            set { mAlignment = value; }
        }

        public Point Location
        {
            get { return mrecBounds.Location; }
            set { mrecBounds.Location = value; }
        }

        public Size Size
        {
            get { return mrecBounds.Size; }
            set { mrecBounds.Size = value; }
        }

        public int Left
        {
            get { return mrecBounds.X; }
            set { mrecBounds.X = value; }
        }

        public int Top
        {
            get { return mrecBounds.Y; }
            set { mrecBounds.Y = value; }
        }

        public int Width
        {
            get { return mrecBounds.Width; }
            set { mrecBounds.Width = value; }
        }

        public int Height
        {
            get { return mrecBounds.Height; }
            set { mrecBounds.Height = value; }
        }

        public TextRenderingHint TextRenderingHint
        {
            get { return mTextRenderingHint; }
            set { mTextRenderingHint = value; }
        }

        /// <summary>A soft dark halo behind the text.</summary>
        public bool Glowable
        {
            get { return mblnGlowable; }
            set { mblnGlowable = value; }
        }

        /// <summary>The text outline: OutLineColor, OutLineWidth px, OutLineOpacity percent.</summary>
        public bool Outlinable
        {
            get { return mblnOutlinable; }
            set { mblnOutlinable = value; }
        }

        public Color OutLineColor
        {
            get { return mclrOutLineColor; }
            set { mclrOutLineColor = value; }
        }

        public int OutLineWidth
        {
            get { return miOutLineWidth; }
            set { miOutLineWidth = value; }
        }

        public int OutLineOpacity
        {
            get { return miOutLineOpacity; }
            set { miOutLineOpacity = value; }
        }

        /// <summary>Extra pixels between wrapped lines (may be negative).</summary>
        public int SpaceAfterLine
        {
            get { return miSpaceAfterLine; }
            set { miSpaceAfterLine = value; }
        }
        #endregion

        /// <summary>
        /// A Width of zero or less passes float.MaxValue, so the width imposes no limit.
        /// </summary>
        private string[] getLines(Graphics g)
        {
            // StringUtil puts a first word wider than Width after an empty line; it stays on the first.
            string[] lines = StringUtil.getLines(mstrText, g, Font, Width > 0 ? Width : float.MaxValue);
            // A leading empty line is dropped only when the text itself does not start with a line
            // break, so a blank first line typed on purpose survives.
            if (lines.Length > 1 && lines[0].Length == 0 && !mstrText.StartsWith("\n") && !mstrText.StartsWith("\r"))
            {
                string[] rest = new string[lines.Length - 1];
                Array.Copy(lines, 1, rest, 0, rest.Length);
                lines = rest;
            }
            return lines;
        }

        /// <summary>
        /// The height of the wrapped text: every line's font height plus SpaceAfterLine between
        /// lines.
        /// </summary>
        public float getNeededHeight()
        {
            // A 1x1 bitmap gives a Graphics to measure with outside painting, set to the same hint
            // as OnPaint.
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.TextRenderingHint = mTextRenderingHint;
                int iLines = getLines(g).Length;
                // For three lines of 14.5 px with SpaceAfterLine 2 this is 3*14.5 + 2*2 = 47.5.
                return iLines * Font.GetHeight(g) + (iLines - 1) * miSpaceAfterLine;
            }
        }

        public void OnPaint(Graphics g)
        {
            if (mstrText.Length == 0) return;

            // The Graphics belongs to the owner, which may draw more after this, so both settings
            // are put back at the end.
            TextRenderingHint oldHint = g.TextRenderingHint;
            SmoothingMode oldSmoothing = g.SmoothingMode;
            g.TextRenderingHint = mTextRenderingHint;

            Font fnt = Font;
            string[] lines = getLines(g);
            float fLineHeight = fnt.GetHeight(g);
            float fTotal = lines.Length * fLineHeight + (lines.Length - 1) * miSpaceAfterLine;
            float y = Top;
            int iAlign = (int)mAlignment;
            // In the ContentAlignment bits, 0x070 is any Middle value and 0x700 any Bottom one.
            // With Height 40 and 30 px of text, MiddleCenter starts 5 px below Top; text taller
            // than Height starts above Top.
            if ((iAlign & 0x070) != 0) y += (Height - fTotal) / 2;        // Middle*
            else if ((iAlign & 0x700) != 0) y += Height - fTotal;         // Bottom*

            // NoWrap because the lines are already wrapped; NoClip lets a glyph spill past its
            // line rectangle.
            StringFormat sf = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
            // 0x222 are the three Center values and 0x444 the three Right ones; others stay Near.
            if ((iAlign & 0x222) != 0) sf.Alignment = StringAlignment.Center;
            else if ((iAlign & 0x444) != 0) sf.Alignment = StringAlignment.Far;
            // Without a Width, center and right alignment work within the measured width of the
            // whole text plus one pixel.
            float fWidth = Width > 0 ? Width : g.MeasureString(mstrText, fnt).Width + 1;
            // Font size in the units of the path (pixels on these bitmaps).
            float fEmSize = fnt.Unit == GraphicsUnit.Pixel ? fnt.Size : fnt.SizeInPoints * g.DpiY / 72f;

            using (Brush brush = new SolidBrush(ForeColor))
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    RectangleF rect = new RectangleF(Left, y, fWidth, fLineHeight);
                    // When both are set, only the outline is drawn; the glow needs Outlinable off.
                    if (mblnOutlinable || mblnGlowable)
                    {
                        using (GraphicsPath path = new GraphicsPath())
                        {
                            // AddString takes the em size in path units, so a 9 pt font at 96 dpi
                            // goes in as 12.
                            path.AddString(lines[i], fnt.FontFamily, (int)fnt.Style, fEmSize, rect, sf);
                            g.SmoothingMode = SmoothingMode.AntiAlias;
                            if (mblnOutlinable)
                            {
                                Color clr = Color.FromArgb(Math.Max(0, Math.Min(255, miOutLineOpacity * 255 / 100)), mclrOutLineColor);
                                using (Pen pen = new Pen(clr, miOutLineWidth))
                                {
                                    pen.LineJoin = LineJoin.Round;
                                    // The stroke is centred on the glyph edge and the fill below
                                    // covers its inner half, so about half of OutLineWidth shows
                                    // outside the letters.
                                    g.DrawPath(pen, path);
                                }
                                g.FillPath(brush, path);
                            }
                            else
                            {
                                // Three strokes of width 5, 3 and 1, each black at alpha 40,
                                // overlap most near the glyph edge, so the halo is darkest there
                                // and fades outward.
                                for (int w = 5; w >= 1; w -= 2)
                                {
                                    using (Pen pen = new Pen(Color.FromArgb(40, Color.Black), w))
                                    {
                                        pen.LineJoin = LineJoin.Round;
                                        g.DrawPath(pen, path);
                                    }
                                }
                                // Restored before the text so only the halo is drawn with path
                                // anti-aliasing; here the glyphs come from DrawString, while in
                                // outline mode they are the filled path.
                                g.SmoothingMode = oldSmoothing;
                                g.DrawString(lines[i], fnt, brush, rect, sf);
                            }
                        }
                    }
                    else
                    {
                        g.DrawString(lines[i], fnt, brush, rect, sf);
                    }
                    // A negative SpaceAfterLine makes lines overlap.
                    y += fLineHeight + miSpaceAfterLine;
                }
            }
            sf.Dispose();
            g.SmoothingMode = oldSmoothing;
            g.TextRenderingHint = oldHint;
        }
    }
}
