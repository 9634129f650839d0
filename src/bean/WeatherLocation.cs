/*
 * Holds a location's woeid and name as strings; ToString returns the name, so controls that
 * display items through ToString show it.
 */
namespace DesktopCalendar.bean
{
    class WeatherLocation
    {
        private string woeid;
        private string name;
        public string Woeid
        {
            get { return woeid; }
            set { woeid = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public override string ToString()
        {
            return Name;
        }
    }
}
