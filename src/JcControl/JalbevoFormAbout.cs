using System;
using System.Windows.Forms;

namespace JcControl
{
    /// <summary>
    /// The product, its version and maker, and whether this copy is a trial.
    /// </summary>
    public class JalbevoFormAbout : JcDialog
    {
        private JalbevoShareware _shareware;

        public JalbevoFormAbout()
            : base("", false)
        {
        }

        public JalbevoShareware Shareware
        {
            get { return _shareware; }
            set { _shareware = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            iTransferSms.Config config = _shareware.Config;
            Text = string.Format(JcLang.GetString("AboutCaption"), config.Product);
            AddLabel(config.Product);
            AddLabel(string.Format(JcLang.GetString("Version"), Application.ProductVersion));
            AddLabel(config.Company);
            AddLabel(config.Email);
            AddLabel("http://www.welvarel.com");
            if (_shareware.VersionType == JalbevoVersionType.Trial)
            {
                AddLabel(string.Format(JcLang.GetString("TrialText"), _shareware.NumberLimit));
            }
            else
            {
                AddLabel(string.Format(JcLang.GetString("RegisteredText"), _shareware.Info.Email));
            }
            base.OnLoad(e);
        }
    }
}
