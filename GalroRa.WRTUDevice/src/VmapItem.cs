/*
 * One entry that links a tag id and a value to a text, read from and written to the device as a
 * record. The record holds a 16-bit Id, a 32-bit TagId and a 16-bit Value, all big-endian, then
 * the text. Before firmware 226 the text has the fixed width Limits.WRTU_VMAP_ITEM_TEXT_LEN, and
 * later it is length-prefixed. The class also serves as its own equality comparer for collections
 * of entries.
 */
using System.Collections.Generic;
using GalroRa.WRTUDevice.Helpers;

namespace GalroRa.WRTUDevice
{
    public class VMapItem : IEqualityComparer<VMapItem>
    {
        public int Id { get; set; }
        public int TagId { get; set; }
        public int Value { get; set; }
        public string Text { get; set; }

        public void Parse(byte[] RawData, int Offset, int firmwareVersion)
        {
            int i = Offset;
            Id = 0;
            // Id is big-endian: 0x01, 0x02 gives 258.
            Id = Id | ((int)RawData[i++] << 8);
            Id = Id | RawData[i++];
            TagId = 0;
            TagId = TagId | (RawData[i++] << 24);
            TagId = TagId | (RawData[i++] << 16);
            TagId = TagId | (RawData[i++] << 8);
            TagId = TagId | RawData[i++];
            Value = 0;
            // Only 16 bits are read, so Value comes back in 0 to 65535; ToArray likewise sends
            // only the low 16 bits.
            Value = Value | (RawData[i++] << 8);
            Value = Value | RawData[i++];

            if (firmwareVersion < 226)
            {
                Text = Utils.GetString(RawData, i, Limits.WRTU_VMAP_ITEM_TEXT_LEN);
                i = i + Limits.WRTU_VMAP_ITEM_TEXT_LEN;
            }
            else
            {
                // A one-byte length comes first, and the offset then moves past exactly that many
                // bytes.
                int len = RawData[i++];
                Text = Utils.GetString(RawData, i, len);
                i = i + len;
            }
        }

        public byte[] ToArray(int firmwareVersion)
        {
            List<byte> VmapItemRaw = new List<byte>
            {
                (byte)(Id >> 8),
                (byte)Id,
                (byte)(TagId >> 24),
                (byte)(TagId >> 16),
                (byte)(TagId >> 8),
                (byte)TagId,
                (byte)(Value >> 8),
                (byte)Value,
            };
            if (firmwareVersion < 226)
            {
                Utils.AddStringToBytesList(Text, VmapItemRaw, Limits.WRTU_VMAP_ITEM_TEXT_LEN);
            }
            else
            {
                VmapItemRaw.Add((byte)Text.Length);
                Utils.AddStringToBytesList(Text, VmapItemRaw, Text.Length);
            }
            return VmapItemRaw.ToArray();
        }

        /// <summary>
        /// Two entries match when TagId, Value and Text agree; Id is ignored, so entries that
        /// differ only by Id count as duplicates.
        /// </summary>
        public bool Equals(VMapItem x, VMapItem y)
        {
            if ((x.TagId == y.TagId)
                && (x.Value == y.Value)
                && (x.Text == y.Text))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses only fields that Equals compares, so matching entries hash alike; TagId 5 with
        /// Value 3 gives 5 | (3 &lt;&lt; 16) = 196613.
        /// </summary>
        public int GetHashCode(VMapItem obj)
        {
            return (obj.TagId | (obj.Value << 16));
        }
    }
}
