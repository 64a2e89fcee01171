/*
 * Handles the tag commands on the main form. Add, edit and duplicate open the tag editor, and
 * delete asks for confirmation first. Each then changes the shared _DevCfg and redraws the list
 * from it with FillTagList. The selected list item carries its TagConfig in its Tag property,
 * which FillTagList sets.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GalroRa.WRTUDevice;

namespace WRTUClient
{
	public partial class FormMain
	{
		#region Tags
		private TagConfig SelectedTag
		{
			// Only the first selected item counts. With nothing selected this is null, and the
			// handlers then do nothing.
			get { return _ctrlTagList.SelectedItems.Count > 0 ? (TagConfig)_ctrlTagList.SelectedItems[0].Tag : null; }
		}

		/// <summary>
		/// Shows the tag editor; on OK adds or updates the tag, then writes its value-map and bit-map
		/// items, messages and expression, which need the tag's id.
		/// </summary>
		private void ShowTagInfo(FormTagInfo Dlg)
		{
			// The using disposes the dialog on every path, cancel included.
			using (Dlg)
			{
				if (Dlg.ShowDialog(this) != DialogResult.OK) return;
				if (Dlg.IsNewTag) _DevCfg.AddTag(Dlg.TagCfg);
				else _DevCfg.UpdateTag(Dlg.TagCfg);
				Dlg.ApplyItems();
			}
			// The list is refilled only after OK, because cancel returns inside the using.
			FillTagList();
		}

		private bool CanAddTag()
		{
			if (_DevCfg.CanAddNewTag) return true;
			MessageBox.Show(this, "No more tags can be added.", "Add Tag", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return false;
		}

		private void TagAdd_OnClick(object sender, EventArgs e)
		{
			// Add and duplicate both stop at the tag limit before the editor opens.
			if (CanAddTag()) ShowTagInfo(new FormTagInfo(_DevCfg, _Device));
		}

		private void TagEdit_OnClick(object sender, EventArgs e)
		{
			if (SelectedTag != null) ShowTagInfo(new FormTagInfo(_DevCfg, _Device, SelectedTag));
		}

		private void TagDuplicate_OnClick(object sender, EventArgs e)
		{
			if (SelectedTag != null && CanAddTag()) ShowTagInfo(new FormTagInfo(_DevCfg, _Device, SelectedTag, true));
		}

		private void TagDelete_OnClick(object sender, EventArgs e)
		{
			TagConfig tag = SelectedTag;
			if (tag == null || MessageBox.Show(this, "Delete the tag \"" + tag.Name + "\"?", "Delete Tag", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
			_DevCfg.RemoveTag(tag.Id);
			// The map items are matched on the deleted tag's id, which tag still holds after
			// RemoveTag. The ids are gathered into lists before the remove calls run.
			_DevCfg.RemoveVMapItems(_DevCfg.VMapItems.Where(o => o.TagId == tag.Id).Select(o => o.Id).ToList());
			_DevCfg.RemoveBitMapItems(_DevCfg.BitMapItems.Where(o => o.TagId == tag.Id).Select(o => o.Id).ToList());
			FillTagList();
		}

		private void TagDeleteAll_OnClick(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, "Delete all tags?", "Delete All Tags", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
			// Tags and both item lists are cleared together, so no map item is left for a tag that
			// is gone.
			_DevCfg.RemoveAllTags();
			_DevCfg.RemoveAllVMapItems();
			_DevCfg.RemoveAllBitMapItems();
			FillTagList();
		}
		#endregion Tags
	}
}
