/*
 * Holds one countdown's saved values and lets a settings window snapshot and compare them. Clone
 * copies the object field by field and then replaces the four CountDownItem references with their
 * own copies. Equals then compares every property and item of an edited object against that
 * snapshot, and GetHashCode stays consistent with it.
 */
using System;

namespace DesktopCalendar.bean
{
    /// <summary>
    /// The countdown row with its theme (count_down_theme of SubjectId). Colours are ARGB ints;
    /// ID -1 means no countdown saved yet. Equals compares values, so the settings window can
    /// tell an edited countdown from its Clone.
    /// </summary>
    public class CountDown : ICloneable
    {
        public int ID { get; set; } = -1;
        public string Content { get; set; } = "";
        public int SubjectId { get; set; }
        /// <summary>
        /// Defaults to the moment of construction, so two new countdowns made at different instants
        /// do not compare equal.
        /// </summary>
        public DateTime DateTimeEvent { get; set; } = DateTime.Now;
        public int BackColor { get; set; }
        public int TimeSpanColor { get; set; }
        public int BGSpanTimeColor { get; set; }
        public int HMSColor { get; set; }
        public int EventTimeColor { get; set; }
        public int EventColor { get; set; }
        public bool TitleVisible { get; set; } = true;
        public float Opacity { get; set; } = 1;
        public float TimeSpanOpacity { get; set; } = 1;
        public string ImagePath { get; set; } = "";
        public CountDownItem TimeSpanParam { get; set; }
        public CountDownItem HMSParam { get; set; }
        public CountDownItem EventTimeParam { get; set; }
        public CountDownItem EventParam { get; set; }

        /// <summary>
        /// The items are copied too (with their names), so edits to the live items leave the
        /// copy as it was.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone shares the four CountDownItem references with the source, so each
            // one is replaced below; the strings stay shared.
            CountDown copy = (CountDown)MemberwiseClone();
            copy.TimeSpanParam = cloneItem(TimeSpanParam);
            copy.HMSParam = cloneItem(HMSParam);
            copy.EventTimeParam = cloneItem(EventTimeParam);
            copy.EventParam = cloneItem(EventParam);
            return copy;
        }

        private static CountDownItem cloneItem(CountDownItem item)
        {
            if (item == null)
                return null;
            // Whatever item.Clone copies, ItemName is then set from the source, so the copy's name
            // always matches the source's.
            CountDownItem copy = item.Clone();
            copy.ItemName = item.ItemName;
            return copy;
        }

        public override bool Equals(object obj)
        {
            CountDown other = obj as CountDown;
            // Opacity and TimeSpanOpacity are compared with exact float equality.
            return other != null && ID == other.ID && Content == other.Content && SubjectId == other.SubjectId
                && DateTimeEvent == other.DateTimeEvent && BackColor == other.BackColor
                && TimeSpanColor == other.TimeSpanColor && BGSpanTimeColor == other.BGSpanTimeColor
                && HMSColor == other.HMSColor && EventTimeColor == other.EventTimeColor
                && EventColor == other.EventColor && TitleVisible == other.TitleVisible
                && Opacity == other.Opacity && TimeSpanOpacity == other.TimeSpanOpacity
                && ImagePath == other.ImagePath && itemEquals(TimeSpanParam, other.TimeSpanParam)
                && itemEquals(HMSParam, other.HMSParam) && itemEquals(EventTimeParam, other.EventTimeParam)
                && itemEquals(EventParam, other.EventParam);
        }

        private static bool itemEquals(CountDownItem a, CountDownItem b)
        {
            // A null item matches only another null; otherwise CountDownItem.Equals decides.
            return a == null ? b == null : b != null && a.Equals(b);
        }

        public override int GetHashCode()
        {
            // Equal countdowns always share an ID, so this keeps the hash consistent with Equals;
            // every unsaved countdown hashes to -1.
            return ID;
        }
    }
}
