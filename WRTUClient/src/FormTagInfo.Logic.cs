/*
 * Edits one tag of a device configuration in a modal tabbed dialog and writes the result back in
 * two steps. The constructor takes a working copy of the tag, local lists of its value-map and
 * bit-map items, and its alarm message texts. OnLoad fills the controls from that copy, and the
 * event handlers keep dependent controls enabled, visible and filled as choices change. On OK,
 * ValidateAll runs every field check in a fixed order and SaveControls copies the controls into
 * the tag. The caller then adds or updates the tag and calls ApplyItems, which syncs the items,
 * messages and any edited expression against the configuration under the tag's id; until then,
 * items not yet stored carry Id -1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GalroRa.WinMLib.Controls;
using GalroRa.WRTUDevice;
using GalroRa.WRTUDevice.Configuration;
using GalroRa.WRTUDevice.Constants;
using GalroRa.WRTUDevice.Helpers;
using WRTUClient.Forms;

namespace WRTUClient
{
    public partial class FormTagInfo
    {
        #region Controls
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button _btnExpr;
        private System.Windows.Forms.CheckBox _ctrlDisplayOnLcd;
        private System.Windows.Forms.CheckBox _ctrlEnableLogging;
        private System.Windows.Forms.NumericUpDown _ctrlLogPeriod;
        private System.Windows.Forms.ComboBox _ctrlTagType;
        private System.Windows.Forms.ComboBox _ctrlDataSourceAddr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox _ctrlTagUnits2;
        private System.Windows.Forms.TextBox _ctrlTagUnits1;
        private System.Windows.Forms.Label _ctrlUnitsLabel2;
        private System.Windows.Forms.Label _ctrlUnitsLabel1;
        private System.Windows.Forms.TextBox _ctrlTagName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown _ctrlValueB;
        private System.Windows.Forms.NumericUpDown _ctrlValueA;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox _gbAlrmInfo;
        /// <summary>
        /// Shown only for a value-change alarm while the bit map is enabled; its list holds one
        /// checkable row per bit that has texts.
        /// </summary>
        private System.Windows.Forms.Panel _ctrlBitMapAlarmPanel;
        private System.Windows.Forms.ListView _ctrlBitMapAlarmList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Panel _ctrlLimitAlarmPanel;
        private System.Windows.Forms.Panel _ctrlValueChangedPanel;
        private System.Windows.Forms.ListView _ctrlValueChangedList;
        private System.Windows.Forms.ColumnHeader columnFrom;
        private System.Windows.Forms.ColumnHeader columnTo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox _ctrlHighHighEnabled;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox _ctrlHighEnabled;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox _ctrlNormalEnabled;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox _ctrlLowEnabled;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox _ctrlLowLowEnabled;
        private System.Windows.Forms.NumericUpDown _ctrlDeadband;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown _ctrlHighHigh;
        private System.Windows.Forms.NumericUpDown _ctrlLowLow;
        private System.Windows.Forms.NumericUpDown _ctrlLow;
        private System.Windows.Forms.NumericUpDown _ctrlHigh;
        private System.Windows.Forms.ListBox _ctrlAlarmConditionsList;
        private System.Windows.Forms.Button _btnSetContacts;
        private System.Windows.Forms.Button _btnClearMessage;
        private System.Windows.Forms.Panel _ctrlExactAlarmValuesPanel;
        private System.Windows.Forms.TextBox _ctrlAlarmValuesList;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Button _btnSetMessage;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown _ctrlAlarmTimeout;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox _ctrlAlarmType;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button _btnAccept;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox _ctrlEquationType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox _ctrlMBValueByteOrder;
        private System.Windows.Forms.ComboBox _ctrlMBValueType;
        private System.Windows.Forms.ComboBox _ctrlMBRegisterType;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox _ctrlMBRegister;
        private System.Windows.Forms.TextBox _ctrlMBRtu;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabControl _ctrlTagCfgTabs;
        private System.Windows.Forms.TabPage _tabGeneral;
        private System.Windows.Forms.GroupBox _ctrlExtraOptions;
        private System.Windows.Forms.TabPage _tabValuesMap;
        private System.Windows.Forms.TextBox _ctrlValueMapItem_ValueEdit;
        private System.Windows.Forms.TextBox _ctrlValueMapItem_TextEdit;
        /// <summary>
        /// Supplies StartEditing and the sub-item click and end-editing events that the value-map
        /// handlers use for in-place edits.
        /// </summary>
        private GalroRa.WinMLib.Controls.ListViewEx _ctrlValueMapList;
        private System.Windows.Forms.ColumnHeader _colValue;
        private System.Windows.Forms.ColumnHeader _colText;
        private System.Windows.Forms.CheckBox _ctrlEnableVMap;
        private System.Windows.Forms.Button _btnDeleteAllVMapitem;
        private System.Windows.Forms.Button _btnDeleteVMapitem;
        private System.Windows.Forms.Button _btnAddVMapitem;
        private System.Windows.Forms.TabPage _tabBitMap;
        /// <summary>
        /// Edited in place like the value-map list; because rows are added from bit 0 upward, a
        /// row's index is its bit position.
        /// </summary>
        private GalroRa.WinMLib.Controls.ListViewEx _ctrlBitMapList;
        private System.Windows.Forms.ColumnHeader _colBitPosition;
        private System.Windows.Forms.ColumnHeader _colState0;
        private System.Windows.Forms.ColumnHeader _colState1;
        private System.Windows.Forms.TextBox _ctrlBitValue1Edit;
        private System.Windows.Forms.TextBox _ctrlBitValue0Edit;
        private System.Windows.Forms.CheckBox _ctrlEnableBitMap;
        private System.Windows.Forms.TabPage _tabCalibrateAndScaling;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox _ctrlEnableScaling;
        private System.Windows.Forms.Button _btnSetZeroScaleCounts;
        private System.Windows.Forms.Button _btnSetFullScaleCounts;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.NumericUpDown _ctrlFullScaleCounts;
        private System.Windows.Forms.NumericUpDown _ctrlFullScaleOutput;
        private System.Windows.Forms.NumericUpDown _ctrlZeroScaleCounts;
        private System.Windows.Forms.NumericUpDown _ctrlZeroScaleOutput;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label22;
        /// <summary>
        /// Shows the counts from the last successful ReadCurrentCounts and is emptied when a read
        /// fails.
        /// </summary>
        private System.Windows.Forms.Label _ctrlCurrentCounts;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TabPage _tabAlarms;
        #endregion

        #region Data
        /// <summary>
        /// Tag types in the order of the type combo's items. Expression tags are holding register
        /// tags on an expression address.
        /// </summary>
        private static readonly TagType[] _TagTypes = {
            TagType.WRTU_TAG_TYPE_DI, TagType.WRTU_TAG_TYPE_DI_OPTO8DC, TagType.WRTU_TAG_TYPE_DI_OPTO9,
            TagType.WRTU_TAG_TYPE_DO, TagType.WRTU_TAG_TYPE_AI, TagType.WRTU_TAG_TYPE_REG,
            TagType.WRTU_TAG_TYPE_DI_FREQ, TagType.WRTU_TAG_TYPE_AI_RMS, TagType.WRTU_TAG_TYPE_MB,
            TagType.WRTU_TAG_TYPE_TLC2543, TagType.WRTU_TAG_TYPE_DI_COUNTER, TagType.WRTU_TAG_TYPE_MB7389,
            TagType.WRTU_TAG_TYPE_SDI12 };

        /// <summary>
        /// First register of each Modbus register type, in the order of ModbusRegisterTypes (and of
        /// the register type combo); each range holds 9999 registers.
        /// </summary>
        private static readonly int[] _MBRegisterFirst = { 1, 10001, 30001, 40001 };

        /// <summary>
        /// Shows a refusal or an error; tests replace it to read the text.
        /// </summary>
        internal static Action<string> ShowMessage = (Text) => MessageBox.Show(Text, "Tag Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);

        /// <summary>
        /// Add, Edit or Duplicate; decides whether stored items and messages are taken over,
        /// whether the name check excludes the tag's own id, and whether the device may be read.
        /// </summary>
        private readonly OperationMode _Mode;
        private readonly DeviceConfiguration _DevCfg;
        /// <summary>
        /// May be null; IsOnline checks it before any read.
        /// </summary>
        private readonly Device _Device;
        /// <summary>
        /// A new TagConfig built from the one passed in; every control and handler writes here, and
        /// the caller reads it through TagCfg.
        /// </summary>
        private readonly TagConfig _TagCfg;
        /// <summary>
        /// This tag's value-map and bit-map items; items not yet in the configuration have Id -1.
        /// </summary>
        private readonly List<VMapItem> _VMap;
        /// <summary>
        /// Holds at most one item per bit position, because an edit reuses the item found for its
        /// position and an item left with no texts is removed.
        /// </summary>
        private readonly List<BitMapItem> _BitMap;
        /// <summary>
        /// Message texts set in this dialog for alarm conditions, written to the configuration by
        /// ApplyItems; _OrigMsgIds are the tag's messages when the dialog opened.
        /// </summary>
        private readonly Dictionary<AlarmCondition, string> _NewMessages = new Dictionary<AlarmCondition, string>();
        /// <summary>
        /// Stays empty for a duplicate, whose messages all go to _NewMessages instead.
        /// </summary>
        private readonly List<int> _OrigMsgIds = new List<int>();
        /// <summary>
        /// Alarm conditions shown in the conditions list, in its order.
        /// </summary>
        private readonly List<AlarmCondition> _ListedConditions = new List<AlarmCondition>();
        /// <summary>
        /// An expression edited in this dialog but not yet stored; null until the expression dialog
        /// returns OK. ApplyItems writes it only if its address is still the tag's.
        /// </summary>
        private UserDefinedExpression _Expression;
        /// <summary>
        /// True while controls are filled from code, so that AlarmType_OnSelectedIndexChanged and
        /// BitMapAlarmList_OnItemChecked ignore the changes that this filling raises.
        /// </summary>
        private bool _Loading;
        #endregion

        #region Construction
        /// <summary>
        /// Add a new tag.
        /// </summary>
        public FormTagInfo(DeviceConfiguration DevCfg, Device Dev)
            : this(DevCfg, Dev, new TagConfig(), OperationMode.Add)
        {
        }

        /// <summary>
        /// Edit the tag itself, or a copy of it that becomes a new tag (Duplicate true).
        /// </summary>
        public FormTagInfo(DeviceConfiguration DevCfg, Device Dev, TagConfig TagCfg, bool Duplicate = false)
            : this(DevCfg, Dev, TagCfg, Duplicate ? OperationMode.Duplicate : OperationMode.Edit)
        {
        }

        /// <summary>
        /// Both public constructors end here; the mode decides how the tag's stored items and
        /// messages are taken over.
        /// </summary>
        private FormTagInfo(DeviceConfiguration DevCfg, Device Dev, TagConfig TagCfg, OperationMode Mode)
        {
            this.InitializeComponent();
            this._DevCfg = DevCfg;
            this._Device = Dev;
            this._Mode = Mode;
            // Edits go to this new object rather than to the one passed in; the caller sees them
            // through TagCfg after OK.
            this._TagCfg = new TagConfig(TagCfg);
            bool isCopy = Mode == OperationMode.Duplicate;

            // The Add test keeps a blank new tag from picking up items whose TagId happens to
            // match its default id. A duplicate gets Id -1 on every item, so ApplyItems adds them
            // as new items for the new tag instead of updating the original's.
            this._VMap = DevCfg.VMapItems.Where(o => Mode != OperationMode.Add && o.TagId == TagCfg.Id)
                .Select(o => new VMapItem { Id = isCopy ? -1 : o.Id, TagId = o.TagId, Value = o.Value, Text = o.Text }).ToList();
            this._BitMap = DevCfg.BitMapItems.Where(o => Mode != OperationMode.Add && o.TagId == TagCfg.Id)
                .Select(o => new BitMapItem { Id = isCopy ? (short)-1 : o.Id, TagId = o.TagId, Position = o.Position, Value0 = o.Value0, Value1 = o.Value1 }).ToList();

            // A copy gets messages of its own, so the two tags never share a message.
            foreach (var p in this._TagCfg.AlarmCfg.Messages)
            {
                // A duplicate keeps the texts, not the ids, so that ApplyItems creates fresh
                // messages. An edit records the ids so that ApplyItems can later remove the ones
                // cleared in this dialog.
                if (isCopy)
                {
                    MessageInfo mi = DevCfg.GetMessageByMsgId(p.Value);
                    // A missing message yields an empty text, which still gives the copy a message
                    // for that condition.
                    this._NewMessages[p.Key] = mi != null ? mi.Text : "";
                }
                else
                {
                    this._OrigMsgIds.Add(p.Value);
                }
            }
            if (isCopy)
            {
                // Cleared only after the loop has read it, so the copy starts with no message ids
                // and ApplyItems always takes its add branch for them.
                this._TagCfg.AlarmCfg.Messages.Clear();
                this.Text = "Tag Info - Duplicate";
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on an explicit Dispose (disposing true), not
            // from a finalizer; base.Dispose then releases the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Public
        /// <summary>
        /// The edited tag. On OK the caller adds it (Add, Duplicate) or updates it (Edit), then
        /// calls ApplyItems.
        /// </summary>
        public TagConfig TagCfg { get { return this._TagCfg; } }

        /// <summary>
        /// True for Add and Duplicate. In those modes the caller must add TagCfg as a new tag
        /// rather than update one, so that the tag gets the id ApplyItems uses.
        /// </summary>
        public bool IsNewTag { get { return this._Mode != OperationMode.Edit; } }

        /// <summary>
        /// Writes the tag's value-map and bit-map items, alarm messages and expression to the
        /// configuration; called after the tag has been added or updated, so it has its id.
        /// </summary>
        public void ApplyItems()
        {
            // The id must already be final; for a new tag it is the one set when the caller added
            // the tag.
            int id = this._TagCfg.Id;
            // Stored items of this tag whose id no longer appears in the local list were deleted
            // in the dialog. ToList takes a snapshot so removing does not change the sequence
            // being walked. Local items with Id -1 never match a stored id, so they keep nothing
            // alive.
            foreach (var it in this._DevCfg.VMapItems.Where(o => o.TagId == id && !this._VMap.Any(n => n.Id == o.Id)).ToList())
            {
                this._DevCfg.RemoveVMapItem(it.Id);
            }
            foreach (var it in this._VMap)
            {
                // Set here because items added in the dialog carry no tag id yet, and the items of
                // a duplicate still carry the original tag's id.
                it.TagId = id;
                // Id -1 marks an item not yet stored; any other id is updated in place.
                if (it.Id < 0)
                    this._DevCfg.AddVMapItem(it);
                else
                    this._DevCfg.UpdateVMapItem(it);
            }

            // Same removal as for the value map, applied to bit-map items.
            foreach (var it in this._DevCfg.BitMapItems.Where(o => o.TagId == id && !this._BitMap.Any(n => n.Id == o.Id)).ToList())
            {
                this._DevCfg.RemoveBitMapItem(it.Id);
            }
            foreach (var it in this._BitMap)
            {
                it.TagId = id;
                if (it.Id < 0)
                    this._DevCfg.AddBitMapItem(it);
                else
                    this._DevCfg.UpdateBitMapItem(it);
            }

            // Each pending text either rewrites the condition's existing message or creates one.
            // Example: editing Hi, whose message id is 5, updates message 5; setting a first
            // message on Lo adds a message and stores under Lo the id read from mi after
            // AddMessage.
            foreach (var p in this._NewMessages)
            {
                int msgId;
                if (this._TagCfg.AlarmCfg.Messages.TryGetValue(p.Key, out msgId))
                {
                    this._DevCfg.UpdateMessage(new MessageInfo { Id = msgId, Text = p.Value });
                }
                else
                {
                    MessageInfo mi = new MessageInfo { Text = p.Value };
                    this._DevCfg.AddMessage(mi);
                    this._TagCfg.AlarmCfg.Messages[p.Key] = mi.Id;
                }
            }
            // Removes the messages the tag had when the dialog opened but no longer references,
            // which are the ones cleared through SetMessage(null). Example: original ids {5, 6},
            // Lo (6) cleared, Messages now {Hi: 5}, so Except gives {6} and message 6 is removed.
            // A duplicate recorded no ids, so the original tag's messages are never touched.
            foreach (int msgId in this._OrigMsgIds.Except(this._TagCfg.AlarmCfg.Messages.Values))
            {
                this._DevCfg.RemoveMessage(this._DevCfg.GetMessageByMsgId(msgId));
            }

            // An expression edited for an address the tag no longer uses is dropped; only one on
            // the tag's final address is stored.
            if (this._Expression != null && this._Expression.RegAddress == this._TagCfg.Addr)
            {
                // Whether the configuration already holds an expression at that address decides
                // between update and add.
                if (this._DevCfg.GetUserExpressionByAddr(this._Expression.RegAddress) != null)
                    this._DevCfg.UpdateUserExpression(this._Expression);
                else
                    this._DevCfg.AddUserExpression(this._Expression);
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Maps the combo's index to _TagTypes. With nothing selected it gives UNKNOWN, which
        /// IsDigital, GetTagAddrItems and the Modbus tests all treat as none of their types.
        /// </summary>
        private TagType SelectedTagType
        {
            get { return this._ctrlTagType.SelectedIndex < 0 ? TagType.WRTU_TAG_TYPE_UNKNOWN : _TagTypes[this._ctrlTagType.SelectedIndex]; }
        }

        /// <summary>
        /// The tag type is digital: the second units field holds the "1 State" text.
        /// </summary>
        private bool IsDigital
        {
            get
            {
                TagType type = this.SelectedTagType;
                // Frequency and counter inputs are not listed, so they show a single units field.
                return type == TagType.WRTU_TAG_TYPE_DI || type == TagType.WRTU_TAG_TYPE_DI_OPTO8DC
                    || type == TagType.WRTU_TAG_TYPE_DI_OPTO9 || type == TagType.WRTU_TAG_TYPE_DO;
            }
        }

        /// <summary>
        /// Gives the address of the selected TagAddrItem, or 0 when no item is selected, as for
        /// types whose address list is empty.
        /// </summary>
        private int SelectedAddr
        {
            get { return this._ctrlDataSourceAddr.SelectedItem is TagAddrItem ? ((TagAddrItem)this._ctrlDataSourceAddr.SelectedItem).Address : 0; }
        }

        /// <summary>
        /// Covers both the integer and the float expression registers, from the first integer one
        /// to the last float one, inclusive.
        /// </summary>
        private static bool IsExpressionAddr(int Addr)
        {
            return Addr >= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FIRST && Addr <= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_LAST;
        }

        /// <summary>
        /// Addresses offered for a tag type: the ModbusMap registers of its range, and for holding
        /// registers also the expression registers. Modbus, MB7389 and SDI-12 tags take none.
        /// </summary>
        internal static List<TagAddrItem> GetTagAddrItems(TagType Type)
        {
            // The default range (first 0, last -1) is empty, so types without a case get an empty
            // list.
            int first = 0, last = -1;
            switch (Type)
            {
                case TagType.WRTU_TAG_TYPE_DI: first = ModbusMap.WRTU_MB_DIN1; last = ModbusMap.WRTU_MB_DIN4; break;
                case TagType.WRTU_TAG_TYPE_DI_OPTO8DC:
                case TagType.WRTU_TAG_TYPE_DI_OPTO9: first = ModbusMap.WRTU_MB_OPTO_CH1; last = ModbusMap.WRTU_MB_OPTO_CH8; break;
                case TagType.WRTU_TAG_TYPE_DO: first = ModbusMap.WRTU_MB_DO1; last = ModbusMap.WRTU_MB_DO2; break;
                case TagType.WRTU_TAG_TYPE_AI: first = ModbusMap.WRTU_MB_AIN1; last = ModbusMap.WRTU_MB_USB5V; break;
                case TagType.WRTU_TAG_TYPE_AI_RMS: first = ModbusMap.WRTU_MB_AIN1RMS; last = ModbusMap.WRTU_MB_AIN2RMS; break;
                case TagType.WRTU_TAG_TYPE_TLC2543: first = ModbusMap.WRTU_MB_DAQ2543_0; last = ModbusMap.WRTU_MB_DAQ2543_10; break;
                case TagType.WRTU_TAG_TYPE_DI_FREQ: first = ModbusMap.WRTU_MB_DI_FREQ_FIRST; last = ModbusMap.WRTU_MB_DI_FREQ_SECOND; break;
                case TagType.WRTU_TAG_TYPE_DI_COUNTER: first = ModbusMap.WRTU_MB_DIN1_COUNTER; last = ModbusMap.WRTU_MB_DIN4_COUNTER; break;
                case TagType.WRTU_TAG_TYPE_REG:
                // Holding registers stop just below the expression registers; the loop below adds
                // those with numbered names instead of field names. EXPR is listed so that a
                // stored expression tag also finds its addresses.
                case TagType.WRTU_TAG_TYPE_EXPR: first = ModbusMap.WRTU_MB_HW_TYPE_REG; last = ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FIRST - 1; break;
            }
            // Reflects over every public field of ModbusMap, reading each as an int. It strips the
            // WRTU_MB_ prefix and keeps the fields inside [first, last], sorted by address. For
            // example, a field WRTU_MB_DIN1 is listed as DIN1 followed by its address in brackets.
            var items = typeof(ModbusMap).GetFields()
                .Select(f => new { Name = f.Name.Replace("WRTU_MB_", ""), Addr = (int)f.GetValue(null) })
                .Where(f => f.Addr >= first && f.Addr <= last).OrderBy(f => f.Addr)
                .Select(f => new TagAddrItem(f.Addr, string.Format("{0} [{1}]", f.Name, f.Addr))).ToList();
            // Only the REG and EXPR case starts at WRTU_MB_HW_TYPE_REG, so only holding-register
            // lists get the expression registers.
            if (first == ModbusMap.WRTU_MB_HW_TYPE_REG)
            {
                for (int a = ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FIRST; a <= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_LAST; a++)
                {
                    bool isFloat = a >= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_FIRST;
                    // Integer and float expressions are numbered separately from 1.
                    // WRTU_MB_USER_DEFINED_EXPRESSION_FIRST becomes Expression 1 and the next
                    // address Expression 2; WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_FIRST becomes
                    // Float Expression 1.
                    int n = a - (isFloat ? ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_FIRST : ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FIRST) + 1;
                    items.Add(new TagAddrItem(a, string.Format("{0} {1} [{2}]", isFloat ? "Float Expression" : "Expression", n, a)));
                }
            }
            return items;
        }

        /// <summary>
        /// Sets a NumericUpDown to a value kept inside its range.
        /// </summary>
        private static void SetNum(NumericUpDown Ctrl, double Value)
        {
            // The comparisons are made in double, so a value outside the range is replaced by the
            // bound before the decimal conversion. Example: 70000 on a 0..65535 control gives
            // 65535, and -5 gives 0.
            decimal v = (Value > (double)Ctrl.Maximum) ? Ctrl.Maximum : (Value < (double)Ctrl.Minimum) ? Ctrl.Minimum : (decimal)Value;
            Ctrl.Value = v;
        }

        /// <summary>
        /// Called in OnLoad before any value is set, so SetNum clamps to these bounds.
        /// </summary>
        private static void SetRange(decimal Min, decimal Max, params NumericUpDown[] Ctrls)
        {
            foreach (var c in Ctrls)
            {
                c.Minimum = Min;
                c.Maximum = Max;
            }
        }

        /// <summary>
        /// The number typed in a NumericUpDown (its Value follows the text only once it loses focus);
        /// while the text still shows Value, Value itself, with all its decimals.
        /// </summary>
        private static decimal NumText(NumericUpDown Ctrl)
        {
            decimal v;
            // Text that parses and differs from Value rounded to the shown decimals is a fresh
            // entry and wins; otherwise Value is returned unrounded. Example: with DecimalPlaces
            // 2, Value 1.234 and text 1.23 give 1.234, while typing 5 over it gives 5. Text that
            // does not parse falls back to Value.
            return decimal.TryParse(Ctrl.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out v) && v != Math.Round(Ctrl.Value, Ctrl.DecimalPlaces) ? v : Ctrl.Value;
        }

        private static bool IsPrintableAscii(string Text)
        {
            // Allows space through tilde only; an empty string passes, since All is true when
            // there are no characters.
            return Text.All(c => c >= ' ' && c <= '~');
        }

        /// <summary>
        /// Lets through control keys, digits and the given characters.
        /// </summary>
        private static void AcceptOnly(KeyPressEventArgs e, string Chars)
        {
            // Setting Handled drops the key. Backspace and other control characters always pass,
            // so editing still works.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && Chars.IndexOf(e.KeyChar) < 0)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Cancels the validation, brings the control's tab to the front and focuses the control,
        /// then shows the message.
        /// </summary>
        private void Refuse(Control Ctrl, string Message, CancelEventArgs e)
        {
            e.Cancel = true;
            // Walks all ancestors. A control on no tab page just gets the message, and Focus is
            // called only when a tab had to be switched.
            for (Control p = Ctrl.Parent; p != null; p = p.Parent)
            {
                if (p is TabPage && this._ctrlTagCfgTabs.SelectedTab != p)
                {
                    this._ctrlTagCfgTabs.SelectedTab = (TabPage)p;
                    Ctrl.Focus();
                }
            }
            ShowMessage(Message);
        }

        /// <summary>
        /// Runs every validator the way leaving its control does; false at the first refusal.
        /// </summary>
        internal bool ValidateAll()
        {
            // One CancelEventArgs is shared: once a validator cancels, the wrapper skips every
            // later one, so only the first problem is reported. The order of the calls below
            // decides which control gets focus when several are wrong.
            CancelEventArgs e = new CancelEventArgs();
            Action<CancelEventHandler, Control> v = (h, c) => { if (!e.Cancel) h(c, e); };
            v(this.OnValidatingTagName, this._ctrlTagName);
            v(this.OnValidatingTagType, this._ctrlTagType);
            v(this.OnValidatingTagAddress, this._ctrlDataSourceAddr);
            v(this.OnValidatingUnits1, this._ctrlTagUnits1);
            v(this.OnValidatingUnits2, this._ctrlTagUnits2);
            v(this.OnValidatingLogPeriod, this._ctrlLogPeriod);
            v(this.OnValidatingRtuNumber, this._ctrlMBRtu);
            v(this.OnValidatingModbusRegister, this._ctrlMBRegister);
            // The three Modbus combos reuse the generic must-select check, which skips disabled
            // combos, so non-Modbus tags pass.
            v(this.OnValidatingTagType, this._ctrlMBRegisterType);
            v(this.OnValidatingTagType, this._ctrlMBValueType);
            v(this.OnValidatingTagType, this._ctrlMBValueByteOrder);
            // On the Alarms tab only the limit-order check and the exact-values check can refuse;
            // other alarm types pass.
            v(this.OnValidatingAlarmData, this._ctrlAlarmType);
            v(this.AlarmValue_OnValidating, this._ctrlAlarmValuesList);
            return !e.Cancel;
        }

        /// <summary>
        /// Parses the exact alarm values (separated by commas, spaces or lines); null when they
        /// break the rules shown beside the box, with the rule in Error.
        /// </summary>
        private List<int> ParseAlarmValues(out string Error)
        {
            Error = null;
            List<int> values = new List<int>();
            // The separators are broader than the keys AlarmValues_OnKeyPress allows, so pasted
            // semicolons, tabs or line breaks also split. Example: 5, -3 and 7 on separate lines
            // give [5, -3, 7]; an empty box gives an empty list, not null.
            foreach (string s in this._ctrlAlarmValuesList.Text.Split(new[] { ',', ';', ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int v;
                // Each value must fit a 16-bit signed integer. A number too large even for int
                // fails TryParse and gets the same error.
                if (!int.TryParse(s, out v) || v < short.MinValue || v > short.MaxValue)
                {
                    Error = "Enter integer values between -32 768 and 32 767.";
                    return null;
                }
                values.Add(v);
            }
            // The count is checked only after all values are parsed, so a bad number is reported
            // before too many values.
            if (values.Count > 20)
            {
                Error = "Up to 20 values are allowed.";
                return null;
            }
            return values;
        }

        /// <summary>
        /// Copies the controls into the edited tag.
        /// </summary>
        private void SaveControls()
        {
            // Assumes ValidateAll has passed. The Modbus parses below throw on text the validators
            // refuse, and ParseAlarmValues must not return null for an exact-value alarm.
            TagConfig t = this._TagCfg;
            t.Name = this._ctrlTagName.Text.Trim();
            t.Addr = this.SelectedAddr;
            // An expression address on a holding-register tag is stored as an EXPR tag; OnLoad
            // maps EXPR back to the register entry of the combo.
            t.Type = (byte)((this.SelectedTagType == TagType.WRTU_TAG_TYPE_REG && IsExpressionAddr(t.Addr)) ? TagType.WRTU_TAG_TYPE_EXPR : this.SelectedTagType);
            t.Units1 = this._ctrlTagUnits1.Text;
            // Non-digital types keep no second text, even one typed before the type was switched.
            t.Units2 = this.IsDigital ? this._ctrlTagUnits2.Text : "";
            t.IsLogEnabled = this._ctrlEnableLogging.Checked;
            // NumText also reads text not yet committed to Value; the cast to int drops any
            // fraction.
            t.LogPeriod = (int)NumText(this._ctrlLogPeriod);
            t.DisplayOnLcd = this._ctrlDisplayOnLcd.Checked;

            bool mb = this.SelectedTagType == TagType.WRTU_TAG_TYPE_MB;
            // Non-Modbus tags store zeros in every Modbus field.
            t.mbRtu = mb ? byte.Parse(this._ctrlMBRtu.Text) : (byte)0;
            t.mbRegister = mb ? int.Parse(this._ctrlMBRegister.Text) : 0;
            t.mbRegisterType = mb ? (byte)this._ctrlMBRegisterType.SelectedIndex : (byte)0;
            // A disabled value type (coil or discrete input) stores Int16, and a disabled byte
            // order stores NoSwap; otherwise the combo index itself is stored as the code.
            t.mbValueType = (mb && this._ctrlMBValueType.Enabled) ? (byte)this._ctrlMBValueType.SelectedIndex : ModbusTagType.Int16;
            t.mbValueByteOrder = (mb && this._ctrlMBValueByteOrder.Enabled) ? (byte)this._ctrlMBValueByteOrder.SelectedIndex : ByteOrder.NoSwap;

            // Max(0, -1) stores 0 when nothing is selected.
            t.EquationType = (byte)Math.Max(0, this._ctrlEquationType.SelectedIndex);
            t.a = (float)NumText(this._ctrlValueA);
            t.b = (float)NumText(this._ctrlValueB);

            t.ScalingInfo.IsEnabled = this._ctrlEnableScaling.Checked;
            // Casting from decimal drops any fraction typed in the counts fields.
            t.ScalingInfo.ZeroScaleCounts = (ushort)NumText(this._ctrlZeroScaleCounts);
            t.ScalingInfo.FullScaleCounts = (ushort)NumText(this._ctrlFullScaleCounts);
            t.ScalingInfo.ZeroScaleOutput = (float)NumText(this._ctrlZeroScaleOutput);
            t.ScalingInfo.FullScaleOutput = (float)NumText(this._ctrlFullScaleOutput);

            AlarmConfig a = t.AlarmCfg;
            a.Type = (byte)Math.Max(0, this._ctrlAlarmType.SelectedIndex);
            a.Timeout = (int)NumText(this._ctrlAlarmTimeout);
            a.Deadband = (float)NumText(this._ctrlDeadband);
            a.LowLow = (float)NumText(this._ctrlLowLow);
            a.Low = (float)NumText(this._ctrlLow);
            a.High = (float)NumText(this._ctrlHigh);
            a.HighHigh = (float)NumText(this._ctrlHighHigh);
            a.LowLowEnabled = (byte)(this._ctrlLowLowEnabled.Checked ? 1 : 0);
            a.LowEnabled = (byte)(this._ctrlLowEnabled.Checked ? 1 : 0);
            a.NormalEnabled = (byte)(this._ctrlNormalEnabled.Checked ? 1 : 0);
            a.HighEnabled = (byte)(this._ctrlHighEnabled.Checked ? 1 : 0);
            a.HighHighEnabled = (byte)(this._ctrlHighHighEnabled.Checked ? 1 : 0);
            string error;
            // Other alarm types store an empty list, so values typed while another type was
            // selected are dropped.
            a.AlarmValues = a.Type == (byte)AlarmTypes.WRTU_ALARM_TYPE_EXACTVALUE ? this.ParseAlarmValues(out error) : new List<int>();
            a.AlarmValueCount = a.AlarmValues.Count;

            t.IsVMapEnabled = this._ctrlEnableVMap.Checked;
            t.IsBitMapEnabled = this._ctrlEnableBitMap.Checked;
        }

        /// <summary>
        /// Enables the scaling inputs, and the Set buttons only for a tag the connected device has.
        /// </summary>
        private void UpdateScalingControls()
        {
            // The Set buttons also need IsOnline because they read the tag's live counts.
            bool on = this._ctrlEnableScaling.Checked;
            this._ctrlZeroScaleCounts.Enabled = on;
            this._ctrlFullScaleCounts.Enabled = on;
            this._ctrlZeroScaleOutput.Enabled = on;
            this._ctrlFullScaleOutput.Enabled = on;
            this._btnSetZeroScaleCounts.Enabled = on && this.IsOnline;
            this._btnSetFullScaleCounts.Enabled = on && this.IsOnline;
        }

        private bool IsOnline
        {
            // Add and Duplicate never read the device, and neither does a null or disconnected
            // Device.
            get { return this._Mode == OperationMode.Edit && this._Device != null && this._Device.Connected; }
        }

        /// <summary>
        /// Reads the tag's current counts from the device and shows them; -1 when the read failed.
        /// </summary>
        private int ReadCurrentCounts()
        {
            try
            {
                // The device is asked for the value by the tag's id; any exception from the read
                // lands in the catch.
                TagValueInfo v = this._Device.ReadTagValue(this._TagCfg.Id);
                // Clamped to 65535 so it fits the ushort counts fields. Example: a raw value of
                // 70000 gives 65535.
                int counts = (int)Math.Min(v.RawValueAsUInt, ushort.MaxValue);
                this._ctrlCurrentCounts.Text = counts.ToString();
                return counts;
            }
            catch (Exception ex)
            {
                this._ctrlCurrentCounts.Text = "";
                ShowMessage("Can't read the tag's value: " + ex.Message);
                // A real count is never -1, since counts are clamped to 0..65535, so callers test
                // for counts >= 0.
                return -1;
            }
        }

        /// <summary>
        /// Shows the panel of the chosen alarm type and lists its conditions.
        /// </summary>
        private void UpdateAlarmControls()
        {
            // Math.Max maps no selection to 0, which is read as the first AlarmTypes value.
            AlarmTypes type = (AlarmTypes)Math.Max(0, this._ctrlAlarmType.SelectedIndex);
            this._ctrlLimitAlarmPanel.Visible = type == AlarmTypes.WRTU_ALARM_TYPE_LIMIT;
            this._ctrlExactAlarmValuesPanel.Visible = type == AlarmTypes.WRTU_ALARM_TYPE_EXACTVALUE;
            // The bit-map alarm panel also depends on the Bit Map tab's checkbox, which is why
            // EnableBitMap_OnCheckedChanged calls this method too.
            this._ctrlBitMapAlarmPanel.Visible = type == AlarmTypes.WRTU_ALARM_TYPE_VALUECHANGE && this._ctrlEnableBitMap.Checked;
            this._ctrlAlarmTimeout.Enabled = type != AlarmTypes.WRTU_ALARM_TYPE_NONE;

            // Rebuilt in the same order the list box items are added below, so SelectedCondition
            // can index it directly.
            this._ListedConditions.Clear();
            if (type == AlarmTypes.WRTU_ALARM_TYPE_LIMIT)
            {
                this._ListedConditions.AddRange(new[] { AlarmCondition.WRTU_ALARM_LOLO, AlarmCondition.WRTU_ALARM_LO,
                    AlarmCondition.WRTU_ALARM_NORMAL, AlarmCondition.WRTU_ALARM_HI, AlarmCondition.WRTU_ALARM_HIHI });
            }
            else if (type == AlarmTypes.WRTU_ALARM_TYPE_VALUECHANGE)
            {
                this._ListedConditions.Add(AlarmCondition.WRTU_ALARM_VALUE_CHANGED);
            }
            else if (type == AlarmTypes.WRTU_ALARM_TYPE_EXACTVALUE)
            {
                this._ListedConditions.Add(AlarmCondition.WRTU_ALARM_EXACT_VALUE);
            }
            // The old index is kept while still valid. Example: High (index 3) was selected on a
            // limit alarm; switching to value change lists one item, so the selection becomes -1
            // and the condition buttons are disabled.
            int sel = this._ctrlAlarmConditionsList.SelectedIndex;
            this._ctrlAlarmConditionsList.Items.Clear();
            foreach (var ac in this._ListedConditions)
            {
                this._ctrlAlarmConditionsList.Items.Add(this.ConditionText(ac));
            }
            this._ctrlAlarmConditionsList.SelectedIndex = sel < this._ListedConditions.Count ? sel : -1;
            // Called directly so the buttons follow the selection even when the index did not
            // change.
            this.OnAlarmConditionSelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The condition's name, with (C) when contacts and (M) when a message are set.
        /// </summary>
        private string ConditionText(AlarmCondition Ac)
        {
            // Example: a condition with contacts and a pending message gets (CM) after its name;
            // one with neither shows just the name.
            string marks = (this._TagCfg.IsContactSet(Ac) ? "C" : "") + (this.IsMessageSet(Ac) ? "M" : "");
            return Utils.AlarmConditionToText(Ac) + (marks.Length > 0 ? " (" + marks + ")" : "");
        }

        private bool IsMessageSet(AlarmCondition Ac)
        {
            // A pending text from this dialog counts as well as a stored message, so the (M) mark
            // and the Clear button appear before ApplyItems runs.
            return this._TagCfg.IsMessageSet(Ac) || this._NewMessages.ContainsKey(Ac);
        }

        private AlarmCondition SelectedCondition
        {
            // An index of -1 gives WRTU_ALARM_NONE, which disables the condition buttons.
            get { int i = this._ctrlAlarmConditionsList.SelectedIndex; return i < 0 ? AlarmCondition.WRTU_ALARM_NONE : this._ListedConditions[i]; }
        }

        /// <summary>
        /// Sets the contacts alerted on the selected condition (none removes them).
        /// </summary>
        internal void SetContacts(List<int> ContactIds)
        {
            // Acts on the selected condition; the buttons that lead here are disabled while none
            // is selected.
            AlarmCondition ac = this.SelectedCondition;
            // A non-empty list is copied, so later changes to the caller's list do not reach the
            // tag; an empty one removes the condition's entry.
            if (ContactIds.Count > 0)
                this._TagCfg.AlarmCfg.Contacts[ac] = new List<int>(ContactIds);
            else
                this._TagCfg.AlarmCfg.Contacts.Remove(ac);
            // Rebuilding the list refreshes the (C) mark.
            this.UpdateAlarmControls();
        }

        /// <summary>
        /// Sets the message text of the selected condition; null clears the message.
        /// </summary>
        internal void SetMessage(string Text)
        {
            AlarmCondition ac = this.SelectedCondition;
            if (Text != null)
            {
                // The text stays pending here; ApplyItems later creates or rewrites the message.
                this._NewMessages[ac] = Text;
            }
            else
            {
                // Clearing drops both the pending text and the stored id. ApplyItems then deletes
                // the message, because its id is among _OrigMsgIds but no longer referenced.
                this._NewMessages.Remove(ac);
                this._TagCfg.AlarmCfg.Messages.Remove(ac);
            }
            this.UpdateAlarmControls();
        }

        /// <summary>
        /// Marks enabled alarm levels that do not rise from Low-Low to High-High.
        /// </summary>
        private bool MarkAlarmLevels()
        {
            // Normal is left out because it has no level. Disabled levels are skipped, so each
            // enabled level is compared with the nearest enabled level below it. Example: LowLow
            // 10 on, Low off and High 5 on mark High, since 5 <= 10. Equal levels also count as
            // wrong.
            var levels = new[] { this._ctrlLowLow, this._ctrlLow, this._ctrlHigh, this._ctrlHighHigh };
            var enabled = new[] { this._ctrlLowLowEnabled, this._ctrlLowEnabled, this._ctrlHighEnabled, this._ctrlHighHighEnabled };
            bool ok = true;
            NumericUpDown prev = null;
            for (int i = 0; i < levels.Length; i++)
            {
                bool bad = false;
                if (enabled[i].Checked)
                {
                    bad = prev != null && NumText(levels[i]) <= NumText(prev);
                    prev = levels[i];
                }
                // Every level is repainted on each call, so a corrected level loses its mark at
                // once.
                levels[i].BackColor = bad ? Config.BadStateBackColor : System.Drawing.SystemColors.Window;
                ok &= !bad;
            }
            return ok;
        }

        private int BitMapSize
        {
            get
            {
                // Modbus tags with a 32-bit integer value type have 32 bits to map; all others,
                // floats included, have 16.
                bool wide = this.SelectedTagType == TagType.WRTU_TAG_TYPE_MB && (this._ctrlMBValueType.SelectedIndex == ModbusTagType.Int32 || this._ctrlMBValueType.SelectedIndex == ModbusTagType.UInt32);
                return wide ? 32 : 16;
            }
        }

        /// <summary>
        /// Fills the bit-map list and the bit-map alarm list with one row per bit.
        /// </summary>
        private void FillBitMapLists()
        {
            // The previous _Loading is saved and restored because OnLoad calls this method while
            // it is already set. Setting Checked below must not reach
            // BitMapAlarmList_OnItemChecked.
            bool loading = this._Loading;
            this._Loading = true;
            this._ctrlBitMapList.Items.Clear();
            this._ctrlBitMapAlarmList.Items.Clear();
            // The bit-map list gets one row per bit, in bit order. The alarm list gets only bits
            // that have texts, each tagged with its position.
            for (int i = 0; i < this.BitMapSize; i++)
            {
                BitMapItem bm = this._BitMap.FirstOrDefault(o => o.Position == i);
                string v0 = bm != null ? bm.Value0 : "", v1 = bm != null ? bm.Value1 : "";
                this._ctrlBitMapList.Items.Add(new ListViewItem(new[] { i.ToString(), v0, v1 }));
                if (bm != null)
                {
                    var li = new ListViewItem(new[] { "", i.ToString(), v0, v1 }) { Tag = i };
                    // Example: bit 3 is checked when BitMapAlarms has the value 8 set.
                    li.Checked = (this._TagCfg.BitMapAlarms & (1 << i)) != 0;
                    this._ctrlBitMapAlarmList.Items.Add(li);
                }
            }
            this._Loading = loading;
        }

        private void FillValueMapList()
        {
            this._ctrlValueMapList.Items.Clear();
            // Sorted by value on every refill; edits in place do not re-sort until the next
            // refill.
            foreach (var it in this._VMap.OrderBy(o => o.Value))
            {
                this._ctrlValueMapList.Items.Add(new ListViewItem(new[] { it.Value.ToString(), it.Text }) { Tag = it });
            }
            // Refreshes the Delete button, since clearing the list removed the selection.
            this.OnSelectedIndexChanged_ValueMapList(this, EventArgs.Empty);
        }
        #endregion

        #region Form
        private void OnLoad(object sender, EventArgs e)
        {
            // Set first so that handlers raised while the controls are filled skip their work;
            // OnLoad runs the ones it needs itself further down.
            this._Loading = true;
            // The ranges are set before the values so that SetNum clamps to them.
            SetRange(0, 65535, this._ctrlLogPeriod, this._ctrlAlarmTimeout, this._ctrlZeroScaleCounts, this._ctrlFullScaleCounts);
            SetRange(-99999999, 99999999, this._ctrlValueA, this._ctrlValueB, this._ctrlZeroScaleOutput, this._ctrlFullScaleOutput,
                this._ctrlLowLow, this._ctrlLow, this._ctrlHigh, this._ctrlHighHigh);
            SetRange(0, 99999999, this._ctrlDeadband);

            TagConfig t = this._TagCfg;
            this._ctrlTagName.Text = t.Name;
            // The combo has no expression entry, so an EXPR tag is shown as a holding register;
            // SaveControls turns it back into EXPR when an expression address is kept.
            TagType type = (TagType)t.Type == TagType.WRTU_TAG_TYPE_EXPR ? TagType.WRTU_TAG_TYPE_REG : (TagType)t.Type;
            // A type missing from _TagTypes falls back to index 0.
            this._ctrlTagType.SelectedIndex = Math.Max(0, Array.IndexOf(_TagTypes, type));
            // Called directly so the address list is filled before the stored address is matched,
            // even when the index did not change.
            this.TagType_OnSelectedIndexChanged(this, EventArgs.Empty);
            // A stored address that is not in the list leaves the first address, picked by the
            // type handler, selected.
            foreach (TagAddrItem it in this._ctrlDataSourceAddr.Items)
            {
                if (it.Address == t.Addr)
                    this._ctrlDataSourceAddr.SelectedItem = it;
            }
            this._ctrlTagUnits1.Text = t.Units1;
            this._ctrlTagUnits2.Text = t.Units2;
            this._ctrlEnableLogging.Checked = t.IsLogEnabled;
            SetNum(this._ctrlLogPeriod, t.LogPeriod);
            // New tags start with Display on LCD checked.
            this._ctrlDisplayOnLcd.Checked = t.DisplayOnLcd || this._Mode == OperationMode.Add;

            bool mb = type == TagType.WRTU_TAG_TYPE_MB;
            this._ctrlMBRtu.Text = mb ? t.mbRtu.ToString() : "";
            this._ctrlMBRegister.Text = mb ? t.mbRegister.ToString() : "";
            // Stored codes beyond the last item are shown as the last item: holding register,
            // float and word swap.
            this._ctrlMBRegisterType.SelectedIndex = Math.Min((int)t.mbRegisterType, ModbusRegisterTypes.HoldingRegister);
            this._ctrlMBValueType.SelectedIndex = Math.Min((int)t.mbValueType, ModbusTagType.Float);
            this._ctrlMBValueByteOrder.SelectedIndex = Math.Min((int)t.mbValueByteOrder, ByteOrder.WordSwap);

            // Equation and alarm types are clamped to their last item the same way.
            this._ctrlEquationType.SelectedIndex = Math.Min((int)t.EquationType, (int)EquationType.WRTU_EQUATION_1);
            SetNum(this._ctrlValueA, t.a);
            SetNum(this._ctrlValueB, t.b);

            this._ctrlEnableScaling.Checked = t.ScalingInfo.IsEnabled;
            SetNum(this._ctrlZeroScaleCounts, t.ScalingInfo.ZeroScaleCounts);
            SetNum(this._ctrlFullScaleCounts, t.ScalingInfo.FullScaleCounts);
            SetNum(this._ctrlZeroScaleOutput, t.ScalingInfo.ZeroScaleOutput);
            SetNum(this._ctrlFullScaleOutput, t.ScalingInfo.FullScaleOutput);
            this.UpdateScalingControls();

            AlarmConfig a = t.AlarmCfg;
            this._ctrlAlarmType.SelectedIndex = Math.Min((int)a.Type, (int)AlarmTypes.WRTU_ALARM_TYPE_EXACTVALUE);
            SetNum(this._ctrlAlarmTimeout, a.Timeout);
            SetNum(this._ctrlDeadband, a.Deadband);
            SetNum(this._ctrlLowLow, a.LowLow);
            SetNum(this._ctrlLow, a.Low);
            SetNum(this._ctrlHigh, a.High);
            SetNum(this._ctrlHighHigh, a.HighHigh);
            this._ctrlLowLowEnabled.Checked = a.LowLowEnabled != 0;
            this._ctrlLowEnabled.Checked = a.LowEnabled != 0;
            this._ctrlNormalEnabled.Checked = a.NormalEnabled != 0;
            this._ctrlHighEnabled.Checked = a.HighEnabled != 0;
            this._ctrlHighHighEnabled.Checked = a.HighHighEnabled != 0;
            this._ctrlAlarmValuesList.Text = a.AlarmValuesList;
            this._ctrlEnableVMap.Checked = t.IsVMapEnabled;
            this._ctrlEnableBitMap.Checked = t.IsBitMapEnabled;

            // Controls whose value the designer already had raised no change: their handlers run here.
            this.EnableLogging_OnCheckedChanged(this, e);
            this.LowLowEnable_OnCheckedChanged(this, e);
            this.LowEnable_OnCheckedChanged(this, e);
            this.HighEnable_OnCheckedChanged(this, e);
            this.HighHighEnable_OnCheckedChanged(this, e);
            this.OnCheckedChanged_EnableVMap(this, e);
            this.EnableBitMap_OnCheckedChanged(this, e);
            // The lists are filled after the enable checkboxes are set, so the bit-map alarm rows
            // read the loaded BitMapAlarms.
            this.FillValueMapList();
            this.FillBitMapLists();
            // _Loading is cleared before the final UpdateAlarmControls, so later changes to the
            // alarm type made by the user are handled.
            this._Loading = false;
            this.UpdateAlarmControls();
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Nothing is kept open while the dialog is shown; the caller reads TagCfg after OK.
        }

        private void Accept_OnClick(object sender, EventArgs e)
        {
            // Stops at the first refusal; Refuse has already shown it, and the dialog stays open.
            if (!this.ValidateAll())
            {
                return;
            }
            // Setting DialogResult closes the modal dialog; the caller then reads TagCfg.
            this.SaveControls();
            this.DialogResult = DialogResult.OK;
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void TagCfgTabs_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Both tabs show bit rows, and the bit count can change with the Modbus value type, so
            // the lists are rebuilt on entering either tab. This is also how bit-map text edits
            // reach the alarm list.
            if (this._ctrlTagCfgTabs.SelectedTab == this._tabBitMap || this._ctrlTagCfgTabs.SelectedTab == this._tabAlarms)
            {
                this.FillBitMapLists();
                this.UpdateAlarmControls();
            }
            else if (this._ctrlTagCfgTabs.SelectedTab == this._tabCalibrateAndScaling && this.IsOnline)
            {
                // Entering the scaling tab shows the live counts when the device can be read.
                this.ReadCurrentCounts();
            }
        }
        #endregion

        #region General tab
        private void TagType_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            TagType type = this.SelectedTagType;
            // The address list follows the type, and the first address is selected, so a new type
            // never keeps an address of another type.
            this._ctrlDataSourceAddr.Items.Clear();
            this._ctrlDataSourceAddr.Items.AddRange(GetTagAddrItems(type).ToArray());
            this._ctrlDataSourceAddr.Enabled = this._ctrlDataSourceAddr.Items.Count > 0;
            if (this._ctrlDataSourceAddr.Items.Count > 0)
                this._ctrlDataSourceAddr.SelectedIndex = 0;
            // Called directly so the Expression button follows the new list even if the selected
            // index did not change.
            this.OnTagAddrSelectedIndexChanged(this, EventArgs.Empty);

            // Digital tags name their two states instead of units.
            bool digital = this.IsDigital;
            this._ctrlUnitsLabel1.Text = digital ? "0 State" : "Units";
            this._ctrlUnitsLabel2.Text = "1 State";
            this._ctrlUnitsLabel2.Visible = digital;
            this._ctrlTagUnits2.Visible = digital;

            // Disabling the Modbus fields also switches off their validators, which test Enabled.
            bool mb = type == TagType.WRTU_TAG_TYPE_MB;
            this._ctrlMBRtu.Enabled = mb;
            this._ctrlMBRegister.Enabled = mb;
            this._ctrlMBRegisterType.Enabled = mb;
            // Passes on to the register-type and value-type handlers, so the value-type and
            // byte-order combos follow the new enable state.
            this.OnMBRegisterTypeSelectedIndexChanged(this, EventArgs.Empty);
        }

        private void OnTagAddrSelectedIndexChanged(object sender, EventArgs e)
        {
            // The Expression button appears only for an expression address.
            this._btnExpr.Visible = IsExpressionAddr(this.SelectedAddr);
        }

        private void Expression_OnClick(object sender, EventArgs e)
        {
            int addr = this.SelectedAddr;
            // A pending edit for this address is reopened; otherwise the stored expression is
            // used, if there is one. Switching the address away and back keeps the pending edit.
            UserDefinedExpression src = (this._Expression != null && this._Expression.RegAddress == addr)
                ? this._Expression : this._DevCfg.GetUserExpressionByAddr(addr);
            UserDefinedExpression copy = new UserDefinedExpression { RegAddress = addr };
            // The array is cloned so the dialog edits a copy; a cancel leaves _Expression and the
            // configuration untouched.
            if (src != null)
                copy.Expression = (short[])src.Expression.Clone();
            using (FormTagExpression dlg = new FormTagExpression(this._DevCfg) { Expression = copy })
            {
                // Only OK keeps the copy, and it stays pending until ApplyItems.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    this._Expression = copy;
            }
        }

        private void EnableLogging_OnCheckedChanged(object sender, EventArgs e)
        {
            // The log period is validated only while logging is enabled.
            this._ctrlLogPeriod.Enabled = this._ctrlEnableLogging.Checked;
        }

        private void DisplayOnLcd_OnCheckedChanged(object sender, EventArgs e)
        {
            // Written straight to the working copy; SaveControls writes the same value again on
            // OK.
            this._TagCfg.DisplayOnLcd = this._ctrlDisplayOnLcd.Checked;
        }

        private void OnKeyPressTagName(object sender, KeyPressEventArgs e)
        {
            // Blocks any non-control key outside printable ASCII, so accented letters and other
            // scripts cannot be typed.
            e.Handled = !char.IsControl(e.KeyChar) && !IsPrintableAscii(e.KeyChar.ToString());
        }

        private void OnKeyPressUnits(object sender, KeyPressEventArgs e)
        {
            // Units follow the same character rule as names.
            this.OnKeyPressTagName(sender, e);
        }

        private void OnKeyPressLogPeriod(object sender, KeyPressEventArgs e)
        {
            // Digits and control keys only, with no sign or decimal separator; the RTU, register
            // and value-map value editors use the same rule.
            AcceptOnly(e, "");
        }

        private void OnKeyPressMBRtu(object sender, KeyPressEventArgs e)
        {
            AcceptOnly(e, "");
        }

        private void OnKeyPressMBRegister(object sender, KeyPressEventArgs e)
        {
            AcceptOnly(e, "");
        }

        private void OnKeyPress_FloatValue(object sender, KeyPressEventArgs e)
        {
            // Allows a minus and the current culture's decimal separator, matching how NumText
            // parses with CurrentCulture; the position of the minus is not checked here.
            AcceptOnly(e, "-" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }

        private void OnKeyPress_OnlyPositiveFloatValue(object sender, KeyPressEventArgs e)
        {
            // Same as above without the minus, for values that cannot be negative.
            AcceptOnly(e, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }

        private void OnValidatingTagName(object sender, CancelEventArgs e)
        {
            // Trimmed like SaveControls, so spaces alone count as empty. In Edit the tag's own id
            // is excluded so that keeping its name passes; Add and Duplicate pass -1, so any
            // existing name conflicts, including the original's for a copy.
            string name = this._ctrlTagName.Text.Trim();
            if (name.Length == 0)
                this.Refuse(this._ctrlTagName, "Enter the tag's name.", e);
            else if (!IsPrintableAscii(name))
                this.Refuse(this._ctrlTagName, "The tag's name may hold only Latin letters, digits and signs.", e);
            else if (!this._DevCfg.IsTagNameUnique(name, this._Mode == OperationMode.Edit ? this._TagCfg.Id : -1))
                this.Refuse(this._ctrlTagName, "A tag named \"" + name + "\" already exists.", e);
        }

        private void OnValidatingTagType(object sender, CancelEventArgs e)
        {
            // Shared by the tag type and the three Modbus combos; disabled combos are never
            // refused.
            ComboBox c = (ComboBox)sender;
            if (c.Enabled && c.SelectedIndex < 0)
                this.Refuse(c, "Select a value from the list.", e);
        }

        private void OnValidatingTagAddress(object sender, CancelEventArgs e)
        {
            // Types with no addresses disable the combo and pass.
            if (this._ctrlDataSourceAddr.Enabled && this._ctrlDataSourceAddr.SelectedIndex < 0)
                this.Refuse(this._ctrlDataSourceAddr, "Select the tag's address.", e);
        }

        private void OnValidatingUnits1(object sender, CancelEventArgs e)
        {
            if (!IsPrintableAscii(this._ctrlTagUnits1.Text))
                this.Refuse(this._ctrlTagUnits1, "The units may hold only Latin letters, digits and signs.", e);
        }

        private void OnValidatingUnits2(object sender, CancelEventArgs e)
        {
            // Checked only for digital types, where the field is visible and saved.
            if (this.IsDigital && !IsPrintableAscii(this._ctrlTagUnits2.Text))
                this.Refuse(this._ctrlTagUnits2, "The units may hold only Latin letters, digits and signs.", e);
        }

        private void OnValidatingLogPeriod(object sender, CancelEventArgs e)
        {
            // Read through NumText so that a period typed but not yet committed is checked.
            decimal v = NumText(this._ctrlLogPeriod);
            if (this._ctrlEnableLogging.Checked && (v < 1 || v > 65535))
                this.Refuse(this._ctrlLogPeriod, "The log period must be 1 to 65535 seconds.", e);
        }
        #endregion

        #region Modbus slave
        private void OnMBRegisterTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            // Coils and discrete inputs are single bits, so only registers have a value type.
            int rt = this._ctrlMBRegisterType.SelectedIndex;
            bool reg = this._ctrlMBRegisterType.Enabled && (rt == ModbusRegisterTypes.AnalogInput || rt == ModbusRegisterTypes.HoldingRegister);
            this._ctrlMBValueType.Enabled = reg;
            this.OnMBRegisterValueTypeSelectedIndexChanged(sender, e);
        }

        private void OnMBRegisterValueTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            // Byte order needs a value type to apply to; SaveControls stores NoSwap while it is
            // disabled.
            this._ctrlMBValueByteOrder.Enabled = this._ctrlMBValueType.Enabled && this._ctrlMBValueType.SelectedIndex >= 0;
        }

        private bool IsRtuNumberValid
        {
            // Valid from 1 to 247 inclusive; empty or non-numeric text is invalid.
            get { int v; return int.TryParse(this._ctrlMBRtu.Text, out v) && v >= 1 && v <= 247; }
        }

        private void OnTextChangedRtuNumber(object sender, EventArgs e)
        {
            // A disabled field is never marked, so switching away from a Modbus tag clears the
            // mark.
            this._ctrlMBRtu.BackColor = this.IsRtuNumberValid || !this._ctrlMBRtu.Enabled ? System.Drawing.SystemColors.Window : Config.BadStateBackColor;
        }

        /// <summary>
        /// The register's range picks the register type.
        /// </summary>
        private void OnTextChangedModbusRegister(object sender, EventArgs e)
        {
            int v;
            int rt = -1;
            // The ranges do not overlap, so at most one matches. Example: 30005 lies in
            // 30001..39999 and gives index 2; 10000 or 50000 match none and give -1, which leaves
            // the type as it was and marks the field.
            if (int.TryParse(this._ctrlMBRegister.Text, out v))
                rt = Array.FindLastIndex(_MBRegisterFirst, f => v >= f && v < f + 9999);
            if (rt >= 0)
                this._ctrlMBRegisterType.SelectedIndex = rt;
            this._ctrlMBRegister.BackColor = rt >= 0 || !this._ctrlMBRegister.Enabled ? System.Drawing.SystemColors.Window : Config.BadStateBackColor;
        }

        private void OnValidatingRtuNumber(object sender, CancelEventArgs e)
        {
            if (this._ctrlMBRtu.Enabled && !this.IsRtuNumberValid)
                this.Refuse(this._ctrlMBRtu, "The RTU number must be 1 to 247.", e);
        }

        private void OnValidatingModbusRegister(object sender, CancelEventArgs e)
        {
            int v;
            int rt = this._ctrlMBRegisterType.SelectedIndex;
            // Checks the register against the selected type's range of 9999 registers from its
            // first; with the fourth type selected, 40001 to 49999 pass. With no type selected, an
            // enabled field is always refused.
            if (this._ctrlMBRegister.Enabled && (rt < 0 || !int.TryParse(this._ctrlMBRegister.Text, out v) || v < _MBRegisterFirst[rt] || v >= _MBRegisterFirst[rt] + 9999))
                this.Refuse(this._ctrlMBRegister, "Enter a register in the range of its type: " + (rt < 0 ? "" : this._ctrlMBRegisterType.Text) + ".", e);
        }
        #endregion

        #region Values Map tab
        private void OnCheckedChanged_EnableVMap(object sender, EventArgs e)
        {
            // Disabling the map keeps its items: IsVMapEnabled records the switch, and ApplyItems
            // still writes the items.
            bool on = this._ctrlEnableVMap.Checked;
            this._ctrlValueMapList.Enabled = on;
            this._btnAddVMapitem.Enabled = on;
            this._btnDeleteAllVMapitem.Enabled = on;
            this.OnSelectedIndexChanged_ValueMapList(sender, e);
        }

        private void OnSelectedIndexChanged_ValueMapList(object sender, EventArgs e)
        {
            // Delete needs the map enabled and a selected row.
            this._btnDeleteVMapitem.Enabled = this._ctrlEnableVMap.Checked && this._ctrlValueMapList.SelectedItems.Count > 0;
        }

        private void OnClick_AddVMapItem(object sender, EventArgs e)
        {
            // Picks the smallest value not yet mapped. Example: with values 0, 1 and 3 present,
            // the new item gets 2.
            int value = 0;
            while (this._VMap.Any(o => o.Value == value))
            {
                value++;
            }
            // Id -1 until ApplyItems adds it.
            VMapItem it = new VMapItem { Id = -1, Value = value, Text = "" };
            this._VMap.Add(it);
            ListViewItem li = new ListViewItem(new[] { value.ToString(), "" }) { Tag = it };
            this._ctrlValueMapList.Items.Add(li);
            li.Selected = true;
            // Opens the text column for editing at once, since the value is already chosen.
            this._ctrlValueMapList.StartEditing(this._ctrlValueMapItem_TextEdit, li, 1);
        }

        private void OnClick_DeleteVMapItem(object sender, EventArgs e)
        {
            // Rows carry their VMapItem in Tag, so the item itself is removed from _VMap; the list
            // is then rebuilt.
            foreach (ListViewItem li in this._ctrlValueMapList.SelectedItems)
            {
                this._VMap.Remove((VMapItem)li.Tag);
            }
            this.FillValueMapList();
        }

        private void OnClick_DeleteAllVMapItem(object sender, EventArgs e)
        {
            // Only the local list is cleared; ApplyItems removes the stored items because none of
            // their ids remain.
            this._VMap.Clear();
            this.FillValueMapList();
        }

        private void OnKeyDown_ValueMapList(object sender, KeyEventArgs e)
        {
            // Delete follows the button's state; F2 edits the text of the first selected row.
            if (e.KeyCode == Keys.Delete && this._btnDeleteVMapitem.Enabled)
                this.OnClick_DeleteVMapItem(sender, e);
            else if (e.KeyCode == Keys.F2 && this._ctrlValueMapList.SelectedItems.Count > 0)
                this._ctrlValueMapList.StartEditing(this._ctrlValueMapItem_TextEdit, this._ctrlValueMapList.SelectedItems[0], 1);
        }

        private void OnSubItemClicked_ValueMapList(object sender, SubItemEventArgs e)
        {
            // Column 0 uses the numeric editor and any other column the text editor.
            this._ctrlValueMapList.StartEditing(e.SubItem == 0 ? this._ctrlValueMapItem_ValueEdit : this._ctrlValueMapItem_TextEdit, e.Item, e.SubItem);
        }

        private void OnKeyPress_ValueMapItem_ValueEdit(object sender, KeyPressEventArgs e)
        {
            // The value editor accepts digits only, so negatives cannot be typed; the range check
            // comes when editing ends.
            AcceptOnly(e, "");
        }

        /// <summary>
        /// A value is a 16-bit count and maps to one text only.
        /// </summary>
        private void OnSubItemEndEditing_ValueMapList(object sender, SubItemEndEditingEventArgs e)
        {
            // The row's Tag is the VMapItem being edited; a cancelled edit leaves it unchanged.
            VMapItem it = (VMapItem)e.Item.Tag;
            if (e.Cancel)
                return;
            if (e.SubItem == 1)
            {
                it.Text = e.DisplayText;
                return;
            }
            int v;
            // Example: 70000 or a negative number is refused, and so is a value another item
            // already uses.
            if (!int.TryParse(e.DisplayText, out v) || v < 0 || v > ushort.MaxValue)
            {
                e.Cancel = true;
                ShowMessage("Enter a value from 0 to 65535.");
            }
            else if (this._VMap.Any(o => o != it && o.Value == v))
            {
                e.Cancel = true;
                ShowMessage("The value " + v + " is already mapped.");
            }
            else
            {
                it.Value = v;
                // The shown text is normalised, so 007 becomes 7.
                e.DisplayText = v.ToString();
            }
        }
        #endregion

        #region Bit Map tab
        private void EnableBitMap_OnCheckedChanged(object sender, EventArgs e)
        {
            // The map's rows follow the checkbox, and the alarm panel depends on it too.
            this._ctrlBitMapList.Enabled = this._ctrlEnableBitMap.Checked;
            this.UpdateAlarmControls();
        }

        private void BitMapList_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Rows are edited in place; selecting one alone changes nothing.
        }

        private void BitMapList_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2 && this._ctrlBitMapList.SelectedItems.Count > 0)
                this._ctrlBitMapList.StartEditing(this._ctrlBitValue0Edit, this._ctrlBitMapList.SelectedItems[0], 1);
        }

        private void BitMapList_OnSubItemClicked(object sender, SubItemEventArgs e)
        {
            // Column 0 is the bit position and cannot be edited; column 1 edits the 0-state text
            // and column 2 the 1-state text.
            if (e.SubItem > 0)
                this._ctrlBitMapList.StartEditing(e.SubItem == 1 ? this._ctrlBitValue0Edit : this._ctrlBitValue1Edit, e.Item, e.SubItem);
        }

        /// <summary>
        /// A bit with a text for either state has an item; clearing both texts removes it.
        /// </summary>
        private void BitMapList_OnSubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
        {
            if (e.Cancel)
                return;
            // The row index is the bit position because FillBitMapLists adds rows from bit 0
            // upward.
            byte pos = (byte)e.Item.Index;
            BitMapItem it = this._BitMap.FirstOrDefault(o => o.Position == pos);
            if (it == null)
            {
                // Created on the first text entered for a bit, with Id -1 so that ApplyItems adds
                // it.
                it = new BitMapItem { Id = -1, Position = pos, Value0 = "", Value1 = "" };
                this._BitMap.Add(it);
            }
            if (e.SubItem == 1)
                it.Value0 = e.DisplayText;
            else
                it.Value1 = e.DisplayText;
            // A stored item removed here disappears from _BitMap, so ApplyItems deletes it from
            // the configuration. The alarm list picks up these changes on the next tab switch.
            if (it.Value0.Length == 0 && it.Value1.Length == 0)
                this._BitMap.Remove(it);
        }
        #endregion

        #region Calculations & Scaling tab
        private void OnCheckedChanged_ScalingEnabled(object sender, EventArgs e)
        {
            this.UpdateScalingControls();
        }

        private void OnClick_SetZeroScaleCounts(object sender, EventArgs e)
        {
            // Takes the device's live counts as the zero point, and SetNum clamps them to the
            // control's range; a failed read (-1) changes nothing.
            int counts = this.ReadCurrentCounts();
            if (counts >= 0)
                SetNum(this._ctrlZeroScaleCounts, counts);
        }

        private void OnClick_SetFullScaleCounts(object sender, EventArgs e)
        {
            int counts = this.ReadCurrentCounts();
            if (counts >= 0)
                SetNum(this._ctrlFullScaleCounts, counts);
        }
        #endregion

        #region Alarms tab
        private void AlarmType_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored during OnLoad, which calls UpdateAlarmControls itself once everything is
            // filled.
            if (!this._Loading)
                this.UpdateAlarmControls();
        }

        private void LowLowEnable_OnCheckedChanged(object sender, EventArgs e)
        {
            // Disabled levels are skipped by MarkAlarmLevels, so a toggle can clear or raise marks
            // on the other levels.
            this._ctrlLowLow.Enabled = this._ctrlLowLowEnabled.Checked;
            this.MarkAlarmLevels();
        }

        private void LowEnable_OnCheckedChanged(object sender, EventArgs e)
        {
            this._ctrlLow.Enabled = this._ctrlLowEnabled.Checked;
            this.MarkAlarmLevels();
        }

        private void NormalEnable_OnCheckedChanged(object sender, EventArgs e)
        {
            // Normal has no level of its own: it is raised when the value returns between Low and High.
            this.MarkAlarmLevels();
        }

        private void HighEnable_OnCheckedChanged(object sender, EventArgs e)
        {
            this._ctrlHigh.Enabled = this._ctrlHighEnabled.Checked;
            this.MarkAlarmLevels();
        }

        private void HighHighEnable_OnCheckedChanged(object sender, EventArgs e)
        {
            this._ctrlHighHigh.Enabled = this._ctrlHighHighEnabled.Checked;
            this.MarkAlarmLevels();
        }

        private void LowLow_OnValueChanged(object sender, EventArgs e)
        {
            this.MarkAlarmLevels();
        }

        private void Low_OnValueChanged(object sender, EventArgs e)
        {
            this.MarkAlarmLevels();
        }

        private void High_OnValueChanged(object sender, EventArgs e)
        {
            this.MarkAlarmLevels();
        }

        private void HighHigh_OnValueChanged(object sender, EventArgs e)
        {
            this.MarkAlarmLevels();
        }

        private void Deadband_OnValueChanged(object sender, EventArgs e)
        {
            // The deadband is not one of the compared levels; this only repaints the marks.
            this.MarkAlarmLevels();
        }

        private void OnValidatingAlarmData(object sender, CancelEventArgs e)
        {
            // Only limit alarms need ordered levels; MarkAlarmLevels also paints the bad fields
            // while checking.
            if (this._ctrlAlarmType.SelectedIndex == (int)AlarmTypes.WRTU_ALARM_TYPE_LIMIT && !this.MarkAlarmLevels())
                this.Refuse((Control)sender, "The enabled alarm levels must rise from Low-Low to High-High.", e);
        }

        private void AlarmValues_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows the minus, comma and space keys; ParseAlarmValues does the range and count
            // checks.
            AcceptOnly(e, "-, ");
        }

        private void AlarmValue_OnValidating(object sender, CancelEventArgs e)
        {
            string error;
            // error is set whenever ParseAlarmValues returns null, so Refuse always gets a
            // message.
            if (this._ctrlAlarmType.SelectedIndex == (int)AlarmTypes.WRTU_ALARM_TYPE_EXACTVALUE && this.ParseAlarmValues(out error) == null)
                this.Refuse(this._ctrlAlarmValuesList, error, e);
        }

        private void BitMapAlarmList_OnItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Rows filled from code set Checked under _Loading and must not rewrite the mask.
            if (this._Loading)
                return;
            // Tag holds the bit position set in FillBitMapLists. Example: checking bit 2 with
            // BitMapAlarms 1 gives 5, and unchecking it again gives 1.
            int bit = 1 << (int)e.Item.Tag;
            this._TagCfg.BitMapAlarms = e.Item.Checked ? (this._TagCfg.BitMapAlarms | bit) : (this._TagCfg.BitMapAlarms & ~bit);
        }

        private void OnAlarmConditionSelectedIndexChanged(object sender, EventArgs e)
        {
            AlarmCondition ac = this.SelectedCondition;
            // Contacts and message need a selected condition; Clear also needs a message to clear.
            this._btnSetContacts.Enabled = ac != AlarmCondition.WRTU_ALARM_NONE;
            this._btnSetMessage.Enabled = ac != AlarmCondition.WRTU_ALARM_NONE;
            this._btnClearMessage.Enabled = ac != AlarmCondition.WRTU_ALARM_NONE && this.IsMessageSet(ac);
        }

        private void OnAlarmContactsClick(object sender, EventArgs e)
        {
            List<int> ids;
            // ids stays null when the condition has no contacts, and is passed on as null.
            this._TagCfg.AlarmCfg.Contacts.TryGetValue(this.SelectedCondition, out ids);
            using (FormAlarmCondition dlg = new FormAlarmCondition(this._DevCfg.Contacts, ids))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    this.SetContacts(dlg.ContactIds);
            }
        }

        private void OnAlarmMessageClick(object sender, EventArgs e)
        {
            AlarmCondition ac = this.SelectedCondition;
            string text;
            int msgId;
            // A pending text wins over the stored message; with neither, text is null and the
            // dialog opens empty.
            if (!this._NewMessages.TryGetValue(ac, out text) && this._TagCfg.AlarmCfg.Messages.TryGetValue(ac, out msgId))
            {
                MessageInfo mi = this._DevCfg.GetMessageByMsgId(msgId);
                // A stored id with no message behind it gives an empty text.
                text = mi != null ? mi.Text : "";
            }
            using (FormAlarmCondition dlg = new FormAlarmCondition(text ?? ""))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    this.SetMessage(dlg.MessageText);
            }
        }

        private void OnAlarmClearMessageClick(object sender, EventArgs e)
        {
            // Passing null clears the condition's message, both pending and stored.
            this.SetMessage(null);
        }
        #endregion
    }
}
