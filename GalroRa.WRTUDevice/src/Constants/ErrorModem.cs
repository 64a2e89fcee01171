/*
 * Integer result codes for modem operations, all declared as const int so they compare with == and
 * compile into callers as literal values. Zero means success, and every other value names one
 * specific outcome, mostly grouped by command with suffixes such as FAILED, BAD_REPLY and
 * OK_BAD_REPLY. The values fall in two bands: 0 through 101, and 200 through 227. The second band
 * holds mostly the K-prefixed commands plus a few others.
 */
namespace GalroRa.WRTUDevice.Constants
{
    /// <summary>
    /// The class is static with no instance members, so codes are reached as ErrorModem.NAME.
    /// Because each code is const, a changed value reaches callers in other assemblies only after
    /// those callers are rebuilt.
    /// </summary>
    public static class ErrorModem
    {
        /// <summary>
        /// MODEM_SUCCESS is the only code with value 0, so a check such as result != MODEM_SUCCESS
        /// catches every other code declared here.
        /// </summary>
        public const int MODEM_SUCCESS = 0;
        /// <summary>
        /// Codes 1 through 18 are general outcomes not tied to one named command, such as timeouts,
        /// buffer clearing, connection open and close, and missing data.
        /// </summary>
        public const int MODEM_TIMEOUT = 1;
        public const int MODEM_FAILED = 2;
        public const int MODEM_NOT_INIT = 3;
        public const int MODEM_BAD_REPLY = 4;
        public const int MODEM_BAD_ARGUMENTS = 5;
        public const int MODEM_CANNOT_CLEAR_RX = 6;
        public const int MODEM_CANNOT_CLEAR_TX = 7;
        public const int MODEM_CONN_OPEN_FAILED = 8;
        public const int MODEM_CONN_CLOSE_FAILED = 9;
        public const int MODEM_SRV_OPEN_FAILED = 10;
        public const int MODEM_SRV_CLOSE_FAILED = 11;
        public const int MODEM_CLIENT_OPEN_FAILED = 12;
        public const int MODEM_CLIENT_CLOSE_FAILED = 13;
        public const int MODEM_NO_INCOMING_CONN = 14;
        public const int MODEM_INCOMING_CONN = 15;
        public const int MODEM_DROPPED_CONN = 16;
        public const int MODEM_NO_DATA = 17;
        public const int MODEM_NOT_SUPPORTED = 18;
        /// <summary>
        /// From 19 on, most codes name a command and come in sets with one code per outcome of that
        /// command. For example, ATCSQ has FAILED at 29, BAD_REPLY at 30 and OK_BAD_REPLY at 31.
        /// </summary>
        public const int MODEM_AT_FAILED = 19;
        public const int MODEM_AT_BAD_REPLY = 20;
        public const int MODEM_ATCGMM_FAILED = 21;
        public const int MODEM_ATCMEE_FAILED = 22;
        public const int MODEM_ATWIND_FAILED = 23;
        public const int MODEM_ATWIND_BAD_REPLY = 24;
        public const int MODEM_ATCMGF_FAILED = 25;
        public const int MODEM_ATCMGF_BAD_REPLY = 26;
        public const int MODEM_CHECK_STATUS_FAILED = 27;
        public const int MODEM_CHECK_STATUS_BAD_REPLY = 28;
        public const int MODEM_ATCSQ_FAILED = 29;
        public const int MODEM_ATCSQ_BAD_REPLY = 30;
        public const int MODEM_ATCSQ_OK_BAD_REPLY = 31;
        public const int MODEM_ATCPIN_FAILED = 32;
        public const int MODEM_ATCREG_FAILED = 33;
        public const int MODEM_ATCREG_BAD_REPLY = 34;
        public const int MODEM_ATCREG_OK_BAD_REPLY = 35;
        public const int MODEM_ATRFSTS_FAILED = 36;
        public const int MODEM_ATRFSTS_BAD_REPLY = 37;
        public const int MODEM_ATRFSTS_OK_BAD_REPLY = 38;
        public const int MODEM_ATRFSTS_EXTRA_BAD_REPLY = 39;
        public const int MODEM_ATWSTR_FAILED = 40;
        public const int MODEM_ATWSTR_BAD_REPLY = 41;
        public const int MODEM_ATWSTR_OK_BAD_REPLY = 42;
        public const int MODEM_ATGPRSMODE_FAILED = 43;
        public const int MODEM_ATGPRSMODE_BAD_REPLY = 44;
        public const int MODEM_ATDLEMODE_FAILED = 45;
        public const int MODEM_ATDLEMODE_BAD_REPLY = 46;
        public const int MODEM_ATAPNSERV_FAILED = 47;
        public const int MODEM_ATAPNSERV_BAD_REPLY = 48;
        public const int MODEM_ATAPNUN_FAILED = 49;
        public const int MODEM_ATAPNUN_BAD_REPLY = 50;
        public const int MODEM_ATAPNPW_FAILED = 51;
        public const int MODEM_ATAPNPW_BAD_REPLY = 52;
        public const int MODEM_ATCGATT_FAILED = 53;
        public const int MODEM_ATCGATT_BAD_REPLY = 54;
        public const int MODEM_ATCONNECTIONSTART_FAILED = 55;
        public const int MODEM_ATCONNECTIONSTART_BAD_REPLY = 56;
        public const int MODEM_ATCONNECTIONSTART_NO_IP = 57;
        public const int MODEM_ATCONNECTIONSTART_NO_INFO = 58;
        public const int MODEM_ATCONNECTIONSTOP_FAILED = 59;
        public const int MODEM_ATCONNECTIONSTOP_BAD_REPLY = 60;
        public const int MODEM_ATTCPPORT_FAILED = 61;
        public const int MODEM_ATTCPPORT_BAD_REPLY = 62;
        public const int MODEM_ATLTCPSTART_FAILED = 63;
        public const int MODEM_ATLTCPSTART_BAD_REPLY = 64;
        public const int MODEM_ATLTCPSTOP_FAILED = 65;
        public const int MODEM_ATLTCPSTOP_BAD_REPLY = 66;
        public const int MODEM_ATTCPSERV_FAILED = 67;
        public const int MODEM_ATOTCP_FAILED = 68;
        public const int MODEM_ATOTCP_BAD_REPLY = 69;
        /// <summary>
        /// Values jump from 70 to 78 here, so the codes are not contiguous. A table indexed
        /// directly by code needs placeholder entries for 71 through 77.
        /// </summary>
        public const int MODEM_ETX_FAILED = 70;
        public const int MODEM_ETX_NO_INFO = 78;
        public const int MODEM_ETX_OK_FAILED = 79;
        public const int MODEM_ETX_OK_BAD_REPLY = 80;
        public const int MODEM_ATCMGS_FAILED = 81;
        public const int MODEM_ATCMGS_TEXT_FAILED = 82;
        public const int MODEM_ATCMGS_SUB_FAILED = 83;
        public const int MODEM_ATCMGS_REPLY_TIMEOUT = 84;
        public const int MODEM_ATCMGS_BAD_REPLY = 85;
        /// <summary>
        /// Codes 86 through 101 extend command sets begun earlier, so one command's codes are not
        /// always adjacent. For example, ATCMEE_OK_BAD_REPLY at 86 pairs with ATCMEE_FAILED at 22.
        /// </summary>
        public const int MODEM_ATCMEE_OK_BAD_REPLY = 86;
        public const int MODEM_ATCGMM_ERROR_REPLY = 87;
        public const int MODEM_NOCARRIER_ERROR = 88;
        public const int MODEM_NOANSWER_ERROR = 89;
        public const int MODEM_NOREPLY_ERROR = 90;
        public const int MODEM_ATCPIN_OK_BAD_REPLY = 91;
        public const int MODEM_ATTCPSERV_BAD_REPLY = 92;
        public const int MODEM_ATI_FAILED = 93;
        public const int MODEM_ATI_ERROR_REPLY = 94;
        public const int MODEM_ATDT_FAILED = 95;
        public const int MODEM_ATDT_BAD_REPLY = 96;
        public const int MODEM_ATSMSM2M_FAILED = 97;
        public const int MODEM_ATNETSTATE_FAILED = 98;
        public const int MODEM_ATCGMM_ERROR_REPLY_OK = 99;
        public const int MODEM_ATI_ERROR_REPLY_OK = 100;
        public const int MODEM_ATCMGF_NO_SIM = 101;
        /// <summary>
        /// The second band starts at 200 and leaves 102 through 199 unused, so code that maps
        /// values to messages must cover both 0–101 and 200–227.
        /// </summary>
        public const int MODEM_ATKCNXCFG_FAILED = 200;
        public const int MODEM_ATKCNXCFG_BAD_REPLY = 201;
        public const int MODEM_ATKCNXUP_FAILED = 202;
        public const int MODEM_ATKCNXUP_BAD_REPLY = 203;
        public const int MODEM_ATKCNX_IND_MISSING = 204;
        public const int MODEM_ATKCNX_IND_PARSE_FAILED = 205;
        public const int MODEM_ATKCNXDOWN_FAILED = 202;
        public const int MODEM_ATKCNXDOWN_BAD_REPLY = 203;
        public const int MODEM_ATKTCPCFG_FAILED = 204;
        public const int MODEM_ATKTCPCFG_BAD_REPLY = 205;
        public const int MODEM_ATKTCPCFG_OK_BAD_REPLY = 206;
        public const int MODEM_ATKTCPCNX_FAILED = 207;
        public const int MODEM_ATKTCPCNX_BAD_REPLY = 208;
        public const int MODEM_ATKTCPCNX_DOWN = 209;
        public const int MODEM_ATKTCPCLOSE_FAILED = 210;
        public const int MODEM_ATKTCPCLOSE_BAD_REPLY = 211;
        public const int MODEM_ATKTCPSND_FAILED = 212;
        public const int MODEM_ATKTCPSND_BAD_REPLY = 213;
        public const int MODEM_ATKTCPDEL_FAILED = 214;
        public const int MODEM_ATKTCPDEL_BAD_REPLY = 215;
        public const int MODEM_ATKTCPRCV_FAILED = 216;
        public const int MODEM_ATKTCPRCV_BAD_REPLY = 217;
        public const int MODEM_ATKTCP_NOTIF_PARSE_FAILED = 218;
        public const int MODEM_ATKTCPSND_BAD_STATUS = 219;
        public const int MODEM_ATKTCPSND_BAD_ACK = 220;
        public const int MODEM_ATKTCPSTART_FAILED = 221;
        public const int MODEM_ATKTCPSTART_BAD_REPLY = 222;
        public const int MODEM_AT3PLUS_FAILED = 223;
        public const int MODEM_AT3PLUS_OK_MISSING = 224;
        public const int MODEM_ATKCGPADDR_FAILED = 225;
        public const int MODEM_ATKCGPADDR_BAD_REPLY = 226;
        /// <summary>
        /// MODEM_ATCGATT_GPRS_FAILED sits at 227 in the second band, although the other ATCGATT
        /// codes, 53 and 54, are in the first.
        /// </summary>
        public const int MODEM_ATCGATT_GPRS_FAILED = 227;
    }
}
