using System;
using System.Windows.Forms;
using JcControl;

namespace iTransferSms
{
    /// <summary>
    /// The user's settings; OK keeps them in the config.
    /// </summary>
    public class FormOptions : JcDialog
    {
        private Config _config;
        private ComboBox cmbLanguage;
        private ComboBox cmbSkin;
        private TextBox tbLocation;
        private ComboBox cmbCopyRule;
        private CheckBox cbShowResult;
        private CheckBox cbAutoUpdate;

        public FormOptions(Config config)
            : base(JcLang.GetString("OptionsCaption"), true)
        {
            _config = config;
            AddLabel(JcLang.GetString("Language"));
            cmbLanguage = AddComboBox(JcLang.Languages, Array.IndexOf(JcLang.Languages, config.Language));
            AddLabel(JcLang.GetString("Skin"));
            cmbSkin = AddComboBox(JcSkin.Skins, Array.IndexOf(JcSkin.Skins, config.Skin));
            AddLabel(JcLang.GetString("MessagesFolder"));
            tbLocation = AddFolderBox(config.MessagesBackupLocation);
            AddLabel(JcLang.GetString("CopyRule"));
            string[] rules = Enum.GetNames(typeof(CopyRule));
            for (int i = 0; i < rules.Length; i++)
            {
                rules[i] = JcLang.GetString(rules[i]);
            }
            cmbCopyRule = AddComboBox(rules, (int)config.CopyRule);
            cbShowResult = AddCheckBox(JcLang.GetString("ShowResult"), config.ShowExportFinishedMessageBox);
            cbAutoUpdate = AddCheckBox(JcLang.GetString("AutoUpdate"), config.AutoUpdate);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                _config.Language = JcLang.Languages[cmbLanguage.SelectedIndex];
                _config.Skin = JcSkin.Skins[cmbSkin.SelectedIndex];
                _config.MessagesBackupLocation = tbLocation.Text.Trim();
                _config.CopyRule = (CopyRule)cmbCopyRule.SelectedIndex;
                _config.ShowExportFinishedMessageBox = cbShowResult.Checked;
                _config.AutoUpdate = cbAutoUpdate.Checked;
            }
            base.OnFormClosing(e);
        }
    }
}
