/*
 * Names the two export file formats: CSV (value 0) and Excel (value 1).
 */
namespace WRTUClient.Helpers
{
	public enum ExportFileFormat
	{
		CSV,

		Excel 
	}
}
