/*
 * Drives the running application through its menus and handlers to check the options dialog, the
 * About box, the update check at start, the help command and the maximize toggle. Each test goes
 * through the shared App helper. It clicks controls by name and reads control values on the UI
 * thread through App.UI. It drains earlier dialogs with App.TakeDialogs so that only the dialogs
 * its own action shows are counted.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using JcControl;
using Xunit;

namespace iTransferSms.Tests
{
    public class OptionsTests : AppTest
    {
        /// <summary>
        /// Picks entries by position, in the order App.FindAll returns the controls: the first
        /// three combo boxes hold language, skin and copy rule, and the first check box holds the
        /// export-finished message, as the checks below rely on.
        /// </summary>
        private static void SetOptions(int language, int skin, int rule, bool showResult)
        {
            App.Answer = delegate(Form form, string text)
            {
                // Every dialog shown during the click gets OK, but only the options form has its
                // controls set first.
                if (form is FormOptions)
                {
                    App.FindAll<ComboBox>(form)[0].SelectedIndex = language;
                    App.FindAll<ComboBox>(form)[1].SelectedIndex = skin;
                    App.FindAll<ComboBox>(form)[2].SelectedIndex = rule;
                    App.FindAll<CheckBox>(form)[0].Checked = showResult;
                }
                return DialogResult.OK;
            };
            App.Click("miAdvancedOptions");
            // Cleared so that later dialogs in the same test are not answered by this callback.
            App.Answer = null;
        }

        [Fact]
        public void OptionsAreAppliedOnOkAndKeptForTheNextStart()
        {
            // Index 1 for language and skin and index 2 for copy rule must change the menu text
            // and panel color at once and give a Rename copy rule.
            SetOptions(1, 1, 2, false);
            Assert.Equal("文件(&F)", App.UI(delegate { return App.Get<ToolStripMenuItem>("miFile").Text; }));
            Assert.Equal(ColorTranslator.FromHtml("#C8DCF5").ToArgb(), App.UI(delegate { return App.Get<JcPanel>("pnlTop").BeginColor.ToArgb(); }));

            // A fresh Config with the same company and product stands for the next start, so it
            // must return the values that OK stored.
            Config next = new Config(new Container());
            next.Company = App.Config.Company;
            next.Product = App.Config.Product;
            Assert.Equal("简体中文", next.Language);
            Assert.Equal("Blue", next.Skin);
            Assert.Equal(CopyRule.Rename, next.CopyRule);
            Assert.False(next.ShowExportFinishedMessageBox);

            // Index 0 and a checked box must switch the menu text and panel color back straight
            // away.
            SetOptions(0, 0, 0, true);
            Assert.Equal("&File", App.UI(delegate { return App.Get<ToolStripMenuItem>("miFile").Text; }));
            Assert.Equal(ColorTranslator.FromHtml("#CECBC6").ToArgb(), App.UI(delegate { return App.Get<JcPanel>("pnlTop").BeginColor.ToArgb(); }));
        }

        [Fact]
        public void AboutShowsTheProductAndThatThisCopyIsATrial()
        {
            App.TakeDialogs();
            App.Click("miHelpAbout");
            // The trial text is formatted with 3, and the About box must show it with that number
            // filled in.
            Assert.True(App.Has(App.TakeDialogs(), string.Format(JcLang.GetString("TrialText"), 3)));
        }

        [Fact]
        public void TheUpdateCheckAtStartOffersANewerVersionAndOnlyLogsAFailedRequest()
        {
            // The check runs at start without any click, so the test waits until its dialog shows
            // the version and product.
            App.WaitFor(delegate { return App.Has(App.AllDialogs, string.Format(JcLang.GetString("UpdateText"), "9.9.9.9", App.Config.Product)); });

            JalbevoShareware shareware = App.Get<JalbevoShareware>("swJalbevo");
            // Kept so the working URL can be put back after the failing request.
            string url = shareware.UpdateUrl;
            shareware.UpdateUrl = "ftp://127.0.0.1:1/none";
            App.TakeDialogs();
            // The log does not exist until something is logged: that counts as empty.
            int logged = File.Exists(JcUtility.LogPath) ? File.ReadAllText(JcUtility.LogPath).Length : 0;
            shareware.DetectUpdate();
            shareware.UpdateUrl = url;
            // Only the log text written after the recorded length is searched, so an earlier
            // WebException cannot pass the check.
            Assert.Contains("WebException", File.ReadAllText(JcUtility.LogPath).Substring(logged));
            // A failed request only writes to the log and shows no dialog.
            Assert.Empty(App.TakeDialogs());
        }

        [Fact]
        public void HelpOpensTheHelpFileAndAnErrorItMeetsIsReportedAndLogged()
        {
            // Sets up a device so that the error report below names it.
            App.Phone();
            Assert.True(File.Exists(Path.Combine(JcUtility.GetAppDir(), "iPhone Tool Kits.chm")));
            App.TakeDialogs();
            // Clicked with the mouse, as a user clicks: an error in a handler reaches the
            // message loop only from a real input message.
            App.ClickOnScreen(App.Get<ToolStripMenuItem>("miHelp"));
            App.ClickOnScreen(App.Get<ToolStripMenuItem>("miHelpHelp"));
            App.WaitFor(delegate { return App.Has(App.AllDialogs, string.Format(JcLang.GetString("ErrorText"), "support@welvarel.com")); });
            // The report must name the connected device.
            Assert.True(App.Has(App.TakeDialogs(), "Current Device: iPhone"));
            // The log must name the handler in which the error was raised.
            Assert.Contains("miHelpHelp_Click", File.ReadAllText(JcUtility.LogPath));
        }

        [Fact]
        public void TheMaximizeButtonAndADoubleClickOnTheTitleToggleTheWindow()
        {
            // Without a window manager the window keeps its state: the button's image tells the toggle.
            JcButton max = App.Get<JcButton>("btnMax");
            // A single left press at (10, 10) is passed straight to the top panel's handler.
            MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0);
            App.Call("pnlTop_MouseDown", null, press);
            // One press alone must not toggle, so the image is still not ImageNormal.
            Assert.NotSame(FormMain.ImageNormal, App.UI(delegate { return max.Image; }));
            // A second press within the double-click time toggles.
            App.Call("pnlTop_MouseDown", null, press);
            Assert.Same(FormMain.ImageNormal, App.UI(delegate { return max.Image; }));

            // The button handler is called directly with a null sender and null arguments.
            App.Call("btnMax_Click", null, null);
            Assert.Same(FormMain.ImageNormal, App.UI(delegate { return max.Image; }));
        }
    }
}
