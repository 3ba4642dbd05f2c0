/*
 * Makes, restores and deletes message backups through FormMain's menu items and checks them on
 * disk, in the sample phone's sms.db and among the nodes under _nodeMessages. Each test first
 * gives the program a new empty folder, so only the backups it makes or plants there are listed.
 */
using System.IO;
using System.Windows.Forms;
using JcControl;
using Mono.Data.Sqlite;
using Xunit;

namespace iTransferSms.Tests
{
    public class BackupTests : AppTest
    {
        /// <summary>
        /// The click returns after the backup and its finished dialog; the new backup is then the
        /// first node, the newest.
        /// </summary>
        private static TreeNode Backup()
        {
            App.Click("miFileBackupMessages");
            Assert.True(App.Has(App.TakeDialogs(), JcLang.GetString("BackupFinished")));
            return App.UI(delegate { return App.Get<TreeNode>("_nodeMessages").Nodes[0]; });
        }

        /// <summary>
        /// Opens the phone's sms.db directly; ExecuteScalar gives the first column of the first
        /// row, and SQLite's COUNT comes back as a long, hence 13L below.
        /// </summary>
        private static object Sql(string command)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + App.PhoneDatabase("iPhone")))
            {
                connection.Open();
                return new SqliteCommand(command, connection).ExecuteScalar();
            }
        }

        private static void Select(TreeNode node)
        {
            App.UI(delegate { App.Get<TreeView>("tv").SelectedNode = node; return 0; });
        }

        private static bool Available(string menuItem)
        {
            return App.UI(delegate { return App.Get<ToolStripMenuItem>(menuItem).Available; });
        }

        [Fact]
        public void ABackupIsListedFirstAndListedAgainNewestFirstWhenThePhoneLoads()
        {
            IPod.Device phone = App.Phone();
            string folder = App.NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, "2000-01-01 00.00.00"));
            File.WriteAllText(Path.Combine(folder, "2000-01-01 00.00.00/sms.db"), "");
            // Of the two folders planted here, the one holding sms.db is listed and the one
            // without it is not.
            Directory.CreateDirectory(Path.Combine(folder, "not a backup"));

            string name = Backup().Text;
            Assert.True(File.Exists(Path.Combine(folder, name + "/sms.db")));

            App.Call("FillTree", phone);
            TreeNodeCollection backups = App.UI(delegate { return App.Get<TreeNode>("_nodeMessages").Nodes; });
            Assert.Equal(2, backups.Count);
            Assert.Equal(name, backups[0].Text);
            Assert.Equal("2000-01-01 00.00.00", backups[1].Text);
        }

        [Fact]
        public void RestoreBringsTheBackedUpMessagesBackAndIsOfferedOnAJailbrokenPhoneOnly()
        {
            App.Phone();
            App.NewFolder();
            TreeNode backup = Backup();
            // Removes one conversation from the phone, so the restore below has messages to bring
            // back.
            Sql("DELETE FROM message WHERE address = '+15551230003'");

            string cydia = Path.Combine(App.Devices, "iPhone/Applications/Cydia.app");
            Directory.Move(cydia, cydia + ".off");
            Select(backup);
            Assert.False(Available("miFileRestoreMessagesFromSelectedBackup"));
            Assert.True(Available("miFileDeleteSelectedMessagesBackup"));
            Directory.Move(cydia + ".off", cydia);
            // Selecting the parent and then the backup again makes the form update its menu now
            // that Cydia.app is back.
            Select(backup.Parent);
            Select(backup);
            Assert.True(Available("miRestoreMessagesFromSelectedBackup"));

            App.Click("miFileRestoreMessagesFromSelectedBackup");
            Assert.True(App.Has(App.TakeDialogs(), JcLang.GetString("RestoreFinished")));
            ListView groups = (ListView)App.Get<MessageGroupsView>("_vMessages").Controls[1];
            // Three conversations and 13 messages again, as before the deletion.
            Assert.Equal(3, App.UI(delegate { return groups.Items.Count; }));
            Assert.Equal(13L, Sql("SELECT COUNT(*) FROM message"));
        }

        [Fact]
        public void DeleteRemovesTheSelectedBackupsNodeAndFolder()
        {
            App.Phone();
            string folder = App.NewFolder();
            TreeNode backup = Backup();
            Select(backup);
            App.Click("miDeleteSelectedMessagesBackup");
            Assert.False(Directory.Exists(Path.Combine(folder, backup.Text)));
            Assert.Empty(App.UI(delegate { return App.Get<TreeNode>("_nodeMessages").Nodes; }));
        }
    }
}
