/*
 * Holds the settings of one device tag and moves them between a binary record, display text and
 * XML. Parse reads a record from a byte buffer; the record's first byte is a layout revision that
 * decides which optional tail blocks follow. ToArray writes the record back, choosing that
 * revision from the hardware id and firmware number. Both methods hand the revision to AlarmConfig
 * and ScalingInfo, which read and write their own blocks in between. The copy constructor gives
 * the new object its own alarm and scaling objects, and the query properties near the end check
 * the alarm settings for consistency.
 */
using GalroRa.WRTUDevice.Helpers;
using GalroRa.WRTUDevice.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace GalroRa.WRTUDevice
{
    /// <summary>
    /// All fields are public and mutable. Parse and ToArray walk them in one fixed byte order, so
    /// any field added to the record must be added to both methods in the same position.
    /// </summary>
    public class TagConfig : IEquatable<TagConfig>
    {
        #region data
        /// <summary>
        /// Carried as two big-endian bytes, so ToArray writes only the low 16 bits.
        /// </summary>
        public int Id;
        /// <summary>
        /// Numeric tag kind; GetTypeText turns codes 0 to 13 into short labels.
        /// </summary>
        public byte Type;
        public bool IsLogEnabled;
        public bool IsVMapEnabled;
        public string Name;
        /// <summary>
        /// Two big-endian bytes on the wire, like Id.
        /// </summary>
        public int Addr;
        /// <summary>
        /// Four bytes or two on the wire, depending on hardware and firmware. With the two-byte
        /// form only the low 16 bits reach the device.
        /// </summary>
        public int LogPeriod;
        public string Units1;
        public string Units2;

        public byte EquationType;
        public float a;
        public float b;

        /// <summary>
        /// Both constructors create this object, so the alarm properties below can dereference it
        /// without a null check.
        /// </summary>
        public AlarmConfig AlarmCfg;

        public ScalingInfo ScalingInfo;

        /// <summary>
        /// mbRtu and mbRegisterType are one byte each; mbRegister is two big-endian bytes.
        /// </summary>
        public byte mbRtu;
        public byte mbRegisterType;
        public int mbRegister;
        /// <summary>
        /// The value type and byte order exist only in revision 2 and later records. Parse leaves
        /// them as they were when reading revision 1.
        /// </summary>
        public byte mbValueType;
        public byte mbValueByteOrder;
        public bool DisplayOnLcd;

        /// <summary>
        /// The bitmap flag appears from revision 5 and the 32-bit alarm mask from revision 6.
        /// </summary>
        public bool IsBitMapEnabled;
        public int BitMapAlarms;
        public bool IsResetOnLog;
        /// <summary>
        /// Read and written only in revision 7 and later records.
        /// </summary>
        public AverageMethod AverageMethod;

        /// <summary>
        /// The SDI-12 fields are one byte each on the wire and appear from revision 8. ProbeDepth
        /// is therefore limited to 0 to 255.
        /// </summary>
        public SDI12SensorType SDI12_SensorType;
        public Char SDI12_DeviceAddress;
        public SDI12ValueType SDI12_ValueType;
        public int SDI12_ProbeDepth;
        #endregion

        #region public methods
        /// <summary>
        /// Sets the defaults used when a record stops before a block. The alarm and scaling objects
        /// are created here so Parse can fill them in place. Id, Type, Addr and the string fields
        /// keep their language defaults.
        /// </summary>
        public TagConfig()
        {
            this.IsLogEnabled = true;
            this.IsVMapEnabled = false;
            this.AlarmCfg = new AlarmConfig();
            this.ScalingInfo = new ScalingInfo();
            this.IsResetOnLog = false;
            this.AverageMethod = GalroRa.WRTUDevice.Constants.AverageMethod.NotSet;
            this.SDI12_SensorType = GalroRa.WRTUDevice.Constants.SDI12SensorType.NotSet;
            this.SDI12_DeviceAddress = '0';
            this.SDI12_ValueType = GalroRa.WRTUDevice.Constants.SDI12ValueType.NotSet;
            this.SDI12_ProbeDepth = 0;
        }

        /// <summary>
        /// Alarm and scaling settings get their own copies so changes to the new config do not
        /// touch the source.
        /// </summary>
        public TagConfig(TagConfig _tagCfg)
        {
            this.Id = _tagCfg.Id;
            this.Addr = _tagCfg.Addr;
            this.AlarmCfg = new AlarmConfig(_tagCfg.AlarmCfg);
            this.ScalingInfo = new ScalingInfo(_tagCfg.ScalingInfo);

            // The remaining members are value types or strings, so plain assignment is enough to
            // copy them.
            this.IsLogEnabled = _tagCfg.IsLogEnabled;
            this.IsVMapEnabled = _tagCfg.IsVMapEnabled;
            this.Type = _tagCfg.Type;
            this.Name = _tagCfg.Name;
            this.LogPeriod = _tagCfg.LogPeriod;
            this.Units1 = _tagCfg.Units1;
            this.Units2 = _tagCfg.Units2;

            this.EquationType = _tagCfg.EquationType;
            this.a = _tagCfg.a;
            this.b = _tagCfg.b;

            this.mbRegister = _tagCfg.mbRegister;
            this.mbRtu = _tagCfg.mbRtu;
            this.mbRegisterType = _tagCfg.mbRegisterType;
            this.mbRegister = _tagCfg.mbRegister;
            this.mbValueType = _tagCfg.mbValueType;
            this.mbValueByteOrder = _tagCfg.mbValueByteOrder;
            this.DisplayOnLcd = _tagCfg.DisplayOnLcd;
            this.IsBitMapEnabled = _tagCfg.IsBitMapEnabled;
            this.BitMapAlarms = _tagCfg.BitMapAlarms;
            this.IsResetOnLog = _tagCfg.IsResetOnLog;
            this.AverageMethod = _tagCfg.AverageMethod;

            // The SDI-12 settings are copied as well, so a copy keeps the revision 8 tail intact.
            this.SDI12_SensorType = _tagCfg.SDI12_SensorType;
            this.SDI12_DeviceAddress = _tagCfg.SDI12_DeviceAddress;
            this.SDI12_ValueType = _tagCfg.SDI12_ValueType;
            this.SDI12_ProbeDepth = _tagCfg.SDI12_ProbeDepth;
        }

        /// <summary>
        /// Label for this instance's Type byte; the wording comes entirely from GetTypeText.
        /// </summary>
        public string TypeText
        {
            get { return GetTypeText(Type); }
        }

        /// <summary>
        /// Takes an int so callers can pass raw codes. Any value outside 0 to 13, including
        /// negative ones, yields "Unknown".
        /// </summary>
        public static string GetTypeText(int tagType)
        {
            switch (tagType)
            {
                case 0:
                    return "AI";
                case 1:
                    return "AI RMS";
                case 2:
                    return "DI";
                case 3:
                    return "DI FREQ";
                case 4:
                    return "DO";
                case 5:
                    return "HOLD REG";
                case 6:
                    return "MODBUS";
                case 7:
                    return "DAQ2543";
                case 8:
                    return "DI COUNTER";
                case 9:
                    return "DI OPTO-9";
                case 10:
                    return "DI OPTO-8-DC";
                case 11:
                    return "EXPRESSION";
                case 12:
                    return "MB7389";
                case 13:
                    return "SDI-12";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Reads one record starting at Offset in a strict sequence that mirrors ToArray. hwId and
        /// firmwareVersion only decide the width of the log period; every later block is gated by
        /// the revision byte. The local offset is not returned, so the caller must know the record
        /// length. A buffer that ends early makes the indexer or BitConverter throw, and fields in
        /// blocks the revision leaves out keep their previous values.
        /// </summary>
        public void Parse(byte[] RawData, int Offset, HardwareId hwId, int firmwareVersion)
        {
            int offset = Offset;

            // The first byte is the layout revision of this record, not its size; each optional
            // block further down is read only when this value is high enough.
            byte tagVersion = RawData[offset++];

            // Two bytes in big-endian order; for example, 01 2C gives 0x012C = 300.
            this.Id = 0;
            this.Id |= ((int)RawData[offset++]) << 8;
            this.Id |= RawData[offset++];

            this.Type = RawData[offset++];

            // Any nonzero byte counts as true, not only 1.
            this.IsLogEnabled = RawData[offset++] == 0 ? false : true;
            this.IsVMapEnabled = RawData[offset++] == 0 ? false : true;

            // The name occupies a fixed 24-byte slot, so the offset moves by 24 whatever the text
            // length.
            this.Name = Utils.GetString(RawData, offset, 24);
            offset += 24;

            this.Addr = ((int)RawData[offset++]) << 8;
            this.Addr |= RawData[offset++];

            // Cleared first so the OR steps below build the value from zero.
            this.LogPeriod = 0;
            // Firmware 223 and later, and the two WRTU-L models on any firmware, send a 4-byte
            // big-endian log period; older units send only the low 2 bytes, so the upper half
            // stays zero.
            if (firmwareVersion >= 223 || hwId == HardwareId.WrtuLCompanion || hwId == HardwareId.WrtuLCloudgate)
            {
                this.LogPeriod |= ((int)RawData[offset++]) << 24;
                this.LogPeriod |= ((int)RawData[offset++]) << 16;
            }
            // In either form 0E 10 in the last two bytes gives 3600. In the four-byte form, 00 01
            // 00 00 gives 65536, which the two-byte form cannot carry.
            this.LogPeriod |= ((int)RawData[offset++]) << 8;
            this.LogPeriod |= RawData[offset++];

            this.Units1 = Utils.GetString(RawData, offset, 24);
            offset += 24;

            this.Units2 = Utils.GetString(RawData, offset, 24);
            offset += 24;

            // One byte, stored as received and not checked against any list.
            this.EquationType = RawData[offset++];

            // The floats are read in machine byte order, matching BitConverter.GetBytes in
            // ToArray.
            this.a = BitConverter.ToSingle(RawData, offset); offset += 4;
            this.b = BitConverter.ToSingle(RawData, offset); offset += 4;

            // Modbus RTU number, register type and a big-endian register number, in the same order
            // ToArray writes them.
            this.mbRtu = RawData[offset++];
            this.mbRegisterType = RawData[offset++];
            this.mbRegister = ((int)RawData[offset++]) << 8;
            this.mbRegister |= RawData[offset++];

            // Alarm and scaling blocks also depend on the layout revision, so they get tagVersion
            // and report back the offset just past what they consumed.
            this.AlarmCfg.Parse(RawData, tagVersion, offset, out offset);

            // Starts where the alarm block ended. Swapping these two calls would misalign every
            // later field.
            this.ScalingInfo.Parse(RawData, tagVersion, offset, out offset);

            // Revision 1 records end after the scaling block; the Modbus value type and byte order
            // exist from revision 2.
            if (tagVersion > 1)
            {
                // Two single bytes, stored unchecked.
                this.mbValueType = RawData[offset++];
                this.mbValueByteOrder = RawData[offset++];
            }

            // Revision 3 adds one flag byte; any nonzero value means true.
            if (tagVersion > 2)
                this.DisplayOnLcd = RawData[offset++] != 0;

            // Revision 5 carries a padding byte after the bitmap flag, which is skipped here; from
            // revision 6 the four alarm bytes take that place instead.
            if (tagVersion >= 5)
            {
                // For revision 5 the offset ends up two bytes past the flag: one for the flag and
                // one for the skipped padding.
                this.IsBitMapEnabled = RawData[offset++] != 0;
                if (tagVersion == 5)
                    offset++;
            }

            if (tagVersion >= 6)
            {
                // Cleared so the four OR steps assemble the mask from zero.
                this.BitMapAlarms = 0;
                // Big-endian 32-bit mask, e.g. bytes 00 00 01 02 give 0x0102 = 258.
                this.BitMapAlarms |= RawData[offset++] << 24;
                this.BitMapAlarms |= RawData[offset++] << 16;
                this.BitMapAlarms |= RawData[offset++] << 8;
                this.BitMapAlarms |= RawData[offset++];
            }

            if (tagVersion >= 7)
            {
                // Revision 7 adds two bytes: the reset flag, then the averaging method.
                this.IsResetOnLog = RawData[offset++] != 0;
                // The byte is cast to the enum without a range check, so an unknown code is kept
                // as a bare number.
                this.AverageMethod = (GalroRa.WRTUDevice.Constants.AverageMethod)RawData[offset++];
            }

            if( tagVersion >= 8)
            {
                // These casts are also unchecked; unrecognised codes keep their numeric value.
                this.SDI12_SensorType = (SDI12SensorType)RawData[offset++];
                this.SDI12_DeviceAddress = (char)RawData[offset++];
                this.SDI12_ValueType = (SDI12ValueType)RawData[offset++];
                // The depth is a single unsigned byte, so values 0 to 255 are all it can hold.
                this.SDI12_ProbeDepth = RawData[offset++];
                // A zero address byte is read as the character '0', the same default the
                // constructor uses.
                if (this.SDI12_DeviceAddress == 0)
                    this.SDI12_DeviceAddress = '0';
            }
        }

        /// <summary>
        /// Writes the record in the layout the target unit expects; the revision byte and the
        /// optional blocks are chosen by the same hardware and firmware tests, so they must be
        /// changed together or the device will misread the tail.
        /// </summary>
        public Byte[] ToArray(HardwareId hwId, int firmwareVersion)
        {
            // The record grows in a list because its length depends on the revision and on how
            // many bytes the sub-blocks return.
            List<byte> result = new List<byte>();
            // WRTU-L models always get revision 8; for other hardware the firmware number maps to
            // revisions 3 through 7, and firmware 343 and later keeps 8.
            byte TagCfgVersion = 8;
            // Example: firmware 300 on other hardware falls in the 267 to 338 range, giving
            // revision 6. Firmware 343 or higher matches none of the ranges and keeps 8.
            if (hwId != HardwareId.WrtuLCloudgate && hwId != HardwareId.WrtuLCompanion)
            {
                if (firmwareVersion < 254)
                    TagCfgVersion = 3;
                if (firmwareVersion >= 254 && firmwareVersion < 261)
                    TagCfgVersion = 4;
                if (firmwareVersion >= 261 && firmwareVersion < 267)
                    TagCfgVersion = 5;
                if (firmwareVersion >= 267 && firmwareVersion < 339)
                    TagCfgVersion = 6;
                if (firmwareVersion >= 339 && firmwareVersion < 343)
                    TagCfgVersion = 7;
            }

            // The revision goes first because Parse reads it before anything else to decide which
            // blocks follow.
            result.Add(TagCfgVersion);

            // High byte then low byte; for example, Id 300 becomes 01 2C.
            result.Add((byte)(this.Id >> 8));
            result.Add((byte)this.Id);

            result.Add(this.Type);
            result.Add((byte)(this.IsLogEnabled == true ? 1 : 0));
            result.Add((byte)(this.IsVMapEnabled == true ? 1 : 0));

            // The helper fills a 24-byte slot, matching the fixed 24-byte step in Parse.
            Utils.AddStringToBytesList(this.Name, result, 24);

            result.Add((byte)(this.Addr >> 8));
            result.Add((byte)this.Addr);

            // Same test as in Parse, so both sides agree on a four-byte or two-byte log period.
            if (firmwareVersion >= 223 || hwId == HardwareId.WrtuLCloudgate || hwId == HardwareId.WrtuLCompanion)
            {
                result.Add((byte)(this.LogPeriod >> 24));
                result.Add((byte)(this.LogPeriod >> 16));
            }
            result.Add((byte)(this.LogPeriod >> 8));
            result.Add((byte)this.LogPeriod);

            Utils.AddStringToBytesList(this.Units1, result, 24);
            Utils.AddStringToBytesList(this.Units2, result, 24);

            result.Add(this.EquationType);

            // BitConverter uses machine byte order, matching BitConverter.ToSingle in Parse.
            var tmp1 = BitConverter.GetBytes(this.a);
            result.Add(tmp1[0]); result.Add(tmp1[1]); result.Add(tmp1[2]); result.Add(tmp1[3]);

            tmp1 = BitConverter.GetBytes(this.b);
            result.Add(tmp1[0]); result.Add(tmp1[1]); result.Add(tmp1[2]); result.Add(tmp1[3]);
            
            result.Add(this.mbRtu);
            result.Add(this.mbRegisterType);
            result.Add((byte)(this.mbRegister >> 8));
            result.Add((byte)this.mbRegister);

            // The alarm block gets the chosen revision so its layout matches the revision byte
            // written first.
            foreach (var tmp in this.AlarmCfg.ToArray(TagCfgVersion))
            {
                result.Add(tmp);
            }

            // The scaling block follows the alarm block, in the same order Parse reads them.
            foreach (var tmp in this.ScalingInfo.ToArray(TagCfgVersion))
            {
                result.Add(tmp);
            }

            // These three bytes are always written, so every revision produced here is at least 3.
            result.Add(this.mbValueType);
            result.Add(this.mbValueByteOrder);

            // The display flag is always written as 0 or 1, and Parse reads it for revision 3 and
            // later.
            result.Add((byte)(this.DisplayOnLcd == true ? 1 : 0));

            // The firmware limits here (261, 267, 339, 343) are the same boundaries that select
            // revisions 5, 6, 7 and 8 above. That keeps the tail in line with the revision byte,
            // and the WRTU-L models, which always get revision 8, get every block.
            if (firmwareVersion >= 261 || hwId == HardwareId.WrtuLCloudgate || hwId == HardwareId.WrtuLCompanion)
            {
                result.Add((byte)(this.IsBitMapEnabled == true ? 1 : 0));
                // Firmware 261 to 266 uses revision 5, whose parser expects one padding byte after
                // the bitmap flag.
                if(TagCfgVersion == 5)
                    result.Add((byte)0); //fake to align structure
            }

            // Big-endian 32-bit mask; 258 becomes 00 00 01 02.
            if (firmwareVersion >= 267 || hwId == HardwareId.WrtuLCloudgate || hwId == HardwareId.WrtuLCompanion)
            {
                result.Add((byte)(this.BitMapAlarms >> 24));
                result.Add((byte)(this.BitMapAlarms >> 16));
                result.Add((byte)(this.BitMapAlarms >> 8));
                result.Add((byte)this.BitMapAlarms);
            }

            // Reset flag, then averaging method, matching the revision 7 read order.
            if (firmwareVersion >= 339 || hwId == HardwareId.WrtuLCloudgate || hwId == HardwareId.WrtuLCompanion)
            {
                result.Add((byte)(this.IsResetOnLog == true ? 1 : 0));
                result.Add((byte)this.AverageMethod);
            }

            // The SDI-12 block is written last because it is the last block Parse reads.
            if (firmwareVersion >= 343 || hwId == HardwareId.WrtuLCloudgate || hwId == HardwareId.WrtuLCompanion)
            {
                result.Add((byte)this.SDI12_SensorType);
                // The cast keeps only the low 8 bits of the address character.
                result.Add((byte)this.SDI12_DeviceAddress);
                result.Add((byte)this.SDI12_ValueType);
                // Only the low byte of the depth is written; 300 would go out as 44.
                result.Add((byte)this.SDI12_ProbeDepth);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Text for inspection that starts with a newline. It covers the identity, equation and
        /// Modbus fields with a and b rounded to two decimals, then appends the alarm settings' own
        /// text. Name, units, scaling and SDI-12 settings are left out.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("\nTAG CONFIG\n");
            sb.AppendFormat("Id: {0}\n", this.Id);
            sb.AppendFormat("Type: {0}\n", this.Type);
            sb.AppendFormat("Addr: {0}\n", this.Addr);
            sb.AppendFormat("Log Period: {0}\n", this.LogPeriod);
            sb.AppendFormat("EquationType: {0}\n", this.EquationType);
            sb.AppendFormat("A: {0:0.00}\n", this.a);
            sb.AppendFormat("B: {0:0.00}\n", this.b);
            sb.AppendFormat("mbRtu: {0}\n", this.mbRtu);
            sb.AppendFormat("mbRegister: {0}\n", this.mbRegister);
            sb.AppendFormat("mbValueType: {0}\n", this.mbValueType);
            sb.AppendFormat("mbValueByteOrder: {0}\n", this.mbValueByteOrder);
            sb.Append(this.AlarmCfg.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Two configs count as equal when their Id matches; other settings are ignored.
        /// </summary>
        public bool Equals(TagConfig other)
        {
            // A null argument is never equal; otherwise only the two Ids are compared.
            if (other == null)
                return false;
            if (other.Id != this.Id)
                return false;
            return true;
        }

        /// <summary>
        /// True when an alarm condition that applies to the current alarm type has contacts but no
        /// message, or a message but no contacts (or an empty contact list); conditions unrelated
        /// to the type are ignored.
        /// </summary>
        public bool IsMissingContactsMessages
        {
            get
            {
                // First pass: an applicable condition with a non-empty contact list but no message
                // entry reports true.
                foreach (var ac in this.AlarmCfg.Contacts.Keys)
                {
                    if (this.AlarmCfg.Contacts[ac].Count > 0)
                    {
                        if (Utils.IsAlarmConditionAndTypeRelated(ac, (AlarmTypes)this.AlarmCfg.Type))
                        {
                            if (!this.AlarmCfg.Messages.ContainsKey(ac))
                                return true;
                        }
                    }
                }
                // Second pass: an applicable condition with a message but no contact entry, or an
                // empty contact list, reports true.
                foreach (var ac in this.AlarmCfg.Messages.Keys)
                {
                    if (Utils.IsAlarmConditionAndTypeRelated(ac, (AlarmTypes)this.AlarmCfg.Type))
                    {
                        if (!this.AlarmCfg.Contacts.ContainsKey(ac))
                            return true;
                        else
                            if (this.AlarmCfg.Contacts[ac].Count <= 0)
                                return true;
                    }
                }
                // Reached only when every applicable condition has both contacts and a message, or
                // neither.
                return false;
            }
        }

        /// <summary>
        /// Checks only that a message entry exists for the condition; the stored value is not
        /// inspected.
        /// </summary>
        public bool IsMessageSet(AlarmCondition ac)
        {
            if (this.AlarmCfg.Messages.ContainsKey(ac))
                return true;
            else
                return false;
        }
        
        /// <summary>
        /// A contact entry with an empty list counts as not set, the same rule
        /// IsMissingContactsMessages applies.
        /// </summary>
        public bool IsContactSet(AlarmCondition ac)
        {
            if (!this.AlarmCfg.Contacts.ContainsKey(ac))
                return false;
            else
                if (this.AlarmCfg.Contacts[ac].Count <= 0)
                    return false;
            return true;
        }

        /// <summary>
        /// A limit alarm counts as set only if at least one level is enabled, an exact-value alarm
        /// only if it has alarm values; any other non-disabled type counts as set.
        /// </summary>
        public bool IsAlarmsSet
        {
            get
            {
                // Checked first, so a disabled alarm type is never reported as set, whatever the
                // levels hold.
                if (this.AlarmCfg.Type == (int)AlarmTypes.WRTU_ALARM_TYPE_NONE)
                    return false;
                if (this.AlarmCfg.Type == (int)AlarmTypes.WRTU_ALARM_TYPE_LIMIT)
                {
                    // Any one of the five level flags being nonzero is enough.
                    if ((this.AlarmCfg.LowEnabled != 0) || (this.AlarmCfg.LowLowEnabled != 0) || (this.AlarmCfg.NormalEnabled != 0) || (this.AlarmCfg.HighEnabled != 0) || (this.AlarmCfg.HighHighEnabled != 0))
                        return true;
                    else
                        return false;
                }
                if (this.AlarmCfg.Type == (int)AlarmTypes.WRTU_ALARM_TYPE_EXACTVALUE)
                {
                    if (this.AlarmCfg.AlarmValueCount > 0)
                        return true;
                    return false;
                }
                // Alarm types other than none, limit and exact value count as set without further
                // checks.
                return true;
            }
        }

        /// <summary>
        /// Builds an XML snapshot of every setting, including the scaling, alarm and SDI-12
        /// sub-elements.
        /// </summary>
        public XElement ToXML()
        {
            // Writes every field, including those the binary record may omit for older revisions.
            // XElement turns enum values into their names, bools into true or false, and floats
            // into culture-invariant text.
            var tagItemElement = new XElement("TagItem");

            tagItemElement.Add(new XElement("Id", Id));
            tagItemElement.Add(new XElement("Name", Name));
            tagItemElement.Add(new XElement("Type", Type));
            tagItemElement.Add(new XElement("IsLogEnabled", IsLogEnabled));
            tagItemElement.Add(new XElement("IsVMapEnabled", IsVMapEnabled));
            tagItemElement.Add(new XElement("LogPeriod", LogPeriod));
            tagItemElement.Add(new XElement("Addr", Addr));
            tagItemElement.Add(new XElement("Units1", Units1));
            tagItemElement.Add(new XElement("Units2", Units2));
            tagItemElement.Add(new XElement("DisplayOnLcd", DisplayOnLcd));
            tagItemElement.Add(new XElement("mbRtu", mbRtu));
            tagItemElement.Add(new XElement("mbRegister", mbRegister));
            tagItemElement.Add(new XElement("mbRegisterType", mbRegisterType));
            tagItemElement.Add(new XElement("mbValueType", mbValueType));
            tagItemElement.Add(new XElement("mbValueByteOrder", mbValueByteOrder));
            tagItemElement.Add(new XElement("EquationType", EquationType));
            tagItemElement.Add(new XElement("A", a));
            tagItemElement.Add(new XElement("B", b));
            tagItemElement.Add(new XElement("IsBitMapEnabled", IsBitMapEnabled));
            tagItemElement.Add(new XElement("BitMapAlarms", BitMapAlarms));
            tagItemElement.Add(new XElement("IsResetOnLog", IsResetOnLog));
            tagItemElement.Add(new XElement("AverageMethod", AverageMethod));

            // Scaling values are nested under their own element rather than mixed with the tag
            // fields.
            var scalingInfoElement = new XElement("ScalingInfo");
            scalingInfoElement.Add(new XElement("Enabled", ScalingInfo.IsEnabled));
            scalingInfoElement.Add(new XElement("ZeroScaleCounts", ScalingInfo.ZeroScaleCounts));
            scalingInfoElement.Add(new XElement("FullScaleCounts", ScalingInfo.FullScaleCounts));
            scalingInfoElement.Add(new XElement("ZeroScaleOutput", ScalingInfo.ZeroScaleOutput));
            scalingInfoElement.Add(new XElement("FullScaleOutput", ScalingInfo.FullScaleOutput));
            tagItemElement.Add(scalingInfoElement);

            var alarmsElement = new XElement("Alarms");
            alarmsElement.Add(new XElement("Type", AlarmCfg.Type));
            alarmsElement.Add(new XElement("Timeout", AlarmCfg.Timeout));
            alarmsElement.Add(new XElement("Deadband", AlarmCfg.Deadband));
            alarmsElement.Add(new XElement("LowLow", AlarmCfg.LowLow));
            alarmsElement.Add(new XElement("Low", AlarmCfg.Low));
            alarmsElement.Add(new XElement("High", AlarmCfg.High));
            alarmsElement.Add(new XElement("HighHigh", AlarmCfg.HighHigh));
            alarmsElement.Add(new XElement("LowLowEnabled", AlarmCfg.LowLowEnabled));
            alarmsElement.Add(new XElement("LowEnabled", AlarmCfg.LowEnabled));
            alarmsElement.Add(new XElement("NormalEnabled", AlarmCfg.NormalEnabled));
            alarmsElement.Add(new XElement("HighEnabled", AlarmCfg.HighEnabled));
            alarmsElement.Add(new XElement("HighHighEnabled", AlarmCfg.HighHighEnabled));
            alarmsElement.Add(new XElement("AlarmValues", AlarmCfg.AlarmValuesList));

            var alarmContactElement = new XElement("AlarmContacts");
            // One item per alarm condition key, each holding that condition's contact ids in list
            // order. Conditions with empty lists still produce an item.
            foreach (var alarm_contacts in AlarmCfg.Contacts)
            {
                var alarmContactItemElement = new XElement("AlarmContactItem");
                alarmContactItemElement.Add(new XElement("AlarmConditionId", alarm_contacts.Key));
                var contactIdList = new XElement("ContactIdList");
                foreach (var contactId in alarm_contacts.Value)
                {
                    contactIdList.Add(new XElement("ContactId", contactId));
                }
                alarmContactItemElement.Add(contactIdList);
                alarmContactElement.Add(alarmContactItemElement);
            }
            alarmsElement.Add(alarmContactElement);

            var alarmMessageElement = new XElement("AlarmMessages");
            // One item per condition, pairing the condition key with the stored message value.
            foreach (var alarm_message in AlarmCfg.Messages)
            {
                var alarmMessageItemElement = new XElement("AlarmMessageItem");
                alarmMessageItemElement.Add(new XElement("AlarmConditionId", alarm_message.Key));
                alarmMessageItemElement.Add(new XElement("MessageId", alarm_message.Value));

                alarmMessageElement.Add(alarmMessageItemElement);
            }
            alarmsElement.Add(alarmMessageElement);

            tagItemElement.Add(alarmsElement);

            // The SDI-12 settings are written even for non-SDI-12 tags, so they keep their NotSet
            // defaults there. The address is written as the character itself.
            var SDI12Element = new XElement("SDI-12");
            SDI12Element.Add(new XElement("SensorType", SDI12_SensorType));
            SDI12Element.Add(new XElement("DeviceAddress", SDI12_DeviceAddress));
            SDI12Element.Add(new XElement("ValueType", SDI12_ValueType));
            SDI12Element.Add(new XElement("ProbeDepth", SDI12_ProbeDepth));
            tagItemElement.Add(SDI12Element);

            return tagItemElement;
        }
        #endregion
    }
}
