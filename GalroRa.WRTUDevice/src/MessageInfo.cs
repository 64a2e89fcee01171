/*
 * Converts a message between bytes and an Id/Text pair: Parse reads it from a buffer at an offset,
 * and ToArray writes the same layout back. The layout is a two-byte big-endian Id followed by a
 * text field of Limits.WRTU_MESSAGE_LEN bytes.
 */
using GalroRa.WRTUDevice.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GalroRa.WRTUDevice
{
    public class MessageInfo : IEqualityComparer<MessageInfo>
    {
        public int Id { get; set; }
        public String Text { get; set; }

        public void Parse(byte[] RawData, int Offset)
        {
            int offset = Offset;
            // The high byte comes first, so bytes 0x01, 0x02 give Id 258.
            this.Id = ((int)(RawData[offset++] << 8));
            this.Id = this.Id | RawData[offset++];

            this.Text = Utils.GetString(RawData, offset, Limits.WRTU_MESSAGE_LEN);
            offset += Limits.WRTU_MESSAGE_LEN;
        }

        public Byte[] ToArray()
        {
            // Only the low 16 bits of Id are written, so a larger Id comes back truncated after
            // Parse.
            List<byte> result = new List<byte>() { (byte)(Id >> 8), (byte)this.Id };
            Utils.AddStringToBytesList(this.Text, result, Limits.WRTU_MESSAGE_LEN);
            return result.ToArray();
        }

        #region IEqualityComparer members
        public bool Equals(MessageInfo x, MessageInfo y)
        {
            if (x.Id == y.Id && x.Text == y.Text)
                return true;
            return false;
        }

        public int GetHashCode(MessageInfo obj)
        {
            return this.Id.GetHashCode();
        }
        #endregion
    }
}
