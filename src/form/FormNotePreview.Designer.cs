using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopCalendar.form {
	public class FormNotePreview : Form {
		private IContainer components;
		private Label lblClose;
		private Panel panelHeader;
		private Label lblDelete;
		private Label lblSetting;
		protected override void Dispose(bool disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNotePreview));
			this.lblClose = new System.Windows.Forms.Label();
			this.panelHeader = new System.Windows.Forms.Panel();
			this.lblDelete = new System.Windows.Forms.Label();
			this.lblSetting = new System.Windows.Forms.Label();
			this.panelHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblClose
			// 
			this.lblClose.BackColor = System.Drawing.Color.Transparent;
			this.lblClose.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblClose.ForeColor = System.Drawing.Color.White;
			this.lblClose.Location = new System.Drawing.Point(195, 0);
			this.lblClose.Name = "lblClose";
			this.lblClose.Size = new System.Drawing.Size(27, 25);
			this.lblClose.TabIndex = 4;
			this.lblClose.Text = "×";
			// 
			// panelHeader
			// 
			this.panelHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(94)))), ((int)(((byte)(98)))));
			this.panelHeader.Controls.Add(this.lblDelete);
			this.panelHeader.Controls.Add(this.lblClose);
			this.panelHeader.Controls.Add(this.lblSetting);
			this.panelHeader.Location = new System.Drawing.Point(1, 1);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(225, 28);
			this.panelHeader.TabIndex = 1;
			// 
			// lblDelete
			// 
			this.lblDelete.Image = ((System.Drawing.Image)(resources.GetObject("lblDelete.Image")));
			this.lblDelete.Location = new System.Drawing.Point(167, 5);
			this.lblDelete.Name = "lblDelete";
			this.lblDelete.Size = new System.Drawing.Size(27, 18);
			this.lblDelete.TabIndex = 5;
			// 
			// lblSetting
			// 
			this.lblSetting.Image = ((System.Drawing.Image)(resources.GetObject("lblSetting.Image")));
			this.lblSetting.Location = new System.Drawing.Point(3, 3);
			this.lblSetting.Name = "lblSetting";
			this.lblSetting.Size = new System.Drawing.Size(23, 22);
			this.lblSetting.TabIndex = 2;
			// 
			// FormNotePreview
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(227, 152);
			this.ControlBox = false;
			this.Controls.Add(this.panelHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormNotePreview";
			this.Load += new System.EventHandler(this.FormNotePreview_Load);
			this.panelHeader.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		public FormNotePreview() {
			this.InitializeComponent();
		}
		private void FormNotePreview_Load(object sender, EventArgs e) {
			Icon = Properties.Resources.icon;
		}
	}
}
