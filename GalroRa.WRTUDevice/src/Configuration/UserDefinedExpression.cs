/*
 * Converts a user-defined expression to and from its byte record. The record is a version byte, a
 * 32-bit big-endian RegAddress, and nineteen 16-bit big-endian expression words, 43 bytes in all.
 * Equals matches two expressions by RegAddress alone, whatever their Expression words.
 */
using GalroRa.WRTUDevice.Helpers;

using System.Collections.Generic;
using System.Linq;


namespace GalroRa.WRTUDevice.Configuration
{
    public class UserDefinedExpression : IEqualityComparer<UserDefinedExpression>
    {
        public int RegAddress;
        public short[] Expression;

        public UserDefinedExpression()
        {
            // Parse writes into this array and needs 19 slots. ToArray writes however many slots
            // the array holds, so an array of another length changes the record size.
            Expression = new short[19];
        }

        public void Parse(byte[] rawData, int offset)
        {
            int idx = offset;
            byte version = rawData[idx++];

            RegAddress = 0;
            // A top byte of 0x80 or more makes RegAddress negative.
            RegAddress |= rawData[idx++] << 24;
            RegAddress |= rawData[idx++] << 16;
            RegAddress |= rawData[idx++] << 8;
            RegAddress |= rawData[idx++];

            int c = 0;
            for (int i = 0; i < 19; i++)
            {
                int v = 0;
                // The bytes 0xFF 0xFE give v = 65534, which the cast to short stores as -2.
                v |= (rawData[idx++] << 8);
                v |= (rawData[idx++]);
                Expression[c++] = (short)v;
            }
        }

        public byte[] ToArray()
        {
            List<byte> dest = new List<byte>
            {
                1,      // OpCode
                (byte)(RegAddress >> 24),
                (byte)(RegAddress >> 16),
                (byte)(RegAddress >> 8),
                (byte)(RegAddress)
            };

            for (int i = 0; i < Expression.Length; i++)
            {
                dest.Add((byte)(Expression[i] >> 8));
                dest.Add((byte)(Expression[i]));
            }

            return dest.ToArray();
        }

        public bool Equals(UserDefinedExpression x, UserDefinedExpression y)
        {
            return x.RegAddress == y.RegAddress;
        }

        public int GetHashCode(UserDefinedExpression obj)
        {
            return RegAddress;
        }
    }
}
