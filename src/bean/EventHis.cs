using System.Drawing;

namespace DesktopCalendar.bean
{
    /// <summary>
    /// A day-in-history row of dc_event_his. Date is "d/M", Type "0" lunar / "1" solar, Status
    /// -1 new, 1 stored, 2 changed.
    /// </summary>
    public class EventHis
    {
        public int Id { get; set; } = -1;
        public string Date { get; set; }
        public string Event { get; set; } = "";
        public string Type { get; set; }
        public Color Color { get; set; }
        public bool Festival { get; set; }
        public string Country { get; set; }
        public int Status { get; set; } = 1;

        public EventHis Clone()
        {
            return (EventHis)MemberwiseClone();
        }
    }
}
