namespace DesktopCalendar.panel
{
    partial class PanelFont
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCaption = new System.Windows.Forms.Label();
            this.lvwItem = new System.Windows.Forms.ListView();
            this.colItem = new System.Windows.Forms.ColumnHeader();
            this.colFont = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Location = new System.Drawing.Point(15, 10);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(35, 13);
            this.lblCaption.TabIndex = 3;
            this.lblCaption.Text = "label1";
            // 
            // lvwItem
            // 
            this.lvwItem.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colItem,
            this.colFont});
            this.lvwItem.GridLines = true;
            this.lvwItem.HideSelection = false;
            this.lvwItem.LabelWrap = false;
            this.lvwItem.Location = new System.Drawing.Point(16, 30);
            this.lvwItem.MultiSelect = false;
            this.lvwItem.Name = "lvwItem";
            this.lvwItem.Size = new System.Drawing.Size(596, 368);
            this.lvwItem.TabIndex = 2;
            this.lvwItem.UseCompatibleStateImageBehavior = false;
            this.lvwItem.View = System.Windows.Forms.View.Details;
            this.lvwItem.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lvwItem_DrawColumnHeader);
            this.lvwItem.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lvwItem_DrawSubItem);
            this.lvwItem.DoubleClick += new System.EventHandler(this.lvwItem_DoubleClick);
            // 
            // colItem
            // 
            this.colItem.Width = 280;
            // 
            // colFont
            // 
            this.colFont.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colFont.Width = 286;
            // 
            // PanelFont
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.lvwItem);
            this.Name = "PanelFont";
            this.Size = new System.Drawing.Size(622, 411);
            this.Load += new System.EventHandler(this.PanelFont_Load);
            this.Resize += new System.EventHandler(this.PanelFont_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.ListView lvwItem;
        private System.Windows.Forms.ColumnHeader colItem;
        private System.Windows.Forms.ColumnHeader colFont;
    }
}
