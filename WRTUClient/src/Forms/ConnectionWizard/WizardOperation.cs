using System.Windows.Forms;

using WRTUClient.Helpers;

namespace WRTUClient.Forms.ConnectionWizard
{
	/// <summary>
	/// Lists of possible WIZARD OPERATION
	/// </summary>
	public enum WizardOperation
	{
		/// <summary>
		/// UNKNOWN
		/// </summary>
		Unknown = 0						,	//	Files version v1		* EMPTY *

		/// <summary>
		/// AUTO-DETECT BAUD-RATE
		/// </summary>
		AutodetectBaudrate				,   //	Files version v1		Connection.Wizard

		/// <summary>
		/// CONNECT TO DEVICE
		/// </summary>
		Connect							,   //	Files version v1		Connection.Wizard

		/// <summary>
		/// RESET THE DEVICE
		/// </summary>
		ResetBoard						,   //	Files version v1		Connection.Wizard

		/// <summary>
		/// READ DEVICE'S HARDWARE TYPE & REVISION
		/// </summary>
		ReadHardwareType				,   //	Files version v1		Connection.Wizard

		/// <summary>
		/// READ DEVICE'S FIRMWARE VERSION
		/// </summary>
		ReadFirmwareVersion				,   //	Files version v1		Connection.Wizard

		/// <summary>
		/// READ DEVICE'S LOGGER'S STATE
		/// </summary>
		ReadLoggerState					,   //	Files version v1		Connection.Wizard

		/// <summary>
		/// BACKUP DEVICE'S SETTINGS
		/// </summary>
		Backup							,   //	Files version v1		Connection.Wizard

		/// <summary>
		/// SYNCRONIZE CLIENT'S TIME
		/// </summary>
		SyncTime						,   //	Files version v1		Connection.Wizard

		/// <summary>
		/// SET THE DEVICE OFFLINE
		/// </summary>
		GoOfflineMode					,   //	Files version v1		Connection.Wizard

		/// <summary>
		/// READ TLC2543-SELFTEST
		/// </summary>
		ReadTlc2543Selftest				,   //	Files version v1		Connection.Wizard

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - HARDWARE ID
		/// </summary>
		Cfg_ReadHardwareId				,   //	Files version v1		Cfg.ReadConfig/Connection.Wizard

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - FIRMWARE VERSION
		/// </summary>
		Cfg_ReadFirmwareVersion			,	//	Files version v1		Cfg.ReadConfig

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - DEVICE INFO
		/// </summary>
		Cfg_ReadDeviceInfo				,	//	Files version v1		Cfg.ReadConfig/Connection.Wizard

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - DATA-PUSHING
		/// </summary>
		Cfg_ReadDataPushingConfig		,	//	Files version v1		Cfg.ReadConfig

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - SMTP CONFIG
		/// </summary>
		Cfg_ReadSmtpConfig				,	//	Files version v1		Cfg.ReadConfig

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - FEATURES
		/// </summary>
		Cfg_ReadFeatures				,	//	Files version v1		Cfg.ReadConfig

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - NOTIFICATIONS = CONTACTS
		/// </summary>
		Cfg_ReadContacts				,	//	Files version v1		Cfg.ReadConfig

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - NOTIFICATIONS = MESSAGES
		/// </summary>
		Cfg_ReadMessages				,	//	Files version v1		Cfg.ReadConfig

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - MAP
		/// </summary>
		Cfg_ReadVMapList				,	//	Files version v1		Cfg.ReadConfig

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - DI BIT-MAPS
		/// </summary>
		Cfg_ReadBitMapList				,	//	Files version v1		Cfg.ReadConfig

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - TAGS
		/// </summary>
		Cfg_ReadTags					,	//	Files version v1		Cfg.ReadConfig

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - LCD CONFIG
		/// </summary>
		Cfg_ReadLcdConfig				,	//	Files version v1		Cfg.ReadConfig

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - APN CONFIG
		/// </summary>
		Cfg_ReadApnConfig				,	//	Files version v1		Cfg.ReadConfig

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - UART1 CONFIG
		/// </summary>
		Cfg_ReadUart1Config				,	//	Files version v1		Cfg.ReadConfig

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - RS485 CONFIG
		/// </summary>
		Cfg_ReadRS485Config				,	//	Files version v1		Cfg.ReadConfig

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - DO STATE-LIST (ON PANIC)
		/// </summary>
		Cfg_ReadDOStateConfig			,	//	Files version v1		Cfg.ReadConfig
		
		/// <summary>
		/// READ DEVICE'S CONFIGURATION - DO CONTROL BY TAG LIST
		/// </summary>
		Cfg_ReadDOControlByTag			,	//	Files version v1		Cfg.ReadConfig

		/// <summary>
		/// READ DEVICE'S CONFIGURATION - USER EXPRESSION LIST
		/// </summary>
		Cfg_ReadUserExpressionList      ,	//	Files version v1		Cfg.ReadConfig

		/// <summary>
		/// SET DEVICE'S DEFAULT
		/// </summary>
		Cfg_SetDefaults					,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - DELETE ALL CONTACTS
		/// </summary>
		Cfg_ClearContacts				,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - DELETE ALL MESSAGES
		/// </summary>
		Cfg_ClearMessages				,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - DELETE ALL TAGS
		/// </summary>
		Cfg_ClearTags					,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - DELETE ALL VIRTUAL-MAP-ITEMS
		/// </summary>
		Cfg_ClearVMap					,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - DELETE ALL USER-EXPRESSION
		/// </summary>
		Cfg_DeleteAllUserExpressions	,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - SMTP CONFIG
		/// </summary>
		Cfg_WriteSmtpConfig				,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - DEVICE INFO
		/// </summary>
		Cfg_WriteDeviceInfo				,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - DATA-PUSHING
		/// </summary>
		Cfg_WriteDataPushingConfig		,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - FEATURES
		/// </summary>
		Cfg_WriteFeatures				,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - RS485 CONFIG
		/// </summary>
		Cfg_WriteRS485Config			,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - UART1 CONFIG
		/// </summary>
		Cfg_WriteUart1Confi				,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - APN CONFIG
		/// </summary>
		Cfg_WriteApnConfig				,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - LCD CONFIG
		/// </summary>
		Cfg_WriteLcdConfig				,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - DO STATE-LIST (ON PANIC)
		/// </summary>
		Cfg_WriteDOStateConfig			,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - DO CONTROL BY TAG LIST
		/// </summary>
		Cfg_WriteDOControlByTag			,	//	Files version v1		Cfg.WriteConfig
		
		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - COTACTS
		/// </summary>
		Cfg_WriteContact				,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - MESSAGES
		/// </summary>
		Cfg_WriteMessage				,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - MAP
		/// </summary>
		Cfg_WriteVMapItem				,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - TAG
		/// </summary>
		Cfg_WriteTag					,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - DI BIT-MAP
		/// </summary>
		Cfg_WriteBitMapItem				,	//	Files version v1		Cfg.WriteConfig
		
		/// <summary>
		/// WRITE DEVICE'S CONFIGURATION - USER-EXPRESSION
		/// </summary>
		Cfg_WriteUserExpression			,	//	Files version v1		Cfg.WriteConfig
		
		/// <summary>
		/// SAVE CONFIGURATION TO FLASH
		/// </summary>
		Cfg_SaveCounters				,	//	Files version v1		Cfg.WriteConfig

		/// <summary>
		/// Write Config - All the operations
		/// </summary>
		WriteConfig						,   //	Files version v1		Cfg.WriteConfig/Connection.Wizard

		/// <summary>
		/// Read Config - Operation IDs
		/// </summary>
		ReadConfig						//	Files version v1		Cfg.ReadConfig/Connection.Wizard
	}
}
