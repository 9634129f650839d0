/*
 * Builds a grid of colour rows in code, one per key, each with a caption, a colour combo and a
 * clickable swatch, and loads each row from the [Color] section of the settings file. Picks from
 * the combo and from the dialog both end in the swatch, whose BackColor is the only value update
 * writes back. The mblnLoading flag keeps selection changes made in code from counting as user
 * edits, and mblnChanged records whether update has anything to write.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopCalendar
{
    /// <summary>
    /// The colour page: one row per [Color] key the desktop windows read. A colour is picked from
    /// the colour combo or, by clicking the swatch, from a colour dialog. The swatch holds the
    /// chosen colour.
    /// </summary>
    public class PanelCustomizeCal : UserControl
    {
        /// <summary>
        /// The [Color] keys in display order: the month calendar and the event list in the left
        /// column, the day calendar, the weather and the note list in the right one. The caption
        /// of each row is the dictionary entry "PanelCustomizeCal." + key.
        /// </summary>
        private static readonly string[] KEYS = {
            "TitleMonthColor", "TitleDayColor", "NormalDayColor", "SunDayColor", "CurDayColor",
            "OtherMonthColor", "LunearDayColor", "Cal_Month.Week", "Cal_Month.Idiom",
            "Event.Date", "Event.Content",
            "Cal_Day.Month", "Cal_Day.Year", "Cal_Day.SolarDay", "Cal_Day.DayDesc", "Cal_Day.LunarDay",
            "Cal_Day.LunarMonth", "Cal_Day.HourDayMonthYear", "Cal_Day.Idiom", "Cal_Day.SpecialDay",
            "Weather.Color", "NoteList.Content" };

        private Label lblCaption;
        /// <summary>
        /// The three arrays are parallel: row i's label, combo and swatch share index i, which is
        /// also stored in the combo and swatch Tag so the handlers can find the row.
        /// </summary>
        private Label[] arrLabel = new Label[KEYS.Length];
        private ComboBoxColorCustom[] arrCombo = new ComboBoxColorCustom[KEYS.Length];
        private Label[] arrSwatch = new Label[KEYS.Length];
        /// <summary>
        /// Set by any user pick and cleared only by update; picking the same colour again still
        /// counts.
        /// </summary>
        private bool mblnChanged = false;
        /// <summary>
        /// While true, cboColor_SelectedIndexChanged ignores selection changes, so setColor can
        /// move the combo without touching the swatch or mblnChanged.
        /// </summary>
        private bool mblnLoading = false;

        public PanelCustomizeCal()
        {
            this.SuspendLayout();
            this.Name = "PanelCustomizeCal";
            this.Size = new Size(590, 420);
            lblCaption = new Label();
            lblCaption.Location = new Point(10, 8);
            lblCaption.Size = new Size(560, 18);
            this.Controls.Add(lblCaption);

            ColorConverter colors = new ColorConverter();
            mblnLoading = true;
            for (int i = 0; i < KEYS.Length; i++)
            {
                // Rows 0-10 go in the left column and rows 11-21 in the right; for example i = 13
                // gives x = 300 and y = 34 + 2 * 30 = 94.
                int x = (i < 11) ? 10 : 300;
                int y = 34 + (i % 11) * 30;

                arrLabel[i] = new Label();
                arrLabel[i].Location = new Point(x, y + 3);
                arrLabel[i].Size = new Size(150, 18);

                arrCombo[i] = new ComboBoxColorCustom();
                arrCombo[i].DropDownStyle = ComboBoxStyle.DropDownList;
                arrCombo[i].Location = new Point(x + 150, y);
                arrCombo[i].Size = new Size(105, 22);
                arrCombo[i].Tag = i;
                foreach (object c in colors.GetStandardValues())
                {
                    Color color = (Color)c;
                    // System colours in the standard list are skipped, so the combo offers only
                    // the other named colours.
                    if (!color.IsSystemColor)
                    {
                        arrCombo[i].Items.Add(new ComboBoxItem(color.Name, color, color));
                    }
                }
                arrCombo[i].SelectedIndexChanged += new EventHandler(this.cboColor_SelectedIndexChanged);

                arrSwatch[i] = new Label();
                arrSwatch[i].BorderStyle = BorderStyle.FixedSingle;
                arrSwatch[i].Cursor = Cursors.Hand;
                arrSwatch[i].Location = new Point(x + 260, y + 3);
                arrSwatch[i].Size = new Size(16, 16);
                arrSwatch[i].Tag = i;
                arrSwatch[i].Click += new EventHandler(this.lblSwatch_Click);

                // If setColor changes the combo's selection, the handler returns because
                // mblnLoading is still true, so the swatch keeps the exact saved colour and
                // nothing is marked changed.
                setColor(i, AppUtil.stringToColor2(AppUtil.getIniValue("Color", KEYS[i])));
                this.Controls.Add(arrLabel[i]);
                this.Controls.Add(arrCombo[i]);
                this.Controls.Add(arrSwatch[i]);
            }
            mblnLoading = false;
            this.ResumeLayout(false);
            updateLanguage();
        }

        public void updateLanguage()
        {
            lblCaption.Text = AppDictionary.getValue("PanelCustomizeCal.lblCaption");
            for (int i = 0; i < KEYS.Length; i++)
            {
                arrLabel[i].Text = AppDictionary.getValue("PanelCustomizeCal." + KEYS[i]);
            }
        }

        private void setColor(int i, Color clr)
        {
            arrSwatch[i].BackColor = clr;
            arrCombo[i].setSelectedColor(clr);
        }

        private void cboColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxColorCustom cbo = (ComboBoxColorCustom)sender;
            if (mblnLoading || cbo.SelectedItem == null)
            {
                return;
            }
            // The combo entry's Value is taken as the row's colour and copied to the swatch, which
            // is what update later reads.
            arrSwatch[(int)cbo.Tag].BackColor = (Color)((ComboBoxItem)cbo.SelectedItem).Value;
            mblnChanged = true;
        }

        private void lblSwatch_Click(object sender, EventArgs e)
        {
            int i = (int)((Label)sender).Tag;
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = arrSwatch[i].BackColor;
                dialog.FullOpen = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The flag is raised around setColor so that a selection change it causes does
                    // not replace the dialog's colour, which may be absent from the combo list,
                    // with a combo entry's colour.
                    mblnLoading = true;
                    setColor(i, dialog.Color);
                    mblnLoading = false;
                    mblnChanged = true;
                }
            }
        }

        public bool isValueChanged()
        {
            return mblnChanged;
        }

        /// <summary>
        /// Writes every row once a colour was picked, in the form AppUtil.stringToColor2 reads:
        /// alpha in bits 32-39, then red, green and blue.
        /// </summary>
        public void update()
        {
            if (!mblnChanged)
            {
                return;
            }
            for (int i = 0; i < KEYS.Length; i++)
            {
                Color clr = arrSwatch[i].BackColor;
                // Example: opaque red (A 255, R 255, G 0, B 0) gives 255 << 32 plus 255 << 16 =
                // 1095216660480 + 16711680 = 1095233372160; bits 24-31 stay zero.
                long lngValue = ((long)clr.A << 32) | ((long)clr.R << 16) | ((long)clr.G << 8) | clr.B;
                AppUtil.setIniValue("Color", KEYS[i], lngValue);
            }
            // Cleared after writing, so a second update without new picks writes nothing.
            mblnChanged = false;
        }
    }
}
