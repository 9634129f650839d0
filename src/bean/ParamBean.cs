namespace DesktopCalendar.bean
{
    /// <summary>
    /// One ap_param row: param_type, param and value.
    /// </summary>
    public class ParamBean
    {
        public string paramType;
        public string param;
        public string value;

        public ParamBean(string param, string paramType, string value)
        {
            this.param = param;
            this.paramType = paramType;
            this.value = value;
        }
    }
}
