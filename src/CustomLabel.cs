/*
 * Label that sets the paint Graphics to its TextRenderingHint before the base Label draws its
 * text, so the chosen antialiasing mode applies.
 */
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing;

public class CustomLabel : Label
{
    private TextRenderingHint _hint;

    public TextRenderingHint TextRenderingHint
    {
        get { return _hint; }
        set { _hint = value; }
    }

    protected override void OnPaint(PaintEventArgs pe)
    {
        pe.Graphics.TextRenderingHint = this.TextRenderingHint;
        base.OnPaint(pe);
    }
}
