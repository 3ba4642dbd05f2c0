using System;
using System.Drawing;
using System.Windows.Forms;

namespace JcControl
{
    /// <summary>
    /// A fixed dialog whose rows stand one under another above its OK (and Cancel) button.
    /// </summary>
    public class JcDialog : Form
    {
        private FlowLayoutPanel _rows = new FlowLayoutPanel();
        private FlowLayoutPanel _buttons = new FlowLayoutPanel();

        public JcDialog(string caption, bool cancel)
        {
            Text = caption;
            Font = new Font("Tahoma", 9F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            _rows.FlowDirection = FlowDirection.TopDown;
            _rows.AutoSize = true;
            _rows.WrapContents = false;
            _rows.Padding = new Padding(8);
            _buttons.AutoSize = true;
            _buttons.Anchor = AnchorStyles.Right;
            _rows.Controls.Add(_buttons);
            Controls.Add(_rows);

            AcceptButton = AddButton(_buttons, JcLang.GetString("OK"), DialogResult.OK);
            if (cancel)
            {
                CancelButton = AddButton(_buttons, JcLang.GetString("Cancel"), DialogResult.Cancel);
            }
        }

        private static Button AddButton(Control row, string text, DialogResult result)
        {
            Button button = new Button();
            button.AutoSize = true;
            button.UseCompatibleTextRendering = true;
            button.Text = text;
            button.DialogResult = result;
            row.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Adds a row above the buttons.
        /// </summary>
        protected T AddRow<T>(T control) where T : Control
        {
            _rows.Controls.Add(control);
            _rows.Controls.SetChildIndex(_buttons, _rows.Controls.Count - 1);
            return control;
        }

        protected Label AddLabel(string text)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.MaximumSize = new Size(480, 0);
            label.Text = text;
            return AddRow(label);
        }

        protected CheckBox AddCheckBox(string text, bool value)
        {
            CheckBox box = new CheckBox();
            box.AutoSize = true;
            box.Text = text;
            box.Checked = value;
            return AddRow(box);
        }

        protected ComboBox AddComboBox(string[] items, int selected)
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Width = 200;
            combo.Items.AddRange(items);
            combo.SelectedIndex = Math.Max(0, selected);
            return AddRow(combo);
        }

        /// <summary>
        /// A folder box with a browse button beside it.
        /// </summary>
        protected TextBox AddFolderBox(string folder)
        {
            FlowLayoutPanel row = AddRow(new FlowLayoutPanel());
            row.AutoSize = true;
            row.WrapContents = false;
            TextBox box = new TextBox();
            box.Width = 320;
            box.Text = folder;
            row.Controls.Add(box);
            Button browse = AddButton(row, JcLang.GetString("Browse"), DialogResult.None);
            browse.Click += delegate(object sender, EventArgs e)
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    dialog.SelectedPath = box.Text;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        box.Text = dialog.SelectedPath;
                    }
                }
            };
            return box;
        }
    }
}
