namespace DesktopCalendar.bean
{
    /// <summary>
    /// A language (Code, Name) in the language lists; FormQuotations also uses it for a quotation
    /// (Id = row id, Code = text, Name = "1" active / "0" inactive). Lists show Name.
    /// </summary>
    public class LangItem
    {
        public int Id { get; set; } = -1;
        public string Code { get; set; }
        public string Name { get; set; }

        public LangItem()
        {
        }

        public LangItem(string code, string name)
        {
            Code = code;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
