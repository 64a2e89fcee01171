/*
 * Holds a whole device configuration in memory and turns it into, and back out of, an XML
 * document. The document's root holds one element per settings group, plus lists of contacts,
 * messages, VMap items, bitmap items, tags and expressions. LoadFromFile and LoadFromString parse
 * text and pass the root to LoadFromXML, which fills the objects and then recomputes the next free
 * id of each id-keyed list. SaveToString writes the same element names back, and SaveToFile stores
 * that text. In between, the Add, Update and Remove methods edit the lists, take ids from per-list
 * counters and raise IsChanged. Removing a tag or a contact also clears the messages or
 * alarm-contact references tied to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Globalization;
using GalroRa.WRTUDevice.Configuration;

namespace GalroRa.WRTUDevice
{
    // Context of WiPOM device

    /*****************************************************/
    // Context of WiPOM Device Configuration Class 
    /*****************************************************/
    public class DeviceConfiguration
    {
        /// <summary>
        /// Lock taken by CopyTagsTo, by the tag appends in LoadFromXML and AddTag, by UpdateTag, by
        /// the removal step of RemoveTag and by the tag scan in RemoveContact; it guards membership
        /// of the list in _Tags, not the TagConfig objects inside it.
        /// </summary>
        private object _TagsLock = new object();
        /// <summary>
        /// SaveToString sets this to a field's name just before writing that field. If building the
        /// XML throws, the caller can read here which field was being processed; after a successful
        /// save it still holds the last field written.
        /// </summary>
        public string LastProcessingFieldName = "";

        /// <summary>
        /// Set by SetDefaults, by every Add and Remove method, and by the Update methods when a
        /// match is found; within this class only the constructor clears it, and loading or saving
        /// leaves it alone.
        /// </summary>
        public bool IsChanged;
        public bool IsRebootRequired;
        /// <summary>
        /// Read by CanAddNewTag to choose the tag limit; LoadFromXML and SaveToString move it as
        /// the enum member's name, and SetDefaults resets it to Unknown.
        /// </summary>
        public HardwareId TargetDevice;

        public CellConfig ApnCfg;
        public LcdConfig LcdCfg;
        public DeviceInfo DeviceInfo;
        public SerialPortConfig Uart1Cfg;
        public SerialPortConfig Rs485Cfg;
        public FirmwareFeatures Features;
        public DataPushingConfig DataPushingCfg;
        public SmtpConfig SmtpCfg;
        public DigitalOutputsStateConfig DOStateCfg;
        public DigitalOutputControlByTag DOControlByTag;

        /// <summary>
        /// Next id to hand out for each id-keyed list; after a load or a list replacement each is
        /// one more than the highest id in its list, and the GetNext methods return the value and
        /// then add one.
        /// </summary>
        private int _NextTagId;
        private int _NextContactId;
        private int _NextMsgId;
        private int _NextVMapItemId;
        private short _NextBitMapItemId;

        /// <summary>
        /// Backing lists; assigning through the public properties below swaps the list and
        /// recomputes its counter, except for Expressions, whose items are keyed by RegAddress and
        /// carry no generated id.
        /// </summary>
        private List<TagConfig> _Tags;
        private List<ContactInfo> _Contacts;
        private List<MessageInfo> _Messages;
        private List<VMapItem> _VMap;
        private List<BitMapItem> _BitMap;
        private List<UserDefinedExpression> _Expressions;

        /// <summary>
        /// Appends references to the current tags into the caller's list while holding _TagsLock,
        /// so membership cannot change halfway through as long as other edits also take the lock.
        /// The TagConfig objects are shared, not copied, and the list passed in is not cleared
        /// first.
        /// </summary>
        public void CopyTagsTo(List<TagConfig> list)
        {
            lock(_TagsLock)
            {
                for (int i = 0; i < _Tags.Count; i++)
                {
                    list.Add(_Tags[i]);
                }
            }
        }

        public List<TagConfig> Tags
        {
            // Assigning a list resets _NextTagId to its highest id plus one, e.g. ids 2, 9 and 4
            // give 10. The getter hands out the live list, so items added through it do not move
            // the counter.
            set
            {
                _Tags = value;
                FindTagsNextId();
            }
            get { return this._Tags; }
        }
        public List<ContactInfo> Contacts
        {
            get { return this._Contacts; }
            set
            {
                this._Contacts = value;
                this.FindContactsNextId();
            }
        }
        public List<MessageInfo> Messages
        {
            get { return this._Messages; }
            set
            {
                this._Messages = value;
                this.FindMessagesNextId();
            }
        }
        public List<VMapItem> VMapItems
        {
            get { return this._VMap; }
            set
            {
                this._VMap = value;
                this.FindVMapNextId();
            }
        }
        public List<BitMapItem> BitMapItems
        {
            get { return this._BitMap; }
            set
            {
                this._BitMap = value;
                this.FindBitMapNextId();
            }
        }
        /// <summary>
        /// Unlike the other list properties, setting Expressions recomputes nothing, because
        /// expressions are found by RegAddress rather than by a counter-issued id.
        /// </summary>
        public List<UserDefinedExpression> Expressions
        {
            get { return this._Expressions; }
            set
            {
                this._Expressions = value;
            }
        }

        //---------------------------------------------------------------------------------        
        public DeviceConfiguration()
        {
            // SetDefaults leaves IsChanged true, so clearing it here makes a freshly constructed
            // configuration count as unchanged.
            this.SetDefaults();
            this.IsChanged = false;
        }

        //---------------------------------------------------------------------------------        
        public void SetDefaults()
        {
            // Replaces every settings object and list with a new instance. The list setters each
            // recompute their counter from an empty list, which gives 1, and the explicit counter
            // assignments below set the same value. References handed out earlier keep pointing at
            // the old objects.
            this.DeviceInfo = new DeviceInfo();
            this.ApnCfg = new CellConfig();
            this.Uart1Cfg = new SerialPortConfig();
            this.Rs485Cfg = new SerialPortConfig();
            this.Features = new FirmwareFeatures();
            this.DataPushingCfg = new DataPushingConfig();
            this.Tags = new List<TagConfig>();
            this.Contacts = new List<ContactInfo>();
            this.Messages = new List<MessageInfo>();
            this.VMapItems = new List<VMapItem>();
            this.SmtpCfg = new SmtpConfig();
            this.LcdCfg = new LcdConfig();
            this.DOStateCfg = new DigitalOutputsStateConfig();
            this.DOControlByTag = new DigitalOutputControlByTag();
            this.BitMapItems = new List<BitMapItem>();
            this.Expressions = new List<UserDefinedExpression>();

            this._NextTagId = 1;
            this._NextContactId = 1;
            this._NextMsgId = 1;
            this._NextVMapItemId = 1;
            this._NextBitMapItemId = 1;

            // A reset counts as a change; the constructor clears this flag again right after
            // calling here.
            this.IsChanged = true;
            this.TargetDevice = HardwareId.Unknown;
        }

        //---------------------------------------------------------------------------------        
        public void LoadFromXML(XElement RootElm)
        {
            // Sections are applied one after another to the existing objects, so a parse error
            // partway leaves the earlier sections already changed. TargetDevice is optional and
            // keeps its current value when no element of that name exists anywhere under the root,
            // since Descendants searches the whole tree.
            if (RootElm.Descendants("TargetDevice").Count() > 0)    
            {
                TargetDevice = GetEnumValue<HardwareId>(RootElm, "TargetDevice", TargetDevice);
            }

            // The DeviceInfo element must exist, because the helpers call Descendants on it
            // directly. A missing child keeps the current value, which is passed as the default;
            // the helper's type argument is inferred from that default, so each field is converted
            // to its own type.
            XElement DevInfoElm = RootElm.Elements("DeviceInfo").FirstOrDefault();
            this.DeviceInfo.Name = GetStringValue(DevInfoElm, "Name", DeviceInfo.Name);
            this.DeviceInfo.RtuNumber = GetNumberValue(DevInfoElm, "RtuNumber", DeviceInfo.RtuNumber);
            this.DeviceInfo.SmsLimit = GetNumberValue(DevInfoElm, "SmsLimit", DeviceInfo.SmsLimit);
            this.DeviceInfo.LogTagsPeriod = GetNumberValue(DevInfoElm, "LogTagsPeriod", DeviceInfo.LogTagsPeriod);
            this.DeviceInfo.LogTagsAtAlignedTime = GetNumberValue(DevInfoElm, "LogTagsAtAlignedTime", DeviceInfo.LogTagsAtAlignedTime);
            this.DeviceInfo.ModbusInterpacketDelay = GetNumberValue(DevInfoElm, "ModbusInterpacketDelay", DeviceInfo.ModbusInterpacketDelay);

            if (DevInfoElm.Descendants("ModGateWakeUpPeriod").Count() > 0)
            {
                DeviceInfo.ModGateWakeUpPeriod = GetNumberValue(DevInfoElm, "ModGateWakeUpPeriod", DeviceInfo.ModGateWakeUpPeriod);
            }

            // The file keeps the element name Rs223Rs485BridgeModeEnabled (RS-232/RS-485 bridge).
            if (DevInfoElm.Descendants("Rs223Rs485BridgeModeEnabled").Count() > 0)
            {
                DeviceInfo.Rs232Rs485BridgeModeEnabled = GetNumberValue(DevInfoElm, "Rs223Rs485BridgeModeEnabled", DeviceInfo.Rs232Rs485BridgeModeEnabled);
            }

            // Load SMTP settings
            XElement SmtpElm = RootElm.Elements("SMTP").FirstOrDefault();
            // SMTP is optional as a whole, but once present its Address, Port, Login and Password
            // children are required: FirstOrDefault gives null for a missing one, and reading
            // Value then throws. FromEmail and AlarmEmailSubject keep their current values when
            // absent.
            if (SmtpElm != null)
            {
                this.SmtpCfg.Address = SmtpElm.Descendants("Address").FirstOrDefault().Value;
                // int.Parse throws FormatException on empty or non-numeric text and
                // OverflowException past Int32 range; it does not fall back to the current port.
                this.SmtpCfg.Port = int.Parse(SmtpElm.Descendants("Port").FirstOrDefault().Value);
                this.SmtpCfg.Login = SmtpElm.Descendants("Login").FirstOrDefault().Value;
                this.SmtpCfg.Password = SmtpElm.Descendants("Password").FirstOrDefault().Value;

                if (SmtpElm.Descendants("FromEmail").Count() > 0)
                {
                    this.SmtpCfg.FromEmail = SmtpElm.Descendants("FromEmail").FirstOrDefault().Value;
                }
                if (SmtpElm.Descendants("AlarmEmailSubject").Count() > 0)
                {
                    this.SmtpCfg.AlarmEmailSubject = SmtpElm.Descendants("AlarmEmailSubject").FirstOrDefault().Value;
                }
            }

            // Load data pushing settings
            XElement DataPushingElm = RootElm.Elements("DataPushing").FirstOrDefault();
            if (DataPushingElm != null)
            {
                // DataPushing is optional. Numeric and address fields keep their current values
                // when a child is missing, but Format falls back to Custom, Protocol to Http, and
                // login and password to empty strings, so an element without those children resets
                // them instead of keeping them.
                this.DataPushingCfg.IsEnabled = this.GetNumberValue(DataPushingElm, "IsEnabled", this.DataPushingCfg.IsEnabled);
                this.DataPushingCfg.Address = GetStringValue(DataPushingElm, "Address", this.DataPushingCfg.Address);
                this.DataPushingCfg.Port = GetNumberValue(DataPushingElm, "Port", this.DataPushingCfg.Port);
                this.DataPushingCfg.Period = GetNumberValue(DataPushingElm, "Period", this.DataPushingCfg.Period);
                // Element names match case-sensitively; the lowercase offset is the name
                // SaveToString writes.
                this.DataPushingCfg.Offset = GetNumberValue(DataPushingElm, "offset", this.DataPushingCfg.Offset);

                this.DataPushingCfg.Format = GetEnumValue<DataPushingFormat>(DataPushingElm, "Format", DataPushingFormat.Custom);
                this.DataPushingCfg.Protocol = GetEnumValue<DataPushingProtocol>(DataPushingElm, "Protocol", DataPushingProtocol.Http);

                this.DataPushingCfg.Login = GetStringValue(DataPushingElm, "FtpLogin", "");
                this.DataPushingCfg.Password = GetStringValue(DataPushingElm, "FtpPassword", "");
            }

            // Load cellular modem settings
            ApnCfg.Server = RootElm.Elements("ApnConfig").Descendants("Server").FirstOrDefault().Value;
            // ApnConfig and its Server, User and Password children are required, because reading
            // Value on a missing element throws. The XML child is named User while the field is
            // UserName.
            ApnCfg.UserName = RootElm.Elements("ApnConfig").Descendants("User").FirstOrDefault().Value;
            ApnCfg.Password = RootElm.Elements("ApnConfig").Descendants("Password").FirstOrDefault().Value;
           
            // Load lcd settings 
            XElement LcdElm = RootElm.Elements("LcdConfig").FirstOrDefault();
            // LcdConfig is optional, and a missing LcdSwitchDelay keeps its current value.
            if (LcdElm != null)
            {
                this.LcdCfg.LcdSwitchDelay = GetNumberValue(LcdElm, "LcdSwitchDelay", this.LcdCfg.LcdSwitchDelay);
            }
            
            // Load digital outputs settings
            IEnumerable<XElement> DOSElms = RootElm.Elements("DOStateConfig").Descendants("DOStateItem");
            // The n-th DOStateItem in document order, counted from zero, sets slot n of
            // DOBehaviorOnReboot. Enum.Parse accepts a member name or a number. Slots without a
            // matching item keep their current behaviour.
            int DOItemIdx = 0;
            foreach (XElement DOElm in DOSElms)
            {
                this.DOStateCfg.DOBehaviorOnReboot[DOItemIdx++] = (Constants.DOBehaviorOnReboot)Enum.Parse(typeof(Constants.DOBehaviorOnReboot), DOElm.Value);
            }
            
            XElement DOTagValCtrlElm = RootElm.Elements("DOControlByTag").FirstOrDefault();
            // DOControlByTag is optional, and each of its four fields keeps its current value when
            // its child is missing.
            if (DOTagValCtrlElm != null)
            {
                this.DOControlByTag.IsEnabled = GetNumberValue(DOTagValCtrlElm, "IsEnabled", this.DOControlByTag.IsEnabled);
                this.DOControlByTag.TagId = GetNumberValue(DOTagValCtrlElm, "TagId", this.DOControlByTag.TagId);
                this.DOControlByTag.DelayBefore = GetNumberValue(DOTagValCtrlElm, "DelayBefore", this.DOControlByTag.DelayBefore);
                this.DOControlByTag.DelayAfter = GetNumberValue(DOTagValCtrlElm, "DelayAfter", this.DOControlByTag.DelayAfter);
            }

            // Load UART1 settings
            this.Uart1Cfg.Baudrate = int.Parse(RootElm.Elements("UART1").Descendants("Baudrate").FirstOrDefault().Value);
            // UART1 and all four children are required and parsed as integers. Unlike RS485 below,
            // no field falls back to its current value.
            this.Uart1Cfg.DataBits = int.Parse(RootElm.Elements("UART1").Descendants("DataBits").FirstOrDefault().Value);
            this.Uart1Cfg.Parity = int.Parse(RootElm.Elements("UART1").Descendants("Parity").FirstOrDefault().Value);
            this.Uart1Cfg.StopBits = int.Parse(RootElm.Elements("UART1").Descendants("StopBits").FirstOrDefault().Value);
           
            // Load RS485 settings
            XElement Rs485Elm = RootElm.Elements("RS485").FirstOrDefault();
            // The RS485 element itself must exist, since the helper calls Descendants on it, but
            // each child is optional and keeps its current value.
            this.Rs485Cfg.Baudrate = GetNumberValue(Rs485Elm, "Baudrate", this.Rs485Cfg.Baudrate);
            this.Rs485Cfg.DataBits = GetNumberValue(Rs485Elm, "DataBits", this.Rs485Cfg.DataBits);
            this.Rs485Cfg.Parity = GetNumberValue(Rs485Elm, "Parity", this.Rs485Cfg.Parity);
            this.Rs485Cfg.StopBits = GetNumberValue(Rs485Elm, "StopBits", this.Rs485Cfg.StopBits);
            this.Rs485Cfg.ReadTimeout = GetNumberValue(Rs485Elm, "ReadTimeout", this.Rs485Cfg.ReadTimeout);

            // Features/Flags is required and parsed as an unsigned 64-bit number. A new
            // FirmwareFeatures built from it replaces the old object rather than editing it.
            UInt64 FeatureFlags = UInt64.Parse(RootElm.Elements("Features").Descendants("Flags").FirstOrDefault().Value);
            this.Features = new FirmwareFeatures(FeatureFlags);

            // Load contacts
            foreach (XElement ContactItem in RootElm.Elements("Contacts").Descendants("ContactItem"))
            {
                // Each contact needs all eight children. Contacts are appended to the current list
                // with the ids the file gives, so loading into a configuration that already holds
                // contacts keeps the old ones beside the new. Messages, VMap items, bitmap items,
                // tags and expressions below are appended the same way.
                ContactInfo ci = new ContactInfo()
                {
                    Id = int.Parse(ContactItem.Descendants("Id").FirstOrDefault().Value),
                    FirstName = ContactItem.Descendants("FirstName").FirstOrDefault().Value,
                    LastName = ContactItem.Descendants("LastName").FirstOrDefault().Value,
                    Title = ContactItem.Descendants("Title").FirstOrDefault().Value,
                    Phone1 = ContactItem.Descendants("Phone1").FirstOrDefault().Value,
                    Phone2 = ContactItem.Descendants("Phone2").FirstOrDefault().Value,
                    Email1 = ContactItem.Descendants("Email1").FirstOrDefault().Value,
                    Email2 = ContactItem.Descendants("Email2").FirstOrDefault().Value
                };
                this.Contacts.Add(ci);
            }
            
            // Load messages
            foreach (XElement MessageItem in RootElm.Elements("Messages").Descendants("MessageItem"))
            {
                // Each message needs an integer Id and a Text child.
                MessageInfo mi = new MessageInfo()
                {
                    Id = int.Parse(MessageItem.Descendants("Id").FirstOrDefault().Value),
                    Text = MessageItem.Descendants("Text").FirstOrDefault().Value
                };
                this.Messages.Add(mi);
            }
            
            // Load user VMap items
            XElement VMapElm = RootElm.Elements("VMap").FirstOrDefault();
            if (VMapElm != null)
            {
                foreach (XElement VMapItemElm in VMapElm.Descendants("VMapItem"))
                {
                    // VMap is optional; each item needs Id, TagId, Value and Text, and the first
                    // three must parse as integers.
                    VMapItem vmItem = new VMapItem()
                    {
                        Id = int.Parse(VMapItemElm.Descendants("Id").FirstOrDefault().Value),
                        TagId = int.Parse(VMapItemElm.Descendants("TagId").FirstOrDefault().Value),
                        Value = int.Parse(VMapItemElm.Descendants("Value").FirstOrDefault().Value),
                        Text = VMapItemElm.Descendants("Text").FirstOrDefault().Value
                    };
                    this.VMapItems.Add(vmItem);
                }
            }


            XElement BitMapElm = RootElm.Elements("BitMap").FirstOrDefault();
            if (BitMapElm != null)
            {
                // Load bitmap items
                foreach (XElement BitMapItemElm in BitMapElm.Descendants("BMapItem"))
                {
                    // Bitmap items are stored as BMapItem elements. Id must fit a signed 16-bit
                    // integer and Position a byte (0 to 255), or Parse throws OverflowException.
                    BitMapItem bmItem = new BitMapItem()
                    {
                        Id = Int16.Parse(BitMapItemElm.Descendants("Id").FirstOrDefault().Value),
                        TagId = int.Parse(BitMapItemElm.Descendants("TagId").FirstOrDefault().Value),
                        Position = Byte.Parse(BitMapItemElm.Descendants("Position").FirstOrDefault().Value),
                        Value0 = BitMapItemElm.Descendants("Value0").FirstOrDefault().Value,
                        Value1 = BitMapItemElm.Descendants("Value1").FirstOrDefault().Value
                    };
                    this.BitMapItems.Add(bmItem);
                }
            }

            foreach (XElement TagItem in RootElm.Elements("Tags").Descendants("TagItem"))
            {
                // Each TagItem fills a new TagConfig, so every child treated as optional here
                // leaves whatever the TagConfig constructor set. Id, Name, Type, LogPeriod,
                // Units1, Units2, Addr, mbRtu, mbRegister, mbRegisterType, EquationType, A and B
                // are required.
                TagConfig tg = new TagConfig();

                // Load xVMap settings
                XElement VMapEnabled = TagItem.Descendants("IsVMapEnabled").FirstOrDefault();
                // Boolean.Parse accepts only true or false, in any case and with surrounding white
                // space; 1 or 0 throws FormatException.
                if(VMapEnabled != null)
                    tg.IsVMapEnabled = Boolean.Parse(VMapEnabled.Value);

                // Load 'Log tag' settings
                XElement LogEnabled = TagItem.Descendants("IsLogEnabled").FirstOrDefault();
                if (LogEnabled != null)
                    tg.IsLogEnabled = Boolean.Parse(LogEnabled.Value);

                tg.Id = int.Parse(TagItem.Descendants("Id").FirstOrDefault().Value);
                tg.Name = TagItem.Descendants("Name").FirstOrDefault().Value;

                // Type, mbRtu and mbRegisterType are bytes, so values above 255 or below 0 throw
                // OverflowException.
                tg.Type = Byte.Parse(TagItem.Descendants("Type").FirstOrDefault().Value);
                tg.LogPeriod = int.Parse(TagItem.Descendants("LogPeriod").FirstOrDefault().Value);
                tg.Units1 = TagItem.Descendants("Units1").FirstOrDefault().Value;
                tg.Units2 = TagItem.Descendants("Units2").FirstOrDefault().Value;

                tg.Addr = int.Parse(TagItem.Descendants("Addr").FirstOrDefault().Value);

                tg.mbRtu = Byte.Parse(TagItem.Descendants("mbRtu").FirstOrDefault().Value);
                tg.mbRegister = int.Parse(TagItem.Descendants("mbRegister").FirstOrDefault().Value);
                tg.mbRegisterType = Byte.Parse(TagItem.Descendants("mbRegisterType").FirstOrDefault().Value);

                XElement mbValueTypeElm = TagItem.Descendants("mbValueType").FirstOrDefault();
                if (mbValueTypeElm != null)
                {
                    tg.mbValueType = Byte.Parse(mbValueTypeElm.Value);
                }
                XElement mbValueByteOrderElm = TagItem.Descendants("mbValueByteOrder").FirstOrDefault();
                if (mbValueByteOrderElm != null)
                {
                    tg.mbValueByteOrder = Byte.Parse(mbValueByteOrderElm.Value);
                }

                XElement DisplayOnLcdElm = TagItem.Descendants("DisplayOnLcd").FirstOrDefault();
                if (DisplayOnLcdElm != null)
                {
                    tg.DisplayOnLcd = Boolean.Parse(DisplayOnLcdElm.Value);
                }

                XElement IsBitMapEnabled = TagItem.Descendants("IsBitMapEnabled").FirstOrDefault();
                if (IsBitMapEnabled != null)
                {
                    tg.IsBitMapEnabled = Boolean.Parse(IsBitMapEnabled.Value);
                }

                XElement BitMapAlarms = TagItem.Descendants("BitMapAlarms").FirstOrDefault();
                if (BitMapAlarms != null)
                {
                    tg.BitMapAlarms = Int32.Parse(BitMapAlarms.Value);
                }

                // Load 'Reset on log period' settings
                XElement IsResetOnLog = TagItem.Descendants("IsResetOnLog").FirstOrDefault();
                if (IsResetOnLog != null)
                    tg.IsResetOnLog = Boolean.Parse(IsResetOnLog.Value);
                XElement AverageMethodElm = TagItem.Descendants("AverageMethod").FirstOrDefault();
                // Enum.Parse here accepts either the member name or its number.
                if (AverageMethodElm != null)
                    tg.AverageMethod = (Constants.AverageMethod)Enum.Parse(typeof(Constants.AverageMethod), AverageMethodElm.Value);

                tg.EquationType = Byte.Parse(TagItem.Descendants("EquationType").FirstOrDefault().Value);
                // Floats are parsed culture-invariant, as TagConfig.ToXML writes them, so the
                // file reads the same under any locale.
                tg.a = float.Parse(TagItem.Descendants("A").FirstOrDefault().Value, CultureInfo.InvariantCulture);
                tg.b = float.Parse(TagItem.Descendants("B").FirstOrDefault().Value, CultureInfo.InvariantCulture);

                // Load Scaling info
                var ScalingInfoElement = TagItem.Descendants("ScalingInfo").FirstOrDefault();
                if (ScalingInfoElement != null)
                {
                    // ScalingInfo is optional, but once present all five children are required.
                    // Both counts are unsigned 16-bit values, 0 to 65535.
                    tg.ScalingInfo.IsEnabled = Boolean.Parse(ScalingInfoElement.Descendants("Enabled").FirstOrDefault().Value);
                    tg.ScalingInfo.ZeroScaleCounts = UInt16.Parse(ScalingInfoElement.Descendants("ZeroScaleCounts").FirstOrDefault().Value);
                    tg.ScalingInfo.FullScaleCounts = UInt16.Parse(ScalingInfoElement.Descendants("FullScaleCounts").FirstOrDefault().Value);
                    tg.ScalingInfo.ZeroScaleOutput = Single.Parse(ScalingInfoElement.Descendants("ZeroScaleOutput").FirstOrDefault().Value, CultureInfo.InvariantCulture);
                    tg.ScalingInfo.FullScaleOutput = Single.Parse(ScalingInfoElement.Descendants("FullScaleOutput").FirstOrDefault().Value, CultureInfo.InvariantCulture);
                }

                // Load Alarms info
                var AlarmsElement = TagItem.Descendants("Alarms").FirstOrDefault();
                if (AlarmsElement != null)
                {
                    // Alarms is optional; when present, Type, Timeout and the five thresholds are
                    // required. The five enable flags below are optional bytes and keep the
                    // TagConfig defaults when missing.
                    tg.AlarmCfg.Type = byte.Parse(AlarmsElement.Descendants("Type").FirstOrDefault().Value);
                    tg.AlarmCfg.Timeout = Int32.Parse(AlarmsElement.Descendants("Timeout").FirstOrDefault().Value);
                    tg.AlarmCfg.Deadband = Single.Parse(AlarmsElement.Descendants("Deadband").FirstOrDefault().Value, CultureInfo.InvariantCulture);
                    tg.AlarmCfg.LowLow = Single.Parse(AlarmsElement.Descendants("LowLow").FirstOrDefault().Value, CultureInfo.InvariantCulture);
                    tg.AlarmCfg.Low = Single.Parse(AlarmsElement.Descendants("Low").FirstOrDefault().Value, CultureInfo.InvariantCulture);
                    tg.AlarmCfg.High = Single.Parse(AlarmsElement.Descendants("High").FirstOrDefault().Value, CultureInfo.InvariantCulture);
                    tg.AlarmCfg.HighHigh = Single.Parse(AlarmsElement.Descendants("HighHigh").FirstOrDefault().Value, CultureInfo.InvariantCulture);

                    XElement z = null;
                    z = AlarmsElement.Descendants("LowLowEnabled").FirstOrDefault();
                    if (z != null)
                        tg.AlarmCfg.LowLowEnabled = Byte.Parse(z.Value);
                    z = AlarmsElement.Descendants("LowEnabled").FirstOrDefault();
                    if (z != null)
                        tg.AlarmCfg.LowEnabled = Byte.Parse(z.Value);
                    z = AlarmsElement.Descendants("NormalEnabled").FirstOrDefault();
                    if (z != null)
                        tg.AlarmCfg.NormalEnabled = Byte.Parse(z.Value);
                    z = AlarmsElement.Descendants("HighEnabled").FirstOrDefault();
                    if (z != null)
                        tg.AlarmCfg.HighEnabled = Byte.Parse(z.Value);
                    z = AlarmsElement.Descendants("HighHighEnabled").FirstOrDefault();
                    if (z != null)
                        tg.AlarmCfg.HighHighEnabled = Byte.Parse(z.Value);

                    var AlarmValuesElm = AlarmsElement.Descendants("AlarmValues").FirstOrDefault();
                    if (AlarmValuesElm != null)
                    {
                        // AlarmValues is a comma-separated list. Entries that do not parse as
                        // Int32 are skipped, and reading stops once the list holds 20 values. For
                        // example, "3, x,7" adds 3 and 7, because TryParse allows surrounding
                        // white space and rejects x.
                        string[] items = AlarmValuesElm.Value.Split(',');
                        foreach (string s in items)
                        {
                            int v;
                            if (Int32.TryParse(s, out v))
                            {
                                tg.AlarmCfg.AlarmValues.Add(v);
                                if (tg.AlarmCfg.AlarmValues.Count >= 20)
                                    break;
                            }
                        }
                    }

                    // Load alarm contacts
                    tg.AlarmCfg.Contacts = new Dictionary<AlarmCondition, List<int>>();
                    // The contacts and messages dictionaries are replaced only when an Alarms
                    // element exists, and their items are searched under the whole TagItem, not
                    // only under Alarms. Each AlarmContactItem maps one condition to its ContactId
                    // list, which is empty when it has none. Dictionary.Add throws
                    // ArgumentException if two items name the same condition.
                    foreach (var AlarmContactItemElm in TagItem.Descendants("AlarmContacts").Descendants("AlarmContactItem"))
                    {
                        AlarmCondition alarmState = (AlarmCondition)(Enum.Parse(typeof(AlarmCondition), AlarmContactItemElm.Descendants("AlarmConditionId").FirstOrDefault().Value));
                        List<int> contactIdList = new List<int>();
                        foreach (var ContactIdElm in AlarmContactItemElm.Descendants("ContactIdList").Descendants("ContactId"))
                        {
                            contactIdList.Add(int.Parse(ContactIdElm.Value));
                        }
                        tg.AlarmCfg.Contacts.Add(alarmState, contactIdList);
                    }

                    // Load alarm messages
                    tg.AlarmCfg.Messages = new Dictionary<AlarmCondition, int>();
                    // Each condition maps to a single MessageId. RemoveTag later collects these
                    // ids to delete the tag's messages.
                    foreach (var AlarmMessageItemElm in TagItem.Descendants("AlarmMessages").Descendants("AlarmMessageItem"))
                    {
                        AlarmCondition alarmState = (AlarmCondition)(Enum.Parse(typeof(AlarmCondition), AlarmMessageItemElm.Descendants("AlarmConditionId").FirstOrDefault().Value));
                        int messageId = int.Parse(AlarmMessageItemElm.Descendants("MessageId").FirstOrDefault().Value);
                        tg.AlarmCfg.Messages.Add(alarmState, messageId);
                    }
                }

                // Load SDI-12 info
                var SDI12Element = TagItem.Descendants("SDI-12").FirstOrDefault();
                // SDI-12 is optional, but once present all four children are required. Char.Parse
                // needs exactly one character. The explicit int conversion of an XElement throws
                // ArgumentNullException when ProbeDepth is missing and FormatException when its
                // text is not an integer.
                if(SDI12Element != null)
                {
                    tg.SDI12_SensorType = (Constants.SDI12SensorType)Enum.Parse(typeof(Constants.SDI12SensorType), SDI12Element.Descendants("SensorType").FirstOrDefault().Value);
                    tg.SDI12_DeviceAddress = Char.Parse(SDI12Element.Descendants("DeviceAddress").FirstOrDefault().Value);
                    tg.SDI12_ValueType = (Constants.SDI12ValueType)Enum.Parse(typeof(Constants.SDI12ValueType), SDI12Element.Descendants("ValueType").FirstOrDefault().Value);
                    tg.SDI12_ProbeDepth = (int)SDI12Element.Descendants("ProbeDepth").FirstOrDefault();
                }

                // Within this method, only the tag list is appended to under _TagsLock, matching
                // AddTag.
                lock(_TagsLock)
                {
                    this.Tags.Add(tg);
                }
            }

            // Load user defined expressions
            var Expressions = RootElm.Elements("Expressions").FirstOrDefault();
            // Expressions is optional. Each item needs RegAddress and a Values child. Each Value's
            // addr attribute is the index into udv.Expression, so values land in their own slots
            // whatever their order, and slots not listed keep their initial content. The addr must
            // be a valid index, and the text must parse as a 16-bit integer.
            if (Expressions != null)
            {
                foreach (var Expression in Expressions.Descendants("ExpressionItem"))
                {
                    UserDefinedExpression udv = new UserDefinedExpression();
                    udv.RegAddress = int.Parse(Expression.Descendants("RegAddress").FirstOrDefault().Value);
                    var Values = Expression.Element("Values").Descendants("Value");
                    foreach (var Value in Values)
                    {
                        int expAddr = int.Parse(Value.Attribute("addr").Value);
                        udv.Expression[expAddr] = Int16.Parse(Value.Value);
                    }
                    this.Expressions.Add(udv);
                }
            }

            // Items above were added straight to the lists, bypassing the setters, so the counters
            // are recomputed here. New items then get ids above every loaded one: tags 1, 2 and 5
            // make the next tag id 6.
            this.FindTagsNextId();
            this.FindContactsNextId();
            this.FindMessagesNextId();
            this.FindVMapNextId();
            this.FindBitMapNextId();
        }

        //---------------------------------------------------------------------------------        
        public void LoadFromString(string ConfigStr)
        {
            // Null or empty text leaves the configuration untouched. Any other text must be
            // well-formed XML, or XElement.Parse throws before any field changes.
            if (ConfigStr == null)
                return;
            if (ConfigStr == "")
                return;

            XElement RootElm = null;
            RootElm = XElement.Parse(ConfigStr);
            this.LoadFromXML(RootElm);
        }

        //---------------------------------------------------------------------------------        
        public void LoadFromFile(string PathToFile)
        {
            // A missing file raises InvalidOperationException rather than FileNotFoundException.
            if (!File.Exists(PathToFile))
                throw new InvalidOperationException("File do not exists.");

            XElement RootElm = null;
            using (FileStream fs = new FileStream(PathToFile, FileMode.Open, FileAccess.Read))
            {
                using (TextReader Reader = new StreamReader(fs))
                {
                    RootElm = XElement.Load(Reader);
                    Reader.Close();
                }
            }

            // The file is parsed into a tree and closed before any value is applied, so it is not
            // held open while LoadFromXML runs.
            this.LoadFromXML(RootElm);

        }

        //---------------------------------------------------------------------------------        
        public string SaveToString(string clientVersion)
        {
            // Builds the document in memory, with a declaration and a comment ahead of a single
            // Configuration root. Each group is first built as a separate element, and all of them
            // are attached to the root in a fixed order at the end. LoadFromXML finds sections by
            // name, so that order does not matter when reading.
            XDocument Doc = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XComment("WiPOM Device Configuration File")
            );

            XElement RootElement = new XElement("Configuration");

            // Append 'Version' element
            XElement VersionElm = new XElement("Version", clientVersion);
            // An enum given as element content is written through ToString, i.e. as its member
            // name, which is the form GetEnumValue parses back.
            XElement TargetDeviceElm = new XElement("TargetDevice", this.TargetDevice);

            // Append 'DeviceInfo' element
            XElement DevInfoElm = new XElement("DeviceInfo");

            LastProcessingFieldName = "DeviceInfo.Name";
            DevInfoElm.Add(new XElement("Name", this.DeviceInfo.Name));

            LastProcessingFieldName = "DeviceInfo.RtuNumber";
            DevInfoElm.Add(new XElement("RtuNumber", this.DeviceInfo.RtuNumber));

            LastProcessingFieldName = "DeviceInfo.SmsLimit";
            DevInfoElm.Add(new XElement("SmsLimit", this.DeviceInfo.SmsLimit));

            LastProcessingFieldName = "DeviceInfo.LogTagsPeriod";
            DevInfoElm.Add(new XElement("LogTagsPeriod", this.DeviceInfo.LogTagsPeriod));

            LastProcessingFieldName = "DeviceInfo.LogTagsAtAlignedTime";
            DevInfoElm.Add(new XElement("LogTagsAtAlignedTime", this.DeviceInfo.LogTagsAtAlignedTime));

            LastProcessingFieldName = "DeviceInfo.ModbusInterpacketDelay";
            DevInfoElm.Add(new XElement("ModbusInterpacketDelay", this.DeviceInfo.ModbusInterpacketDelay));

            LastProcessingFieldName = "DeviceInfo.ModGateWakeUpPeriod";
            DevInfoElm.Add(new XElement("ModGateWakeUpPeriod", this.DeviceInfo.ModGateWakeUpPeriod));

            LastProcessingFieldName = "DeviceInfo.Rs232Rs485BridgeModeEnabled";
            DevInfoElm.Add(new XElement("Rs223Rs485BridgeModeEnabled", this.DeviceInfo.Rs232Rs485BridgeModeEnabled));

            // Append SMTP configuration element
            XElement SmtpElm = new XElement("SMTP");
            
            LastProcessingFieldName = "SmtpCfg.Address";
            SmtpElm.Add(new XElement("Address", SmtpCfg.Address));
            
            LastProcessingFieldName = "SmtpCfg.Port";
            SmtpElm.Add(new XElement("Port", SmtpCfg.Port));
            
            LastProcessingFieldName = "SmtpCfg.Login";
            SmtpElm.Add(new XElement("Login", SmtpCfg.Login));
            
            LastProcessingFieldName = "SmtpCfg.Password";
            SmtpElm.Add(new XElement("Password", SmtpCfg.Password));
            
            LastProcessingFieldName = "SmtpCfg.AlarmEmailSubject";
            SmtpElm.Add(new XElement("AlarmEmailSubject", SmtpCfg.AlarmEmailSubject));
            
            LastProcessingFieldName = "SmtpCfg.FromEmail";
            SmtpElm.Add(new XElement("FromEmail", SmtpCfg.FromEmail));

            // Append data pushing configuration
            XElement DataPushingElm = new XElement("DataPushing");

            LastProcessingFieldName = "DataPushingCfg.IsEnabled";
            DataPushingElm.Add(new XElement("IsEnabled", DataPushingCfg.IsEnabled));
            LastProcessingFieldName = "DataPushingCfg.Address";
            DataPushingElm.Add(new XElement("Address", DataPushingCfg.Address));
            LastProcessingFieldName = "DataPushingCfg.Port";
            DataPushingElm.Add(new XElement("Port", DataPushingCfg.Port));
            LastProcessingFieldName = "DataPushingCfg.Period";
            DataPushingElm.Add(new XElement("Period", DataPushingCfg.Period));
            LastProcessingFieldName = "DataPushingCfg.Offset";
            DataPushingElm.Add(new XElement("offset", DataPushingCfg.Offset));
            LastProcessingFieldName = "DataPushingCfg.Protocol";
            DataPushingElm.Add(new XElement("Protocol", DataPushingCfg.Protocol));
            LastProcessingFieldName = "DataPushingCfg.Format";
            DataPushingElm.Add(new XElement("Format", DataPushingCfg.Format));

            // The written names must match what LoadFromXML asks for: Login and Password are
            // written as FtpLogin and FtpPassword, and Offset as offset.
            LastProcessingFieldName = "DataPushingCfg.Password";
            DataPushingElm.Add(new XElement("FtpPassword", DataPushingCfg.Password));
            LastProcessingFieldName = "DataPushingCfg.Login";
            DataPushingElm.Add(new XElement("FtpLogin", DataPushingCfg.Login));

            // Append APN configuration element
            XElement ApnElm = new XElement("ApnConfig");
            LastProcessingFieldName = "ApnCfg.Server";
            ApnElm.Add(new XElement("Server", ApnCfg.Server));
            LastProcessingFieldName = "ApnCfg.UserName";
            ApnElm.Add(new XElement("User", ApnCfg.UserName));
            LastProcessingFieldName = "ApnCfg.Password";
            ApnElm.Add(new XElement("Password", ApnCfg.Password));

            // LCD settings
            XElement LcdCfgElm = new XElement("LcdConfig");
            LastProcessingFieldName = "LcdCfg.LcdSwitchDelay";
            LcdCfgElm.Add(new XElement("LcdSwitchDelay", LcdCfg.LcdSwitchDelay));

            // Digital outputs settings
            XElement DOStateCfgElm = new XElement("DOStateConfig");
            // Writes every slot from 0 to DO_BOR_COUNT - 1 as the member name. Because LoadFromXML
            // fills slots by position, the n-th item written returns to slot n.
            for (int i = 0; i < DigitalOutputsStateConfig.DO_BOR_COUNT; i++)
            {
                LastProcessingFieldName = "DOStateItem #" + i;
                DOStateCfgElm.Add(new XElement("DOStateItem", DOStateCfg.DOBehaviorOnReboot[i].ToString()));
            }

            XElement DOControlByTagCfgElm = new XElement("DOControlByTag");
            LastProcessingFieldName = "DOControlByTag.IsEnabled";
            DOControlByTagCfgElm.Add(new XElement("IsEnabled", DOControlByTag.IsEnabled));
            LastProcessingFieldName = "DOControlByTag.TagId";
            DOControlByTagCfgElm.Add(new XElement("TagId", DOControlByTag.TagId));
            LastProcessingFieldName = "DOControlByTag.DelayBefore";
            DOControlByTagCfgElm.Add(new XElement("DelayBefore", DOControlByTag.DelayBefore));
            LastProcessingFieldName = "DOControlByTag.DelayAfter";
            DOControlByTagCfgElm.Add(new XElement("DelayAfter", DOControlByTag.DelayAfter));

            // Append UART1 settings
            XElement Uart1CfgElm = new XElement("UART1");
            LastProcessingFieldName = "Uart1Cfg.Baudrate";
            Uart1CfgElm.Add(new XElement("Baudrate", Uart1Cfg.Baudrate));
            LastProcessingFieldName = "Uart1Cfg.DataBits";
            Uart1CfgElm.Add(new XElement("DataBits", Uart1Cfg.DataBits));
            LastProcessingFieldName = "Uart1Cfg.Parity";
            Uart1CfgElm.Add(new XElement("Parity", Uart1Cfg.Parity));
            LastProcessingFieldName = "Uart1Cfg.StopBits";
            Uart1CfgElm.Add(new XElement("StopBits", Uart1Cfg.StopBits));

            // Append RS485 settings
            XElement Rs485CfgElm = new XElement("RS485");
            LastProcessingFieldName = "Rs485Cfg.Baudrate";
            Rs485CfgElm.Add(new XElement("Baudrate", Rs485Cfg.Baudrate));
            LastProcessingFieldName = "Rs485Cfg.DataBits";
            Rs485CfgElm.Add(new XElement("DataBits", Rs485Cfg.DataBits));
            LastProcessingFieldName = "Rs485Cfg.Parity";
            Rs485CfgElm.Add(new XElement("Parity", Rs485Cfg.Parity));
            LastProcessingFieldName = "Rs485Cfg.StopBits";
            Rs485CfgElm.Add(new XElement("StopBits", Rs485Cfg.StopBits));
            LastProcessingFieldName = "Rs485Cfg.ReadTimeout";
            Rs485CfgElm.Add(new XElement("ReadTimeout", Rs485Cfg.ReadTimeout));

            // Append feature flags 
            XElement FeaturesElm = new XElement("Features");
            LastProcessingFieldName = "Features.FeatureFlags";
            // LoadFromXML reads this back with UInt64.Parse, so it has to come out as a plain
            // non-negative integer.
            FeaturesElm.Add(new XElement("Flags", this.Features.FeatureFlags));

            // Append contact info
            XElement ContactsElm = new XElement("Contacts");
            // Contacts, messages, VMap items and bitmap items are written in list order, using the
            // child names LoadFromXML reads. Ids are written as stored, so they survive a save and
            // reload, and the counters rebuild from them.
            foreach (ContactInfo ci in this.Contacts)
            {
                XElement ItemElm = new XElement("ContactItem");
                LastProcessingFieldName = "ContactItem.Id";
                ItemElm.Add(new XElement("Id", ci.Id));
                LastProcessingFieldName = "ContactItem.FirstName";
                ItemElm.Add(new XElement("FirstName", ci.FirstName));
                LastProcessingFieldName = "ContactItem.LastName";
                ItemElm.Add(new XElement("LastName", ci.LastName));
                LastProcessingFieldName = "ContactItem.Title";
                ItemElm.Add(new XElement("Title", ci.Title));
                LastProcessingFieldName = "ContactItem.Phone1";
                ItemElm.Add(new XElement("Phone1", ci.Phone1));
                LastProcessingFieldName = "ContactItem.Phone2";
                ItemElm.Add(new XElement("Phone2", ci.Phone2));
                LastProcessingFieldName = "ContactItem.Email1";
                ItemElm.Add(new XElement("Email1", ci.Email1));
                LastProcessingFieldName = "ContactItem.Email2";
                ItemElm.Add(new XElement("Email2", ci.Email2));

                ContactsElm.Add(ItemElm);
            }

            // Append messages
            XElement MsgElm = new XElement("Messages");
            foreach (MessageInfo mi in this.Messages)
            {
                XElement ItemElm = new XElement("MessageItem");
                LastProcessingFieldName = "MessageItem.Id";
                ItemElm.Add(new XElement("Id", mi.Id));
                LastProcessingFieldName = "MessageItem.Text";
                ItemElm.Add(new XElement("Text", mi.Text));

                MsgElm.Add(ItemElm);
            }

            // Append user VMap items
            XElement VMapElm = new XElement("VMap");
            foreach (VMapItem imap in VMapItems)
            {
                XElement vmElm = new XElement("VMapItem");
                LastProcessingFieldName = "VMapItem.Id";
                vmElm.Add(new XElement("Id", imap.Id));
                LastProcessingFieldName = "VMapItem.TagId";
                vmElm.Add(new XElement("TagId", imap.TagId));
                LastProcessingFieldName = "VMapItem.Value";
                vmElm.Add(new XElement("Value", imap.Value));
                LastProcessingFieldName = "VMapItem.Text";
                vmElm.Add(new XElement("Text", imap.Text));

                VMapElm.Add(vmElm);
            }

            // Append bitmap items
            XElement BitMapElm = new XElement("BitMap");
            foreach (BitMapItem bmi in BitMapItems)
            {
                XElement bmElm = new XElement("BMapItem");
                LastProcessingFieldName = "BitMapItem.Id";
                bmElm.Add(new XElement("Id", bmi.Id));
                LastProcessingFieldName = "BitMapItem.TagId";
                bmElm.Add(new XElement("TagId", bmi.TagId));
                LastProcessingFieldName = "BitMapItem.Position";
                bmElm.Add(new XElement("Position", bmi.Position));
                LastProcessingFieldName = "BitMapItem.Value0";
                bmElm.Add(new XElement("Value0", bmi.Value0));
                LastProcessingFieldName = "BitMapItem.Value1";
                bmElm.Add(new XElement("Value1", bmi.Value1));

                BitMapElm.Add(bmElm);
            }

            // Append tags
            XElement TagsElm = new XElement("Tags");
            foreach (TagConfig tg in this.Tags)
            {
                // Each tag serializes itself through TagConfig.ToXML. The recorded name carries
                // the tag id, so a failure points to the tag but not to the field inside it.
                LastProcessingFieldName = "Tag ID #" + tg.Id.ToString();
                XElement TagItemElm = tg.ToXML();
                TagsElm.Add(TagItemElm);
            }

            // Append user expressions
            XElement Expressions = new XElement("Expressions");
            foreach (UserDefinedExpression ue in this.Expressions)
            {
                XElement ExprElm = new XElement("ExpressionItem");
                LastProcessingFieldName = "ExpressionItem.RegAddress" + ue.RegAddress.ToString();
                ExprElm.Add(new XElement("RegAddress", ue.RegAddress));

                XElement ValuesElm = new XElement("Values");
                // Every slot of the Expression array is written, zeros included, with its index in
                // the addr attribute for LoadFromXML to put it back. For example, an array of 5,
                // 1, 7, 0 gives four Value elements with addr 0 to 3.
                int Addr = 0;
                foreach (int exv in ue.Expression)
                {
                    LastProcessingFieldName = "ExpressionItem.Value / Address " + ue.RegAddress.ToString();
                    ValuesElm.Add(new XElement("Value", exv, new XAttribute("addr", Addr)));
                    Addr++;
                }
                ExprElm.Add(ValuesElm);

                Expressions.Add(ExprElm);
            }

            // Append 'Configuration' element
            RootElement.Add(VersionElm);
            RootElement.Add(TargetDeviceElm);
            RootElement.Add(DevInfoElm);
            RootElement.Add(LcdCfgElm);
            RootElement.Add(DOStateCfgElm);
            RootElement.Add(DOControlByTagCfgElm);
            RootElement.Add(SmtpElm);
            RootElement.Add(DataPushingElm);
            RootElement.Add(ApnElm);
            RootElement.Add(Uart1CfgElm);
            RootElement.Add(Rs485CfgElm);
            RootElement.Add(FeaturesElm);
            RootElement.Add(ContactsElm);
            RootElement.Add(MsgElm);
            RootElement.Add(VMapElm);
            RootElement.Add(BitMapElm);
            RootElement.Add(Expressions);
            RootElement.Add(TagsElm);

            Doc.Add(RootElement);

            return Doc.ToString();
        }

        //---------------------------------------------------------------------------------        
        public void SaveToFile(string PathToFile, string clientVersion)
        {
            // The text is made first, so a failure leaves the file as it was and opens no writer.
            string XMLConfig = this.SaveToString(clientVersion);
            // FileMode.Create makes a new file or truncates an existing one before the text is
            // written.
            StreamWriter XmlFile = new StreamWriter(new FileStream(PathToFile, FileMode.Create, FileAccess.Write));

            XmlFile.Write(XMLConfig);
            XmlFile.Close();
        }

        //---------------------------------------------------------------------------------        
        /*******************************************************/
        /*               Add/Update/Remove Tags                */
        /*******************************************************/
        public bool CanAddNewTag
        {
            get
            {
                // Two hardware ids allow up to 300 tags, and every other TargetDevice, Unknown
                // included, allows 62. The test is Count below the limit, so with 62 tags the
                // answer is false. AddTag does not consult this property, so callers check it
                // before adding.
                if(TargetDevice == HardwareId.WrtuLCloudgate || TargetDevice == HardwareId.WrtuLCompanion)
                {
                    return Tags.Count < 300;

                }
                return Tags.Count < 62;
            }
        }

        //---------------------------------------------------------------------------------        
        public void AddTag(TagConfig TagCfg)
        {
            // Overwrites any id already on TagCfg with the next counter value, so ids keep growing
            // and are not reused after a removal. With _NextTagId at 6, the tag gets 6 and the
            // counter moves to 7.
            TagCfg.Id = GetNextTagId();

            lock(_TagsLock)
            {
                this.Tags.Add(TagCfg);
            }

            this.IsChanged = true;
        }

        /// <summary>
        /// Replaces every tag whose id equals TagCfg.Id with the TagCfg object itself. An id with
        /// no match changes nothing and leaves IsChanged as it was.
        /// </summary>
        public void UpdateTag(TagConfig TagCfg)
        {
            lock(_TagsLock)
            {
                for(int i = 0; i < Tags.Count; i ++)
                {
                    if(Tags[i].Id == TagCfg.Id)
                    {
                        Tags[i] = TagCfg;
                        IsChanged = true;
                    }
                }
            }
        }

        public void RemoveTag(int TagId)
        {
            if (Tags == null)
                return;

            // Finds the tag first so its message ids can be collected before it leaves the list.
            // An unknown id returns here with nothing removed and IsChanged untouched.
            TagConfig tg = Tags.Find((TagConfig tc) =>
            {
                if (tc.Id == TagId)
                    return true;
                else
                    return false;
            });

            if (tg == null)
                return;

            // Remove related Messages
            List<int> MsgIdList = new List<int>();
            // Message ids of 65535 are skipped, so no message with that id is deleted. Any other
            // id is collected once for each condition that uses it.
            foreach (int i in tg.AlarmCfg.Messages.Values)
            {
                if (i != 65535)
                    MsgIdList.Add(i);
            }
            lock(_TagsLock)
            {
                // RemoveAll drops every tag carrying the id, not just the one found above.
                Tags.RemoveAll((TagConfig tc) => {
                    if (tc.Id == TagId)
                        return true;
                    else
                        return false;
                });
            }

            if (Messages != null)
            {
                // Messages are matched by id alone. If the tag's HighHigh and Low conditions point
                // to messages 4 and 9, both are removed from Messages.
                Messages.RemoveAll((MessageInfo mi) =>
                {
                    if (MsgIdList.Contains(mi.Id))
                        return true;
                    else
                        return false;
                });
            }

            this.IsChanged = true;
        }

        public void RemoveTags(List<int> TagsIdList)
        {
            // Each id goes through RemoveTag in turn, so ids with no tag are skipped and each
            // removed tag takes its messages with it.
            foreach (int i in TagsIdList)
            {
                this.RemoveTag(i);
            }

        }

        public void RemoveAllTags()
        {
            // The ids are copied into a new list first, because RemoveTag changes Tags, and
            // enumerating a List<T> while it changes throws InvalidOperationException.
            List<int> TagsIdList = (from o in Tags select o.Id).ToList();
            this.RemoveTags(TagsIdList);
        }

        //---------------------------------------------------------------------------------        
        /*******************************************************/
        /*             Add/Delete/Update contact               */
        /*******************************************************/
        public void AddContact(ContactInfo Contact)
        {
            // Refuses a new contact by throwing a plain Exception once the list holds
            // Limits.WRTU_CONTACTS_COUNT entries. Otherwise the contact gets the next id,
            // overwriting any id the caller set.
            if (Contacts.Count >= Limits.WRTU_CONTACTS_COUNT)
                throw new Exception("No more space for new contacts.");

            Contact.Id = GetNextContactId();
            Contacts.Add(Contact);
            IsChanged = true;
        }

        public void UpdateContact(ContactInfo Contact)
        {
            // Same rule as UpdateTag: every entry with a matching id is replaced by the given
            // object, and no match changes nothing.
            for (int i = 0; i < Contacts.Count; i++)
            {
                if (Contacts[i].Id == Contact.Id)
                {
                    Contacts[i] = Contact;
                    IsChanged = true;
                }
            }
        }

        public void RemoveContact(int ContactId)
        {
            // Deletes the contact, then takes its id out of each alarm condition's contact list on
            // every tag. List.Remove takes one occurrence per list. IsChanged is set even when no
            // such contact existed.
            Contacts.RemoveAll((ContactInfo ci) =>
            {
                if (ci.Id == ContactId)
                    return true;
                else
                    return false;
            });

            // Remove all references
            lock(_TagsLock)
            {
                foreach (TagConfig tg in Tags)
                {
                    foreach (List<int> list in tg.AlarmCfg.Contacts.Values)
                    {
                        if (list.Contains(ContactId))
                            list.Remove(ContactId);
                    }
                }
            }
            
            IsChanged = true;
        }

        public void RemoveContacts(List<int> ContactsIdList)
        {
            foreach (int i in ContactsIdList)
            {
                this.RemoveContact(i);
            }
        }

        public void RemoveAllContacts()
        {
            // The ids are copied first for the same reason as in RemoveAllTags, since
            // RemoveContact changes Contacts.
            List<int> ContactsIdList = (from o in Contacts select o.Id).ToList();
            this.RemoveContacts(ContactsIdList);
        }

        //---------------------------------------------------------------------------------        
        /*******************************************************/
        /*             Add/Delete/Update messages              */
        /*******************************************************/
        public void AddMessage(MessageInfo Message)
        {
            // No count limit is checked for messages. The id comes from the message counter and
            // overwrites any id the caller set.
            Message.Id = GetNextMessageId();
            Messages.Add(Message);
            IsChanged = true;
        }

        public void UpdateMessage(MessageInfo Message)
        {
            for (int i = 0; i < Messages.Count; i++)
            {
                if (Messages[i].Id == Message.Id)
                {
                    Messages[i] = Message;
                    IsChanged = true;
                }
            }
        }

        public void RemoveMessage(MessageInfo Message)
        {
            // Removes the first entry List.Remove finds equal to Message; the alarm settings of
            // tags that name its id are left as they are. IsChanged is set even if nothing was
            // found.
            Messages.Remove(Message);
            IsChanged = true;
        }

        public void RemoveAllMessages()
        {
            // Clears the list but leaves _NextMsgId where it was, so later messages keep getting
            // higher ids.
            Messages.Clear();
            IsChanged = true;
        }

        //---------------------------------------------------------------------------------        
        /*******************************************************/
        /*            Add/Delete/Update vmap items             */
        /*******************************************************/
        public VMapItem GetVMapItem(int TagId, int Value)
        {
            // Returns the first item whose TagId and Value both match, or null. For example, (3,
            // 2) finds the item with TagId 3 and Value 2.
            for (int i = 0; i < VMapItems.Count; i++)
            {
                if (VMapItems[i].TagId == TagId &&
                    VMapItems[i].Value == Value)
                    return VMapItems[i];
            }
            return null;
        }

        public void AddVMapItem(VMapItem Item)
        {
            // The item's id comes from the VMap counter and overwrites any id the caller set.
            Item.Id = GetNextVMapId();
            VMapItems.Add(Item);
            IsChanged = true;
        }

        public void UpdateVMapItem(VMapItem Item)
        {
            for(int i = 0; i < VMapItems.Count; i ++)
            {
                if (VMapItems[i].Id == Item.Id)
                {
                    VMapItems[i] = Item;
                    this.IsChanged = true;
                }
            }
        }

        public void RemoveVMapItem(int Id)
        {
            // Removes every item with this id; IsChanged is set even when none matched.
            VMapItems.RemoveAll((VMapItem vmi) =>
            {
                if (vmi.Id == Id)
                    return true;
                else
                    return false;
            });

            IsChanged = true;
        }

        public void RemoveVMapItems(List<int> IdList)
        {
            foreach(int i in IdList)
            {
                RemoveVMapItem(i);
            }
        }

        public void RemoveAllVMapItems()
        {
            // The VMap counter is not reset, so items added later keep getting higher ids.
            VMapItems.Clear();
            IsChanged = true;
        }

        //---------------------------------------------------------------------------------        
        /*******************************************************/
        /*            Add/Delete/Update bitmap items           */
        /*******************************************************/
        public BitMapItem GetBitMapItem(int tagId, int position)
        {
            // Looks items up by tag and bit position rather than by id, returning the first match
            // or null.
            for (int i = 0; i < BitMapItems.Count; i++)
            {
                if (BitMapItems[i].TagId == tagId &&
                    BitMapItems[i].Position == position)
                    return BitMapItems[i];
            }
            return null;
        }

        public void AddBitMapItem(BitMapItem item)
        {
            // The bitmap counter is a short, matching the 16-bit Id that LoadFromXML parses.
            item.Id = GetNextBitMapId();
            BitMapItems.Add(item);
            IsChanged = true;
        }

        public void UpdateBitMapItem(BitMapItem item)
        {
            for (int i = 0; i < BitMapItems.Count; i++)
            {
                if (BitMapItems[i].Id == item.Id)
                {
                    BitMapItems[i] = item;
                    this.IsChanged = true;
                }
            }
        }

        public void RemoveBitMapItem(int id)
        {
            // Removes every bitmap item with this id; IsChanged is set even when none matched.
            BitMapItems.RemoveAll((BitMapItem bmi) =>
            {
                if (bmi.Id == id)
                    return true;
                else
                    return false;
            });

            IsChanged = true;
        }

        public void RemoveBitMapItems(List<short> idList)
        {
            // The short ids are widened to int for RemoveBitMapItem, which widens each item's
            // short Id the same way before comparing, so matching is unchanged.
            foreach (int i in idList)
            {
                RemoveBitMapItem(i);
            }
        }

        public void RemoveAllBitMapItems()
        {
            BitMapItems.Clear();
            IsChanged = true;
        }

        //---------------------------------------------------------------------------------        
        /*******************************************************/
        /*             Add/Delete/Update user exressions       */
        /*******************************************************/
        public UserDefinedExpression GetUserExpressionByAddr(int addr)
        {
            // Expressions are identified by RegAddress; the first one with that address is
            // returned, or null.
            return Expressions.Where(exp => (exp.RegAddress == addr)).FirstOrDefault();
        }

        public void AddUserExpression(UserDefinedExpression expr)
        {
            // Appends without looking for an entry at the same RegAddress, so callers that want
            // one expression per address check GetUserExpressionByAddr first.
            this.Expressions.Add(expr);
            this.IsChanged = true;
        }

        public void UpdateUserExpression(UserDefinedExpression expr)
        {
            // Gives the first entry with the same RegAddress the Expression array of expr while
            // keeping the stored object. The array reference is shared afterwards, so later edits
            // through either object show in both.
            int _exprCnt = Expressions.Count;

            for(int i = 0; i < _exprCnt; i ++)
            {
                if(Expressions[i].RegAddress == expr.RegAddress)
                {
                    Expressions[i].Expression = expr.Expression;
                    this.IsChanged = true;
                    break;
                }
            }
        }

        public void RemoveUserExpression(int addr)
        {
            // Removes every expression at this address; IsChanged is set even when none matched.
            Expressions.RemoveAll((o) =>
            {
                if (o.RegAddress == addr)
                    return true;
                else
                    return false;
            });

            this.IsChanged = true;
        }

        public void RemoveUserExpressions(List<int> exprAddrToDel)
        {
            foreach (int i in exprAddrToDel)
            {
                this.RemoveUserExpression(i);
            }
        }

        public void RemoveAllUserExpressions()
        {
            this.Expressions.Clear();
            this.IsChanged = true;
        }

        public bool IsUserExpressionValid(UserDefinedExpression expr)
        {
            // Expression alternates operands and operators: even slots hold tag ids, odd slots
            // hold operator codes 1 to 4, and the first zero ends it. A zero in an even slot
            // fails, which covers an empty first slot or a trailing operator. A zero in an odd
            // slot ends a valid expression. So 5, 1, 7, 0 passes when tags 5 and 7 exist, 5, 1, 0
            // fails at slot 2, and 5, 6 fails since 6 is no operator.
            if (expr == null)
                return false;

            if (expr.Expression.Length == 0)
                return false;

            for (int i = 0; i < expr.Expression.Length; i++)
            {
                if (expr.Expression[i] == 0)
                {
                    if ((i % 2) == 0)
                        return false;
                    else
                        break;
                }

                if ((i % 2) == 0)
                {
                    if (Tags.Where(t => (t.Id == expr.Expression[i])).FirstOrDefault() == null)
                    {
                        return false;
                    }
                }
                else
                {
                    // Odd slots must hold an operator code from 1 to 4; UserExpressionToString
                    // maps these to AND, OR, multiply and divide.
                    if ((expr.Expression[i] < 1) || (expr.Expression[i] > 4))
                        return false;
                }
            }

            return true;
        }

        public string UserExpressionToString(UserDefinedExpression expr)
        {
            string ExprStr = "";
            // Renders the same layout as text: tags as [Name], unknown tag ids as [MISS TAG:id],
            // and codes 1 to 4 as [AND], [OR], * and /. With tags Pump (5) and Tank (7), the array
            // 5, 2, 7, 0 gives "[Pump] [OR] [Tank]". An operator code outside 1 to 4 throws, so
            // IsUserExpressionValid is the check to run first.
            for (int i = 0; i < expr.Expression.Length; i++)
            {
                if (expr.Expression[i] == 0)
                    break;

                if ((i % 2) == 0)
                {
                    TagConfig tag = Tags.Where(t => (t.Id == expr.Expression[i])).FirstOrDefault();
                    if (tag == null)
                        ExprStr += "[MISS TAG:" + expr.Expression[i].ToString() + "]";
                    else
                        ExprStr += "[" + tag.Name + "]";
                }
                else
                {
                    switch (expr.Expression[i])
                    {
                        case 1:
                            ExprStr += " [AND] ";
                            break;
                        case 2:
                            ExprStr += " [OR] ";
                            break;
                        case 3:
                            ExprStr += " * ";
                            break;
                        case 4:
                            ExprStr += " / ";
                            break;
                        default:
                            throw new Exception("Error in expression data");
                    }
                }
            }

            return ExprStr;
        }

        /*******************************************************/
        /*                   Private methods                   */
        /*******************************************************/
        private T GetEnumValue<T>(XElement rootElm, string name, T defaultValue)
        {
            // Returns defaultValue only when no element of that name exists anywhere under
            // rootElm, and the first match in document order wins. A present element must hold a
            // member name or number of T, or Enum.Parse throws.
            var Element = rootElm.Descendants(name).FirstOrDefault();
            if (Element == null)
                return defaultValue;

            return (T)Enum.Parse(typeof(T), Element.Value);
        }

        private string GetStringValue(XElement rootElm, string name, string defaultValue)
        {
            // An element that exists but is empty yields the empty string, not defaultValue.
            var Element = rootElm.Descendants(name).FirstOrDefault();
            if (Element == null)
                return defaultValue;

            return Element.Value;
        }

        private T GetNumberValue<T>(XElement rootElm, string name, T defaultValue)
        {
            // T is inferred from defaultValue, and Convert.ChangeType turns the element text into
            // that type. Empty or unparsable text throws rather than falling back to the default.
            var Element = rootElm.Descendants(name).FirstOrDefault();
            if (Element == null)
                return defaultValue;

            return (T)Convert.ChangeType(Element.Value, typeof(T));
        }

        private void FindBitMapNextId()
        {
            // Starting from 0 means an empty list yields 1 and ids at or below zero never raise
            // the maximum. For example, ids 4, 2 and 9 give 10. The same scan is used for VMap
            // items, tags, contacts and messages below.
            short MaxId = 0;
            foreach (BitMapItem item in this._BitMap)
            {
                if (item.Id > MaxId)
                    MaxId = item.Id;
            }
            this._NextBitMapItemId = (short)(MaxId + 1);
        }

        private void FindVMapNextId()
        {
            int MaxId = 0;
            foreach (VMapItem item in this._VMap)
            {
                if (item.Id > MaxId)
                    MaxId = item.Id;
            }
            this._NextVMapItemId = MaxId + 1;
        }

        private void FindTagsNextId()
        {
            int MaxId = 0;
            foreach (TagConfig item in this.Tags)
            {
                if (item.Id > MaxId)
                    MaxId = item.Id;
            }
            this._NextTagId = MaxId + 1;
        }

        private void FindContactsNextId()
        {
            int MaxId = 0;
            foreach (ContactInfo item in this.Contacts)
            {
                if (item.Id > MaxId)
                    MaxId = item.Id;
            }
            this._NextContactId = MaxId + 1;
        }

        private void FindMessagesNextId()
        {
            int MaxId = 0;
            foreach (MessageInfo item in this.Messages)
            {
                if (item.Id > MaxId)
                    MaxId = item.Id;
            }
            this._NextMsgId = MaxId + 1;
        }

        public bool IsTagNameUnique(string TagName, int TagId)
        {
            // TagId is the tag being named, so its own current name does not count as a clash; for
            // a new tag, pass an id no tag uses. The comparison is ordinal and case-sensitive, so
            // Pump and pump count as different names.
            if (this.Tags.Count <= 0)
                return true;
                        
            foreach (var item in this.Tags)
            {
                if (item.Name == TagName && item.Id != TagId)
                    return false;
            }

            return true;
        }

        //---------------------------------------------------------------------------------        
        public int GetNextTagId()
        {
            // Returns the current counter and then advances it, so two calls in a row give
            // consecutive ids, e.g. 6 then 7. The other GetNext methods below work the same way on
            // their own counters.
            int CurrId = this._NextTagId;

            _NextTagId++;

            return CurrId;
        }

        //---------------------------------------------------------------------------------        
        public int GetNextContactId()
        {
            int CurrId = this._NextContactId;

            _NextContactId++;

            return CurrId;
        }

        //---------------------------------------------------------------------------------        
        public int GetNextMessageId()
        {
            int CurrId = this._NextMsgId;

            _NextMsgId++;

            return CurrId;
        }

        //---------------------------------------------------------------------------------        
        public int GetNextVMapId()
        {
            int CurrId = this._NextVMapItemId;

            _NextVMapItemId++;

            return CurrId;
        }

        //---------------------------------------------------------------------------------        
        public short GetNextBitMapId()
        {
            short CurrId = this._NextBitMapItemId;

            _NextBitMapItemId++;

            return CurrId;
        }

        //---------------------------------------------------------------------------------        
        public TagConfig GetTagConfigByTagId(int TagId)
        {
            // Returns the first tag with the id, or null when none matches or the list is null.
            if (this.Tags == null)
                return null;

            foreach (TagConfig tg in this.Tags)
            {
                if (tg.Id == TagId)
                    return tg;
            }
            return null;
        }

        public List<TagConfig> RelatedTagsForContact(int ContactId)
        {
            // Collects each tag that lists the contact under any alarm condition, once per tag and
            // in tag-list order. A contact listed under both Low and High of tag 3 adds tag 3 only
            // once.
            List<TagConfig> RelatedTags = new List<TagConfig>();

            foreach (TagConfig tg in this.Tags)
            {
                foreach (List<int> list in tg.AlarmCfg.Contacts.Values)
                {
                    foreach (int cid in list)
                    {
                        if (ContactId == cid && !RelatedTags.Contains(tg))
                        {
                            RelatedTags.Add(tg);
                        }
                    }
                }
            }

            return RelatedTags;
        }

        public List<TagConfig> RelatedTagsForContacts(List<int> ContactIdList)
        {
            // Works like RelatedTagsForContact, except that a tag qualifies when any of its alarm
            // contact ids appears in ContactIdList; both Contains calls are linear scans.
            List<TagConfig> RelatedTags = new List<TagConfig>();

            foreach (TagConfig tg in this.Tags)
            {
                foreach (List<int> list in tg.AlarmCfg.Contacts.Values)
                {
                    foreach (int cid in list)
                    {
                        if (ContactIdList.Contains(cid) && !RelatedTags.Contains(tg))
                        {
                            RelatedTags.Add(tg);
                        }
                    }
                }
            }

            return RelatedTags;
        }

        
        /// <summary>
        /// Uses ContactInfo.Equals (IEquatable), which compares the trimmed first and last names
        /// ignoring case, not the ids.
        /// </summary>
        public bool IsContactExists(ContactInfo Contact)
        {
            return this.Contacts.Contains(Contact);
        }
        public MessageInfo GetMessageByMsgId(int MsgId)
        {
            // Returns the first message with the id, or null when none matches or the list is
            // null.
            if (Messages == null)
                return null;

            foreach (MessageInfo item in Messages)
            {
                if (item.Id == MsgId)
                    return item;
            }

            return null;
        }
    }
}
