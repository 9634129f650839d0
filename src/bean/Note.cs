using System.Drawing;

namespace DesktopCalendar.bean
{
    /// <summary>
    /// One sticky note as stored in table note. Colours are ARGB ints; ID -1 means not saved yet.
    /// </summary>
    public class Note
    {
        public int ID { get; set; } = -1;
        public string Content { get; set; } = "";
        public Font Font { get; set; }
        public int ForeColor { get; set; }
        public int BackColor { get; set; }
        public string Status { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int Position { get; set; }
        public int PublicNoteId { get; set; } = -1;
        public string Sync { get; set; }
        public bool Show { get; set; }
    }
}
