/*
 * Holds SMTP settings (server, port, login, password, sender and subject) and converts them to and
 * from the device record. The first byte names the layout. Layout 1 uses fixed-width server, login
 * and password fields. Layout 2 uses length-prefixed strings and adds the sender, and layout 3
 * also adds the subject. ToArray picks the layout from firmwareVersion. Parse follows the byte it
 * finds, using firmwareVersion only to size the layout-1 login and password fields.
 */
namespace GalroRa.WRTUDevice
{
    using System.Collections.Generic;
    using GalroRa.WRTUDevice.Helpers;

    public class SmtpConfig
    {
        public string Address;
        public int Port;
        public string Login;
        public string Password;
        public string FromEmail;
        public string AlarmEmailSubject;

        /// <summary>
        /// Defaults are filled in at once, so no string field is null before Parse or ToArray.
        /// </summary>
        public SmtpConfig()
        {
            SetDefaults();
        }

        /// <summary>
        /// Resets all six fields; fields that an older layout does not carry keep these values when
        /// Parse runs on a fresh object.
        /// </summary>
        public void SetDefaults()
        {
            Address = "smtp.mailhost.example";
            Port = 24025;
            Login = "alarm@mailhost.example";
            Password = "<SMTP_PASSWORD>";
            FromEmail = "alarm@mailhost.example";
            AlarmEmailSubject = "{MB}";
        }

        public void Parse(byte[] RawData, int Offset, int firmwareVersion)
        {
            int i = Offset;
            byte Ver = RawData[i++];
            // Port is big-endian: 587 arrives as 0x02, 0x4B.
            Port = 0;
            Port |= (RawData[i++] << 8);
            Port |= (RawData[i++]);
            int len = 0;
            // Each string is preceded by a one-byte length, so each field holds at most 255 bytes
            // in this layout.
            if (Ver >= 2)
            {
                len = RawData[i++];
                Address = Utils.GetString(RawData, i, len);
                i = i + len;
                len = RawData[i++];
                Login = Utils.GetString(RawData, i, len);
                i = i + len;
                len = RawData[i++];
                Password = Utils.GetString(RawData, i, len);
                i = i + len;
                len = RawData[i++];
                FromEmail = Utils.GetString(RawData, i, len);
                i = i + len;
            }
            else
            {
                // Layout 1 reserves 128 bytes for the server and has no sender field, so FromEmail
                // keeps its previous value.
                Address = Utils.GetString(RawData, i, 128);
                i = i + 128;
                // Firmware 209 and below uses 24-byte login and password fields, and later
                // firmware 128; this must match the width ToArray picks for the same firmware.
                if (firmwareVersion <= 209)
                {
                    Login = Utils.GetString(RawData, i, 24);
                    i = i + 24;
                    Password = Utils.GetString(RawData, i, 24);
                    i = i + 24;
                }
                else
                {
                    Login = Utils.GetString(RawData, i, 128);
                    i = i + 128;
                    Password = Utils.GetString(RawData, i, 128);
                    i = i + 128;
                }
            }
            // Only layout 3 carries the subject; otherwise AlarmEmailSubject is left as it was.
            if (Ver >= 3)
            {
                len = RawData[i++];
                AlarmEmailSubject = Utils.GetString(RawData, i, len);
                i = i + len;
            }
        }

        /// <summary>
        /// The body follows firmwareVersion: up to 285 it uses fixed-width fields, and from 291 it
        /// appends the subject. The version byte names that layout, which Parse reads by.
        /// </summary>
        public byte[] ToArray(int firmwareVersion)
        {
            // The layout byte is 1 for firmware up to 285, 2 for 286 to 290, and 3 from 291, so
            // Parse takes the matching branch.
            List<byte> SmtpRaw = new List<byte>
            {
                (byte)(firmwareVersion <= 285 ? 1 : firmwareVersion < 291 ? 2 : 3),
                (byte)((Port >> 8) & 0x00FF),
                (byte)(Port & 0x00FF),
            };
            if (firmwareVersion <= 285)
            {
                Utils.AddStringToBytesList(Address, SmtpRaw, 128);
                if (firmwareVersion <= 209)
                {
                    Utils.AddStringToBytesList(Login, SmtpRaw, 24);
                    Utils.AddStringToBytesList(Password, SmtpRaw, 24);
                }
                else
                {
                    Utils.AddStringToBytesList(Login, SmtpRaw, 128);
                    Utils.AddStringToBytesList(Password, SmtpRaw, 128);
                }
            }
            else
            {
                // Each length byte is the string's character count, followed by the string itself.
                SmtpRaw.Add((byte)Address.Length);
                Utils.AddStringToBytesList(Address, SmtpRaw, Address.Length);
                SmtpRaw.Add((byte)Login.Length);
                Utils.AddStringToBytesList(Login, SmtpRaw, Login.Length);
                SmtpRaw.Add((byte)Password.Length);
                Utils.AddStringToBytesList(Password, SmtpRaw, Password.Length);
                SmtpRaw.Add((byte)FromEmail.Length);
                Utils.AddStringToBytesList(FromEmail, SmtpRaw, FromEmail.Length);
            }
            if (firmwareVersion >= 291)
            {
                SmtpRaw.Add((byte)AlarmEmailSubject.Length);
                Utils.AddStringToBytesList(AlarmEmailSubject, SmtpRaw, AlarmEmailSubject.Length);
            }
            return SmtpRaw.ToArray();
        }

    }

}
