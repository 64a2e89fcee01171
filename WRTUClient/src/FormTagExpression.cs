/*
 * Lets the user build a user-defined expression over device tags by clicking, and writes it into
 * the caller's Expression as an array of shorts. Tag ids and operator codes (1 AND, 2 OR, 3 MUL, 4
 * DIV) are stored one per slot at _Index, and zero slots form the unused tail. The handlers switch
 * which buttons are enabled so that a tag is followed by an operator and an operator by a tag. OK
 * is enabled only while the expression ends on a tag. Expression must be set before the form is
 * shown, since Load reads it and every handler writes into it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GalroRa.WRTUDevice;
using GalroRa.WRTUDevice.Configuration;

namespace WRTUClient
{
    public partial class FormTagExpression : Form
    {
        /// <summary>
        /// Next free slot in Expression.Expression, which is also the count of entries written so
        /// far.
        /// </summary>
        int _Index = 0;
        DeviceConfiguration _DevCfg;

        public UserDefinedExpression Expression = null;
        /// <summary>
        /// Public constructor
        /// </summary>
        public FormTagExpression(DeviceConfiguration devCfg)
        {
            this.InitializeComponent();
            this._DevCfg = devCfg;
            // MUL and DIV are operators like AND and OR, so they are offered whenever AND is.
            this._btnAND.EnabledChanged += (s, e) => { this._btnMUL.Enabled = this._btnDIV.Enabled = this._btnAND.Enabled; };
        }

        private void FormTagExpression_Load(object sender, EventArgs e)
        {
            foreach (var t in _DevCfg.Tags)
            {
                // Tags whose address lies in the user-defined expression range are left out of the
                // list, so they can't be picked as operands.
                if ((t.Addr >= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FIRST) && (t.Addr <= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_LAST))
                {
                    continue;
                }

                // Names are listed, not ids; AddTag maps the selected name back to a tag.
                _ctrlTagList.Items.Add(t.Name);
            }


            //  Load an existing expression
            if (this.Expression != null)
            {
                // A valid stored expression is shown and continued, with an operator offered as
                // the next step rather than a tag.
                if (this._DevCfg.IsUserExpressionValid(this.Expression))
                {
                    this._ctrlExpressionLabel.Text = this._DevCfg.UserExpressionToString(this.Expression);
                    this._ctrlExpressionLabel.BackColor = Config.GoodStateBackColor;

                    _btnAddTag.Enabled = false;
                    _btnAND.Enabled = true;
                    _btnOR.Enabled = true;

                    int i = 0;
                    // Counts the entries before the first zero, because i is increased even on the
                    // test that stops the loop. For example, {5, 1, 7, 0, ...} gives _Index 3, and
                    // an array with no zero gives its full length.
                    while (i < this.Expression.Expression.Length && this.Expression.Expression[i++] != 0)
                    {
                        _Index++;
                    }

                    // At 19 or more entries, every button that adds to the expression is disabled.
                    if (_Index >= 19)
                    {
                        _btnAddTag.Enabled = false;
                        _btnAND.Enabled = false;
                        _btnOR.Enabled = false;
                    }
                }
                else
                {
                    // An invalid expression is started again from an empty one.
                    Array.Clear(this.Expression.Expression, 0, this.Expression.Expression.Length);
                    // Save stays off until a tag is added.
                    _btnSave.Enabled = false;

                    _btnAddTag.Enabled = true;
                    _btnAND.Enabled = false;
                    _btnOR.Enabled = false;

                }

            }
        }

        //  OnClick handler to add a tag to expression
        //
        private void AddTag_OnClick(object sender, EventArgs e)
        {
            // No selection, or a name with no matching tag, gives null and nothing is added. With
            // duplicate names, the first matching tag wins.
            var tagConfig = _DevCfg.Tags.FirstOrDefault(t => t.Name == (string)_ctrlTagList.SelectedItem);

            if (tagConfig == null)
            {
                return;
            }

            _ctrlExpressionLabel.Text += " [" + tagConfig.Name + "] ";
            // The tag's Id, narrowed to short, is the value stored for an operand.
            this.Expression.Expression[_Index] = (short)tagConfig.Id;
            _Index++;
            _btnAddTag.Enabled = false;

            // After a tag only an operator may follow, and the expression can now be saved.
            _btnAND.Enabled = true;
            _btnOR.Enabled = true;
            _btnSave.Enabled = true;
            _ctrlExpressionLabel.BackColor = Config.GoodStateBackColor;

            if (_Index >= 19)
            {
                _btnAddTag.Enabled = false;
                _btnAND.Enabled = false;
                _btnOR.Enabled = false;
            }
        }

        //  OnClick handler to append "AND" operator to expression
        //
        private void AddAND_OnClick(object sender, EventArgs e)
        {
            _ctrlExpressionLabel.Text += " [AND] ";
            // AND is stored as 1. A tag must follow it, so Save is off and the box shows the
            // bad-state color until one is added.
            this.Expression.Expression[_Index] = 1;
            _Index++;
            _btnAddTag.Enabled = true;
            _btnAND.Enabled = false;
            _btnOR.Enabled = false;
            _btnSave.Enabled = false;
            _ctrlExpressionLabel.BackColor = Config.BadStateBackColor;

            if (_Index >= 19)
            {
                _btnAddTag.Enabled = false;
                _btnAND.Enabled = false;
                _btnOR.Enabled = false;
            }
        }

        //  OnClick handler to append "OR" operator to expression
        //
        private void AddOR_OnClick(object sender, EventArgs e)
        {
            _ctrlExpressionLabel.Text += " [OR] ";
            // OR is stored as 2 and follows the same rule as AND.
            this.Expression.Expression[_Index] = 2;
            _Index++;
            _btnAddTag.Enabled = true;
            _btnAND.Enabled = false;
            _btnOR.Enabled = false;
            _btnSave.Enabled = false;
            _ctrlExpressionLabel.BackColor = Config.BadStateBackColor;

            if (_Index >= 19)
            {
                _btnAddTag.Enabled = false;
                _btnAND.Enabled = false;
                _btnOR.Enabled = false;
            }
        }

        //  OnClick handler to append "multiply" operator to expression
        //
        private void AddMUL_OnClick(object sender, EventArgs e)
        {
            // Returns before writing when 19 entries are already in place.
            if (_Index >= 19) return;
            _ctrlExpressionLabel.Text += " * ";
            // Multiply is stored as 3.
            this.Expression.Expression[_Index] = 3;
            _Index++;
            _btnAddTag.Enabled = true;
            _btnAND.Enabled = false;
            _btnOR.Enabled = false;
            _btnSave.Enabled = false;
            _ctrlExpressionLabel.BackColor = Config.BadStateBackColor;

            if (_Index >= 19)
            {
                _btnAddTag.Enabled = false;
                _btnAND.Enabled = false;
                _btnOR.Enabled = false;
            }
        }

        //  OnClick handler to append "divide" operator to expression
        //
        private void AddDIV_OnClick(object sender, EventArgs e)
        {
            // Same 19-entry guard as MUL.
            if (_Index >= 19) return;
            _ctrlExpressionLabel.Text += " / ";
            // Divide is stored as 4.
            this.Expression.Expression[_Index] = 4;
            _Index++;
            _btnAddTag.Enabled = true;
            _btnAND.Enabled = false;
            _btnOR.Enabled = false;
            _btnSave.Enabled = false;
            _ctrlExpressionLabel.BackColor = Config.BadStateBackColor;

            if (_Index >= 19)
            {
                _btnAddTag.Enabled = false;
                _btnAND.Enabled = false;
                _btnOR.Enabled = false;
            }
        }

        //  OnClick Handler for Clear expression button
        //
        private void Clear_OnClick(object sender, EventArgs e)
        {
            this._ctrlExpressionLabel.Text = "";

            // Zeros every slot, matching the empty tail that Load expects, so a later Load counts
            // entries from the start.
            for (var i = 0; i < this.Expression.Expression.Length; i++)
            {
                this.Expression.Expression[i] = 0;
            }
            _Index = 0;
            _btnAddTag.Enabled = true;
            _btnAND.Enabled = false;
            _btnOR.Enabled = false;
            _btnSave.Enabled = false;
            // An empty expression can't be saved, so it shows the bad-state color.
            _ctrlExpressionLabel.BackColor = Config.BadStateBackColor;
        }

        //  OnClick Handler for Save button
        //
        private void Save_OnClick(object sender, EventArgs e)
        {
        }
    }
}
