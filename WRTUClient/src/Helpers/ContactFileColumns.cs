/*
 * Numbers each contact file column, from 0 for first name to 6 for title.
 */
namespace WRTUClient.Helpers
{
	public enum ContactFileColumns
	{
		FirstName = 0	,

		LastName		,

		Phone1			,

		Phone2			,

		Email1			,

		Email2			,

		Title
	}
}
