/*
 * Checks the export of logged records to CSV and Excel. The tests cover the full path from the
 * main window through download and export, which columns and record kinds are written, CSV
 * quoting, the sheet layout and colours read back through OfficeOpenXml, the export dialog's
 * handling of the file name, and ExportDataInfo validation. Info builds settings for a new
 * temporary file holding exactly the given columns. Records gives one data, one alarm and one
 * event record, with the data and alarm records on tag 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalroRa.WRTUDevice;
using OfficeOpenXml;
using WRTUClient;
using WRTUClient.Forms;
using WRTUClient.Helpers;
using WRTUDeviceStub;
using Xunit;

namespace WRTU.Tests
{
	public class ExportTests
	{
		private static string TempFile(string Extension)
		{
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Extension);
		}

		private static TagConfig LevelTag()
		{
			return new TagConfig() { Name = "Level, tank 1", Type = 0, Addr = 30001, LogPeriod = 60, Units1 = "m" };
		}

		private static ExportDataInfo Info(ExportFileFormat Format, params ExportFileColumns[] Columns)
		{
			var info = new ExportDataInfo() { FileFormat = Format, FilePath = TempFile(Format == ExportFileFormat.CSV ? ".csv" : ".xlsx") };
			// Clearing the columns first leaves only those passed.
			info.Columns.Clear();
			info.Columns.AddRange(Columns);
			return info;
		}

		/// <summary>
		/// A data, an alarm and an event record of tag 1, as the device logs them.
		/// </summary>
		private static List<LogRecord> Records()
		{
			var time = new DateTime(2024, 3, 5, 14, 0, 0, DateTimeKind.Utc);
			return new List<LogRecord>()
			{
				new LogRecord() { RecordId = 1, Time = time, Type = RecordTypes.Data, TagId = 1, RawValue = 1200, CalcValue = 2.5f },
				new LogRecord() { RecordId = 2, Time = time, Type = RecordTypes.Alarm, TagId = 1, RawValue = 9000, CalcValue = 8.25f, Alarm = AlarmCondition.WRTU_ALARM_HI },
				new LogRecord() { RecordId = 3, Time = time, Type = RecordTypes.Event, EventType = EventType.Information, EventId = Events.WRTU_EVENT_ADD_TAG, EventData = 1 }
			};
		}

		[Fact]
		public void MainWindowDownloadsLoggedDataAndExportsIt()
		{
			FormMain.ConnectionsFilePath = TempFile(".xml");
			var stub = new DeviceStub(1, 0, 0) { HistoryMinutes = 10 };
			stub.Start();
			var cfg = new DeviceConfiguration();
			TagConfig tag = LevelTag();
			tag.AlarmCfg.Type = (byte)AlarmTypes.WRTU_ALARM_TYPE_LIMIT;
			// The HI alarm is enabled with a High limit far below any reading. The download then
			// holds exactly one alarm record for the tag, as asserted below.
			tag.AlarmCfg.High = -100000;
			tag.AlarmCfg.HighEnabled = 1;
			cfg.AddTag(tag);
			string file = TempFile(".xml");
			cfg.SaveToFile(file, "test");
			ExportDataInfo info = Info(ExportFileFormat.CSV, ExportFileColumns.Number, ExportFileColumns.RecordType, ExportFileColumns.TagName, ExportFileColumns.AlarmType);
			string shown;
			try
			{
				using (var main = new FormMain())
				using (var progress = new FormReadLoggedData())
				{
					main.ConnectTcp("127.0.0.1", stub.TcpPort, 1);
					main.OpenConfigFile(file);
					main.WriteConfiguration();
					main.DownloadLoggedData(progress);
					main.ExportLoggedData(info);
					// The status strip item whose text ends in " records" shows how many records
					// the export wrote, one per line after the header.
					shown = main.Controls.OfType<StatusStrip>().Single().Items.Cast<ToolStripItem>().Single(i => (i.Text ?? "").EndsWith(" records")).Text;
					main.Disconnect();
				}
			}
			finally
			{
				stub.Stop();
			}

			string[] lines = File.ReadAllLines(info.FilePath);
			Assert.Equal("#,Record Type,Tag Name,Alarm Type", lines[0]);
			Assert.Equal((lines.Length - 1) + " records", shown);
			// Each data line ends with the quoted tag name, since the name contains a comma,
			// followed by an empty alarm type. Anywhere from 9 to 11 data lines are accepted.
			Assert.InRange(lines.Count(l => l.EndsWith(",Data,\"Level, tank 1\",")), 9, 11);
			Assert.Single(lines, l => l.EndsWith(",Alarm,\"Level, tank 1\",High"));
			// Event records have no tag, so their tag name and alarm type fields are empty.
			Assert.Contains(lines, l => l.EndsWith(",Event,,"));
		}

		[Fact]
		public void CsvHasTheChosenColumnsInTheirOrderAndOnlyTheChosenRecordKinds()
		{
			var cfg = new DeviceConfiguration();
			cfg.AddTag(LevelTag());
			ExportDataInfo info = Info(ExportFileFormat.CSV, ExportFileColumns.EventDescription, ExportFileColumns.RecordId, ExportFileColumns.Number,
				ExportFileColumns.Units, ExportFileColumns.CalculatedValue, ExportFileColumns.DateTime, ExportFileColumns.EventData);
			// With data records off, only the alarm and the event are written.
			info.ExportDataRecords = false;

			DataExporter.Export(info, Records(), cfg);

			string time = new DateTime(2024, 3, 5, 14, 0, 0, DateTimeKind.Utc).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
			// Columns come out in a fixed order, not the order passed. # numbers the written rows
			// 1 and 2, while Record Id keeps 2 and 3. Times are written in local time, and an
			// event is described by its constant's name.
			Assert.Equal(new[]
			{
				"#,Date/Time,Calculated Value,Units,Event Description,Event Data,Record Id",
				"1," + time + ",8.25,m,,,2",
				"2," + time + ",,,WRTU_EVENT_ADD_TAG,1,3"
			}, File.ReadAllLines(info.FilePath));
		}

		[Fact]
		public void CsvQuotesNamesWithCommasOrQuotes()
		{
			var cfg = new DeviceConfiguration();
			cfg.AddTag(new TagConfig() { Name = "Pump \"A\", north", Units1 = "m3/h, net" });
			ExportDataInfo info = Info(ExportFileFormat.CSV, ExportFileColumns.TagName, ExportFileColumns.Units);
			info.ExportAlarmsRecords = info.ExportEventsRecords = false;

			DataExporter.Export(info, Records(), cfg);

			// A field holding a comma or quote is put in quotes, with each inner quote doubled.
			Assert.Equal(new[] { "Tag Name,Units", "\"Pump \"\"A\"\", north\",\"m3/h, net\"" }, File.ReadAllLines(info.FilePath));
		}

		[Fact]
		public void ExcelPutsEachKindOnItsOwnSheetColouredOrAllOnOneSheet()
		{
			var cfg = new DeviceConfiguration();
			cfg.AddTag(LevelTag());
			ExportDataInfo separate = Info(ExportFileFormat.Excel, ExportFileColumns.Number, ExportFileColumns.RecordType, ExportFileColumns.TagName, ExportFileColumns.AlarmType);
			separate.ExportEventsRecords = false;
			ExportDataInfo single = Info(ExportFileFormat.Excel, ExportFileColumns.RecordId, ExportFileColumns.EventType);
			single.UseSeparateSheets = single.Colorize = false;

			DataExporter.Export(separate, Records(), cfg);
			DataExporter.Export(single, Records(), cfg);

			using (var package = new ExcelPackage(new FileInfo(separate.FilePath)))
			{
				// A sheet is made only for each kind that is exported. The Alarms sheet holds just
				// a header and one row, A1:D2. The # column is stored as a number, read back as
				// 1.0.
				Assert.Equal(new[] { "Data", "Alarms" }, package.Workbook.Worksheets.Select(s => s.Name));
				ExcelWorksheet alarms = package.Workbook.Worksheets["Alarms"];
				Assert.Equal("A1:D2", alarms.Dimension.Address);
				Assert.Equal(new object[] { "#", "Record Type", "Tag Name", "Alarm Type" }, Enumerable.Range(1, 4).Select(c => alarms.Cells[1, c].Value));
				Assert.Equal(new object[] { 1.0, "Alarm", "Level, tank 1", "High" }, Enumerable.Range(1, 4).Select(c => alarms.Cells[2, c].Value));
				string dataColor = package.Workbook.Worksheets["Data"].Cells[2, 4].Style.Fill.BackgroundColor.Rgb;
				Assert.NotNull(dataColor);
				// With Colorize on, data rows and alarm rows get different fill colours.
				Assert.NotEqual(dataColor, alarms.Cells[2, 1].Style.Fill.BackgroundColor.Rgb);
			}
			using (var package = new ExcelPackage(new FileInfo(single.FilePath)))
			{
				ExcelWorksheet sheet = package.Workbook.Worksheets.Single();
				// On a single sheet, rows 2 to 4 hold the three records in order. Only the event
				// has an event type, and Colorize off leaves no fill.
				Assert.Equal(new object[] { null, null, "Information" }, Enumerable.Range(2, 3).Select(r => sheet.Cells[r, 1].Value));
				Assert.Equal(new object[] { 1.0, 2.0, 3.0 }, Enumerable.Range(2, 3).Select(r => sheet.Cells[r, 2].Value));
				Assert.Null(sheet.Cells[4, 2].Style.Fill.BackgroundColor.Rgb);
			}
		}

		[Fact]
		public void ExportDialogChangesOnlyTheExtensionWithTheFormatAndAsksAgain()
		{
			string folder = Path.Combine(Path.GetTempPath(), "wrtu.export");
			var info = new ExportDataInfo() { FilePath = Path.Combine(folder, "LoggedData") };
			using (var dlg = new FormExportData(info))
			{
				dlg.Show();
				FieldInfo chosen = typeof(FormExportData).GetField("_IsFileManuallySelected", TagEditorTests.Flags);
				// Setting the private flag by reflection acts as if the user had picked the file
				// by hand.
				chosen.SetValue(dlg, true);
				TagEditorTests.Ctl<RadioButton>(dlg, "_ctrlFormatCsv").Checked = true;
				// Changing the format rewrites only the file's extension, in the same folder and
				// with the same name.
				Assert.Equal(Path.Combine(folder, "LoggedData.csv"), info.FilePath);
				// Another file than the one chosen: Export asks before replacing it.
				Assert.False((bool)chosen.GetValue(dlg));
				TagEditorTests.Ctl<RadioButton>(dlg, "_ctrlFormatExcel").Checked = true;
				Assert.Equal(Path.Combine(folder, "LoggedData.xlsx"), info.FilePath);

				// With an empty path box the file dialog still opens; a timer cancels it.
				TagEditorTests.Ctl<TextBox>(dlg, "_ctrlFilePath").Text = "";
				using (var timer = new Timer() { Interval = 500 })
				{
					timer.Tick += (s, e) => { timer.Stop(); Application.OpenForms.Cast<Form>().Where(f => f != dlg).ToList().ForEach(f => f.Close()); };
					timer.Start();
					TagEditorTests.Call(dlg, "OnSelectFileClick", dlg, EventArgs.Empty);
				}
				// Closing the file dialog cancels it, which leaves FilePath empty, as the path box
				// was.
				Assert.Equal("", info.FilePath);
			}
		}

		[Fact]
		public void ExportDataInfoNeedsAPathARecordKindAndADataColumn()
		{
			// Default settings pass the check, while an empty path or no record kind fails it.
			// Number and RecordId alone are not enough columns, but EventId alone is.
			Assert.True(new ExportDataInfo().IsValid);
			Assert.False(new ExportDataInfo() { FilePath = "" }.IsValid);
			Assert.False(new ExportDataInfo() { ExportDataRecords = false, ExportAlarmsRecords = false, ExportEventsRecords = false }.IsValid);
			Assert.False(Info(ExportFileFormat.CSV, ExportFileColumns.Number, ExportFileColumns.RecordId).IsValid);
			Assert.True(Info(ExportFileFormat.CSV, ExportFileColumns.EventId).IsValid);
		}
	}
}
