namespace DesktopCalendar.bean
{
    /// <summary>
    /// A weather location in the province list; the list shows its name.
    /// </summary>
    public class Province
    {
        public string name;
        public string id;

        public Province(string name, string id)
        {
            this.name = name;
            this.id = id;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
