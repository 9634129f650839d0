namespace DesktopCalendar
{
    /// <summary>
    /// Message and hit-test values for moving a window by its caption.
    /// </summary>
    class WindowsMessage
    {
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HTCAPTION = 0x2;
    }
}
