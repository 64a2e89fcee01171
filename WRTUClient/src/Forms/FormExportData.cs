/*
 * Edits an ExportDataInfo object through a dialog that covers record kinds, file format, output
 * path, column set and the separate-sheet and colour flags. UpdateControls copies the object into
 * the controls with _IsUpdating set, so the change handlers ignore those programmatic changes.
 * Each handler otherwise writes its control group back into the object and calls Verify, which
 * enables Export only while the object reports itself valid. OnLoad supplies a default object when
 * none was given, then fills the controls. Export asks before replacing an existing file whose
 * path was not picked in the save dialog, and the form's DialogResult carries the outcome.
 */
using System;
using System.Windows.Forms;
using WRTUClient.Helpers;
using System.IO;

namespace WRTUClient.Forms
{
    public partial class FormExportData : Form
    {
        #region Private members
        /// <summary>
        /// The object being edited; handlers write into it directly, so the caller sees every
        /// change, including one made before Cancel.
        /// </summary>
        private ExportDataInfo _ExportDataInfo;
        /// <summary>
        /// True while UpdateControls is setting controls, so the CheckedChanged and TextChanged
        /// handlers skip writing the half-filled control state back into the object.
        /// </summary>
        private bool _IsUpdating;
        /// <summary>
        /// True only after a path comes from the save dialog; a path whose extension is rewritten
        /// for a format change resets it, so Export asks before replacing that file.
        /// </summary>
        private bool _IsFileManuallySelected;
		#endregion Private members

        /// <summary>
        /// Assigning a non-null object refreshes the controls at once; a null is stored without
        /// touching them.
        /// </summary>
        public ExportDataInfo ExportDataInfo
        {
            get { return _ExportDataInfo; }
            set
            {
                _ExportDataInfo = value;
                if (_ExportDataInfo != null)
                {
                    UpdateControls();
                }
            }
        }

        #region Constructors
        /// <summary>
        /// edi may be null; OnLoad then creates a default object before any handler can use the
        /// field.
        /// </summary>
        public FormExportData(ExportDataInfo edi)
        {
            _IsUpdating = false;
            _ExportDataInfo = edi;
            _IsFileManuallySelected = false;
            InitializeComponent();
        }
        #endregion Constructors

        #region Event Handlers
        #region Form events
        /// <summary>
        /// Runs after the designer code has built the controls, so UpdateControls can fill them.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            // If no ExportDataInfo is specified then create a default one
            if(_ExportDataInfo == null)
            {
                _ExportDataInfo = new ExportDataInfo();
            }
            UpdateControls();
            // Needed because the handlers skipped Verify while UpdateControls was running.
            Verify();
        }
        #endregion Form events

        #region Control events
        /// <summary>
        /// Only the CSV radio button has this handler, but both share a group box, so choosing
        /// either one changes _ctrlFormatCsv.Checked and brings control here.
        /// </summary>
        private void OnFileFormatChanged(object sender, EventArgs e)
        {
            if(_IsUpdating == true) return;

            if (_ctrlFormatCsv.Checked) _ExportDataInfo.FileFormat = ExportFileFormat.CSV;
            if (_ctrlFormatExcel.Checked) _ExportDataInfo.FileFormat = ExportFileFormat.Excel;

            // Separate sheets and colouring only apply to Excel output, so they are greyed out for
            // CSV.
            _ctrlUseSeparateSheets.Enabled = _ctrlFormatExcel.Checked;
            _ctrlColorize.Enabled = _ctrlFormatExcel.Checked;

            // Check filepath extension and change it to match if needed
            if (string.IsNullOrEmpty(_ExportDataInfo.FilePath) == true) return;
            string fileExt = Path.GetExtension(_ExportDataInfo.FilePath);

            if(_ExportDataInfo.FileFormat == ExportFileFormat.CSV)
            {
                // The comparison ignores case, so "OUT.CSV" is kept as it is.
                if (fileExt.ToLower() != ".csv")
                {
                    // Replaces the file name's extension, if it has one. For example,
                    // "C:\logs\out.xlsx" becomes "C:\logs\out", then "C:\logs\out.csv". The file
                    // is then another one, which the user has not chosen in the file dialog.
                    int periodPos = _ExportDataInfo.FilePath.Length - fileExt.Length;
                    // With no extension, fileExt is "" and periodPos equals the length. For
                    // example, "C:\logs\out" is kept whole and becomes "C:\logs\out.csv".
                    _ExportDataInfo.FilePath = _ExportDataInfo.FilePath.Substring(0, periodPos);
                    _ExportDataInfo.FilePath += ".csv";
                    _IsFileManuallySelected = false;
                    // Setting the text raises OnFilePathTextChanged, which stores the same path
                    // again and runs Verify.
                    _ctrlFilePath.Text = _ExportDataInfo.FilePath;
                }
            }
            if(_ExportDataInfo.FileFormat == ExportFileFormat.Excel)
            {
                if (fileExt.ToLower() != ".xlsx")
                {
                    int periodPos = _ExportDataInfo.FilePath.Length - fileExt.Length;
                    _ExportDataInfo.FilePath = _ExportDataInfo.FilePath.Substring(0, periodPos);
                    _ExportDataInfo.FilePath += ".xlsx";
                    _IsFileManuallySelected = false;
                    _ctrlFilePath.Text = _ExportDataInfo.FilePath;
                }
            }
        }
        /// <summary>
        /// Has no _IsUpdating check because only a user click reaches it.
        /// </summary>
        private void OnSelectFileClick(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.AddExtension = true;
                sfd.CheckPathExists = true;
                // An empty path box leaves the dialog in its own start folder.
                if (_ctrlFilePath.Text != "") sfd.InitialDirectory = Path.GetDirectoryName(_ctrlFilePath.Text);
                // Any format other than CSV gets the Excel filter, matching the else branch in
                // UpdateControls.
                if (_ExportDataInfo.FileFormat == ExportFileFormat.CSV)
                {
                    sfd.DefaultExt = "csv";
                    sfd.Filter = "CSV files (*.csv)|*.csv";
                }
                else
                {
                    sfd.DefaultExt = "xlsx";
                    sfd.Filter = "Excel files (*.xlsx)|*.xlsx";
                }
                // Closing the dialog without OK leaves the path and the manual-selection flag as
                // they were.
                if (sfd.ShowDialog() != DialogResult.OK) return;

                // A file picked here is not questioned again by OnExportClick.
                _IsFileManuallySelected = true;
                _ExportDataInfo.FilePath = sfd.FileName;
                // Raises OnFilePathTextChanged, which re-runs Verify for the new path.
                _ctrlFilePath.Text = _ExportDataInfo.FilePath;
            }
        }
        private void OnRecordsCheckedChanged(object sender, EventArgs e)
        {
            if(_IsUpdating == true) return;

            // All three flags are re-read together, so it does not matter which checkbox raised
            // the event.
            _ExportDataInfo.ExportDataRecords = _ctrlRecordData.Checked;
            _ExportDataInfo.ExportAlarmsRecords = _ctrlRecordAlarm.Checked;
            _ExportDataInfo.ExportEventsRecords = _ctrlRecordEvent.Checked;

            // If only one record type is selected then the "each record separate" must be unchecked
            int numberOfRecords = 0;
            if (_ExportDataInfo.ExportDataRecords == true) numberOfRecords++;
            if (_ExportDataInfo.ExportAlarmsRecords == true) numberOfRecords++;
            if (_ExportDataInfo.ExportEventsRecords == true) numberOfRecords++;
            // For example, with only Alarms checked the count is 1, so the separate-sheet option
            // is greyed out and unchecked.
            if(numberOfRecords > 1)
            {
                // Separate sheets still apply only to Excel output.
                _ctrlUseSeparateSheets.Enabled = _ctrlFormatExcel.Checked;
            }
            else
            {
                _ctrlUseSeparateSheets.Enabled = false;
                // Unchecking raises OnSeparateSheetsCheckedChanged, which stores UseSeparateSheets
                // = false in the object.
                _ctrlUseSeparateSheets.Checked = false;
            }

            Verify();
        }
        private void OnFieldsCheckedChanged(object sender, EventArgs e)
        {
            if(_IsUpdating == true) return;

            // If any changes were made to the selected fields then re-populate the list of
            // export column types in the ExportDataInfo member
            _ExportDataInfo.Columns.Clear();

            // Number and RecordId lead every column list and have no checkbox. The add order below
            // fixes the column order, for example DateTime before RecordType, whatever the layout
            // of the checkboxes.
            _ExportDataInfo.Columns.Add(ExportFileColumns.Number);
            _ExportDataInfo.Columns.Add(ExportFileColumns.RecordId);

            if (_ctrlFieldsDateTime.Checked == true) _ExportDataInfo.Columns.Add(ExportFileColumns.DateTime);
            if (_ctrlFieldsRecordType.Checked == true) _ExportDataInfo.Columns.Add(ExportFileColumns.RecordType);
            if (_ctrlFieldsTagName.Checked == true) _ExportDataInfo.Columns.Add(ExportFileColumns.TagName);
            if (_ctrlFieldsRawValue.Checked == true) _ExportDataInfo.Columns.Add(ExportFileColumns.RawValue);
            if (_ctrlFieldsCalcValue.Checked == true) _ExportDataInfo.Columns.Add(ExportFileColumns.CalculatedValue);
            if (_ctrlFieldsUnits.Checked == true) _ExportDataInfo.Columns.Add(ExportFileColumns.Units);
            if (_ctrlFieldsAlarmType.Checked == true) _ExportDataInfo.Columns.Add(ExportFileColumns.AlarmType);
            if (_ctrlFieldsEventType.Checked == true) _ExportDataInfo.Columns.Add(ExportFileColumns.EventType);
            if (_ctrlFieldsEventDesc.Checked == true) _ExportDataInfo.Columns.Add(ExportFileColumns.EventDescription);
            if (_ctrlFieldsEventData.Checked == true) _ExportDataInfo.Columns.Add(ExportFileColumns.EventData);
            if (_ctrlFieldsEventId.Checked == true) _ExportDataInfo.Columns.Add(ExportFileColumns.EventId);
            Verify();
        }
        /// <summary>
        /// The path box is read-only, so this runs when code sets its text, not when the user
        /// types.
        /// </summary>
        private void OnFilePathTextChanged(object sender, EventArgs e)
        {
            if(_IsUpdating == true) return;

            _ExportDataInfo.FilePath = _ctrlFilePath.Text;
            Verify();
        }
        private void Verify()
        {
            // Export is enabled only while the object reports itself valid.
            if(_ExportDataInfo.IsValid == true)
            {
                _btnExport.Enabled = true;
            }
            else
            {
                _btnExport.Enabled = false;
            }
        }
        private void OnExportClick(object sender, EventArgs e)
        {
            // The check runs only when the path did not come from the save dialog, for example a
            // default path or one whose extension a format change rewrote.
            if(_IsFileManuallySelected == false && File.Exists(_ExportDataInfo.FilePath) == true)
            {
                string message = string.Format("[{0}] already exists.\nDo you want to replace it?", Path.GetFileName(_ExportDataInfo.FilePath));
                if (MessageBox.Show(message, "Export data", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    // Setting DialogResult on a form shown with ShowDialog closes it, so No ends
                    // the dialog as Cancel would.
                    DialogResult = DialogResult.Cancel;
                    return;
                }
            }

            // Closes a modal form with OK, and the caller then reads ExportDataInfo.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Stores the flag; it is also reached when OnRecordsCheckedChanged clears the checkbox.
        /// </summary>
        private void OnSeparateSheetsCheckedChanged(object sender, EventArgs e)
        {
            if(_IsUpdating == true) return;

            _ExportDataInfo.UseSeparateSheets = _ctrlUseSeparateSheets.Checked;
            Verify();
        }
        private void OnColorizeCheckedChanged(object sender, EventArgs e)
        {
            if(_IsUpdating == true) return;

            _ExportDataInfo.Colorize = _ctrlColorize.Checked;
            Verify();
        }
        #endregion Control events
        #endregion Event Handlers

        #region Private methods
        private void UpdateControls()
        {
            // Keeps the handlers from running while the controls below are set; it is cleared only
            // at the end.
            _IsUpdating = true;

            // Export location
            _ctrlFilePath.Text = _ExportDataInfo.FilePath;

            // Export flags
            _ctrlUseSeparateSheets.Checked = _ExportDataInfo.UseSeparateSheets;
            _ctrlColorize.Checked = _ExportDataInfo.Colorize;

            // Records to export
            _ctrlRecordData.Checked = _ExportDataInfo.ExportDataRecords;
            _ctrlRecordAlarm.Checked = _ExportDataInfo.ExportAlarmsRecords;
            _ctrlRecordEvent.Checked = _ExportDataInfo.ExportEventsRecords;

            // Excel file
            if(_ExportDataInfo.FileFormat == ExportFileFormat.Excel)
            {
                _ctrlFormatCsv.Checked = false;
                _ctrlFormatExcel.Checked = true;
            }
            // CSV file, default
            else
            {
                _ctrlFormatCsv.Checked = true;
                _ctrlFormatExcel.Checked = false;
            }
            // Here the option is enabled by format alone; the record-count rule applies on the
            // next record checkbox change.
            _ctrlUseSeparateSheets.Enabled = _ctrlFormatExcel.Checked;
            _ctrlColorize.Enabled = _ctrlFormatExcel.Checked;

            // Selected Columns
            _ctrlFieldsDateTime.Checked = false;
            _ctrlFieldsRecordType.Checked = false;
            _ctrlFieldsTagName.Checked = false;
            _ctrlFieldsRawValue.Checked = false;
            _ctrlFieldsCalcValue.Checked = false;
            _ctrlFieldsAlarmType.Checked = false;
            _ctrlFieldsEventType.Checked = false;
            _ctrlFieldsEventDesc.Checked = false;
            _ctrlFieldsEventData.Checked = false;
            _ctrlFieldsUnits.Checked = false;
            _ctrlFieldsEventId.Checked = false;

            // Entries without a checkbox, such as Number and RecordId, match no case and are
            // skipped.
            foreach(ExportFileColumns efc in _ExportDataInfo.Columns)
            {
                switch(efc)
                {
                    case ExportFileColumns.Units: _ctrlFieldsUnits.Checked = true; break;
                    case ExportFileColumns.DateTime: _ctrlFieldsDateTime.Checked = true; break;
                    case ExportFileColumns.RecordType: _ctrlFieldsRecordType.Checked = true; break;
                    case ExportFileColumns.TagName: _ctrlFieldsTagName.Checked = true; break;
                    case ExportFileColumns.RawValue: _ctrlFieldsRawValue.Checked = true; break;
                    case ExportFileColumns.CalculatedValue: _ctrlFieldsCalcValue.Checked = true; break;
                    case ExportFileColumns.AlarmType: _ctrlFieldsAlarmType.Checked = true; break;
                    case ExportFileColumns.EventType: _ctrlFieldsEventType.Checked = true; break;
                    case ExportFileColumns.EventDescription: _ctrlFieldsEventDesc.Checked = true; break;
                    case ExportFileColumns.EventData: _ctrlFieldsEventData.Checked = true; break;
                    case ExportFileColumns.EventId: _ctrlFieldsEventId.Checked = true; break;
                }
            }

            _IsUpdating = false;
        }
        #endregion Private methods
    }
}
