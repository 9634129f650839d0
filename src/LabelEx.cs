/*
 * User control that wraps a single CustomLabel and passes its text, alignment and text-rendering
 * hint straight through, so the label's appearance can be set from outside the control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DesktopCalendar
{
	public class LabelEx : UserControl
	{
		private IContainer components;

		private CustomLabel lblLabel;

		private Size mSize;

		private TextRenderingHint _hint;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblLabel = new CustomLabel();
			base.SuspendLayout();
			this.lblLabel.AutoSize = true;
			this.lblLabel.Location = new Point(4, 4);
			this.lblLabel.Name = "lblLabel";
			this.lblLabel.Size = new Size(35, 13);
			this.lblLabel.TabIndex = 0;
			this.lblLabel.Text = "label1";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.BackColor = Color.Transparent;
			base.Controls.Add(this.lblLabel);
			base.Name = "LabelEx";
			this.LabelSize = new Size(425, 76);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		public TextRenderingHint TextRenderingHint
		{
			get
			{
				return this.lblLabel.TextRenderingHint;
			}
			set
			{
				this.lblLabel.TextRenderingHint = value;
			}
		}

		public LabelEx()
		{
			this.InitializeComponent();
			this.mSize = this.LabelSize;
		}

		public Size LabelSize
		{
			get
			{
				return this.mSize;
			}
			set
			{
				// Setting the size also resizes the inner label; the getter returns the stored
				// value even if the auto-sizing label later changes its own size.
				this.mSize = value;
				this.lblLabel.Size = this.mSize;
			}
		}

		public ContentAlignment TextAlign
		{
			get
			{
				return this.lblLabel.TextAlign;
			}
			set
			{
				this.lblLabel.TextAlign = value;
			}
		}

		/// <summary>
		/// Hides Control.Text so that reading or writing Text goes to the inner label rather than
		/// to the user control itself.
		/// </summary>
		public new string Text
		{
			get
			{
				return this.lblLabel.Text;
			}
			set
			{
				this.lblLabel.Text = value;
			}
		}
	}
}
