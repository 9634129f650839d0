/*
 * Holds the column positions of a note table row, from ID at 0 through SYNC at 12.
 */
namespace DesktopCalendar.db
{
    class NoteTable
    {
        /***************************************************
         * 数据库表字段
         **************************************************/
        public int ID = 0;
        public int CONTENT = 1;
        public int FONT = 2;
        public int FORE_COLOR = 3;
        public int BACK_COLOR = 4;
        public int STATUS = 5;
        public int TOP = 6;
        public int LEFT = 7;
        public int WIDTH = 8;
        public int HEIGHT = 9;
        public int POSITION = 10;
        public int PUBLIC_NOTE_ID = 11;
        public int SYNC = 12;
        /// <summary>
        /// Reassigns the same positions 0 to 12 in field order, restoring the initial values after
        /// any change; adding a column needs both an initializer and a line here.
        /// </summary>
        public void init()
        {
            int n = 0;
            ID = n++;
            CONTENT = n++;
            FONT = n++;
            FORE_COLOR = n++;
            BACK_COLOR = n++;
            STATUS = n++;
            TOP = n++;
            LEFT = n++;
            WIDTH = n++;
            HEIGHT = n++;
            POSITION = n++;
            PUBLIC_NOTE_ID = n++;
            SYNC = n++;
        }
    }
}
