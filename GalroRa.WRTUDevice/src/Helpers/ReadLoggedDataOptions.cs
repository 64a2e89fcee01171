/*
 * Options for a logged-data read: a record count, an optional start id or date range, and flags
 * choosing data, alarm and event records.
 */
using System;

namespace GalroRa.WRTUDevice.Helpers
{
    public struct ReadLoggedDataOptions
    {
        public int TotalRecords;
        public int? StartRecordId;
        public DateTime? StartDateRange;
        public DateTime? EndDateRange;

        public bool ReadDataRecords;
        public bool ReadAlarmRecords;
        public bool ReadEventRecords;
    }
}
