using GalroRa.WRTUDevice;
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
    }
}
