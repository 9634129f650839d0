/*
 * Provides text helpers for drawing. getLines breaks text at its line breaks and wraps each line
 * to a pixel width measured with a Graphics and a Font. splitStringByGraphLength does the
 * wrapping: it fills lines word by word and breaks words that do not fit. getStringEllipsis
 * shortens a string to a character count with a trailing ellipsis, and nvl replaces null with a
 * default.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;


namespace DesktopCalendar
{
    class StringUtil
    {
        public static String nvl(Object obj, String strDefault)
        {
            if (obj != null)
            {
                return obj.ToString();
            }
            else
            {
                return strDefault;
            }
        }

        private static char[] splitOnCharacter =  { '\t', ' ', '-' };

        public static string[] getLines(string text, Graphics g, Font font, float length)
        {
            SizeF size = g.MeasureString("A", font);
            // Both CRLF and bare LF count as breaks, and StringSplitOptions.None keeps empty lines
            // in the result.
            string[] lines = text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
            ArrayList lstLines = new ArrayList();

            for (int i = 0; i < lines.Length; i++)
            {

                string[] temp = splitStringByGraphLength(lines[i], g, font, length);

                for (int h = 0; h < temp.Length; h++)
                {
                    lstLines.Add(temp[h]);
                }
            }

            lines = (string[])lstLines.ToArray(typeof(string));
            return lines;
        }

        /// <summary>
        /// A string whose measured width fits fLength is returned whole. Otherwise, words split on
        /// single spaces are added with a trailing space while the running width plus the word plus
        /// one pixel stays under fLength. blockWidth is estimated from word and space widths rather
        /// than remeasured.
        /// </summary>
        private static string[] splitStringByGraphLength(String strValue, Graphics g, Font fnt, float fLength)
        {
            SizeF stringSize = g.MeasureString(strValue, fnt);
            float SPACE_WIDTH = g.MeasureString(" ", fnt).Width;

            if (stringSize.Width <= fLength)
            {
                return new String[] { strValue };
            }


            ArrayList result = new ArrayList();

            // split string by space
            String[] strFragment = strValue.Split(' ');
            float blockWidth = 0;
            StringBuilder strBlock = new StringBuilder();

            for (int i = 0; i < strFragment.Length; i++)
            {
                float fragWidth = g.MeasureString(strFragment[i], fnt).Width;

                if (blockWidth + fragWidth + 1 < fLength)
                {
                    strBlock.Append(strFragment[i]);
                    strBlock.Append(" ");

                    blockWidth = blockWidth + fragWidth + SPACE_WIDTH;

                }
                else
                {

                    // Saves the text accumulated so far, in case the overflowing word must start a
                    // fresh line instead.
                    String line = strBlock.ToString();

                    char[] chars = strFragment[i].ToCharArray();

                    // Adds the overflowing word one character at a time, remeasuring the whole
                    // block each time. If the block overflows from the word's seventh character
                    // on, the block is emitted and the word continues on a new line. If it
                    // overflows earlier, the saved line is emitted and the whole word starts the
                    // next block. For example, overflowing at the 'n' of "brown" (t = 4) emits the
                    // earlier words and starts a new block with "brown".
                    for (int t = 0; t < chars.Length; t++)
                    {
                        strBlock.Append(Convert.ToString(chars[t]));

                        blockWidth = g.MeasureString(strBlock.ToString(), fnt).Width;

                        if (blockWidth > fLength && t > 5)
                        {
                            result.Add(strBlock.ToString());
                            blockWidth = 0;
                            strBlock = new StringBuilder();

                        }
                        else if (blockWidth > fLength)
                        {
                            result.Add(line);
                            strBlock = new StringBuilder();
                            strBlock.Append(strFragment[i]);
                            blockWidth = fragWidth;
                            break;
                        }
                    }

                    // A leftover block gets a separating space before the next word is measured
                    // against it.
                    if (blockWidth > 0)
                    {
                        strBlock.Append(" ");
                        blockWidth = blockWidth + SPACE_WIDTH;
                    }
                }

            }

            // Flushes the final partial line; a block reset to zero width is dropped.
            if (blockWidth > 0)
            {

                result.Add(strBlock.ToString());
            }

            return (string[])result.ToArray(typeof(string));
        }

        /// <summary>
        /// Strings within length, or any length under 3, come back unchanged. Otherwise the text is
        /// cut to length - 3 characters before "..." is added. For example, "hello world again" at
        /// 12 is cut to "hello wor"; its last space at index 5 qualifies, giving "hello ...".
        /// </summary>
        public static string getStringEllipsis(string strValue, int length)
        {
            if (strValue.Length <= length || length < 3)
            {
                return strValue;
            }

            strValue = strValue.Substring(0, length - 3);

            if (strValue.EndsWith(" "))
            {
                strValue = strValue + "...";
            }
            else
            {
                int lastIndex = strValue.LastIndexOf(' ');

                // Backs up to the last space only if it lies fewer than ten characters before the
                // cut; otherwise the ellipsis follows a partial word.
                if (lastIndex >= 0 && (lastIndex + 10) > strValue.Length)
                {
                    strValue = strValue.Substring(0, lastIndex) + " ...";
                }
                else
                {
                    strValue = strValue + "...";
                }
            }

            return strValue;

        }
    }

}
