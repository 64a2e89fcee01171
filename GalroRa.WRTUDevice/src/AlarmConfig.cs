/*
 * Holds one tag's alarm thresholds, enable flags and alarm values, and for each condition its
 * contact lists and message id, and converts them to and from the device's byte record. Parse and
 * ToArray walk the same field order, and tagVersion picks the layout. Below 4 the record starts
 * with a version byte, has no alarm-value list and carries 6 conditions. From 4 it carries the
 * value list and Limits.WRTU_TAG_ALARM_COUNT conditions. Conditions are keyed by AlarmCondition
 * values from 1 upward, and 0xFFFF marks an empty contact or message slot on the wire.
 */
namespace GalroRa.WRTUDevice
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Helpers;

    /// <summary>
    /// Structure to hold Alarm Configuration details.
    /// </summary>
    public class AlarmConfig
    {
        public byte Type;
        /// <summary>
        /// Sent as 16 bits big-endian, so only the low 16 bits survive ToArray; 300 goes out as
        /// 0x01, 0x2C.
        /// </summary>
        public int Timeout;
        public float Deadband;
        public float LowLow;
        public float Low;
        public float High;
        public float HighHigh;


        /// <summary>
        /// Each flag is one raw byte on the wire, stored and written back without any check for 0
        /// or 1.
        /// </summary>
        public byte LowLowEnabled;
        public byte LowEnabled;
        public byte NormalEnabled;
        public byte HighEnabled;
        public byte HighHighEnabled;


        /// <summary>
        /// Filled by Parse from the record's count byte; ToArray writes AlarmValues.Count instead,
        /// so the list decides what is sent.
        /// </summary>
        public int AlarmValueCount;
        public List<int> AlarmValues;

        /// <summary>
        /// Message id per condition; a condition with no entry is written as 0xFFFF, and reading
        /// 0xFFFF leaves the key out.
        /// </summary>
        public Dictionary<AlarmCondition, int> Messages;
        /// <summary>
        /// Contact ids per condition, at most Limits.WRTU_MAX_CONTACTS_PER_ALARM slots each on the
        /// wire; Parse adds a key for every condition, even when its list is empty.
        /// </summary>
        public Dictionary<AlarmCondition, List<int>> Contacts;

        /// <summary>
        /// Type, Timeout and the thresholds keep their zero defaults; the collections start empty,
        /// so ToArray on a new object writes every contact and message slot as 0xFFFF.
        /// </summary>
        public AlarmConfig()
        {
            LowLowEnabled = 0;
            LowEnabled = 0;
            NormalEnabled = 0;
            HighEnabled = 0;
            HighHighEnabled = 0;

            AlarmValues = new List<int>();
            AlarmValueCount = 0;

            Messages = new Dictionary<AlarmCondition, int>();
            Contacts = new Dictionary<AlarmCondition, List<int>>();
        }

        /// <summary>
        /// Copy constructor: thresholds, the value list, the message map and each Contacts list are
        /// copied, so editing the copy leaves the source as it is.
        /// </summary>
        public AlarmConfig(AlarmConfig _AlarmCfg)
        {
            Type = _AlarmCfg.Type;
            Timeout = _AlarmCfg.Timeout;
            Deadband = _AlarmCfg.Deadband;
            LowLow = _AlarmCfg.LowLow;
            Low = _AlarmCfg.Low;
            High = _AlarmCfg.High;
            HighHigh = _AlarmCfg.HighHigh;
            LowLowEnabled = _AlarmCfg.LowLowEnabled;
            LowEnabled = _AlarmCfg.LowEnabled;
            NormalEnabled = _AlarmCfg.NormalEnabled;
            HighEnabled = _AlarmCfg.HighEnabled;
            HighHighEnabled = _AlarmCfg.HighHighEnabled;

            AlarmValueCount = _AlarmCfg.AlarmValueCount;
            AlarmValues = new List<int>();
            foreach (int mb in _AlarmCfg.AlarmValues)
            {
                AlarmValues.Add(mb);
            }

            Messages = new Dictionary<AlarmCondition, int>();
            Contacts = new Dictionary<AlarmCondition, List<int>>();
            foreach (KeyValuePair<AlarmCondition, int> pair in _AlarmCfg.Messages)
            {
                Messages.Add(pair.Key, pair.Value);
            }
            foreach (KeyValuePair<AlarmCondition, List<int>> pair in _AlarmCfg.Contacts)
            {
                Contacts.Add(pair.Key, new List<int>(pair.Value));
            }
        }

        /// <summary>
        /// Reads one record starting at Offset and returns in NewOffset the index just past it, so
        /// records laid end to end can be read in turn. Scalar fields are overwritten in place, and
        /// the Contacts and Messages maps are rebuilt from scratch.
        /// </summary>
        public void Parse(byte[] RawData, int tagVersion, int Offset, out int NewOffset)
        {
            int i = Offset;
            if (tagVersion < 4)
            {
                i++; // old alarm config layout starts with a version byte
            }
            Type = RawData[i++];
            // Timeout is big-endian: bytes 0x01, 0x2C give (1 << 8) | 44 = 300.
            Timeout = RawData[i++] << 8;
            Timeout |= RawData[i++];
            // The floats use BitConverter's byte order, unlike the big-endian integers around
            // them, which matches how ToArray writes them.
            Deadband = BitConverter.ToSingle(RawData, i);
            i = i + 4;
            LowLow = BitConverter.ToSingle(RawData, i);
            i = i + 4;
            Low = BitConverter.ToSingle(RawData, i);
            i = i + 4;
            High = BitConverter.ToSingle(RawData, i);
            i = i + 4;
            HighHigh = BitConverter.ToSingle(RawData, i);
            i = i + 4;

            LowLowEnabled = RawData[i++];
            LowEnabled = RawData[i++];
            NormalEnabled = RawData[i++];
            HighEnabled = RawData[i++];
            HighHighEnabled = RawData[i++];
            // Only layouts from version 4 carry the value list; for older ones AlarmValues and
            // AlarmValueCount keep whatever they held before.
            if (tagVersion > 3)
            {
                AlarmValueCount = RawData[i++];
                AlarmValues.Clear();
                for (int j = 0; j < AlarmValueCount; j++)
                {
                    int value = 0;
                    // Each value is a big-endian 32-bit word: 0x00, 0x00, 0x01, 0x02 gives 258.
                    value |= RawData[i++] << 24;
                    value |= RawData[i++] << 16;
                    value |= RawData[i++] << 8;
                    value |= RawData[i++];
                    AlarmValues.Add(value);
                }
            }
            Contacts = new Dictionary<AlarmCondition, List<int>>();
            int alarmsLength = Limits.WRTU_TAG_ALARM_COUNT;
            if (tagVersion < 4)
            {
                alarmsLength = 6; // old alarm structure holds 6 alarms
            }
            // Each condition has a fixed block of Limits.WRTU_MAX_CONTACTS_PER_ALARM two-byte
            // slots, read whether used or not, so the offset always advances by the full block.
            for (int j = 0; j < alarmsLength; j++)
            {
                List<int> alarmContacts = new List<int>();
                for (int k = 0; k < Limits.WRTU_MAX_CONTACTS_PER_ALARM; k++)
                {
                    int contact = 0;
                    contact = RawData[i++] << 8;
                    contact |= RawData[i++];
                    if (contact != 0xFFFF) // contact unused
                        alarmContacts.Add(contact);
                }
                // Block j belongs to the condition numbered j + 1, so the first block is condition
                // 1.
                AlarmCondition alarmCondition = (AlarmCondition)(byte)(j + 1);
                Contacts.Add(alarmCondition, alarmContacts);
            }
            Messages = new Dictionary<AlarmCondition, int>();
            // One two-byte message id per condition follows all the contact blocks, in the same
            // condition order.
            for (int j = 0; j < alarmsLength; j++)
            {
                int message = 0;
                message = RawData[i++] << 8;
                message |= RawData[i++];
                if (message != 0xFFFF) // message unused
                {
                    AlarmCondition alarmCondition = (AlarmCondition)(byte)(j + 1);
                    Messages.Add(alarmCondition, message);
                }
            }
            NewOffset = i;
        }


        /// <summary>
        /// Builds the record Parse reads back for the same tagVersion; its length depends on the
        /// layout and on how many alarm values are held.
        /// </summary>
        public byte[] ToArray(int tagVersion)
        {
            List<byte> AlarmCfg = new List<byte>();
            if (tagVersion < 4)
            {
                AlarmCfg.Add(1); // used to be this version of alarm config
            }
            AlarmCfg.Add(Type);
            // Timeout goes out high byte first, the order Parse reassembles.
            AlarmCfg.Add((byte)(Timeout >> 8));
            AlarmCfg.Add((byte)Timeout);
            byte[] ConvertedValue = BitConverter.GetBytes(Deadband);
            AlarmCfg.Add(ConvertedValue[0]);
            AlarmCfg.Add(ConvertedValue[1]);
            AlarmCfg.Add(ConvertedValue[2]);
            AlarmCfg.Add(ConvertedValue[3]);
            ConvertedValue = BitConverter.GetBytes(LowLow);
            AlarmCfg.Add(ConvertedValue[0]);
            AlarmCfg.Add(ConvertedValue[1]);
            AlarmCfg.Add(ConvertedValue[2]);
            AlarmCfg.Add(ConvertedValue[3]);
            ConvertedValue = BitConverter.GetBytes(Low);
            AlarmCfg.Add(ConvertedValue[0]);
            AlarmCfg.Add(ConvertedValue[1]);
            AlarmCfg.Add(ConvertedValue[2]);
            AlarmCfg.Add(ConvertedValue[3]);
            ConvertedValue = BitConverter.GetBytes(High);
            AlarmCfg.Add(ConvertedValue[0]);
            AlarmCfg.Add(ConvertedValue[1]);
            AlarmCfg.Add(ConvertedValue[2]);
            AlarmCfg.Add(ConvertedValue[3]);
            ConvertedValue = BitConverter.GetBytes(HighHigh);
            AlarmCfg.Add(ConvertedValue[0]);
            AlarmCfg.Add(ConvertedValue[1]);
            AlarmCfg.Add(ConvertedValue[2]);
            AlarmCfg.Add(ConvertedValue[3]);
            AlarmCfg.Add(LowLowEnabled);
            AlarmCfg.Add(LowEnabled);
            AlarmCfg.Add(NormalEnabled);
            AlarmCfg.Add(HighEnabled);
            AlarmCfg.Add(HighHighEnabled);
            if (tagVersion >= 4)
            {
                // The count byte comes from the list length, then each value goes out big-endian,
                // high byte first.
                AlarmCfg.Add((byte)AlarmValues.Count);
                foreach (int mb in AlarmValues)
                {
                    AlarmCfg.Add((byte)(mb >> 24));
                    AlarmCfg.Add((byte)(mb >> 16));
                    AlarmCfg.Add((byte)(mb >> 8));
                    AlarmCfg.Add((byte)(mb));
                }
            }
            int alarmsLength = Limits.WRTU_TAG_ALARM_COUNT;
            if (tagVersion < 4)
            {
                alarmsLength = 6; // old alarm structure holds 6 alarms
            }
            for (int j = 0; j < alarmsLength; j++)
            {
                AlarmCondition alarmCondition = (AlarmCondition)(byte)(j + 1);
                // A condition absent from Contacts fills its whole block with 0xFFFF, which Parse
                // reads back as an empty list.
                if (!Contacts.ContainsKey(alarmCondition))
                {
                    for (int i = 0; i < Limits.WRTU_MAX_CONTACTS_PER_ALARM; i++)
                    {
                        AlarmCfg.Add(0xFF);
                        AlarmCfg.Add(0xFF);
                    }
                }
                else
                {
                    int count = 0;
                    foreach (int contact in Contacts[alarmCondition])
                    {
                        AlarmCfg.Add((byte)(contact >> 8));
                        AlarmCfg.Add((byte)(contact));
                        count++;
                    }
                    // Pads the block to its fixed size with 0xFFFF so later blocks stay at the
                    // offsets Parse expects; for example, two contacts in a four-slot block leave
                    // two padding slots.
                    for (; count < Limits.WRTU_MAX_CONTACTS_PER_ALARM; count++)
                    {
                        AlarmCfg.Add(0xFF);
                        AlarmCfg.Add(0xFF);
                    }
                }
            }
            for (int j = 0; j < alarmsLength; j++)
            {
                AlarmCondition alarmCondition = (AlarmCondition)(byte)(j + 1);
                // A missing message key is sent as 0xFFFF, the same marker Parse drops.
                if (!Messages.ContainsKey(alarmCondition))
                {
                    AlarmCfg.Add(0xFF);
                    AlarmCfg.Add(0xFF);
                }
                else
                {
                    int message = Messages[alarmCondition];
                    AlarmCfg.Add((byte)(message >> 8));
                    AlarmCfg.Add((byte)(message));
                }
            }
            return AlarmCfg.ToArray();
        }

        /// <summary>
        /// Comma-separated text form of AlarmValues with no spaces: an empty list gives "", and [3,
        /// 17] gives "3,17".
        /// </summary>
        public string AlarmValuesList
        {
            get
            {
                string rv = "";
                foreach (int mb in AlarmValues)
                {
                    if (rv.Length > 0)
                        rv = rv + ",";
                    rv = rv + mb.ToString();
                }
                return rv;
            }
            // Replaces the list, so setting "1,2" twice gives two entries. Items that are not
            // integers are dropped.
            set
            {
                AlarmValues.Clear();
                foreach (string item in value.Split(','))
                {
                    int mb;
                    // Int32.TryParse allows surrounding whitespace, so "3, 17" still yields both
                    // values.
                    if (Int32.TryParse(item, out mb))
                        AlarmValues.Add(mb);
                }
            }
        }

        /// <summary>
        /// Prints only the type, the timeout and the thresholds, with floats to two decimals; the
        /// enable flags, values, contacts and messages are left out.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendFormat("\nALARM CONFIG\n");
            s.AppendFormat("Type: {0}\n", this.Type);
            s.AppendFormat("Timeout: {0}\n", this.Timeout);
            s.AppendFormat("Deadband: {0:0.00}\n", this.Deadband);
            s.AppendFormat("LowLow: {0:0.00}\n", this.LowLow);
            s.AppendFormat("Low: {0:0.00}\n", this.Low);
            s.AppendFormat("High: {0:0.00}\n", this.High);
            s.AppendFormat("HighHigh: {0:0.00}\n", this.HighHigh);
            return s.ToString();
        }
    }
}
