/*
 * Checks what FormMain shows for a connected phone: the tree's messages node, the conversations
 * and the chosen conversation's messages inside MessageGroupsView, the search box, and switching
 * to and unplugging a second phone.
 */
using System.IO;
using System.Windows.Forms;
using JcControl;
using Xunit;

namespace iTransferSms.Tests
{
    public class DeviceTests : AppTest
    {
        private static ListView Groups()
        {
            // The view's second control lists the conversations, its first the messages of the
            // chosen one.
            return (ListView)App.Get<MessageGroupsView>("_vMessages").Controls[1];
        }

        private static ListView Messages()
        {
            return (ListView)App.Get<MessageGroupsView>("_vMessages").Controls[0];
        }

        [Fact]
        public void AConnectedPhoneIsListedAndItsConversationsShown()
        {
            App.Phone();
            TreeView tree = App.Get<TreeView>("tv");
            Assert.Equal(JcLang.GetString("Messages") + " (3)", App.UI(delegate { return tree.Nodes[0].Text; }));
            Assert.Equal(3, App.UI(delegate { return Groups().Items.Count; }));
            // The message count of the first conversation, which has 5 in the sample.
            Assert.Equal("5", App.UI(delegate { return Groups().Items[0].SubItems[1].Text; }));
            Assert.Equal("Are we still on for lunch today?", App.UI(delegate { return Messages().Items[0].SubItems[2].Text; }));
        }

        [Fact]
        public void SearchKeepsTheMatchingConversationsAndMessagesAndEmptyShowsAll()
        {
            App.Phone();
            TextBox search = App.Get<TextBox>("tbSearch");
            // Upper case finds "parcel", so the search ignores case.
            App.UI(delegate { search.Text = "PARCEL"; return 0; });
            Assert.Equal(1, App.UI(delegate { return Groups().Items.Count; }));
            Assert.Equal("Your parcel arrives tomorrow.", App.UI(delegate { return Messages().Items[0].SubItems[2].Text; }));
            Assert.Equal(1, App.UI(delegate { return Messages().Items.Count; }));

            // The address matches as well as the text.
            App.UI(delegate { search.Text = "230002"; return 0; });
            // Every message of the conversation with +15551230002 is kept, 4 of them.
            Assert.Equal(4, App.UI(delegate { return Messages().Items.Count; }));

            App.UI(delegate { search.Text = ""; return 0; });
            Assert.Equal(3, App.UI(delegate { return Groups().Items.Count; }));

            // Filling the view again empties the search box and shows all again.
            App.UI(delegate { search.Text = "PARCEL"; return 0; });
            TreeView tree = App.Get<TreeView>("tv");
            // Clearing the selection first makes choosing the same node again a new selection.
            App.UI(delegate { tree.SelectedNode = null; tree.SelectedNode = tree.Nodes[0]; return 0; });
            Assert.Equal("", App.UI(delegate { return search.Text; }));
            Assert.Equal(3, App.UI(delegate { return Groups().Items.Count; }));
        }

        [Fact]
        public void ChoosingAnotherPhoneLoadsItAndDisconnectingItNoticesAndLoadsTheNext()
        {
            App.Phone();
            ComboBox devices = App.Get<ComboBox>("cmbDevice");
            App.Connect("iPhone2", false);
            App.WaitFor(delegate { return App.FindDevice("iPhone2") != null; });
            App.UI(delegate { devices.SelectedItem = App.FindDevice("iPhone2"); return 0; });
            Assert.Equal("iPhone2", App.UI(delegate { return App.Get<IPod.Device>("_device").ToString(); }));
            // Drops earlier dialogs, so the check below sees only those of the unplugging.
            App.TakeDialogs();

            // Deleting the folder unplugs the phone; the wait lasts until the form has dropped it
            // and loaded the one left.
            Directory.Delete(Path.Combine(App.Devices, "iPhone2"), true);
            App.WaitFor(delegate { return App.FindDevice("iPhone2") == null && App.Loaded(); });
            Assert.Contains(App.TakeDialogs(), delegate(string text) { return text.Contains(JcLang.GetString("DisconnectedText")); });
            Assert.Equal("iPhone", App.UI(delegate { return App.Get<IPod.Device>("_device").ToString(); }));
            Assert.Equal(3, App.UI(delegate { return Groups().Items.Count; }));
        }
    }
}
