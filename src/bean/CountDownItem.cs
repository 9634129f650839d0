/*
 * Holds the position, colors, outline and font of one countdown part, with defaults of white text,
 * a white outline of size 2 and opacity 100, and 15-pixel bold Tahoma. Clone, Rollback and Equals
 * all cover the same seven settings and leave ItemName out, so a snapshot can be taken, restored
 * into the item later and compared against it.
 */
using System;
using System.Drawing;

namespace DesktopCalendar.bean
{
    public class CountDownItem
    {
        private Color clrItemColor = Color.White;
        private int miOutLineSize = 2;
        private int miOutLineOpacity = 100;
        private Color clrOutLineColor = Color.White;
        private Font fntItemFont = new Font("Tahoma", 15, FontStyle.Bold, GraphicsUnit.Pixel, 0);
        private string mstrItemName;
        private int miLeft;
        private int miTop;


        public string ItemName
        {
            get { return mstrItemName; }
            set { mstrItemName = value; }
        }
        public int Top
        {
            get { return miTop; }
            set { miTop = value; }
        }
        public int Left
        {
            get { return miLeft; }
            set { miLeft = value; }
        }
        public Color ItemColor
        {
            get { return clrItemColor; }
            set { clrItemColor = value; }
        }
        public int OutLineOpacity
        {
            get { return miOutLineOpacity; }
            set { miOutLineOpacity = value; }
        }
        public int OutLineSize
        {
            get { return miOutLineSize; }
            set { miOutLineSize = value; }
        }
        public Color OutLineColor
        {
            get { return clrOutLineColor; }
            set { clrOutLineColor = value; }
        }
        public Font ItemFont
        {
            get { return fntItemFont; }
            set { fntItemFont = value; }
        }


        /// <summary>
        /// The font is shared rather than copied, since Font is a reference type and the
        /// initializer assigns the same reference; disposing it through one item affects the copy
        /// too.
        /// </summary>
        public CountDownItem Clone()
        {
            return
            new CountDownItem
            {
                Top = this.Top,           
		        Left = this.Left,         
		        ItemColor = this.ItemColor,
		        ItemFont = this.ItemFont,   
		        OutLineColor = this.OutLineColor,	
		        OutLineSize = this.OutLineSize,	
		        OutLineOpacity = this.OutLineOpacity
            };
        }

        /// <summary>
        /// Copies the seven settings from oldItem onto this instance and keeps this item's
        /// ItemName; oldItem must not be null.
        /// </summary>
        public void Rollback(CountDownItem oldItem)
        {
            Top = oldItem.Top;
            Left = oldItem.Left;
            ItemColor = oldItem.ItemColor;
            ItemFont = oldItem.ItemFont;
            OutLineColor = oldItem.OutLineColor;
            OutLineSize = oldItem.OutLineSize;
            OutLineOpacity = oldItem.OutLineOpacity;
        }

        /// <summary>
        /// An overload, not an override of Object.Equals, so it applies only when called with a
        /// CountDownItem argument. Font.Equals compares family, size, style and unit, so equal
        /// fonts created separately still match. other must not be null.
        /// </summary>
        public
     bool Equals(CountDownItem
                       other)
        {
            return (Top == other.Top
            && Left == other.Left
            && ItemColor.Equals(other.ItemColor)
            && ItemFont.Equals(other.ItemFont)
            && OutLineColor.Equals(other.OutLineColor)
            && OutLineSize.Equals(other.OutLineSize)
            && OutLineOpacity.Equals(other.OutLineOpacity));
        }
    }
}
