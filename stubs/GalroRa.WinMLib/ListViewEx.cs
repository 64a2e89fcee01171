// Stands in for the maker's control library GalroRa.WinMLib: only the members the client calls.
using System.Drawing;
using System.Windows.Forms;

namespace GalroRa.WinMLib.Controls
{
    /// <summary>
    /// A ListView whose sub-items can be edited in place with a control the form owns.
    /// A click (or double click when DoubleClickActivation) on a sub-item raises SubItemClicked;
    /// the handler calls StartEditing, which lays the editor over the sub-item. Enter or leaving
    /// the editor accepts, Esc cancels; EndEditing raises SubItemEndEditing.
    /// </summary>
    public class ListViewEx : ListView
    {
        private Control _editor;
        private ListViewItem _editItem;
        private int _editSubItem;

        public bool DoubleClickActivation { get; set; }

        public event SubItemEventHandler SubItemClicked;
        public event SubItemEndEditingEventHandler SubItemEndEditing;

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (!this.DoubleClickActivation)
            {
                this.RaiseSubItemClicked(e.Location);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (this.DoubleClickActivation)
            {
                this.RaiseSubItemClicked(e.Location);
            }
        }

        private void RaiseSubItemClicked(Point Pt)
        {
            ListViewItem item = this.GetItemAt(Pt.X, Pt.Y);
            if (item == null || this.SubItemClicked == null)
            {
                return;
            }
            int x = item.Bounds.Left;
            foreach (int i in this.ColumnsInDisplayOrder())
            {
                int w = this.Columns[i].Width;
                if (Pt.X >= x && Pt.X < x + w)
                {
                    this.SubItemClicked(this, new SubItemEventArgs(item, i));
                    return;
                }
                x += w;
            }
        }

        private int[] ColumnsInDisplayOrder()
        {
            int[] order = new int[this.Columns.Count];
            for (int i = 0; i < order.Length; i++)
            {
                order[this.Columns[i].DisplayIndex] = i;
            }
            return order;
        }

        /// <summary>
        /// Bounds of a sub-item in the list view's client coordinates.
        /// </summary>
        private Rectangle GetSubItemBounds(ListViewItem Item, int SubItem)
        {
            Rectangle row = Item.Bounds;
            int x = row.Left;
            foreach (int i in this.ColumnsInDisplayOrder())
            {
                if (i == SubItem)
                {
                    break;
                }
                x += this.Columns[i].Width;
            }
            return new Rectangle(x, row.Top, this.Columns[SubItem].Width, row.Height);
        }

        public void StartEditing(Control Editor, ListViewItem Item, int SubItem)
        {
            this.EndEditing(true);
            if (Item == null || SubItem < 0 || SubItem >= this.Columns.Count)
            {
                return;
            }
            this.EnsureVisible(Item.Index);
            Rectangle rc = this.GetSubItemBounds(Item, SubItem);
            // Keep the editor inside the visible part of the list.
            if (rc.Left < 0)
            {
                rc.Width += rc.Left;
                rc.X = 0;
            }
            if (rc.Right > this.ClientSize.Width)
            {
                rc.Width = this.ClientSize.Width - rc.Left;
            }
            Control parent = Editor.Parent ?? this;
            if (Editor.Parent == null)
            {
                this.Controls.Add(Editor);
            }
            rc.Location = parent.PointToClient(this.PointToScreen(rc.Location));
            Editor.Bounds = rc;

            this._editor = Editor;
            this._editItem = Item;
            this._editSubItem = SubItem;
            Editor.Text = SubItem < Item.SubItems.Count ? Item.SubItems[SubItem].Text : "";
            if (Editor is TextBoxBase)
            {
                ((TextBoxBase)Editor).SelectAll();
            }
            Editor.Visible = true;
            Editor.BringToFront();
            Editor.Focus();
            Editor.PreviewKeyDown += this.OnEditorPreviewKeyDown;
            Editor.KeyDown += this.OnEditorKeyDown;
            Editor.Leave += this.OnEditorLeave;
        }

        public void EndEditing(bool AcceptChanges)
        {
            if (this._editor == null)
            {
                return;
            }
            Control editor = this._editor;
            ListViewItem item = this._editItem;
            int subItem = this._editSubItem;
            this._editor = null;
            this._editItem = null;
            editor.PreviewKeyDown -= this.OnEditorPreviewKeyDown;
            editor.KeyDown -= this.OnEditorKeyDown;
            editor.Leave -= this.OnEditorLeave;

            SubItemEndEditingEventArgs e = new SubItemEndEditingEventArgs(item, subItem, editor.Text, !AcceptChanges);
            if (this.SubItemEndEditing != null)
            {
                this.SubItemEndEditing(this, e);
            }
            if (!e.Cancel)
            {
                while (item.SubItems.Count <= subItem)
                {
                    item.SubItems.Add("");
                }
                item.SubItems[subItem].Text = e.DisplayText;
            }
            bool refocus = editor.Focused;
            editor.Visible = false;
            if (refocus)
            {
                this.Focus();
            }
        }

        private void OnEditorPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Keep Enter and Esc from the form's accept and cancel buttons.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                e.IsInputKey = true;
            }
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.EndEditing(e.KeyCode == Keys.Enter);
            }
        }

        private void OnEditorLeave(object sender, System.EventArgs e)
        {
            this.EndEditing(true);
        }
    }
}
