using System.Windows.Forms;
using JcControl;

namespace iTransferSms
{
    /// <summary>
    /// Asks for the messages folder; OK keeps it in the config. An empty folder is refused.
    /// </summary>
    public class FormLocation : JcDialog
    {
        private Config _config;
        private TextBox tbLocation;

        public FormLocation(Config config)
            : base(JcLang.GetString("MessagesFolder"), true)
        {
            _config = config;
            AddLabel(JcLang.GetString("LocationText"));
            tbLocation = AddFolderBox(config.MessagesBackupLocation);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                if (tbLocation.Text.Trim().Length == 0)
                {
                    MessageBox.Show(JcLang.GetString("LocationEmpty"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    DialogResult = DialogResult.None;
                }
                else
                {
                    _config.MessagesBackupLocation = tbLocation.Text.Trim();
                }
            }
            base.OnFormClosing(e);
        }
    }
}
