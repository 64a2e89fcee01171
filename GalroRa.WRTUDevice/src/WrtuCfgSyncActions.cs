/*
 * Numbered configuration actions, 0 to 36 without gaps, mostly Add, Update, Delete and DeleteAll
 * per table.
 */
namespace GalroRa.WRTUDevice
{
	public enum WrtuCfgSyncActions
	{
		/// <summary>
		/// All is zero, so an unset value of this enum selects All.
		/// </summary>
		All = 0,
		UpdateDeviceInfo = 1,
		UpdateFeatures = 2,
		UpdateApnConfig = 3,
		UpdateRS485Config = 4,
		UpdateUart1Config = 5,
		AddContact = 6,
		UpdateContact = 7,
		DeleteContact = 8,
		DeleteAllContacts = 9,
		AddMesage = 10,
		UpdateMesage = 11,
		DeleteMessage = 12,
		DeleteAllMessages = 13,
		AddVMapItem = 14,
		UpdateVMapItem = 15,
		DeleteVMapItem = 16,
		DeleteAllVMapItems = 17,
		AddTag = 18,
		UpdateTag = 19,
		DeleteTag = 20,
		DeleteAllTags = 21,
		UpdateDataPushingConfig = 22,
		UpdateSmtpConfig = 23,
		UpdateLcdConfig = 24,
		UpdateDOStateCfg = 25,
		UpdateDOControlByTag = 26,
		Counters = 27,
		/// <summary>
		/// For bit-map items, Update (28) precedes Add (29), unlike the other tables.
		/// </summary>
		UpdateBitMapItem = 28,
		AddBitMapItem = 29,
		DeleteBitMapItem = 30,
		DeleteAllBitMapItems = 31,
		DeleteTagBitMapItem = 32,
		AddUserExpressionItem = 33,
		UpdateUserExpressionItem = 34,
		DeleteUserExpressionItem = 35,
		DeleteAllUserExpressionItems = 36
	}
}
