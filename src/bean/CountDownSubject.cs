namespace DesktopCalendar.bean
{
    /// <summary>
    /// A row of count_down_subject: EventDate is "d/M" or "", DateType "0" solar, "1" lunar.
    /// </summary>
    public class CountDownSubject
    {
        public int SubjectId { get; set; }
        public string Name { get; set; }
        public string EventDate { get; set; }
        public string DateType { get; set; }
    }
}
