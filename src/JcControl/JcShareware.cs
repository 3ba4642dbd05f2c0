using System.ComponentModel;
using iTransferSms;

namespace JcControl
{
    /// <summary>
    /// The settings of the maker's earlier shareware scheme. FormMain keeps one configured; the
    /// trial that is in force is JalbevoShareware's.
    /// </summary>
    public class JcShareware : Component
    {
        private int _codeType;
        private Config _config;
        private int _numberLimit;
        private string _productId;
        private string _regNowItem;
        private int _seed;
        private int _trialDays;
        private string _updateUrl;
        private int _warningDays;

        public JcShareware(IContainer container)
        {
            container.Add(this);
        }

        public int CodeType { get { return _codeType; } set { _codeType = value; } }

        public Config Config { get { return _config; } set { _config = value; } }

        public int NumberLimit { get { return _numberLimit; } set { _numberLimit = value; } }

        public string ProductId { get { return _productId; } set { _productId = value; } }

        public string RegNowItem { get { return _regNowItem; } set { _regNowItem = value; } }

        public int Seed { get { return _seed; } set { _seed = value; } }

        public int TrialDays { get { return _trialDays; } set { _trialDays = value; } }

        public string UpdateUrl { get { return _updateUrl; } set { _updateUrl = value; } }

        public int WarningDays { get { return _warningDays; } set { _warningDays = value; } }
    }

    /// <summary>
    /// The settings of the maker's earlier update check, kept beside JcShareware.
    /// </summary>
    public class JcUpdateDetector : Component
    {
        private Config _config;
        private string _url;

        public JcUpdateDetector(IContainer container)
        {
            container.Add(this);
        }

        public Config Config { get { return _config; } set { _config = value; } }

        public string Url { get { return _url; } set { _url = value; } }
    }
}
