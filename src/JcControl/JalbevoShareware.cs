using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using iTransferSms;

namespace JcControl
{
    public enum JalbevoVersionType
    {
        Trial,
        Full
    }

    /// <summary>
    /// The registration kept for the user.
    /// </summary>
    public class JalbevoRegisterInfo
    {
        private string _email = "";
        private string _code = "";

        public string Email { get { return _email; } set { _email = value; } }

        public string Code { get { return _code; } set { _code = value; } }
    }

    /// <summary>
    /// The shareware rules of the program: a trial exports at most NumberLimit messages at a time.
    /// </summary>
    public class JalbevoShareware : Component
    {
        private Config _config;
        private string _jalbevoProductId;
        private int _numberLimit;
        private string _productId;
        private int _programeType;
        private string _regNowItem;
        private string _swregId;
        private string _updateUrl;
        private JalbevoVersionType _versionType = JalbevoVersionType.Trial;
        private JalbevoRegisterInfo _info = new JalbevoRegisterInfo();
        private SynchronizationContext _context;

        public JalbevoShareware(IContainer container)
        {
            container.Add(this);
        }

        public Config Config { get { return _config; } set { _config = value; } }

        public string JalbevoProductId { get { return _jalbevoProductId; } set { _jalbevoProductId = value; } }

        public int NumberLimit { get { return _numberLimit; } set { _numberLimit = value; } }

        public string ProductId { get { return _productId; } set { _productId = value; } }

        public int ProgrameType { get { return _programeType; } set { _programeType = value; } }

        public string RegNowItem { get { return _regNowItem; } set { _regNowItem = value; } }

        public string SwregId { get { return _swregId; } set { _swregId = value; } }

        public string UpdateUrl { get { return _updateUrl; } set { _updateUrl = value; } }

        public JalbevoVersionType VersionType { get { return _versionType; } set { _versionType = value; } }

        public JalbevoRegisterInfo Info { get { return _info; } }

        /// <summary>
        /// Reads the registration kept for the user, which the update request names, and keeps
        /// the calling (UI) thread for the update offer. It changes no VersionType.
        /// </summary>
        public void Init()
        {
            _context = SynchronizationContext.Current;
            _info.Email = _config.Read("RegisterEmail", "");
            _info.Code = _config.Read("RegisterCode", "");
        }

        /// <summary>
        /// How many messages one export may write.
        /// </summary>
        public int GetNumberLimit()
        {
            return _versionType == JalbevoVersionType.Trial ? _numberLimit : int.MaxValue;
        }

        /// <summary>
        /// Tells a trial user, before an export, how many messages the trial exports.
        /// </summary>
        public void ShowForNumberLimit()
        {
            if (_versionType == JalbevoVersionType.Trial)
            {
                MessageBox.Show(string.Format(JcLang.GetString("NumberLimitText"), _numberLimit), JcLang.GetString("NumberLimitCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public void BuyNow()
        {
            Process.Start("http://www.welvarel.com/buy.aspx?pid=" + _jalbevoProductId);
        }

        /// <summary>
        /// Asks UpdateUrl for the newest version (its first line; the second is where to download
        /// it) and offers the download when it is newer than this program. A failed request is
        /// only logged.
        /// </summary>
        public void DetectUpdate()
        {
            try
            {
                string[] answer;
                using (WebClient client = new WebClient())
                {
                    answer = client.DownloadString(_updateUrl).Split('\n');
                }
                Version newest = new Version(answer[0].Trim());
                string download = answer.Length > 1 ? answer[1].Trim() : _updateUrl;
                if (newest > Assembly.GetExecutingAssembly().GetName().Version)
                {
                    SendOrPostCallback offer = delegate(object state)
                    {
                        if (MessageBox.Show(string.Format(JcLang.GetString("UpdateText"), newest, _config.Product), JcLang.GetString("UpdateCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            Process.Start(download);
                        }
                    };
                    _context.Send(offer, null);
                }
            }
            catch (Exception ex)
            {
                JcUtility.LogException(ex);
            }
        }
    }
}
