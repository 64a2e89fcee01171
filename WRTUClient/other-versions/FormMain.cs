/*
 * Loads device bit map and virtual map data into the main form's grids, and writes bit map grid
 * rows back into b.BitMap. PutBitMap resets every grid row and fills in the tag id of the bit map
 * item at that row's index. It then hands each row to PutRowToBitMap, which resolves the tag
 * config, caches a Tag on the row, and updates or adds the matching BitMapItem. PutVMapToTable and
 * PutVMap append virtual map rows, and the tags dictionary is the shared id lookup.
 */
using GalroRa.WRTUDevice;
using GalroRa.WRTUDevice.Configuration;
using GalroRa.WRTUDevice.Settings;
using GalroRa.Helper;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace WRTUClient
{
    public partial class FormMain : Form
    {
        #region Service methods
        private void PutRowToBitMap(DataGridViewRow r, int position)
        {
            Tag tag = r.Tag as Tag;
            TagConfig tc;

            if (tag == null)
            {
                object idValue = r.Cells[TagIdCol.Index].Value;

                // An empty id cell marks an unused row, so nothing is written to the bit map.
                if (idValue == null || idValue.ToString() == "")
                    return;

                int tagId;

                if (!int.TryParse(idValue.ToString(), out tagId) || !tags.ContainsKey(tagId))
                {
                    MessageBox.Show("Can't find tag: " + idValue, "Error");
                    // Clearing the bad id makes later passes over this row stop at the empty-id
                    // check.
                    r.Cells[TagIdCol.Index].Value = "";
                    return;
                }

                tc = tags[tagId];

                tag = b.TagFromTagConfig(tc);
                r.Tag = tag;
            }
            else
                tc = (from t in tags
                      where t.Value.Id == tag.TagId
                      select t.Value).FirstOrDefault();

            // A cached Tag whose id no longer appears in tags yields null here, and the row is
            // ignored.
            if (tc == null)
                return;

            tag.Position = position;

            // Items are matched on both tag id and position, so a tag moved from position 3 to 5
            // adds a new item (id, 5) and leaves (id, 3) in place.
            BitMapItem item = b.BitMap.CArray.Where(o => o.TagId == tc.Id && o.Position == position).FirstOrDefault();

            if (item == null)
            {
                item = new BitMapItem();

                b.BitMap.CArray.Add(item);
            }

            // Active and Polarity come from the Tag, not from the grid's check box cells.
            item.Active = tag.Active;
            item.Position = tag.Position;
            item.Polarity = tag.Polarity;
            item.TagId = tc.Id;
        }

        // Putting BitMap to client form
        private void PutBitMap(BitMap bm)
        {
            if (bm == null || bm.CArray == null)
                return;

            // An empty list is replaced by 100 default items.
            if (bm.CArray.Count == 0)
            {
                bm.CArray = new List<BitMapItem>();
                for (int i = 0; i < 100; i++)
                    bm.CArray.Add(new BitMapItem());
            }

            // The join drops items whose TagId is missing from tags, and the query is re-run for
            // each row below.
            var res = from t in bm.CArray
                      join n in tags on t.TagId equals n.Value.Id
                      select new
                      {
                          Name = n.Value.Name,
                          TagId = n.Value.Id,

                          t.Position
                      };

            for (int i = 0; i < BitMapView.Rows.Count; i++)
            {
                var r = BitMapView.Rows[i];

                // Clearing the cached Tag makes PutRowToBitMap resolve the row again from its id
                // cell.
                BitMapView.Rows[i].Tag = null;
                
                r.Cells[TagIdCol.Index].Value = "";
                r.Cells[PositionCol.Index].Value = i;
                r.Cells[ActiveCol.Index].Value = false;
                r.Cells[PolarityCol.Index].Value = false;

                // If several items share a position, the last one wins.
                foreach (var n in res.Where(o => o.Position == i))
                {
                    r.Cells[TagIdCol.Index].Value = n.TagId;
                }
            }

            foreach (var r in BitMapView.Rows)
            {
                // The row index serves as the bit map position, matching the Position column.
                PutRowToBitMap((DataGridViewRow)r, ((DataGridViewRow)r).Index);
            }
        }

        private void PutVMapToTable()
        {
            foreach (Tag t in avertManager.Data.avertsTags)
            {
                TagConfig tc = t.GetConfigTag;

                // Tags without a config are not shown.
                if (tc == null)
                {
                    continue;
                }

                AddVMapRow(t.TagId, tc.Name, t.dwFlags, t.dwValue, t.Value, t.Polarity, t.Latched, t.Active);
            }
        }

        private void PutVMap(VMap vmap)
        {
            if (vmap == null || vmap.CArray == null)
                return;

            foreach (VMapItem item in vmap.CArray)
            {
                // Items with unknown tag ids are skipped, and rows are appended without clearing
                // the table.
                if (tags.ContainsKey(item.TagId))
                {
                    var tagConfig = tags[item.TagId];

                    tableVM.Rows.Add(new object[] { item.TagId, tagConfig.Name, item.dwFlags, item.dwValue, item.Active, item.Polarity, item.Latched, item.Status });
                }
            }
        }
        #endregion
    }
}
