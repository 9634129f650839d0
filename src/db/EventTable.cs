/*
 * Names the columns of an event table and maps each name to its position, from 0 for id through 22
 * for editable. init must run before getField, which returns the position of a name in any letter
 * case, or -1 when the name is unknown, is null or init has not run. getArrayField lists the names
 * in that same order.
 */
using System.Collections.Generic;
namespace DesktopCalendar.db
{
    public class EventTable
    {
        public const string ID = "id";
        public const string USER_EVENT_ID = "user_event_id";
        public const string TYPE = "type";
        public const string TIME = "time";
        public const string FROM_DATE = "from_date";
        public const string TO_DATE = "to_date";
        public const string MONTHS = "months";
        public const string DAYS = "days";
        public const string DATES = "dates";
        public const string REPEATING_TIMES = "repeating_times";
        public const string DELAY_TIME = "delay_time";
        public const string CONTENT = "content";
        public const string ICON_TYPE = "icon_type";
        public const string SENDING_TYPE = "sending_type";
        public const string STATUS = "status";
        public const string KEY_EVENT = "key_event";
        public const string EMAIL_LIST = "email_list";
        public const string CHANGE_ID = "change_id";
        public const string REPEAT_ID = "repeat_id";
        public const string SENDING_SMS = "sending_sms";
        public const string MOBILE_LIST = "mobile_list";
        public const string TIME_ZONE = "time_zone";
        public const string EDITABLE = "editable";

        /// <summary>
        /// Maps each column name to its index; it is null until init builds it, and it is built
        /// only once.
        /// </summary>
        private static IDictionary<string, int> mhasField;

        public static void init()
        {
            // The null check makes repeated calls keep the first map; without it a second call
            // would throw on Add with a duplicate key.
            if (mhasField == null)
            {
                mhasField = new Dictionary<string, int>();
                mhasField.Add(ID , 0);
                mhasField.Add(USER_EVENT_ID , 1);
                mhasField.Add(TYPE , 2);
                mhasField.Add(TIME , 3);
                mhasField.Add(FROM_DATE , 4);
                mhasField.Add(TO_DATE , 5);
                mhasField.Add(MONTHS , 6);
                mhasField.Add(DAYS , 7);
                mhasField.Add(DATES , 8);
                mhasField.Add(REPEATING_TIMES , 9);
                mhasField.Add(DELAY_TIME , 10);
                mhasField.Add(CONTENT , 11);
                mhasField.Add(ICON_TYPE , 12);
                mhasField.Add(SENDING_TYPE , 13);
                mhasField.Add(STATUS , 14);
                mhasField.Add(KEY_EVENT , 15);
                mhasField.Add(EMAIL_LIST , 16);
                mhasField.Add(CHANGE_ID , 17);
                mhasField.Add(REPEAT_ID , 18);
                mhasField.Add(SENDING_SMS , 19);
                mhasField.Add(MOBILE_LIST , 20);
                mhasField.Add(TIME_ZONE, 21);
                mhasField.Add(EDITABLE , 22);							
            }
        }

        public static int getField(string strField)
        {
            try
            {
                // Lowercasing makes the lookup ignore case because every key is lowercase:
                // getField("USER_EVENT_ID") looks up user_event_id and returns 1.
                return mhasField[strField.ToLower()];
            }
            catch(System.Exception)
            {
                // Reached for a missing key, a null strField or a map init has not built; -1 means
                // no such column.
                return -1;
            }
        }
        /// <summary>
        /// Returns a new array on each call, in index order, so getArrayField()[getField(name)]
        /// gives back the lowercase name for each of the 23 columns.
        /// </summary>
        public string[] getArrayField()
        {
            string[] arrField = 
            {ID, USER_EVENT_ID, TYPE , TIME , FROM_DATE , TO_DATE , MONTHS , DAYS , DATES , REPEATING_TIMES , DELAY_TIME , 
		    CONTENT , ICON_TYPE , SENDING_TYPE , STATUS , KEY_EVENT , EMAIL_LIST , CHANGE_ID , REPEAT_ID, SENDING_SMS,
		    MOBILE_LIST, TIME_ZONE, EDITABLE};
            return arrField;
        }
    }
}
