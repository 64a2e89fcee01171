/*
 * Static helpers for the device's byte records. They read big-endian integers and fixed-width
 * ASCII fields, write strings as zero-padded fixed-width fields, and convert alarm conditions to
 * and from display text. GetString and AddStringToBytesList pair up: padding written by one is cut
 * off by the other.
 */
using System.Collections.Generic;
using System.Text;


namespace GalroRa.WRTUDevice.Helpers
{
    public static class Utils
    {

        /// <summary>
        /// A 32-bit big-endian number at Offset.
        /// </summary>
        public static int GetInt32(byte[] RawData, int Offset)
        {
            // For example, the bytes 80 00 00 01 give -2147483647, because the top byte fills the
            // sign bit.
            return (RawData[Offset] << 24) | (RawData[Offset + 1] << 16) | (RawData[Offset + 2] << 8) | RawData[Offset + 3];
        }

        public static string GetString(byte[] RawData, int Offset, int MaxLen)
        {
            // Decodes exactly MaxLen bytes, so the field must lie wholly inside RawData. ASCII
            // decoding turns bytes above 0x7F into '?'.
            string s = Encoding.ASCII.GetString(RawData, Offset, MaxLen);
            
            // Cuts at the first NUL, so "AB" followed by two zero bytes yields "AB". With no NUL,
            // the whole field is kept.
            int idx = s.IndexOf('\0');
            if (idx < 0)
            {
                idx = MaxLen;
            }

            return s.Substring(0, idx);
        }

        /// <summary>
        /// When Length is positive, writes exactly Length bytes: Src's ASCII bytes cut at Length,
        /// then zeros. For example, "ABC" with Length 5 gives 41 42 43 00 00, and with Length 2 it
        /// gives 41 42. A null or empty Src gives Length zeros.
        /// </summary>
        public static void AddStringToBytesList(string Src, List<byte> Dest, int Length)
        {
            int i = 0;
            if (Src != null)
            {
                byte[] d = Encoding.ASCII.GetBytes(Src);
                if (d.Length > 0)
                {
                    do
                    {
                        Dest.Add(d[i]);
                    } while (++i < d.Length && i < Length);
                }
            }

            // Pads from wherever the copy stopped, so GetString later ends the text at the first
            // zero.
            for (; i < Length; ++i)
            {
                Dest.Add(0);
            }
        }

        public static string AlarmConditionToText(AlarmCondition ac)
        {
            // Any value not listed below, including WRTU_ALARM_NONE, keeps "Unknown".
            string txt = "Unknown";
            switch (ac)
            {
                case AlarmCondition.WRTU_ALARM_EXACT_VALUE: txt = "On Exact Value"; break;
                case AlarmCondition.WRTU_ALARM_VALUE_CHANGED: txt = "Value Changed"; break;
                case AlarmCondition.WRTU_ALARM_LOLO: txt = "Low Low"; break;
                case AlarmCondition.WRTU_ALARM_LO: txt = "Low"; break;
                case AlarmCondition.WRTU_ALARM_NORMAL: txt = "Normal"; break;
                case AlarmCondition.WRTU_ALARM_HI: txt = "High"; break;
                case AlarmCondition.WRTU_ALARM_HIHI: txt = "High High"; break;
            }
            return txt;
        }

        public static AlarmCondition TextToAlarmCondition(string AlarmConditionText)
        {
            // Needs an exact, case-sensitive match of a text that AlarmConditionToText returns.
            // Anything else, such as "Unknown" or null, gives WRTU_ALARM_NONE, so NONE survives a
            // round trip.
            AlarmCondition ac = AlarmCondition.WRTU_ALARM_NONE;
            switch (AlarmConditionText)
            {
                case "On Exact Value": ac = AlarmCondition.WRTU_ALARM_EXACT_VALUE; break;
                case "Value Changed": ac = AlarmCondition.WRTU_ALARM_VALUE_CHANGED; break;
                case "Low Low": ac = AlarmCondition.WRTU_ALARM_LOLO; break;
                case "Low": ac = AlarmCondition.WRTU_ALARM_LO; break;
                case "Normal": ac = AlarmCondition.WRTU_ALARM_NORMAL; break;
                case "High": ac = AlarmCondition.WRTU_ALARM_HI; break;
                case "High High": ac = AlarmCondition.WRTU_ALARM_HIHI; break;
            }
            return ac;
        }

        public static bool IsAlarmConditionAndTypeRelated(AlarmCondition ac, AlarmTypes at)
        {
            // Returns true only for these pairs: TYPE_NONE with ALARM_NONE, VALUECHANGE with
            // VALUE_CHANGED, and LIMIT with LOLO, LO, NORMAL, HI or HIHI. Every other pair gives
            // false.
            if (at == AlarmTypes.WRTU_ALARM_TYPE_NONE && ac == AlarmCondition.WRTU_ALARM_NONE)
            {
                return true;
            }
            else if (at == AlarmTypes.WRTU_ALARM_TYPE_VALUECHANGE && ac == AlarmCondition.WRTU_ALARM_VALUE_CHANGED)
            {
                return true;
            }
            else if (at == AlarmTypes.WRTU_ALARM_TYPE_LIMIT)
            {
                if (ac == AlarmCondition.WRTU_ALARM_LOLO || ac == AlarmCondition.WRTU_ALARM_LO ||
                    ac == AlarmCondition.WRTU_ALARM_NORMAL || ac == AlarmCondition.WRTU_ALARM_HI ||
                    ac == AlarmCondition.WRTU_ALARM_HIHI)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
