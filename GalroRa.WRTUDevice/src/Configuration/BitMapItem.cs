/*
 * Converts a bit-map entry between fields and its byte record. Parse reads a version byte, a
 * 16-bit Id, a Position, a 16-bit TagId, two length bytes and then two ASCII strings, and ToArray
 * writes the same layout. Equals and GetHashCode ignore Id, so entries that differ only in Id
 * count as the same.
 */
using GalroRa.WRTUDevice.Helpers;

using System.Collections.Generic;


namespace GalroRa.WRTUDevice.Configuration
{
    public class BitMapItem : IEqualityComparer<BitMapItem>
    {
        public byte Version;
        public byte Position;
        public short Id;
        public int TagId;
        public string Value0;
        public string Value1;

        /// <summary>
        /// Reads an 8-byte head and then both strings, so the record spans 8 + len0 + len1 bytes
        /// from offset. Each string is cut at its first NUL. Id is a short, so a high byte of 0x80
        /// or more makes it negative.
        /// </summary>
        public void Parse(byte[] rawData, int offset)
        {
            int idx = offset;
            Version = rawData[idx++];
            Id = 0;
            Id |= (short)(rawData[idx++] << 8);
            Id |= rawData[idx++];
            Position = rawData[idx++];
            TagId = 0;
            TagId |= (rawData[idx++] << 8);
            TagId |= (rawData[idx++]);
            int len0 = rawData[idx++];
            int len1 = rawData[idx++];
            Value0 = Utils.GetString(rawData, idx, len0);
            idx += (len0);
            Value1 = Utils.GetString(rawData, idx, len1);
            idx += (len1);
        }

        /// <summary>
        /// Writes the layout Parse reads, with the byte 1 in the version slot. Value0 and Value1
        /// must be non-null because their Length is read.
        /// </summary>
        public byte[] ToArray()
        {
            // OpCode
            List<byte> dest = new List<byte>
            {
                1
            };

            dest.Add((byte)(Id >> 8));
            dest.Add((byte)Id);
            dest.Add(Position);
            dest.Add((byte)(TagId >> 8));
            dest.Add((byte)TagId);
            dest.Add((byte)Value0.Length);
            dest.Add((byte)Value1.Length);
            Utils.AddStringToBytesList(Value0, dest, Value0.Length);
            Utils.AddStringToBytesList(Value1, dest, Value1.Length);

            return dest.ToArray();
        }

        /// <summary>
        /// The comparison leaves out Id, and so does GetHashCode.
        /// </summary>
        public bool Equals(BitMapItem x, BitMapItem y)
        {
            if (x.TagId == y.TagId &&
                x.Position == y.Position &&
                x.Value0 == y.Value0 &&
                x.Value1 == y.Value1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// For example, TagId 0x0102 at Position 3 gives 0x03000102. Items that Equals matches
        /// share both fields, so they also share a hash.
        /// </summary>
        public int GetHashCode(BitMapItem obj)
        {
            // TagId fills the low 16 bits and Position the top 8.
            return obj.TagId | (obj.Position << 24);
        }
    }
}
