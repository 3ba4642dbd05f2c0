/*
 * Checks the main window straight after start: its title, the waiting text and the rolling state,
 * the menu text from the language strings, and the hidden buy item. It also checks that the
 * running instance already holds the named mutex.
 */
using System.Windows.Forms;
using JcControl;
using Xunit;

namespace iTransferSms.Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void StartShowsTheMainWindowWaitingForADeviceAndHoldsTheSingleInstanceMutex()
        {
            Assert.Equal("Welvarel iPhone Tool Kits", App.UI(delegate { return App.Form.Text; }));
            Assert.Equal(JcLang.GetString("WaitConnect"), App.WaitingText);
            Assert.True(App.RollingAtStart);
            Assert.Equal(JcLang.GetString("File"), App.UI(delegate { return App.Get<ToolStripMenuItem>("miFile").Text; }));
            Assert.False(App.UI(delegate { return App.Get<ToolStripMenuItem>("miBuyNow").Visible; }));

            // A second start would meet the mutex that the first one holds, and exit.
            Win32.CreateMutex(null, false, "iTransferSms");
            // CreateMutex still returns a handle when the name is taken; only GetLastError shows
            // that another holder has it.
            Assert.Equal(Win32.ERROR_ALREADY_EXISTS, Win32.GetLastError());
        }
    }
}
