using System.Drawing;

namespace DesktopCalendar
{
    /// <summary>
    /// Kind of a day's built-in holiday text (DayEvent): normal, public holiday or important day.
    /// </summary>
    public enum TYPE_EVENT
    {
        NORMAL,
        INPUBLIC,
        IMPORTANT
    }

    /// <summary>
    /// A day's holiday text, its colour and its TYPE_EVENT as an int.
    /// </summary>
    public class TypeEvent
    {
        public string EventDesc { get; set; }
        public Color EventColor { get; set; }
        public int EventType { get; set; }
    }
}
