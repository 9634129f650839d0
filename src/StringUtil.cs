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

        public static string[] getLines(string text, Graphics e, Font font, float length)
        {
            SizeF size = e.MeasureString("A", font);
            string[] lines = text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
            ArrayList myList = new ArrayList();

            for (int i = 0; i < lines.Length; i++)
            {

                string[] temp = splitStringByGraphLength(lines[i], e, font, length);

                for (int h = 0; h < temp.Length; h++)
                {
                    myList.Add(temp[h]);
                }
            }

            lines = (string[])myList.ToArray(typeof(string));
            return lines;
        }

        private static string[] splitStringByGraphLength(String strValue, Graphics e, Font fnt, float fLength)
        {
            SizeF stringSize = e.MeasureString(strValue, fnt);
            SizeF size = e.MeasureString(" ", fnt);
            float SPACE_WIDTH = size.Width; ;

            if (stringSize.Width <= fLength)
            {
                return new String[] { strValue };
            }


            ArrayList result = new ArrayList();

            // split string by space
            String[] strFragment = strValue.Split(' ');
            float tmpLength = 0;
            StringBuilder strBlock = new StringBuilder();

            for (int i = 0; i < strFragment.Length; i++)
            {
                SizeF fragSize = e.MeasureString(strFragment[i], fnt);
                float fragWidth = fragSize.Width;

                if (tmpLength + fragWidth + 1 < fLength)
                {
                    strBlock.Append(strFragment[i]);
                    strBlock.Append(" ");

                    tmpLength = tmpLength + fragWidth + SPACE_WIDTH;

                }
                else
                {

                    String line = strBlock.ToString();

                    char[] chars = strFragment[i].ToCharArray();

                    for (int t = 0; t < chars.Length; t++)
                    {
                        String temp = Convert.ToString(chars[t]);
                        strBlock.Append(temp);

                        tmpLength = e.MeasureString(strBlock.ToString(), fnt).Width;

                        if (tmpLength > fLength && t > 5)
                        {
                            result.Add(strBlock.ToString());
                            tmpLength = 0;
                            strBlock = new StringBuilder();

                        }
                        else if (tmpLength > fLength)
                        {
                            result.Add(line);
                            strBlock = new StringBuilder();
                            strBlock.Append(strFragment[i]);
                            tmpLength = fragWidth;
                            break;
                        }
                    }

                    if (tmpLength > 0)
                    {
                        strBlock.Append(" ");
                        tmpLength = tmpLength + SPACE_WIDTH;
                    }
                }

            }

            if (tmpLength > 0)
            {

                result.Add(strBlock.ToString());
            }

            return (string[])result.ToArray(typeof(string));
        }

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
