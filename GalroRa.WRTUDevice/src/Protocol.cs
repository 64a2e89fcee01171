using System;
using System.Collections.Generic;
using System.Linq;
using GalroRa.WRTUDevice.Configuration;

namespace GalroRa.WRTUDevice
{
    /// <summary>
    /// Every builder returns a new frame whose first byte is the WRTUCommands code, so the caller
    /// owns the array and nothing is shared between calls. A command that takes no argument is
    /// padded with a single zero byte, which keeps every frame at least two bytes long.
    /// </summary>
    internal static class Protocol
    {
        /// <summary>
        /// Builds the read statistic command.
        /// </summary>
        /// <returns>The read statistic command.</returns>
        public static byte[] BuildReadStatisticCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadStatistic);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read data push info command.
        /// </summary>
        /// <returns>The read data push info command.</returns>
        public static byte[] BuildReadDataPushInfoCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadDataPushInfo);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read bitmap list command.
        /// </summary>
        /// <returns>The read bitmap list command.</returns>
        public static byte[] BuildReadBitMapListCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadBitMapList);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read bitmap item command.
        /// </summary>
        /// <returns>The read bitmap item command.</returns>
        /// <param name="id">Identifier.</param>
        public static byte[] BuildReadBitMapItemCmd(int id)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadBitMapItem);
            // Bitmap item ids go out as two bytes, high byte first, so only the low 16 bits of id
            // are sent. For example, 0x0102 is sent as 01 02, and 0x10005 is sent as 00 05.
            list.Add((byte)(id >> 8));
            list.Add((byte)(id));
            return list.ToArray();
        }

        /// <summary>
        /// Builds the write bitmap item command.
        /// </summary>
        /// <returns>The write bitmap item command.</returns>
        /// <param name="item">Item.</param>
        public static byte[] BuildWriteBitMapItemCmd(BitMapItem item)
        {
            // The item serializes its own body, which is placed between the command byte and a
            // trailing zero byte. An empty body therefore still gives a two-byte frame.
            byte[] itemBytes = item.ToArray();
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.WriteBitMapItem);
            foreach (byte b in itemBytes)
            {
                list.Add(b);
            }
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the delete bitmap item command.
        /// </summary>
        /// <returns>The delete bitmap item command.</returns>
        /// <param name="id">Identifier.</param>
        public static byte[] BuildDeleteBitMapItemCmd(int id)
        {
            List<byte> list = new List<byte>();

            list.Add((byte)WRTUCommands.DeleteBitMapItem);
            // The id is truncated to 16 bits, big-endian, the same way as in the read bitmap item
            // command.
            list.Add((byte)(id >> 8));
            list.Add((byte)(id));
            return list.ToArray();
        }

        /// <summary>
        /// Builds the delete all bitmap items command.
        /// </summary>
        /// <returns>The delete all bit map items command.</returns>
        public static byte[] BuildDeleteAllBitMapItemsCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.DeleteAllBitMapItems);
            list.Add(0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the delete tag bitmap items command.
        /// </summary>
        /// <returns>The delete tag bitmap items command.</returns>
        /// <param name="tagId">Tag identifier.</param>
        public static byte[] BuildDeleteTagBitMapItemsCmd(int tagId)
        {
            List<byte> list = new List<byte>();

            list.Add((byte)WRTUCommands.DeleteTagBitMapItems);
            // The tag id is encoded as two big-endian bytes, unlike the read tag value commands,
            // which send four.
            list.Add((byte)(tagId >> 8));
            list.Add((byte)(tagId));

            return list.ToArray();
        }

        /// <summary>
        /// Builds the get log info command.
        /// </summary>
        /// <returns>The get log info command.</returns>
        public static byte[] BuildGetLogInfoCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.GetLogInfo);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Has the same two-byte shape as the other argument-less commands: the command code
        /// followed by a zero.
        /// </summary>
        public static byte[] BuildSaveCountersCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.SaveCounters);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read modem model.
        /// </summary>
        /// <returns>The read modem model.</returns>
        public static byte[] BuildReadModemModelCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadModemModel);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read modem firmware revision.
        /// </summary>
        /// <returns>The read modem firmware revision.</returns>
        public static byte[] BuildReadModemFwRevCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadModemFwRevision);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read tag value command.
        /// </summary>
        /// <returns>The read tag value command.</returns>
        /// <param name="tagId">Tag identifier.</param>
        public static byte[] BuildReadTagValueCmd(int tagId)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadTagValue);

            {
                // BitConverter follows the host byte order, and on the usual little-endian hosts
                // the loop walks it backwards to send the id big-endian. For example, 0x00000102
                // is sent as 00 00 01 02.
                byte[] arr = BitConverter.GetBytes(tagId);

                for (int i = 3; i >= 0; i--)
                    list.Add(arr[i]);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Uses the same four-byte big-endian id layout as BuildReadTagValueCmd and differs only in
        /// the command code.
        /// </summary>
        public static byte[] BuildReadTagValueV2Cmd(int tagId)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadTagValue2);

            {
                byte[] arr = BitConverter.GetBytes(tagId);

                for (int i = 3; i >= 0; i--)
                    list.Add(arr[i]);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read all tag values command.
        /// </summary>
        /// <returns>The read all tag values command.</returns>
        public static byte[] BuildReadAllTagValuesCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadAllTagValues);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// The V2 form of the read-all command, with the same zero-argument frame.
        /// </summary>
        public static byte[] BuildReadAllTagValuesV2Cmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadAllTagValues2);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read smtp config cmd.
        /// </summary>
        /// <returns>The read smtp config cmd.</returns>
        public static byte[] BuildReadSmtpCfgCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadSmtpCfg);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the write smtp config cmd.
        /// </summary>
        /// <returns>The write smtp config cmd.</returns>
        /// <param name="sc">Sc.</param>
        public static byte[] BuildWriteSmtpCfgCmd(SmtpConfig sc, int firmwareVersion)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.WriteSmtpCfg);
            byte[] cfgArr = sc.ToArray(firmwareVersion);

            foreach (byte b in cfgArr)
            {
                list.Add(b);
            }
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the read data pushing config command.
        /// </summary>
        /// <returns>The read data pushing config command.</returns>
        public static byte[] BuildReadDataPushingCfgCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadDataPushingCfg);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the write data pushing config command.
        /// </summary>
        /// <returns>The write data pushing config command.</returns>
        /// <param name="dpc">Dpc.</param>
        public static byte[] BuildWriteDataPushingCfgCmd(DataPushingConfig dpc, HardwareId hwId, int firmwareVersion)
        {
            List<byte> list = new List<byte>();

            list.Add((byte)WRTUCommands.WriteDataPushingCfg);
            byte[] cfgArr = dpc.ToArray(hwId, firmwareVersion);

            foreach (byte b in cfgArr)
            {
                list.Add(b);
            }
            list.Add(0x0);
            return list.ToArray();
        }


        /// <summary>
        /// Builds the read v map list command.
        /// </summary>
        /// <returns>The read v map list command.</returns>
        public static byte[] BuildReadVMapListCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadVMapList);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read v map item command.
        /// </summary>
        /// <returns>The read v map item command.</returns>
        /// <param name="Id">Identifier.</param>
        public static byte[] BuildReadVMapItemCmd(int Id)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadVMapItem);
            list.Add((byte)(Id >> 8));
            list.Add((byte)(Id));
            return list.ToArray();
        }

        /// <summary>
        /// Builds the write v map item command.
        /// </summary>
        /// <returns>The write v map item command.</returns>
        /// <param name="Item">Item.</param>
        public static byte[] BuildWriteVMapItemCmd(VMapItem Item, int firmwareVersion)
        {
            byte[] itemBytes = Item.ToArray(firmwareVersion);
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.WriteVMapItem);

            // Going by the comparison, 0xE1 still selects format 1 and 0xE2 selects format 2.
            if (firmwareVersion < 0xE2)
                list.Add(0x1);
            else
                list.Add(0x2);

            foreach (byte b in itemBytes)
            {
                list.Add(b);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Builds the delete v map item command.
        /// </summary>
        /// <returns>The delete v map item command.</returns>
        /// <param name="Id">Identifier.</param>
        public static byte[] BuildDeleteVMapItemCmd(int Id)
        {
            List<byte> list = new List<byte>();

            list.Add((byte)WRTUCommands.DeleteVMapItem);
            list.Add((byte)(Id >> 8));
            list.Add((byte)(Id));
            return list.ToArray();
        }

        /// <summary>
        /// Builds the clear v map command.
        /// </summary>
        /// <returns>The clear v map command.</returns>
        public static byte[] BuildClearVMapCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ClearVMap);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read messages command.
        /// </summary>
        /// <returns>The read messages command.</returns>
        public static byte[] BuildReadMessagesCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadMessages);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read message info command.
        /// </summary>
        /// <returns>The read message info command.</returns>
        /// <param name="id">Identifier.</param>
        public static byte[] BuildReadMessageInfoCmd(int id)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadMessageInfo);
            list.Add((byte)(id >> 8));
            list.Add((byte)(id));
            return list.ToArray();
        }

        /// <summary>
        /// Builds the write message config command.
        /// </summary>
        /// <returns>The write message config command.</returns>
        /// <param name="Message">Message.</param>
        public static byte[] BuildWriteMessageCfgCmd(MessageInfo Message)
        {
            byte[] messageBytes = Message.ToArray();
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.WriteMessageInfo);
            list.Add((byte)0x1);
            foreach (byte b in messageBytes)
            {
                list.Add(b);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Builds the delete message command.
        /// </summary>
        /// <returns>The delete message command.</returns>
        /// <param name="MessageId">Message identifier.</param>
        public static byte[] BuildDeleteMessageCmd(int MessageId)
        {
            List<byte> list = new List<byte>();

            list.Add((byte)WRTUCommands.DeleteMessage);
            // The message id is sent as two big-endian bytes, so values above 0xFFFF are
            // truncated.
            list.Add((byte)(MessageId >> 8));
            list.Add((byte)(MessageId));
            return list.ToArray();
        }

        /// <summary>
        /// Builds the clear messages command.
        /// </summary>
        /// <returns>The clear messages command.</returns>
        public static byte[] BuildClearMessagesCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ClearMessages);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read contacts command.
        /// </summary>
        /// <returns>The read contacts command.</returns>
        public static byte[] BuildReadContactsCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadContacts);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read contact info command.
        /// </summary>
        /// <returns>The read contact info command.</returns>
        /// <param name="id">Identifier.</param>
        public static byte[] BuildReadContactInfoCmd(int id)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadContactInfo);
            list.Add((byte)(id >> 8));
            list.Add((byte)(id));
            return list.ToArray();
        }

        /// <summary>
        /// Builds the write contact config command.
        /// </summary>
        /// <returns>The write contact config command.</returns>
        /// <param name="Contact">Contact.</param>
        public static byte[] BuildWriteContactCfgCmd(ContactInfo Contact)
        {
            byte[] contactBytes = Contact.ToArray();
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.WriteContactInfo);
            list.Add((byte)0x1);
            foreach (byte b in contactBytes)
            {
                list.Add(b);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Builds the delete contact command.
        /// </summary>
        /// <returns>The delete contact command.</returns>
        /// <param name="ContactId">Contact identifier.</param>
        public static byte[] BuildDeleteContactCmd(int ContactId)
        {
            List<byte> list = new List<byte>();

            list.Add((byte)WRTUCommands.DeleteContact);
            list.Add((byte)(ContactId >> 8));
            list.Add((byte)(ContactId));
            return list.ToArray();
        }

        /// <summary>
        /// Builds the clear contacts command.
        /// </summary>
        /// <returns>The clear contacts command.</returns>
        public static byte[] BuildClearContactsCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ClearContacts);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read config command.
        /// </summary>
        /// <returns>The read config command.</returns>
        public static byte[] BuildReadCfgCmd()
        {
            List<byte> list = new List<byte>();

            list.Add((byte)WRTUCommands.ReadCfg);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the write config command.
        /// </summary>
        /// <returns>The write config command.</returns>
        /// <param name="cfg">Config.</param>
        /// <param name="hwId">Hardware identifier.</param>
        /// <param name="firmwareVersion">Firmware version.</param>
        public static byte[] BuildWriteCfgCmd(DeviceInfo cfg, HardwareId hwId, int firmwareVersion)
        {
            List<byte> list = new List<byte>();

            list.Add((byte)WRTUCommands.WriteCfg);
            byte[] cfgArr = cfg.ToArray(hwId, firmwareVersion);

            foreach (byte b in cfgArr)
            {
                list.Add(b);
            }
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the read LCD config cmd.
        /// </summary>
        /// <returns>The read LCD config cmd.</returns>
        public static byte[] BuildReadLcdCfgCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadLcdCfg);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the write LCD config cmd.
        /// </summary>
        /// <returns>The write LCD config cmd.</returns>
        public static byte[] BuildWriteLcdCfgCmd(LcdConfig info)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.WriteLcdCfg);
            byte[] infoArr = info.ToArray();
            foreach (byte b in infoArr)
            {
                list.Add(b);
            }
            list.Add(0x0);

            return list.ToArray();
        }


        /// <summary>
        /// Builds the read date time cmd.
        /// </summary>
        /// <returns>The read date time cmd.</returns>
        public static byte[] BuildReadDateTimeCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadDateTime);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the write date time cmd.
        /// </summary>
        /// <returns>The write date time cmd.</returns>
        /// <param name="dt">Dt.</param>
        public static byte[] BuildWriteDateTimeCmd(DateTime dt)
        {
            return (new List<byte>
                { (byte)WRTUCommands.WriteDateTime, 1, (byte)(dt.Year >> 8), (byte)(dt.Year), (byte)(dt.Month),
            (byte)(dt.Day), (byte)(dt.Hour), (byte)(dt.Minute), (byte)dt.Second }).ToArray();
        }

        /// <summary>
        /// Builds the read adc calibration cmd.
        /// </summary>
        /// <returns>The read adc calibration cmd.</returns>
        public static byte[] BuildReadAdcCalibrationCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadADCCalibration);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the calibrate adc cmd.
        /// </summary>
        /// <returns>The calibrate adc cmd.</returns>
        /// <param name="Channel">Channel.</param>
        public static byte[] BuildCalibrateAdcCmd(AdcChannels Channel)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.CalibrateADC);
            list.Add((byte)Channel);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the read tags cmd.
        /// </summary>
        /// <returns>The read tags cmd.</returns>
        public static byte[] BuildReadTagsCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadTags);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// The V2 list command differs from BuildReadTagsCmd only in its command code.
        /// </summary>
        public static byte[] BuildReadTagsV2Cmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadTagsV2);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the read tag cfg cmd.
        /// </summary>
        /// <returns>The read tag cfg cmd.</returns>
        /// <param name="TagId">Tag identifier.</param>
        public static byte[] BuildReadTagCfgCmd(int TagId)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadTagCfg);
            list.Add((byte)(TagId >> 8));
            list.Add((byte)TagId);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the delete tag cmd.
        /// </summary>
        /// <returns>The delete tag cmd.</returns>
        /// <param name="TagId">Tag identifier.</param>
        public static byte[] BuildDeleteTagCmd(int TagId)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.DeleteTag);
            list.Add((byte)(TagId >> 8));
            list.Add((byte)TagId);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the write tag cfg cmd.
        /// </summary>
        /// <returns>The write tag cfg cmd.</returns>
        /// <param name="tc">Tc.</param>
        public static byte[] BuildWriteTagCfgCmd(TagConfig tc, HardwareId hwId, int firmwareVersion)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.WriteTagCfg); //write tag cfg cmd header
            byte[] cfgArr = tc.ToArray(hwId, firmwareVersion);

            foreach (byte b in cfgArr)
            {
                list.Add(b);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Builds the clear tags cmd.
        /// </summary>
        /// <returns>The clear tags cmd.</returns>
        public static byte[] BuildClearTagsCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ClearTags);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the reset cmd.
        /// </summary>
        /// <returns>The reset cmd.</returns>
        public static byte[] BuildResetCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.Reset);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the set defaults cmd.
        /// </summary>
        /// <returns>The set defaults cmd.</returns>
        public static byte[] BuildSetDefaultsCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.SetDefaults);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the clear logged data cmd.
        /// </summary>
        /// <returns>The clear logged data cmd.</returns>
        public static byte[] BuildClearLoggedDataCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ClearLoggedData);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the init log reading cmd.
        /// </summary>
        /// <returns>The init log reading cmd.</returns>
        /// <param name="StartRecordId">Start record identifier.</param>
        public static byte[] BuildInitLogReadingCmd(uint StartRecordId)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.InitLogReading);

            {
                byte[] arr = BitConverter.GetBytes(StartRecordId);

                for (int i = 3; i >= 0; i--)
                    list.Add(arr[i]);
            }
            return list.ToArray();
        }

        /// <summary>
        /// This builds a fixed 17-byte frame. It holds the command, then a 5-byte start-record
        /// block, a record-type mask, and two 5-byte date blocks: 1 + 5 + 1 + 5 + 5 = 17. All
        /// options must be set explicitly, because every field is always written.
        /// </summary>
        public static byte[] BuildInitLogReading2Cmd(GalroRa.WRTUDevice.Helpers.ReadLoggedDataOptions options)
        {
            byte[] arr = new byte[17];
            int i = 0;

            arr[i++] = (byte)WRTUCommands.InitLogReading2;

            // Start Record ID Range
            // -------------------------

            // -> identifier
            if (!options.StartRecordId.HasValue)
            {
                // A leading 0 means no start record was given, and the four id bytes are zero.
                arr[i++] = (byte)0x0;
                arr[i++] = (byte)0x0;
                arr[i++] = (byte)0x0;
                arr[i++] = (byte)0x0;
                arr[i++] = (byte)0x0;
            }
            else
            {
                // to bytes array
                int recordId = options.StartRecordId.Value;
                arr[i++] = (byte)0x1;
                arr[i++] = (byte)(recordId >> 24);
                arr[i++] = (byte)(recordId >> 16);
                arr[i++] = (byte)(recordId >> 8);
                arr[i++] = (byte)(recordId);
            }

            // Record Types
            // ------------------
            int recordTypes = 0;
            if (options.ReadDataRecords)
            {
                recordTypes |= 0x01;
            }

            if (options.ReadAlarmRecords)
            {
                recordTypes |= 0x02;
            }

            if (options.ReadEventRecords)
            {
                recordTypes |= 0x04;
            }
            // fill
            arr[i++] = (byte)recordTypes;


            // Range of record dates
            // ------------------------

            // -> identifier

            if (!options.StartDateRange.HasValue)
            {
                // If no start date is given, all five bytes are zero. A real date always has a
                // nonzero month, so a zero month cannot be mistaken for one.
                arr[i++] = (byte)0x0; // range
                arr[i++] = (byte)0x0;
                arr[i++] = (byte)0x0;
                arr[i++] = (byte)0x0;
                arr[i++] = (byte)0x0;
            }
            else
            {
                // The date is converted to UTC and sent as year minus 2000, then month, day, hour
                // and minute, with seconds dropped. For example, 2024-03-05 14:30 UTC is sent as
                // 18 03 05 0E 1E. Years outside 2000 to 2255 wrap when cast to a byte.
                DateTime date = options.StartDateRange.Value.ToUniversalTime();
                arr[i++] = (byte)(date.Year - 2000);
                arr[i++] = (byte)(date.Month);
                arr[i++] = (byte)(date.Day);
                arr[i++] = (byte)(date.Hour);
                arr[i++] = (byte)(date.Minute);
            }

            if (!options.EndDateRange.HasValue)
            {
                arr[i++] = (byte)0x0; // range
                arr[i++] = (byte)0x0;
                arr[i++] = (byte)0x0;
                arr[i++] = (byte)0x0;
                arr[i++] = (byte)0x0;
            }
            else
            {
                // The end date uses the same UTC, year-minus-2000 encoding as the start date.
                DateTime date = options.EndDateRange.Value.ToUniversalTime();
                arr[i++] = (byte)(date.Year - 2000);
                arr[i++] = (byte)(date.Month);
                arr[i++] = (byte)(date.Day);
                arr[i++] = (byte)(date.Hour);
                arr[i++] = (byte)(date.Minute);
            }

            return arr;
        }

        /// <summary>
        /// Builds the read logged data cmd.
        /// </summary>
        /// <returns>The read logged data cmd.</returns>
        public static byte[] BuildReadLogRecordsCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadLogRecords);
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read logger state cmd.
        /// </summary>
        /// <returns>The read logger state cmd.</returns>
        public static byte[] BuildReadLoggerStateCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadLoggerState);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the stop logger cmd.
        /// </summary>
        /// <returns>The stop logger cmd.</returns>
        public static byte[] BuildStopLoggerCmd()
        {
            // Stop and start share the EnableDataLogging command. The argument byte chooses the
            // action: 0 stops logging, and BuildStartLoggerCmd sends 1.
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.EnableDataLogging);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the start logger cmd.
        /// </summary>
        /// <returns>The start logger cmd.</returns>
        public static byte[] BuildStartLoggerCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.EnableDataLogging);
            list.Add(0x1);
            return list.ToArray();
        }


        /// <summary>
        /// Builds the read features cmd.
        /// </summary>
        /// <returns>The read features cmd.</returns>
        public static byte[] BuildReadFeaturesCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadFeatures);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the write features cmd.
        /// </summary>
        /// <returns>The write features cmd.</returns>
        /// <param name="ff">Ff.</param>
        public static byte[] BuildWriteFeaturesCmd(FirmwareFeatures ff)
        {
            // Only the low 32 bits of the 64-bit flags are sent, as four big-endian bytes after a
            // fixed 1. For example, 0x00000105 is sent as 00 00 01 05.
            ulong flags = ff.FeatureFlags;

            List<byte> list = new List<byte>
            {
                (byte)WRTUCommands.WriteFeatures,
                0x1
            };

            // flags - 4 bytes
            list.Add((byte)((flags & 0xFF000000) >> 24));
            list.Add((byte)((flags & 0x00FF0000) >> 16));
            list.Add((byte)((flags & 0x0000FF00) >> 8));
            list.Add((byte)(flags & 0x000000FF));

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read DF sector cmd.
        /// </summary>
        /// <returns>The read DF sector cmd.</returns>
        /// <param name="Sector">Sector.</param>
        public static byte[] BuildReadDFSectorCmd(int Sector)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadDFSector);

            // Sector Number
            list.Add((byte)((Sector & 0xFF000000) >> 24));
            list.Add((byte)((Sector & 0x00FF0000) >> 16));
            list.Add((byte)((Sector & 0x0000FF00) >> 8));
            list.Add((byte)((Sector & 0x000000FF)));

            return list.ToArray();
        }

        /// <summary>
        /// Builds the write DF sector cmd.
        /// </summary>
        /// <returns>The write DF sector cmd.</returns>
        /// <param name="Sector">Sector.</param>
        /// <param name="Data">Data.</param>
        public static byte[] BuildWriteDFSectorCmd(int Sector, byte[] Data)
        {
            // A sector write carries exactly 512 data bytes. Any other length, or a null array, is
            // rejected before anything is built. The resulting frame is 1 + 4 + 512 = 517 bytes.
            if ((Data == null) || (Data.Length != 512))
                throw new ArgumentException("Sector data is empty or has incorrect size.");

            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.WriteDFSector);

            // Sector Number
            list.Add((byte)((Sector & 0xFF000000) >> 24));
            list.Add((byte)((Sector & 0x00FF0000) >> 16));
            list.Add((byte)((Sector & 0x0000FF00) >> 8));
            list.Add((byte)((Sector & 0x000000FF)));

            // Data
            for (int i = 0; i < 512; i++)
                list.Add(Data[i]);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read DFC rc16 cmd.
        /// </summary>
        /// <returns>The read DFC rc16 cmd.</returns>
        /// <param name="StartSector">Start sector.</param>
        /// <param name="NumberOfSectors">Number of sectors.</param>
        public static byte[] BuildReadDFCrc16Cmd(int StartSector, UInt16 NumberOfSectors)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadDFCrc16);

            // Start Sector Number
            list.Add((byte)((StartSector & 0xFF000000) >> 24));
            list.Add((byte)((StartSector & 0x00FF0000) >> 16));
            list.Add((byte)((StartSector & 0x0000FF00) >> 8));
            list.Add((byte)((StartSector & 0x000000FF)));

            // Number of sectors
            list.Add((byte)((NumberOfSectors & 0xFF00) >> 8));
            list.Add((byte)((NumberOfSectors & 0x00FF)));

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read UART2 config command.
        /// </summary>
        /// <returns>The read UART2 config command.</returns>
        public static byte[] BuildReadRS485CfgCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadUART2Cfg);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Uses the UART2 command codes, and there is no trailing zero after the serialized port
        /// config.
        /// </summary>
        public static byte[] BuildWriteRS485CfgCmd(SerialPortConfig spc, HardwareId hardwareId, int firmwareVersion)
        {
            List<byte> list = new List<byte>();

            list.Add((byte)WRTUCommands.WriteUART2Cfg);
            byte[] cfgArr = spc.ToArray(hardwareId, firmwareVersion);

            foreach (byte b in cfgArr)
            {
                list.Add(b);
            }

            return list.ToArray();
        }

        public static byte[] BuildReadUart1CfgCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadUart1Cfg);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Has the same layout as the RS485 write, with a different command code. The port config
        /// body depends on the hardware id and firmware version.
        /// </summary>
        public static byte[] BuildWriteUart1CfgCmd(SerialPortConfig spc, HardwareId hardwareId, int firmwareVersion)
        {
            List<byte> list = new List<byte>();

            list.Add((byte)WRTUCommands.WriteUart1Cfg);
            byte[] cfgArr = spc.ToArray(hardwareId, firmwareVersion);

            foreach (byte b in cfgArr)
            {
                list.Add(b);
            }

            return list.ToArray();
        }

        /// <summary>
        /// Builds the read GSM cfg command.
        /// </summary>
        /// <returns>The read GSM cfg command.</returns>
        public static byte[] BuildReadCellCfgCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadCellCfg);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the write GSM cfg command.
        /// </summary>
        /// <returns>The write GSM cfg command.</returns>
        /// <param name="ac">Ac.</param>
        public static byte[] BuildWriteCellCfgCmd(CellConfig ac)
        {
            List<byte> list = new List<byte>();

            list.Add((byte)WRTUCommands.WriteCellCfg);
            byte[] cfgArr = ac.ToArray();

            foreach (byte b in cfgArr)
            {
                list.Add(b);
            }

            return list.ToArray();
        }


        /// <summary>
        /// Builds the read HW status cmd.
        /// </summary>
        /// <returns>The read HW status cmd.</returns>
        public static byte[] BuildReadHWStatusCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadHWStatus);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the read tlc2543 selftest cmd.
        /// </summary>
        /// <returns>The read tlc2543 selftest cmd.</returns>
        public static byte[] BuildReadTlc2543SelftestCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadTlc2543SelfTest);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the read DO state config cmd.
        /// </summary>
        /// <returns>The read DO state config cmd.</returns>
        public static byte[] BuildReadDOStateConfigCmd()
        {
            // The digital-output state config is read with the ReadTCPIPCfg command code. Changing
            // the enum member here changes the byte the device receives.
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadTCPIPCfg);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the write DO state config cmd.
        /// </summary>
        /// <returns>The write DO state config cmd.</returns>
        public static byte[] BuildWriteDOStateConfigCmd(DigitalOutputsStateConfig state, int firmwareVersion)
        {
            List<byte> list = new List<byte>();
            // Likewise, the write goes out under WriteTCPIPCfg, and its body depends on the
            // firmware version.
            list.Add((byte)WRTUCommands.WriteTCPIPCfg);
            byte[] stateArr = state.ToArray(firmwareVersion);
            foreach (byte b in stateArr)
            {
                list.Add(b);
            }
            return list.ToArray();
        }

        /// <summary>
        /// This reads the per-tag digital-output control list through the DO expression list
        /// command.
        /// </summary>
        public static byte[] BuildReadDOControlByTagCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadDOExpressionList);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// The body comes from cfg.ToArray(firmwareVersion), and no terminator is added.
        /// </summary>
        public static byte[] BuildWriteDOControlByTagCmd(DigitalOutputControlByTag cfg, int firmwareVersion)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.WriteDOExpressionList);
            byte[] stateArr = cfg.ToArray(firmwareVersion);
            foreach (byte b in stateArr)
            {
                list.Add(b);
            }
            return list.ToArray();
        }



        /// <summary>
        /// Builds the read expression list cmd.
        /// </summary>
        /// <returns>The read expression list cmd.</returns>
        public static byte[] BuildReadExpressionListCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadExpressionList);
            list.Add(0x0);
            return list.ToArray();
        }

        /// <summary>
        /// Builds the read expression item cmd.
        /// </summary>
        /// <returns>The read expression item cmd.</returns>
        /// <param name="addr">Addr.</param>
        public static byte[] BuildReadExpressionItemCmd(int addr)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.ReadExpressionItem);
            // Expression addresses are four big-endian bytes, unlike the two-byte ids used
            // elsewhere. For example, 0x00010020 is sent as 00 01 00 20.
            list.Add((byte)(addr >> 24));
            list.Add((byte)(addr >> 16));
            list.Add((byte)(addr >> 8));
            list.Add((byte)(addr));
            return list.ToArray();
        }

        /// <summary>
        /// Builds the write expression item cmd.
        /// </summary>
        /// <returns>The write expression item cmd.</returns>
        /// <param name="item">Item.</param>
        public static byte[] BuildWriteExpressionItemCmd(UserDefinedExpression item)
        {
            // The expression body is followed by a trailing zero, as with the bitmap item write.
            byte[] itemBytes = item.ToArray();
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.WriteExpressionItem);
            foreach (byte b in itemBytes)
            {
                list.Add(b);
            }
            list.Add(0x0);

            return list.ToArray();
        }

        /// <summary>
        /// Builds the delete expression item cmd.
        /// </summary>
        /// <returns>The delete expression item cmd.</returns>
        /// <param name="addr">Addr.</param>
        public static byte[] BuildDeleteExpressionItemCmd(int addr)
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.DeleteExpressionItem);
            list.Add((byte)(addr >> 24));
            list.Add((byte)(addr >> 16));
            list.Add((byte)(addr >> 8));
            list.Add((byte)(addr));
            return list.ToArray();
        }

        /// <summary>
        /// Builds the delete all expression items cmd.
        /// </summary>
        /// <returns>The delete all expression items cmd.</returns>
        public static byte[] BuildDeleteAllExpressionItemsCmd()
        {
            List<byte> list = new List<byte>();
            list.Add((byte)WRTUCommands.DeleteAllExpressionItems);
            list.Add(0);

            return list.ToArray();
        }
    }
}
