/*
 * Numbers the export file columns from 0 for Number to 12 for EventId, in declaration order.
 */
using System;

namespace WRTUClient.Helpers
{
	public enum ExportFileColumns
	{
		Number = 0,

		DateTime,

		RecordType,

		TagName,

		RawValue,

		CalculatedValue,

		Units,

		AlarmType,

		EventType,

		EventDescription,

		EventData ,

		RecordId,

		EventId
	}
}
