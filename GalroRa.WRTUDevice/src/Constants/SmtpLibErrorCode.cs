/*
 * Integer return codes numbered 1 through 15, with no constant for 0. They run from object and
 * function checks, through server readiness and per-command errors, to the UNDEF group.
 */
namespace GalroRa.WRTUDevice.Constants
{
    public static class SmtpLibErrorCode
    {
        /*
        ** mail library return values
        */
        public const int SMTP_ERR_INVALID_OBJECT = 1;
        public const int SMTP_ERR_INVALID_FUNC = 2;
        public const int SMTP_ERR_SERVER_NOT_READY = 3;
        public const int SMTP_ERR_UNDEF_STATUS = 4;
        /// <summary>
        /// Codes 5 through 11 are each named after one SMTP command, in the order a session sends
        /// them, from EHLO to QUIT.
        /// </summary>
        public const int SMTP_ERR_COMMAND_EHLO = 5;
        public const int SMTP_ERR_COMMAND_AUTH_LOGIN = 6;
        public const int SMTP_ERR_BAD_LOGIN_PASS = 7;
        public const int SMTP_ERR_COMMAND_MAIL_FROM = 8;
        public const int SMTP_ERR_COMMAND_RCPT_TO = 9;
        public const int SMTP_ERR_COMMAND_DATA = 10;
        public const int SMTP_ERR_COMMAND_QUIT = 11;
        public const int SMTP_ERR_UNDEF_LOGIN = 12;
        public const int SMTP_ERR_UNDEF_PASSWORD = 13;
        public const int SMTP_ERR_UNDEF_MAIL_FROM = 14;
        public const int SMTP_ERR_UNDEF_RECIPIENTS = 15;
    }
}
