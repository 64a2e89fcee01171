using GalroRa.WRTUDevice;
using GalroRa.WRTUDevice.Configuration;
using GalroRa.WRTUDevice.Constants;
using Xunit;

namespace WRTU.Tests
{
    public class TagConfigLayoutTests
    {
        /// <summary>
        /// A record written for a firmware and read back for the same firmware gives the same
        /// bytes: every layout revision's optional blocks line up in both directions.
        /// </summary>
        [Theory]
        [InlineData(HardwareId.ModGate, 222, 3)]
        [InlineData(HardwareId.ModGate, 254, 4)]
        [InlineData(HardwareId.ModGate, 261, 5)]
        [InlineData(HardwareId.ModGate, 267, 6)]
        [InlineData(HardwareId.ModGate, 339, 7)]
        [InlineData(HardwareId.ModGate, 343, 8)]
        [InlineData(HardwareId.WrtuLCompanion, 100, 8)]
        public void RecordReadsBackAsWritten(HardwareId hw, int firmware, int revision)
        {
            var tag = new TagConfig { Id = 300, Name = "Level", Units1 = "m", Units2 = "cm", LogPeriod = 200, a = 0.5f,
                mbRegister = 40010, mbValueType = 2, mbValueByteOrder = 3, DisplayOnLcd = true, IsBitMapEnabled = true,
                BitMapAlarms = 0x0102, IsResetOnLog = true, AverageMethod = AverageMethod.Max,
                SDI12_SensorType = SDI12SensorType.Sentek, SDI12_DeviceAddress = '4' };
            tag.AlarmCfg.High = 10.5f;
            tag.AlarmCfg.AlarmValuesList = "2,5";
            tag.AlarmCfg.Messages[AlarmCondition.WRTU_ALARM_EXACT_VALUE] = 7;

            byte[] raw = tag.ToArray(hw, firmware);
            var back = new TagConfig();
            back.Parse(raw, 0, hw, firmware);

            Assert.Equal(revision, raw[0]);
            Assert.Equal(raw, back.ToArray(hw, firmware));
            Assert.Equal(revision >= 5, back.IsBitMapEnabled);
            Assert.Equal(revision >= 6 ? 0x0102 : 0, back.BitMapAlarms);
            Assert.Equal(revision >= 8 ? '4' : '0', back.SDI12_DeviceAddress);
        }

        /// <summary>
        /// SMTP settings written for a firmware read back whole: the fixed-width layout of older
        /// firmware and the length-prefixed one of newer firmware.
        /// </summary>
        [Theory]
        [InlineData(262)]
        [InlineData(300)]
        public void SmtpSettingsReadBackAsWritten(int firmware)
        {
            var smtp = new SmtpConfig { Address = "mail.example", Port = 587, Login = "user", Password = "secret" };
            var back = new SmtpConfig { Address = "", Login = "", Password = "" };
            back.Parse(smtp.ToArray(firmware), 0, firmware);
            Assert.Equal(new object[] { "mail.example", 587, "user", "secret" }, new object[] { back.Address, back.Port, back.Login, back.Password });
        }

        /// <summary>
        /// Data pushing settings read back whole: the fixed-width layout (type 1) of firmware below
        /// 303 and the length-prefixed one (type 2) from 303 on.
        /// </summary>
        [Theory]
        [InlineData(300)]
        [InlineData(303)]
        public void DataPushingSettingsReadBackAsWritten(int firmware)
        {
            var push = new DataPushingConfig { IsEnabled = true, Address = "push.example/in", Port = 8080, Period = 300, Offset = 15,
                Protocol = DataPushingProtocol.Ftp, Format = DataPushingFormat.Custom, Login = "user", Password = "secret" };
            var back = new DataPushingConfig();
            back.Parse(push.ToArray(HardwareId.ModGate, firmware), 0, HardwareId.ModGate, firmware);
            Assert.Equal(new object[] { true, "push.example/in", 8080, 300, 15, DataPushingProtocol.Ftp, DataPushingFormat.Custom, "user", "secret" },
                new object[] { back.IsEnabled, back.Address, back.Port, back.Period, back.Offset, back.Protocol, back.Format, back.Login, back.Password });
        }

        [Fact]
        public void OutputControlWithoutATagReadsBackWithoutATag()
        {
            var back = new DigitalOutputControlByTag { TagId = 5 };
            back.Parse(new DigitalOutputControlByTag().ToArray(300), 0, 300);
            Assert.Equal(-1, back.TagId);
        }
    }
}
