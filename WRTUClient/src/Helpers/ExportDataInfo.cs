using System;
using System.Collections.Generic;
using System.IO;

namespace WRTUClient.Helpers
{
	/// <summary>
	/// Settings of a data export, edited by FormExportData. The defaults match the dialog's
	/// initial state.
	/// </summary>
	public class ExportDataInfo
	{
		public ExportFileFormat FileFormat { get; set; }
		public string FilePath { get; set; }
		public bool ExportDataRecords { get; set; }
		public bool ExportAlarmsRecords { get; set; }
		public bool ExportEventsRecords { get; set; }
		public bool UseSeparateSheets { get; set; }
		public bool Colorize { get; set; }
		public List<ExportFileColumns> Columns { get; private set; }

		public ExportDataInfo()
		{
			FileFormat = ExportFileFormat.Excel;
			FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "LoggedData.xlsx");
			ExportDataRecords = true;
			ExportAlarmsRecords = true;
			ExportEventsRecords = true;
			UseSeparateSheets = true;
			Colorize = true;
			// Same order as the dialog builds the list.
			Columns = new List<ExportFileColumns>()
			{
				ExportFileColumns.Number, ExportFileColumns.RecordId, ExportFileColumns.DateTime, ExportFileColumns.RecordType,
				ExportFileColumns.TagName, ExportFileColumns.RawValue, ExportFileColumns.CalculatedValue, ExportFileColumns.Units,
				ExportFileColumns.AlarmType, ExportFileColumns.EventType, ExportFileColumns.EventDescription, ExportFileColumns.EventData,
				ExportFileColumns.EventId
			};
		}

		/// <summary>
		/// A path, at least one record kind and at least one column beside Number and RecordId.
		/// </summary>
		public bool IsValid
		{
			get
			{
				return !string.IsNullOrEmpty(FilePath)
					&& (ExportDataRecords || ExportAlarmsRecords || ExportEventsRecords)
					&& Columns.Exists(c => c != ExportFileColumns.Number && c != ExportFileColumns.RecordId);
			}
		}
	}
}
