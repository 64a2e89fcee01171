using GalroRa.WRTUDevice.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroRa.WRTUDevice
{
    /// <summary>
    /// Clase para configurar el acceso del servicio de la red celular en donde opera el dispositivo WRTU.
    /// </summary>
    public class CellConfig
    {
        /// <summary>
        /// Servidor del proveedor del servicio celular.
        /// </summary>
        public string Server { get; set; }

        /// <summary>
        /// Nombre de Usuario para acceder al servicio de la red celular.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Contraseña de Usuario para acceder al servicio de la red celular.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Crea una instancia de esta clase estableciendo valores por defecto.
        /// </summary>
        public CellConfig()
        {
            // Empty strings rather than null are used so that ToArray can encode a freshly created
            // instance.
            Server = "";
            UserName = "";
            Password = "";
        }

        /// <summary>
        /// Asigna la configuración del módem celular del WRTU de su arreglo de bytes.
        /// </summary>
        /// <param name="RawData">Arreglo de bytes que contiene la configuración.</param>
        /// <param name="Offset">Desplazamiento en el arreglo.</param>
        public void Parse(byte[] RawData, int Offset)
        {
            // The record is laid out as one type byte, then the server, user and password, each at
            // its fixed Limits width.
            int curr = Offset;

            // Tipo de configuración.
            byte type = RawData[curr++];

            // Servidor
            Server = Utils.GetString(RawData, curr, Limits.WRTU_APN_SERVER_LEN);
            // The cursor advances by the full field width, whatever the length of the decoded
            // text, because fields are fixed-size.
            curr += Limits.WRTU_APN_SERVER_LEN;

            // Nombre
            UserName = Utils.GetString(RawData, curr, Limits.WRTU_APN_USER_LEN);
            curr += Limits.WRTU_APN_USER_LEN;

            // Contraseña
            Password = Utils.GetString(RawData, curr, Limits.WRTU_APN_PASSWORD_LEN);
            curr += Limits.WRTU_APN_PASSWORD_LEN;
        }

        /// <summary>
        /// Obtiene un arreglo de bytes a partir de la configuración del módem celular WRTU contenida en esta clase.
        /// </summary>
        /// <returns>Arreglo de bytes de la configuración del celular.</returns>
        public byte[] ToArray()
        {
            // The resulting length is 1 + the APN server, user and password widths, matching what
            // Parse consumes.
            var _list = new List<byte>();
            
            // Tipo de configuración.
            _list.Add(0x01);

            // Servidor celular.
            Utils.AddStringToBytesList(Server, _list, Limits.WRTU_APN_SERVER_LEN);

            // Nombre de usuario.
            Utils.AddStringToBytesList(UserName, _list, Limits.WRTU_APN_USER_LEN);

            // Contraseña.
            Utils.AddStringToBytesList(Password, _list, Limits.WRTU_APN_PASSWORD_LEN);

            return _list.ToArray();
        }
    }

    /// <summary>
    /// Clase para configurar los datos de contacto para envío de mensajes.
    /// </summary>
    public class ContactInfo : IEqualityComparer<ContactInfo>, IEquatable<ContactInfo>
    {
        /// <summary>
        /// Id del contacto en el arreglo de contactos del WRTU.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Nombre del contacto
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Apellidos del contacto.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Número de teléfono 1 del contacto.
        /// </summary>
        public string Phone1 { get; set; }

        /// <summary>
        /// Número de teléfono 2 del contacto.
        /// </summary>
        public string Phone2 { get; set; }

        /// <summary>
        /// Correo Electrónico 1 del contacto.
        /// </summary>
        public string Email1 { get; set; }

        /// <summary>
        /// Correo Electrónico 2 del contacto.
        /// </summary>
        public string Email2 { get; set; }

        /// <summary>
        /// Profesión o dirección del contacto.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Crea una instancia vacía de la clase.
        /// </summary>
        public ContactInfo()
        {

        }
        /// <summary>
        /// This copies every text field, but Id is not copied and stays at its default of 0.
        /// </summary>
        public ContactInfo(ContactInfo _contact)
        {
            this.FirstName = _contact.FirstName;
            this.LastName = _contact.LastName;
            this.Phone1 = _contact.Phone1;
            this.Phone2 = _contact.Phone2;
            this.Email1 = _contact.Email1;
            this.Email2 = _contact.Email2;
            this.Title = _contact.Title;
        }

        /// <summary>
        /// Decodifica la información del contacto que esta en la posición específicada
        /// en un arreglo de bytes.
        /// </summary>
        /// <param name="RawData">Arreglo de bytes.</param>
        /// <param name="Offset">Posición en el arreglo.</param>
        public void Parse(byte[] RawData, int Offset)
        {
            // The record is a 2-byte Id followed by seven fixed-width text fields.
            var curr = Offset;

            // SMS ID.
            this.Id = 0;
            // Id is stored big-endian in two bytes. For example, 0x01 0x2C gives 300.
            this.Id |= (int)RawData[curr++] << 8;
            this.Id |= RawData[curr++];

            // Nombre.
            this.FirstName = Utils.GetString(RawData, curr, Limits.WRTU_CONTACT_FIRST_NAME_LEN);
            curr += Limits.WRTU_CONTACT_FIRST_NAME_LEN;

            // Apellidos.
            this.LastName = Utils.GetString(RawData, curr, Limits.WRTU_CONTACT_LAST_NAME_LEN);
            curr += Limits.WRTU_CONTACT_LAST_NAME_LEN;


            // Telefono 1.
            this.Phone1 = Utils.GetString(RawData, curr, Limits.WRTU_CONTACT_PHONE_LEN);
            curr += Limits.WRTU_CONTACT_PHONE_LEN;

            // Telefono 2.
            this.Phone2 = Utils.GetString(RawData, curr, Limits.WRTU_CONTACT_PHONE_LEN);
            curr += Limits.WRTU_CONTACT_PHONE_LEN;

            // Email 1
            this.Email1 = Utils.GetString(RawData, curr, Limits.WRTU_CONTACT_EMAIL_LEN);
            curr += Limits.WRTU_CONTACT_EMAIL_LEN;

            // Email 2
            this.Email2 = Utils.GetString(RawData, curr, Limits.WRTU_CONTACT_EMAIL_LEN);
            curr += Limits.WRTU_CONTACT_EMAIL_LEN;

            // Profesión.
            this.Title = Utils.GetString(RawData, curr, Limits.WRTU_CONTACT_TITLE_LEN);
            curr += Limits.WRTU_CONTACT_TITLE_LEN;
        }

        /// <summary>
        /// Codifica la informacion del contacto a un arreglo de bytes.
        /// </summary>
        /// <returns>Arreglo de bytes.</returns>
        public byte[] ToArray()
        {
            // The Id is written as two big-endian bytes. Values above 65535 lose their upper bits.
            var list = new List<byte>() { (byte)(this.Id >> 8), (byte)this.Id };
            // The field order and widths must match Parse exactly, since the unit reads this
            // record at fixed offsets.
            Utils.AddStringToBytesList(this.FirstName, list, Limits.WRTU_CONTACT_FIRST_NAME_LEN);
            Utils.AddStringToBytesList(this.LastName, list, Limits.WRTU_CONTACT_LAST_NAME_LEN);
            Utils.AddStringToBytesList(this.Phone1, list, Limits.WRTU_CONTACT_PHONE_LEN);
            Utils.AddStringToBytesList(this.Phone2, list, Limits.WRTU_CONTACT_PHONE_LEN);
            Utils.AddStringToBytesList(this.Email1, list, Limits.WRTU_CONTACT_EMAIL_LEN);
            Utils.AddStringToBytesList(this.Email2, list, Limits.WRTU_CONTACT_EMAIL_LEN);
            Utils.AddStringToBytesList(this.Title, list, Limits.WRTU_CONTACT_TITLE_LEN);
            return list.ToArray();
        }

        /// <summary>
        /// Obtiene un texto con la información de la configuración de este contacto.
        /// </summary>
        /// <returns>Texto con la información de la configuración.</returns>
        public override string ToString()
        {
            var _sb = new System.Text.StringBuilder();
            // The output starts with a newline so that consecutive contact dumps appear as
            // separate blocks.
            _sb.AppendFormat("\nCONTACT CONFIG\n");
            _sb.AppendFormat("Id: {0}\n", this.Id);
            _sb.AppendFormat("FirstName: {0}\n", this.FirstName);
            _sb.AppendFormat("LastName : {0}\n", this.LastName);
            _sb.AppendFormat("Title    : {0}\n", this.Title);
            _sb.AppendFormat("Phone1   : {0}\n", this.Phone1);
            _sb.AppendFormat("Phone2   : {0}\n", this.Phone2);
            _sb.AppendFormat("Email1   : {0}\n", this.Email1);
            _sb.AppendFormat("Email2   : {0}\n", this.Email2);
            return _sb.ToString();
        }

        public bool Equals(ContactInfo Other)
        {
            // This delegates to the comparer overload with this instance as the left side.
            return this.Equals(this, Other);
        }

        public bool Equals(ContactInfo x, ContactInfo y)
        {
            // Two contacts count as equal when their trimmed first and last names match, ignoring
            // case. Id, phones, emails and title play no part. A null name throws on Trim. A null
            // contact equals only another null.
            if (x == null || y == null) return ReferenceEquals(x, y);
            var name = x.FirstName.Trim() + "+" + x.LastName.Trim();
            var yName = y.FirstName.Trim() + "+" + y.LastName.Trim();
            if (name.ToLower() == yName.ToLower())
            {
                return true;
            }
            return false;
        }

        public int GetHashCode(ContactInfo obj)
        {
            return this.Id.GetHashCode();
        }
    }

    /// <summary>
    /// Configuración del envío de datos a los servidores de Internet.
    /// </summary>
    public class DataPushingConfig
    {
        /// <summary>
        /// Indica si el envío de datos a la nube está habilitado.
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Dirección del sevidor que recibe los datos.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Puerto del servidor que recibe los datos.
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// Período en segundos entre envíos de datos.
        /// </summary>
        public int Period { get; set; }

        /// <summary>
        /// Compensación en segundos de desfase entre envíos de datos.
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// Protocolo utilizado para el envío de datos.
        /// </summary>
        public DataPushingProtocol Protocol { get; set; }

        /// <summary>
        /// Nombre de usuario de la cuenta a la que se enviarán los datos.
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Contraseña de la cuenta a la que se enviarán los datos.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Formato en el que se enviarán los datos.
        /// </summary>
        public DataPushingFormat Format { get; set; }

        /// <summary>
        /// Crea una instancia de la configuración estableciendo valores por defecto.
        /// </summary>
        public DataPushingConfig()
        {
            // A new instance starts with pushing disabled, HTTP on port 80, and a 60-second
            // period.
            this.SetDefaults();
        }

        /// <summary>
        /// Establece la configuración por defecto.
        /// </summary>
        public void SetDefaults()
        {
            IsEnabled = false;
            Address = "www.pushserver.example/pushdata";
            Port = 80;
            Period = 60;
            Offset = 0;
            Protocol = DataPushingProtocol.Http;
            Format = DataPushingFormat.GalroRa;
            Login = "";
            Password = "";
        }

        /// <summary>
        /// Carga la configuración desde un arreglo de bytes.
        /// </summary>
        /// <param name="RawData">Arreglo de bytes que contiene la configuración.</param>
        /// <param name="Offset">Desplazamiento en el arreglo.</param>
        public void Parse(byte[] RawData, int Offset, HardwareId hwId, int firmwareVersion)
        {
            // The record holds type, enable, port, period, offset, protocol and format, followed
            // by the strings in a layout chosen by type.
            var curr = Offset;

            // Type
            var type = RawData[curr++];

            // Enable
            IsEnabled = RawData[curr++] == 0 ? false : true;

            // Port
            Port = 0;
            // Port is a big-endian 16-bit value. For example, 0x1F 0x90 gives 8080.
            Port |= (int)RawData[curr++] << 8;
            Port |= (int)RawData[curr++];

            // Period
            Period = 0;
            // Period, in seconds, is big-endian 16-bit, so it ranges from 0 to 65535.
            Period |= (int)RawData[curr++] << 8;
            Period |= (int)RawData[curr++];

            // Offset
            this.Offset = 0;
            // This assigns the property through this because the method parameter is also named
            // Offset.
            this.Offset |= (int)RawData[curr++] << 8;
            this.Offset |= (int)RawData[curr++];

            // Protocol
            Protocol = (DataPushingProtocol)RawData[curr++];

            // Format
            Format = (DataPushingFormat)RawData[curr++];

            // Hostname
            if (type == 1)
            {
                Address = Utils.GetString(RawData, curr, Limits.WRTU_DATA_PUSHING_ADDR_LEN);
                curr += Limits.WRTU_DATA_PUSHING_ADDR_LEN;

                // Firmware 209 and older use the V1 field widths for login and password, so the
                // offsets of everything after the address depend on this version check.
                if (firmwareVersion <= 209)
                {
                    Login = Utils.GetString(RawData, curr, Limits.WRTU_DATA_PUSHING_FTP_LOGIN_LEN_V1);
                    curr += Limits.WRTU_DATA_PUSHING_FTP_LOGIN_LEN_V1;

                    Password = Utils.GetString(RawData, curr, Limits.WRTU_DATA_PUSHING_FTP_PASSWORD_LEN_V1);
                    curr += Limits.WRTU_DATA_PUSHING_FTP_PASSWORD_LEN_V1;
                }
                else
                {
                    Login = Utils.GetString(RawData, curr, Limits.WRTU_DATA_PUSHING_LOGIN_LEN);
                    curr += Limits.WRTU_DATA_PUSHING_LOGIN_LEN;

                    Password = Utils.GetString(RawData, curr, Limits.WRTU_DATA_PUSHING_PASSWORD_LEN);
                    curr += Limits.WRTU_DATA_PUSHING_PASSWORD_LEN;
                }
            } else
            {
                // Any type other than 1 uses a variable layout in which each string is preceded by
                // a single byte giving its length, so no fixed widths apply here.
                var lenAddress = RawData[curr++];
                Address = Utils.GetString(RawData, curr, lenAddress);
                curr += lenAddress;

                var lenOfLogin = RawData[curr++];
                Login = Utils.GetString(RawData, curr, lenOfLogin);
                curr += lenOfLogin;

                var lenOfPassword = RawData[curr++];
                Password = Utils.GetString(RawData, curr, lenOfPassword);
                curr += lenOfPassword;
            }
        }

        /// <summary>
        /// Obtiene un arreglo de bytes a partir de la configuración contenida en esta clase.
        /// </summary>
        public byte[] ToArray(HardwareId hwId, int firmwareVersion)
        {
            // The header bytes must precede the scalar fields in the same order that Parse reads
            // them.
            var _list = new List<byte>();

            // Config ID.
            if(hwId == HardwareId.WrtuLCompanion || hwId == HardwareId.WrtuLCloudgate)
            {
                _list.Add(0x02);
            } else
            {
                // Below firmware 303, other models write the fixed-width layout, type 0x01, which
                // Parse reads by that type.
                _list.Add((byte)(firmwareVersion < 303 ? 0x01 : 0x02));
            }

            // Enable
            _list.Add((byte)(this.IsEnabled ? 0x01 : 0x00));

            // Port
            _list.Add((byte)(this.Port >> 8));
            // Only the low 16 bits of Port are kept. For example, 8080 is written as 0x1F then
            // 0x90.
            _list.Add((byte)this.Port);

            // Period
            _list.Add((byte)(this.Period >> 8));
            // Only the low 16 bits of Period are kept, in big-endian order.
            _list.Add((byte)(this.Period));

            // Offset
            _list.Add((byte)(this.Offset >> 8));
            // Only the low 16 bits of Offset are kept, in big-endian order.
            _list.Add((byte)(this.Offset));

            // Protocol
            _list.Add((byte)this.Protocol);

            // Format
            _list.Add((byte)this.Format);

            // Hostname (Address)
            if (hwId == HardwareId.WrtuLCompanion || hwId == HardwareId.WrtuLCloudgate)
            {
                // The length byte holds Address.Length, the number of characters, and the string
                // is written at exactly that width.
                _list.Add((byte)Address.Length);
                Utils.AddStringToBytesList(this.Address, _list, Address.Length);

                _list.Add((byte)Login.Length);
                Utils.AddStringToBytesList(this.Login, _list, Login.Length);

                _list.Add((byte)Password.Length);
                Utils.AddStringToBytesList(this.Password, _list, Password.Length);
            }
            else if (firmwareVersion < 303)
            {
                Utils.AddStringToBytesList(this.Address, _list, Limits.WRTU_DATA_PUSHING_ADDR_LEN);

                // The 209 boundary must agree with the one in Parse, otherwise the login and
                // password widths written here will not line up with the ones read back.
                if (firmwareVersion <= 209)
                {
                    // FTP Login
                    Utils.AddStringToBytesList(this.Login, _list, Limits.WRTU_DATA_PUSHING_FTP_LOGIN_LEN_V1);

                    // FTP Password
                    Utils.AddStringToBytesList(this.Password, _list, Limits.WRTU_DATA_PUSHING_FTP_PASSWORD_LEN_V1);
                }
                else
                {
                    // FTP Login
                    Utils.AddStringToBytesList(this.Login, _list, Limits.WRTU_DATA_PUSHING_LOGIN_LEN);

                    // FTP Password
                    Utils.AddStringToBytesList(this.Password, _list, Limits.WRTU_DATA_PUSHING_PASSWORD_LEN);
                }
            }
            else
            {
                // Each string is written as a one-byte character count followed by exactly that
                // many characters.
                _list.Add((byte)Address.Length);
                Utils.AddStringToBytesList(this.Address, _list, Address.Length);

                _list.Add((byte)Login.Length);
                Utils.AddStringToBytesList(this.Login, _list, Login.Length);

                _list.Add((byte)Password.Length);
                Utils.AddStringToBytesList(this.Password, _list, Password.Length);
            }
            return _list.ToArray();
        }
    }
}
