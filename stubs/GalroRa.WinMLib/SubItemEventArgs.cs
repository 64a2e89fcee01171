// Stands in for the maker's control library GalroRa.WinMLib: only the members the client calls.
using System;
using System.Windows.Forms;

namespace GalroRa.WinMLib.Controls
{
    public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);

    public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);

    public class SubItemEventArgs : EventArgs
    {
        public ListViewItem Item { get; private set; }
        public int SubItem { get; private set; }

        public SubItemEventArgs(ListViewItem Item, int SubItem)
        {
            this.Item = Item;
            this.SubItem = SubItem;
        }
    }

    /// <summary>
    /// DisplayText is the editor's text; it becomes the sub-item's text unless Cancel is set.
    /// </summary>
    public class SubItemEndEditingEventArgs : SubItemEventArgs
    {
        public string DisplayText { get; set; }
        public bool Cancel { get; set; }

        public SubItemEndEditingEventArgs(ListViewItem Item, int SubItem, string DisplayText, bool Cancel)
            : base(Item, SubItem)
        {
            this.DisplayText = DisplayText;
            this.Cancel = Cancel;
        }
    }
}
