/*
 * Drives the tag editor and the expression editor by setting their private controls and invoking
 * their handlers through reflection. Each test gets a fresh DeviceConfiguration and opens a form
 * on it. It presses OK through the handler, then stores TagCfg with AddTag or UpdateTag and only
 * afterwards calls ApplyItems, because the side items are written against the stored tag. Every
 * message the form shows lands in _Shown, so refusals are checked by their exact text and order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalroRa.WinMLib.Controls;
using GalroRa.WRTUDevice;
using GalroRa.WRTUDevice.Configuration;
using WRTUClient;
using WRTUClient.Forms;
using Xunit;

namespace WRTU.Tests
{
	/// <summary>
	/// The tag editor (FormTagInfo) and the expression editor, shown under Xvfb and driven
	/// through their own handlers.
	/// </summary>
	public class TagEditorTests : IDisposable
	{
		/// <summary>
		/// These flags reach private instance members by name; renaming a control or handler in a
		/// form breaks the lookups in Ctl and Call.
		/// </summary>
		internal const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;
		private readonly List<string> _Shown = new List<string>();
		private readonly DeviceConfiguration _Cfg = new DeviceConfiguration();
		private readonly List<Form> _Forms = new List<Form>();

		public TagEditorTests()
		{
			// ShowMessage is static, so each new test instance points it at its own _Shown list.
			FormTagInfo.ShowMessage = m => _Shown.Add(m);
		}

		public void Dispose()
		{
			// Forms opened through Open are shown without a dialog loop and kept only in _Forms,
			// so they are disposed here after each test.
			_Forms.ForEach(f => f.Dispose());
		}

		/// <summary>
		/// Ctl reads a private field cast to T; Call invokes a private method, which the tests use
		/// to fire click and edit handlers with the form as sender.
		/// </summary>
		internal static T Ctl<T>(object Form, string Name)
		{
			return (T)Form.GetType().GetField(Name, Flags).GetValue(Form);
		}

		internal static object Call(object Form, string Name, params object[] Args)
		{
			return Form.GetType().GetMethod(Name, Flags).Invoke(Form, Args);
		}

		private FormTagInfo Open(FormTagInfo Form)
		{
			_Forms.Add(Form);
			Form.Show();
			return Form;
		}

		private TagConfig AddTag(string Name, TagType Type, int Addr)
		{
			var t = new TagConfig { Name = Name, Type = (byte)Type, Addr = Addr, LogPeriod = 60 };
			_Cfg.AddTag(t);
			return t;
		}

		/// <summary>
		/// Runs the OK handler directly. DialogResult becomes OK only when validation passed, so
		/// the return value says whether the edit was accepted.
		/// </summary>
		private static bool Accept(FormTagInfo Form)
		{
			Call(Form, "Accept_OnClick", Form, EventArgs.Empty);
			return Form.DialogResult == DialogResult.OK;
		}

		/// <summary>
		/// Rows of the condition list follow _ListedConditions, so the index of Ac there is its
		/// row.
		/// </summary>
		private static void SelectCondition(FormTagInfo Form, AlarmCondition Ac)
		{
			var list = Ctl<ListBox>(Form, "_ctrlAlarmConditionsList");
			list.SelectedIndex = Ctl<List<AlarmCondition>>(Form, "_ListedConditions").IndexOf(Ac);
		}

		[Fact]
		public void AddsAnalogTagWithAlarmValueMapAndBitMap()
		{
			var contact = new ContactInfo { FirstName = "Ann", LastName = "Lee" };
			_Cfg.AddContact(contact);
			var f = Open(new FormTagInfo(_Cfg, null));
			Ctl<TextBox>(f, "_ctrlTagName").Text = "Level";
			// Type index 4 and address index 1 come out as an analog input at WRTU_MB_AIN2, as
			// checked after OK.
			Ctl<ComboBox>(f, "_ctrlTagType").SelectedIndex = 4;
			Ctl<ComboBox>(f, "_ctrlDataSourceAddr").SelectedIndex = 1;
			Ctl<NumericUpDown>(f, "_ctrlLogPeriod").Value = 30;
			Ctl<ComboBox>(f, "_ctrlAlarmType").SelectedIndex = 1;
			Ctl<CheckBox>(f, "_ctrlLowEnabled").Checked = true;
			Ctl<NumericUpDown>(f, "_ctrlLow").Value = 1.5m;
			SelectCondition(f, AlarmCondition.WRTU_ALARM_LO);
			f.SetContacts(new List<int> { contact.Id });
			f.SetMessage("Low level");
			Ctl<CheckBox>(f, "_ctrlEnableVMap").Checked = true;
			// Adding a value-map row opens an edit, and EndEditing(true) commits the typed text,
			// giving value 0 mapped to "Empty".
			Call(f, "OnClick_AddVMapItem", f, EventArgs.Empty);
			Ctl<TextBox>(f, "_ctrlValueMapItem_TextEdit").Text = "Empty";
			Ctl<ListViewEx>(f, "_ctrlValueMapList").EndEditing(true);
			var bits = Ctl<ListViewEx>(f, "_ctrlBitMapList");
			// Ending an edit of row 3, column 2 yields bit position 3 with Value1 "Pump on" and an
			// empty Value0.
			Call(f, "BitMapList_OnSubItemEndEditing", bits, new SubItemEndEditingEventArgs(bits.Items[3], 2, "Pump on", false));

			Assert.True(Accept(f));
			// Only after AddTag stores TagCfg does ApplyItems write the value-map and bit-map
			// items, which carry that stored tag's Id.
			_Cfg.AddTag(f.TagCfg);
			f.ApplyItems();

			TagConfig t = _Cfg.Tags.Single();
			Assert.Equal(new object[] { "Level", (byte)TagType.WRTU_TAG_TYPE_AI, ModbusMap.WRTU_MB_AIN2, 30, 1.5f, (byte)1 },
				new object[] { t.Name, t.Type, t.Addr, t.LogPeriod, t.AlarmCfg.Low, t.AlarmCfg.LowEnabled });
			Assert.Equal(new[] { contact.Id }, t.AlarmCfg.Contacts[AlarmCondition.WRTU_ALARM_LO]);
			Assert.Equal("Low level", _Cfg.GetMessageByMsgId(t.AlarmCfg.Messages[AlarmCondition.WRTU_ALARM_LO]).Text);
			VMapItem vm = _Cfg.VMapItems.Single();
			Assert.Equal(new object[] { t.Id, 0, "Empty" }, new object[] { vm.TagId, vm.Value, vm.Text });
			BitMapItem bm = _Cfg.BitMapItems.Single();
			Assert.Equal(new object[] { t.Id, (byte)3, "", "Pump on" }, new object[] { bm.TagId, bm.Position, bm.Value0, bm.Value1 });
			Assert.Empty(_Shown);
		}

		[Fact]
		public void EditsTagAndItsItemsOnlyOnOk()
		{
			TagConfig t = AddTag("Flow", TagType.WRTU_TAG_TYPE_AI, ModbusMap.WRTU_MB_AIN1);
			t.AlarmCfg.Type = (byte)AlarmTypes.WRTU_ALARM_TYPE_LIMIT;
			var msg = new MessageInfo { Text = "High flow" };
			_Cfg.AddMessage(msg);
			t.AlarmCfg.Messages[AlarmCondition.WRTU_ALARM_HI] = msg.Id;
			_Cfg.AddVMapItem(new VMapItem { TagId = t.Id, Value = 1, Text = "On" });

			var f = Open(new FormTagInfo(_Cfg, null, t));
			Assert.Equal("Flow", Ctl<TextBox>(f, "_ctrlTagName").Text);
			Assert.Equal("Analog Input [AI]", Ctl<ComboBox>(f, "_ctrlTagType").Text);
			Assert.Equal(ModbusMap.WRTU_MB_AIN1, ((TagAddrItem)Ctl<ComboBox>(f, "_ctrlDataSourceAddr").SelectedItem).Address);
			Ctl<TextBox>(f, "_ctrlTagName").Text = "Flow 2";
			SelectCondition(f, AlarmCondition.WRTU_ALARM_HI);
			Call(f, "OnAlarmClearMessageClick", f, EventArgs.Empty);
			Call(f, "OnClick_DeleteAllVMapItem", f, EventArgs.Empty);
			// The form edits its own TagCfg, so the original tag keeps its name until OK.
			Assert.Equal("Flow", t.Name);

			Assert.True(Accept(f));
			_Cfg.UpdateTag(f.TagCfg);
			// After UpdateTag, ApplyItems removes the cleared High message and the deleted
			// value-map item from the configuration.
			f.ApplyItems();

			Assert.Equal("Flow 2", _Cfg.Tags.Single().Name);
			Assert.Empty(_Cfg.Messages);
			Assert.Empty(_Cfg.VMapItems);
		}

		/// <summary>
		/// OK from another tab keeps a digital tag's "1 State" text and the decimals its boxes hide.
		/// </summary>
		[Fact]
		public void OkKeepsWhatTheBoxesDoNotShow()
		{
			TagConfig t = AddTag("Door", TagType.WRTU_TAG_TYPE_DI, ModbusMap.WRTU_MB_DIN1);
			t.Units2 = "Open";
			t.a = 1.23456f;
			var f = Open(new FormTagInfo(_Cfg, null, t));
			var tabs = Ctl<TabControl>(f, "_ctrlTagCfgTabs");
			tabs.SelectedIndex = tabs.TabCount - 1;
			Assert.True(Accept(f));
			Assert.Equal("Open", f.TagCfg.Units2);
			Assert.Equal(1.23456f, f.TagCfg.a);
		}

		[Fact]
		public void ValidatorsRefuseWithAMessage()
		{
			AddTag("Flow", TagType.WRTU_TAG_TYPE_AI, ModbusMap.WRTU_MB_AIN1);
			var f = Open(new FormTagInfo(_Cfg, null));
			var name = Ctl<TextBox>(f, "_ctrlTagName");
			Func<bool> valid = () => f.ValidateAll();

			// A blank name and a duplicate name each fail with their own message, recorded in that
			// order.
			name.Text = " ";
			Assert.False(valid());
			name.Text = "Flow";
			Assert.False(valid());
			Assert.Equal(new[] { "Enter the tag's name.", "A tag named \"Flow\" already exists." }, _Shown);
			name.Text = "Pump";
			Ctl<NumericUpDown>(f, "_ctrlLogPeriod").Value = 60;
			Assert.True(valid());

			// A log period of 0 fails only while logging is enabled.
			Ctl<NumericUpDown>(f, "_ctrlLogPeriod").Value = 0;
			Assert.False(valid());
			Ctl<CheckBox>(f, "_ctrlEnableLogging").Checked = false;
			Assert.True(valid());

			// Type index 8 is the Modbus tag, as the stored Type shows. Typing register 30005 sets
			// the register type box to index 2 by itself.
			Ctl<ComboBox>(f, "_ctrlTagType").SelectedIndex = 8;
			var rtu = Ctl<TextBox>(f, "_ctrlMBRtu");
			var reg = Ctl<TextBox>(f, "_ctrlMBRegister");
			reg.Text = "30005";
			Assert.Equal(2, Ctl<ComboBox>(f, "_ctrlMBRegisterType").SelectedIndex);
			// RTU 248 is refused and 247 is accepted.
			rtu.Text = "248";
			Assert.False(valid());
			rtu.Text = "247";
			Ctl<ComboBox>(f, "_ctrlMBValueType").SelectedIndex = 4;
			Ctl<ComboBox>(f, "_ctrlMBValueByteOrder").SelectedIndex = 3;
			Assert.True(valid());
			// 20000 is refused with a range message, while 30005 and 40010 pass.
			reg.Text = "20000";
			Assert.False(valid());
			Assert.StartsWith("Enter a register in the range", _Shown.Last());

			reg.Text = "40010";
			Assert.True(Accept(f));
			// Stored after OK: unit 247, register 40010 with register type 3 derived from it, and
			// value type 4 and byte order 3, equal to the chosen indexes.
			Assert.Equal(new object[] { (byte)TagType.WRTU_TAG_TYPE_MB, (byte)247, 40010, (byte)3, (byte)4, (byte)3 },
				new object[] { f.TagCfg.Type, f.TagCfg.mbRtu, f.TagCfg.mbRegister, f.TagCfg.mbRegisterType, f.TagCfg.mbValueType, f.TagCfg.mbValueByteOrder });
		}

		[Fact]
		public void AlarmLevelsMustRiseAndExactValuesFollowTheirRules()
		{
			var f = Open(new FormTagInfo(_Cfg, null));
			Ctl<TextBox>(f, "_ctrlTagName").Text = "Level";
			Ctl<NumericUpDown>(f, "_ctrlLogPeriod").Value = 60;
			Ctl<ComboBox>(f, "_ctrlAlarmType").SelectedIndex = 1;
			Ctl<CheckBox>(f, "_ctrlLowEnabled").Checked = true;
			Ctl<CheckBox>(f, "_ctrlHighEnabled").Checked = true;
			// Low and High both enabled at 5 fail, so an enabled higher level must lie strictly
			// above a lower one. With Low disabled, the same High passes.
			Ctl<NumericUpDown>(f, "_ctrlLow").Value = 5;
			Ctl<NumericUpDown>(f, "_ctrlHigh").Value = 5;
			Assert.False(f.ValidateAll());
			Ctl<CheckBox>(f, "_ctrlLowEnabled").Checked = false;
			Assert.True(f.ValidateAll());

			// Alarm type index 3 takes a list of exact values. A non-number and a list of 21
			// values are both refused.
			Ctl<ComboBox>(f, "_ctrlAlarmType").SelectedIndex = 3;
			var values = Ctl<TextBox>(f, "_ctrlAlarmValuesList");
			foreach (string bad in new[] { "1, x", string.Join(",", Enumerable.Range(1, 21)) })
			{
				values.Text = bad;
				Assert.False(f.ValidateAll());
			}
			// Commas and line breaks both separate values, and both ends of the signed 16-bit
			// range are accepted. AlarmValueCount is stored with the values.
			values.Text = "-32768, 7\r\n32767";
			Assert.True(Accept(f));
			Assert.Equal(new[] { -32768, 7, 32767 }, f.TagCfg.AlarmCfg.AlarmValues);
			Assert.Equal(3, f.TagCfg.AlarmCfg.AlarmValueCount);
		}

		[Fact]
		public void AddressListFollowsTheTagType()
		{
			// The address list depends only on the tag type: four digital inputs, none for Modbus
			// tags, and holding registers from 40001 to at least 45199 with no 3xxxx addresses.
			Assert.Equal(new[] { 10001, 10002, 10003, 10004 }, FormTagInfo.GetTagAddrItems(TagType.WRTU_TAG_TYPE_DI).Select(o => o.Address));
			Assert.Empty(FormTagInfo.GetTagAddrItems(TagType.WRTU_TAG_TYPE_MB));
			var hr = FormTagInfo.GetTagAddrItems(TagType.WRTU_TAG_TYPE_REG).Select(o => o.Address).ToList();
			Assert.Contains(40001, hr);
			Assert.Contains(45199, hr);
			Assert.DoesNotContain(30001, hr);

			// An expression tag at 45003 shows as a Holding Register with the expression button
			// visible. Choosing address index 0 (40001) hides the button, and OK saves a plain REG
			// tag.
			TagConfig t = AddTag("Sum", TagType.WRTU_TAG_TYPE_EXPR, 45003);
			var f = Open(new FormTagInfo(_Cfg, null, t));
			Assert.Equal("Holding Register [HR]", Ctl<ComboBox>(f, "_ctrlTagType").Text);
			Assert.Equal(45003, ((TagAddrItem)Ctl<ComboBox>(f, "_ctrlDataSourceAddr").SelectedItem).Address);
			Assert.True(Ctl<Button>(f, "_btnExpr").Visible);
			Ctl<ComboBox>(f, "_ctrlDataSourceAddr").SelectedIndex = 0;
			Assert.False(Ctl<Button>(f, "_btnExpr").Visible);
			Assert.True(Accept(f));
			Assert.Equal(new object[] { (byte)TagType.WRTU_TAG_TYPE_REG, 40001 }, new object[] { f.TagCfg.Type, f.TagCfg.Addr });
		}

		[Fact]
		public void ConditionsShowContactsAndMessagesAndCopiesOwnTheirMessages()
		{
			TagConfig t = AddTag("Level", TagType.WRTU_TAG_TYPE_AI, ModbusMap.WRTU_MB_AIN1);
			t.AlarmCfg.Type = (byte)AlarmTypes.WRTU_ALARM_TYPE_LIMIT;
			var msg = new MessageInfo { Text = "Too low" };
			_Cfg.AddMessage(msg);
			t.AlarmCfg.Messages[AlarmCondition.WRTU_ALARM_LOLO] = msg.Id;
			t.AlarmCfg.Contacts[AlarmCondition.WRTU_ALARM_LOLO] = new List<int> { 1 };

			// The true argument makes the form produce a copy of t: after OK the new tag gets its
			// own messages and t keeps its own.
			var f = Open(new FormTagInfo(_Cfg, null, t, true));
			var list = Ctl<ListBox>(f, "_ctrlAlarmConditionsList");
			// The suffix shows what a condition carries: C for contacts, M for a message. Clearing
			// LOLO's contacts turns "(CM)" into "(M)".
			Assert.Equal(new[] { "Low Low (CM)", "Low", "Normal", "High", "High High" }, list.Items.Cast<string>());
			SelectCondition(f, AlarmCondition.WRTU_ALARM_HIHI);
			f.SetMessage("Too high");
			SelectCondition(f, AlarmCondition.WRTU_ALARM_LOLO);
			f.SetContacts(new List<int>());
			Assert.Equal(new[] { "Low Low (M)", "Low", "Normal", "High", "High High (M)" }, list.Items.Cast<string>());
			// Changes go to the form's TagCfg, so t's contact list is untouched.
			Assert.Equal(new List<int> { 1 }, t.AlarmCfg.Contacts[AlarmCondition.WRTU_ALARM_LOLO]);

			Ctl<TextBox>(f, "_ctrlTagName").Text = "Level copy";
			Assert.True(Accept(f));
			_Cfg.AddTag(f.TagCfg);
			f.ApplyItems();
			// ApplyItems gives the copy a new message with the same text instead of sharing t's.
			// With that copy and the new "Too high", the configuration holds three messages.
			int copyMsg = f.TagCfg.AlarmCfg.Messages[AlarmCondition.WRTU_ALARM_LOLO];
			Assert.NotEqual(msg.Id, copyMsg);
			Assert.Equal("Too low", _Cfg.GetMessageByMsgId(copyMsg).Text);
			Assert.Equal(msg.Id, t.AlarmCfg.Messages[AlarmCondition.WRTU_ALARM_LOLO]);
			Assert.Equal(3, _Cfg.Messages.Count);

			var contacts = Enumerable.Range(0, 6).Select(i => new ContactInfo { Id = i + 10, FirstName = "C" + i }).ToList();
			// Starting from contact 10 and checking the other five, only 10 to 13 come back, so
			// the dialog keeps the first four checked contacts.
			using (var dlg = new FormAlarmCondition(contacts, new List<int> { 10 }))
			{
				var box = (CheckedListBox)dlg.Controls[0];
				for (int i = 1; i < 6; i++)
					box.SetItemChecked(i, true);
				Assert.Equal(new List<int> { 10, 11, 12, 13 }, dlg.ContactIds);
			}
		}

		[Fact]
		public void ValueMapValuesAreUniqueNumbers()
		{
			var f = Open(new FormTagInfo(_Cfg, null));
			// Each added row takes the next value, first 0 and then 1.
			Ctl<CheckBox>(f, "_ctrlEnableVMap").Checked = true;
			var list = Ctl<ListViewEx>(f, "_ctrlValueMapList");
			Call(f, "OnClick_AddVMapItem", f, EventArgs.Empty);
			list.EndEditing(true);
			Call(f, "OnClick_AddVMapItem", f, EventArgs.Empty);
			list.EndEditing(true);
			Assert.Equal(new[] { "0", "1" }, list.Items.Cast<ListViewItem>().Select(o => o.Text));

			// A value already in another row, a non-number and 70000 (beyond 16 bits) all cancel
			// the edit. Only the duplicate's message is checked.
			foreach (string v in new[] { "0", "x", "70000" })
			{
				var e = new SubItemEndEditingEventArgs(list.Items[1], 0, v, false);
				Call(f, "OnSubItemEndEditing_ValueMapList", list, e);
				Assert.True(e.Cancel);
			}
			Assert.Equal("The value 0 is already mapped.", _Shown[0]);
			var ok = new SubItemEndEditingEventArgs(list.Items[1], 0, "7", false);
			Call(f, "OnSubItemEndEditing_ValueMapList", list, ok);
			Assert.False(ok.Cancel);
			Assert.Equal(new[] { 0, 7 }, Ctl<List<VMapItem>>(f, "_VMap").Select(o => o.Value));
		}

		[Fact]
		public void ExpressionEditorTakesAFullExpression()
		{
			TagConfig a = AddTag("A", TagType.WRTU_TAG_TYPE_AI, ModbusMap.WRTU_MB_AIN1);
			var expr = new UserDefinedExpression { RegAddress = 45000 };
			// Nineteen entries alternating tag id and 3 end with a tag, which the editor takes as
			// full. The MUL and DIV clicks add nothing, the index stays 19 and MUL is disabled.
			for (int i = 0; i < 19; i++)
				expr.Expression[i] = (short)(i % 2 == 0 ? a.Id : 3);
			using (var f = new FormTagExpression(_Cfg) { Expression = expr })
			{
				f.Show();
				Call(f, "AddMUL_OnClick", f, EventArgs.Empty);
				Call(f, "AddDIV_OnClick", f, EventArgs.Empty);
				Assert.Equal(19, Ctl<int>(f, "_Index"));
				Assert.Equal((short)a.Id, expr.Expression[18]);
				Assert.False(Ctl<Button>(f, "_btnMUL").Enabled);
			}

			// An invalid expression starts again from empty; MUL and DIV follow only a tag.
			expr.Expression[18] = 3;
			using (var f = new FormTagExpression(_Cfg) { Expression = expr })
			{
				f.Show();
				Assert.False(Ctl<Button>(f, "_btnDIV").Enabled);
				Ctl<ListBox>(f, "_ctrlTagList").SelectedIndex = 0;
				Call(f, "AddTag_OnClick", f, EventArgs.Empty);
				Assert.True(Ctl<Button>(f, "_btnDIV").Enabled);
				Call(f, "AddDIV_OnClick", f, EventArgs.Empty);
				Assert.False(Ctl<Button>(f, "_btnMUL").Enabled);
				// The restarted expression reads the tag id, the DIV click stored as 4, and 0
				// after it.
				Assert.Equal(new short[] { (short)a.Id, 4, 0 }, expr.Expression.Take(3));
			}
		}
	}
}
