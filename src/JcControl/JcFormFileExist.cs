using System.Windows.Forms;

namespace JcControl
{
    /// <summary>
    /// What to do when an exported file already exists.
    /// </summary>
    public enum CopyRule
    {
        Prompt,
        Overwrite,
        Rename,
        Skip
    }

    /// <summary>
    /// Asks what to do with a file that already exists. Cancel stops the whole export.
    /// </summary>
    public class JcFormFileExist : JcDialog
    {
        private ComboBox cmbRule;
        private CheckBox cbDontAskMe;

        public JcFormFileExist(string path)
            : base(JcLang.GetString("FileExistCaption"), true)
        {
            AddLabel(string.Format(JcLang.GetString("FileExistText"), path));
            cmbRule = AddComboBox(new string[] { JcLang.GetString("Overwrite"), JcLang.GetString("Rename"), JcLang.GetString("Skip") }, 0);
            cbDontAskMe = AddCheckBox(JcLang.GetString("DontAskMe"), false);
        }

        /// <summary>
        /// The chosen rule; the list holds the rules after Prompt in their order.
        /// </summary>
        public CopyRule CopyRule
        {
            get { return (CopyRule)(cmbRule.SelectedIndex + 1); }
        }

        public bool DontAskMe
        {
            get { return cbDontAskMe.Checked; }
        }
    }
}
