/*
 * Shifts character bytes by an integer key and back. Encryption reads the text as code page 1252
 * bytes and adds the key's low byte to each one. Decryption subtracts it from the bytes of either
 * UTF-16 or a caller-chosen encoding.
 */
using System;
using System.Text;

namespace DesktopCalendar
{
    class Encryption
    {

        public static string encrypt(string Name, int Key)
        {

            string strOutput = "";

            byte[] aByte = Encoding.GetEncoding(1252).GetBytes(Name);

            for (int i = 0; i < Name.Length; i++)
            {
                // (byte)Key keeps only the key's low eight bits, so key 300 acts as 44. The sum is
                // computed as an int, so byte 250 plus key 10 gives char 260 rather than wrapping.
                char c = (char)(aByte[i] + (byte)Key);
                strOutput = strOutput + c;
            }

            aByte = System.Text.Encoding.Default.GetBytes(strOutput);

            return strOutput;
        }
        public static string decrypt(string Name, int Key)
        {

            string strOutput = "";
            // Unicode is UTF-16 little-endian, so each character gives two bytes and each byte
            // becomes its own output character.
            byte[] aByte = System.Text.Encoding.Unicode.GetBytes(Name);

            foreach (byte b in aByte)
            {
                char c = (char)(b - (byte)Key);
                strOutput = strOutput + c;
            }

            strOutput = strOutput.Replace("ﾞ", "");
            return strOutput;
        }

        public static string decrypt(string Name, int Key, Encoding encoding)
        {

            string strOutput = "";
            byte[] aByte = encoding.GetBytes(Name);

            foreach (byte b in aByte)
            {
                char c = (char)(b - (byte)Key);
                strOutput = strOutput + c;
            }

            return strOutput;
        }
    }
}
