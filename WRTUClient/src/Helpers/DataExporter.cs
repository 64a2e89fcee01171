/*
 * Export narrows the records to the chosen kinds and the columns to a sorted, duplicate-free list.
 * It then writes either a CSV text file or an Excel package with one sheet, or one sheet per kind.
 * Every value comes from Cell, which returns typed values. For CSV these are turned into text by
 * CsvText, while in Excel they are written as they are. Row numbers start at 1 in each file or
 * sheet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using GalroRa.WRTUDevice;
using GalroRa.WRTUDevice.Helpers;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace WRTUClient.Helpers
{
	/// <summary>
	/// Writes logged records to the CSV or Excel file an ExportDataInfo describes: the records of the
	/// chosen kinds, the chosen columns in ExportFileColumns order, tag names and units from the
	/// configuration, times in local time.
	/// </summary>
	public static class DataExporter
	{
		/// <summary>
		/// Indexed by the ExportFileColumns value cast to int, so the entries must follow the
		/// enum's numbering, and a new column needs its header at the same index.
		/// </summary>
		private static readonly string[] Headers = { "#", "Date/Time", "Record Type", "Tag Name", "Raw Value", "Calculated Value", "Units",
			"Alarm Type", "Event Type", "Event Description", "Event Data", "Record Id", "Event Id" };

		/// <summary>
		/// Looked up with the record's kind when Colorize is set. The records reaching WriteSheet
		/// are already filtered to these three kinds.
		/// </summary>
		private static readonly Dictionary<RecordTypes, Color> RowColors = new Dictionary<RecordTypes, Color>()
		{
			{ RecordTypes.Data, Color.FromArgb(226, 239, 218) }, { RecordTypes.Alarm, Color.FromArgb(252, 228, 214) }, { RecordTypes.Event, Color.FromArgb(221, 235, 247) }
		};

		private static readonly Dictionary<RecordTypes, string> SheetNames = new Dictionary<RecordTypes, string>()
		{
			{ RecordTypes.Data, "Data" }, { RecordTypes.Alarm, "Alarms" }, { RecordTypes.Event, "Events" }
		};

		/// <summary>
		/// Event ids by their Events constants' names: the library has no other text for them.
		/// </summary>
		private static readonly Dictionary<byte, string> EventNames = typeof(Events).GetFields().ToDictionary(f => (byte)f.GetValue(null), f => f.Name);

		public static void Export(ExportDataInfo Info, IList<LogRecord> Records, DeviceConfiguration Config)
		{
			// Sorting by enum value fixes the column order in the file, whatever order the columns
			// were chosen in. Duplicates are dropped so no header appears twice.
			var columns = Info.Columns.Distinct().OrderBy(c => c).ToList();
			var kinds = new List<RecordTypes>();
			if (Info.ExportDataRecords) kinds.Add(RecordTypes.Data);
			if (Info.ExportAlarmsRecords) kinds.Add(RecordTypes.Alarm);
			if (Info.ExportEventsRecords) kinds.Add(RecordTypes.Event);
			// Keeps the records in their given order. If no kind is chosen, nothing passes the
			// filter.
			var records = Records.Where(r => kinds.Contains(r.Type)).ToList();

			if (Info.FileFormat == ExportFileFormat.CSV)
			{
				var sb = new StringBuilder();
				sb.AppendLine(string.Join(",", columns.Select(c => Headers[(int)c])));
				for (int n = 0; n < records.Count; n++)
				{
					// Number is the record's position among the filtered records, counted from 1.
					sb.AppendLine(string.Join(",", columns.Select(c => CsvText(Cell(c, records[n], n + 1, Config)))));
				}
				// Encoding.UTF8 makes WriteAllText write a byte order mark before the text.
				File.WriteAllText(Info.FilePath, sb.ToString(), Encoding.UTF8);
				return;
			}

			using (var package = new ExcelPackage())
			{
				if (Info.UseSeparateSheets)
				{
					foreach (var kind in kinds)
					{
						// Sheets come in Data, Alarms, Events order. Each sheet gets only its own
						// kind, so its row numbers restart at 1.
						WriteSheet(package.Workbook.Worksheets.Add(SheetNames[kind]), columns, records.Where(r => r.Type == kind).ToList(), Config, Info.Colorize);
					}
				}
				else
				{
					WriteSheet(package.Workbook.Worksheets.Add("Logged Data"), columns, records, Config, Info.Colorize);
				}
				package.SaveAs(new FileInfo(Info.FilePath));
			}
		}

		private static void WriteSheet(ExcelWorksheet Sheet, List<ExportFileColumns> Columns, List<LogRecord> Records, DeviceConfiguration Config, bool Colorize)
		{
			for (int c = 0; c < Columns.Count; c++)
			{
				// Cells are 1-based: the header goes in row 1 and record n goes in row n + 2.
				Sheet.Cells[1, c + 1].Value = Headers[(int)Columns[c]];
			}
			Sheet.Row(1).Style.Font.Bold = true;
			for (int n = 0; n < Records.Count; n++)
			{
				for (int c = 0; c < Columns.Count; c++)
				{
					Sheet.Cells[n + 2, c + 1].Value = Cell(Columns[c], Records[n], n + 1, Config);
				}
				if (Colorize)
				{
					// The fill spans only the exported columns of that record's row.
					var row = Sheet.Cells[n + 2, 1, n + 2, Columns.Count];
					row.Style.Fill.PatternType = ExcelFillStyle.Solid;
					row.Style.Fill.BackgroundColor.SetColor(RowColors[Records[n].Type]);
				}
			}
			// IndexOf gives -1 when the time column is not chosen, so time becomes 0 and the
			// format step is skipped. The Records.Count check avoids a range that ends above its
			// start row. Without this format the DateTime cells show as plain serial numbers.
			int time = Columns.IndexOf(ExportFileColumns.DateTime) + 1;
			if (time > 0 && Records.Count > 0) Sheet.Cells[2, time, Records.Count + 1, time].Style.Numberformat.Format = "yyyy-mm-dd hh:mm:ss";
			// Sizes every column in the used range to fit its widest content.
			Sheet.Cells[Sheet.Dimension.Address].AutoFitColumns();
		}

		/// <summary>
		/// A cell's value; null where the column does not apply to the record's kind.
		/// </summary>
		private static object Cell(ExportFileColumns Column, LogRecord Record, int Number, DeviceConfiguration Config)
		{
			// Events carry no tag or value, so the tag columns give null for them. Alarm and data
			// records give null in the event columns.
			bool isEvent = Record.Type == RecordTypes.Event;
			string eventName;
			switch (Column)
			{
				case ExportFileColumns.Number: return Number;
				case ExportFileColumns.RecordId: return Record.RecordId;
				case ExportFileColumns.DateTime: return Record.Time.ToLocalTime();
				case ExportFileColumns.RecordType: return Record.Type.ToString();
				// An id with no tag in the configuration gives null through ?., so the cell stays
				// empty.
				case ExportFileColumns.TagName: return isEvent ? null : Config.GetTagConfigByTagId(Record.TagId)?.Name;
				case ExportFileColumns.Units: return isEvent ? null : Config.GetTagConfigByTagId(Record.TagId)?.Units1;
				case ExportFileColumns.RawValue: return isEvent ? null : (object)Record.RawValue;
				// Goes through the shortest round-trip text. When CalcValue is a float, this
				// yields the double with that same text, for example 0.1 rather than
				// 0.100000001490116.
				case ExportFileColumns.CalculatedValue: return isEvent ? null : (object)double.Parse(Record.CalcValue.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
				case ExportFileColumns.AlarmType: return Record.Type == RecordTypes.Alarm ? Utils.AlarmConditionToText(Record.Alarm) : null;
				case ExportFileColumns.EventType: return isEvent ? Record.EventType.ToString() : null;
				// An event id that matches no Events constant leaves the description empty.
				case ExportFileColumns.EventDescription: return isEvent && EventNames.TryGetValue(Record.EventId, out eventName) ? eventName : null;
				case ExportFileColumns.EventData: return isEvent ? (object)Record.EventData : null;
				case ExportFileColumns.EventId: return isEvent ? (object)Record.EventId : null;
			}
			return null;
		}

		private static string CsvText(object Value)
		{
			// A null value becomes an empty string through Convert.ToString. Times use a fixed
			// invariant format and were already turned to local time in Cell.
			string text = Value is DateTime ? ((DateTime)Value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : Convert.ToString(Value, CultureInfo.InvariantCulture);
			// A field holding a comma, quote or line break is wrapped in quotes with its quotes
			// doubled, so a,"b" becomes "a,""b""".
			if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
			{
				text = "\"" + text.Replace("\"", "\"\"") + "\"";
			}
			return text;
		}
	}
}
