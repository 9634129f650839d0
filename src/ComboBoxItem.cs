/*
 * Supplies an owner-drawn combo box that lists ComboBoxItem entries, each showing its text beside
 * a small square filled with the item's ForeColor, and can select the entry whose Value matches a
 * given color. ComboBoxItem pairs display text with an arbitrary Value and a color; the combo box
 * casts every item to ComboBoxItem and its Value to Color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopCalendar
{
    public class ComboBoxColorCustom : ComboBox
    {
        public ComboBoxColorCustom() : base()
        {
            // Owner drawing is what makes OnDrawItem below run for each item; in the default mode
            // the swatches would not be drawn.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);

            // The background is painted before the index check, so a call with index -1 still
            // clears the area.
            e.DrawBackground();

            if (e.Index < 0 || e.Index >= Items.Count)
            {
                return;
            }

            ComboBoxItem item = (ComboBoxItem)Items[e.Index];
            Brush brush = new SolidBrush(Color.Black);
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                brush.Dispose();
                brush = new SolidBrush(item.ForeColor);
            }

            // Text starts 15 pixels in, leaving room for the 14-pixel swatch; it is black unless
            // the item is selected, when it takes the item's color.
            e.Graphics.DrawString(item.Text, this.Font, brush, e.Bounds.X + 15, e.Bounds.Y);

            brush.Dispose();
            brush = new SolidBrush(item.ForeColor);
            // The swatch is placed at x 0 of the control rather than at e.Bounds.X.
            e.Graphics.FillRectangle(brush, 0, e.Bounds.Y, 14, 14);
            brush.Dispose();
        }

        public void setSelectedColor(Color clr)
        {
            // The first matching item is selected; with no match, or when an item is not a
            // ComboBoxItem or its Value is not a Color, the search stops and the selection stays
            // as it was.
            try
            {
                foreach (ComboBoxItem item in Items)
                {
                    Color value = (Color)item.Value;
                    // Channels are compared one by one because Color equality also weighs whether
                    // a color is named, so Color.Red does not equal Color.FromArgb(-65536) though
                    // both are A255 R255 G0 B0.
                    if (value.A == clr.A && value.R == clr.R && value.G == clr.G && value.B == clr.B)
                    {
                        this.SelectedItem = item;
                        return;
                    }
                }
            }
            catch
            {
            }
        }

        public void setSelectedColor(int color)
        {
            // The int is read as 0xAARRGGBB, so -16776961 (0xFF0000FF) selects the item holding
            // opaque blue.
            setSelectedColor(Color.FromArgb(color));
        }
    }

    public class ComboBoxItem
    {
        private object val;
        private string text = "";
        private Color foreColor = Color.Black;

        public ComboBoxItem()
        {
        }

        public ComboBoxItem(string pText, object pValue)
        {
            this.text = pText;
            this.val = pValue;
        }

        public ComboBoxItem(string pText, object pValue, Color pColor)
        {
            this.text = pText;
            this.val = pValue;
            this.foreColor = pColor;
        }

        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        public object Value
        {
            get
            {
                return this.val;
            }
            set
            {
                this.val = value;
            }
        }

        public Color ForeColor
        {
            get
            {
                return this.foreColor;
            }
            set
            {
                this.foreColor = value;
            }
        }

        /// <summary>
        /// Returning the text lets the combo box show it wherever it converts an item to a string.
        /// </summary>
        public override string ToString()
        {
            return this.text;
        }
    }
}
