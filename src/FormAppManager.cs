/*
 * Defines fixed string keys for the weather, month calendar, day calendar, event list and note
 * list forms.
 */
using System;

namespace DesktopCalendar
{
    class FormAppManager
    {

        public const String WEATHER_FORM = "weather";
        public const String MONTH_CAL_FORM = "month_cal";
        public const String DAY_CAL_FORM = "day_cal";
        public const String EVENT_LIST_FORM = "event_list";
        public const String NOTE_LIST_FORM = "note_list";
    }
}
