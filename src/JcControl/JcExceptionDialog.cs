using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using iTransferSms;

namespace JcControl
{
    /// <summary>
    /// Catches the exceptions the program does not handle, logs them and shows a report with
    /// the device information and where to send it.
    /// </summary>
    public class JcExceptionDialog : Component
    {
        private Config _config;
        private string _deviceInfo;
        private JalbevoShareware _shareware;

        public JcExceptionDialog(IContainer container)
        {
            container.Add(this);
            Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e)
            {
                Show(e.Exception);
            };
            AppDomain.CurrentDomain.UnhandledException += delegate(object sender, UnhandledExceptionEventArgs e)
            {
                Show(e.ExceptionObject as Exception);
            };
        }

        public Config Config { get { return _config; } set { _config = value; } }

        public string DeviceInfo { get { return _deviceInfo; } set { _deviceInfo = value; } }

        public JalbevoShareware Shareware { get { return _shareware; } set { _shareware = value; } }

        public void Show(Exception ex)
        {
            JcUtility.LogException(ex);
            string report = ex.ToString() + Environment.NewLine + Environment.NewLine + _deviceInfo;
            if (_shareware != null)
            {
                report += Environment.NewLine + _shareware.VersionType.ToString();
            }
            using (ReportForm form = new ReportForm(string.Format(JcLang.GetString("ErrorText"), _config.Email), report))
            {
                form.ShowDialog();
            }
        }

        private class ReportForm : JcDialog
        {
            public ReportForm(string text, string report)
                : base(JcLang.GetString("ErrorCaption"), false)
            {
                AddLabel(text);
                TextBox box = AddRow(new TextBox());
                box.Multiline = true;
                box.ReadOnly = true;
                box.ScrollBars = ScrollBars.Both;
                box.Size = new System.Drawing.Size(480, 240);
                box.Text = report;
            }
        }
    }
}
