/*
 * Runs FormMain's ExportAllMessages, by reflection or from its menu item, answering the folder
 * dialog (FormLocation) and the file-exists dialog (JcFormFileExist) through App.Answer. The
 * checks cover the files written, the dialogs shown, the config left behind and the returned
 * value: true for an export that ran to its end, false for one cancelled or stopped. The trial cap
 * of 3 messages means an export of the sample writes only the first conversation's file, unless
 * that file is skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using JcControl;
using Mono.Data.Sqlite;
using Xunit;

namespace iTransferSms.Tests
{
    public class ExportTests : AppTest
    {
        private static bool Export(DialogResult clash, int rule, bool dontAskMe)
        {
            // On a file-exists dialog, picks the rule by index (1 renames and 2 skips, as the
            // tests below show), sets the first check box and returns clash.
            App.Answer = delegate(Form form, string text)
            {
                if (form is JcFormFileExist)
                {
                    App.FindAll<ComboBox>(form)[0].SelectedIndex = rule;
                    App.FindAll<CheckBox>(form)[0].Checked = dontAskMe;
                    return clash;
                }
                return DialogResult.OK;
            };
            try
            {
                return (bool)App.Call("ExportAllMessages", true);
            }
            finally
            {
                // Reset in finally, so an export that throws does not leave this answer for later
                // tests.
                App.Answer = null;
            }
        }

        [Fact]
        public void ExportAsksForAFolderRefusingAnEmptyOneThenWritesTheTrialsThreeMessages()
        {
            App.Phone();
            App.Config.ShowExportFinishedMessageBox = true;
            string folder = Path.Combine(App.Work, Guid.NewGuid().ToString("N"));
            // An empty location makes the export ask for a folder first.
            App.Config.MessagesBackupLocation = "";
            App.TakeDialogs();
            int asked = 0;
            App.Answer = delegate(Form form, string text)
            {
                if (form is FormLocation)
                {
                    // The first answer leaves the box empty and draws the LocationEmpty warning;
                    // the second gives a folder that does not exist yet.
                    App.FindAll<TextBox>(form)[0].Text = asked++ == 0 ? "" : folder;
                }
                return DialogResult.OK;
            };
            App.Click("miFileExportAllMessages");
            App.Answer = null;

            List<string> dialogs = App.TakeDialogs();
            Assert.True(App.Has(dialogs, JcLang.GetString("LocationEmpty")));
            Assert.True(App.Has(dialogs, string.Format(JcLang.GetString("NumberLimitText"), 3)));
            Assert.True(App.Has(dialogs, string.Format(JcLang.GetString("ExportMessagesResult"), 3)));
            Assert.Equal(folder, App.Config.MessagesBackupLocation);
            string[] files = Directory.GetFiles(folder, "*.txt");
            Assert.Single(files);
            string[] lines = File.ReadAllLines(files[0]);
            Assert.Equal(3, lines.Length);
            Assert.EndsWith("From\tAre we still on for lunch today?", lines[0]);
        }

        [Fact]
        public void AnExistingFileIsRenamedSkippedOrOverwrittenAsChosenAndCancelStopsTheExport()
        {
            App.Phone();
            string folder = App.NewFolder();
            App.Config.ShowExportFinishedMessageBox = false;
            App.Config.CopyRule = CopyRule.Prompt;
            string first = Path.Combine(folder, "+15551230001.txt");
            // No file exists yet, so no file-exists dialog comes up and the rule index goes
            // unused.
            Assert.True(Export(DialogResult.OK, 0, false));

            App.TakeDialogs();
            // The same export clashes with +15551230001.txt; rule 1 writes "+15551230001 (2).txt"
            // instead, and the dialog names the existing path.
            Assert.True(Export(DialogResult.OK, 1, false));
            Assert.True(App.Has(App.TakeDialogs(), first));
            Assert.Equal(3, File.ReadAllLines(Path.Combine(folder, "+15551230001 (2).txt")).Length);

            // Skip leaves the first conversation's file out, so the next one is exported.
            Assert.True(Export(DialogResult.OK, 2, true));
            // The checked box saved the chosen rule as the config's CopyRule.
            Assert.Equal(CopyRule.Skip, App.Config.CopyRule);
            Assert.Equal(3, File.ReadAllLines(Path.Combine(folder, "+15551230002.txt")).Length);

            App.Config.CopyRule = CopyRule.Prompt;
            // Cancel on the dialog makes the export return false and write nothing: the folder
            // still holds the first file, its (2) copy and +15551230002.txt.
            Assert.False(Export(DialogResult.Cancel, 0, false));
            Assert.Equal(3, Directory.GetFiles(folder).Length);

            File.WriteAllText(first, "old");
            App.Config.CopyRule = CopyRule.Overwrite;
            App.TakeDialogs();
            // Under Overwrite no dialog comes up, so the Cancel answer is never used, and the old
            // text gives way to three lines.
            Assert.True(Export(DialogResult.Cancel, 0, false));
            Assert.Equal(3, File.ReadAllLines(first).Length);
            Assert.False(App.Has(App.TakeDialogs(), first));
        }

        [Fact]
        public void AFailedExportLeavesNoHandlerBehindSoTheNextAsksOnceAboutAFile()
        {
            App.Phone();
            string folder = App.NewFolder();
            App.Config.ShowExportFinishedMessageBox = false;
            App.Config.CopyRule = CopyRule.Prompt;
            string first = Path.Combine(folder, "+15551230001.txt");
            // A folder in the way of the first file makes the export throw.
            Directory.CreateDirectory(first);
            Assert.ThrowsAny<Exception>(delegate { Export(DialogResult.OK, 0, false); });
            Directory.Delete(first);
            File.WriteAllText(first, "old");
            App.TakeDialogs();
            Assert.True(Export(DialogResult.OK, 0, false));
            // Exactly one dialog names the file; a handler left by the failed export would make
            // this export ask twice.
            Assert.Single(App.TakeDialogs().FindAll(delegate(string text) { return text.Contains(first); }));
        }

        [Fact]
        public void UnpluggingTheOnlyPhoneDuringAnExportLetsTheExportEnd()
        {
            App.Phone();
            App.NewFolder();
            App.Config.ShowExportFinishedMessageBox = false;
            string phone = Path.Combine(App.Devices, "iPhone");
            IPod.MessageDatabase database = App.Get<IPod.Device>("_device").MessageDatabase;
            // On the first progress event the handler deletes the phone's folder and pumps
            // messages until the form no longer lists it, so the unplugging is handled while the
            // export still runs; later events find the folder gone and do nothing.
            IPod.MessageProgressEventHandler unplug = delegate
            {
                if (Directory.Exists(phone))
                {
                    Directory.Delete(phone, true);
                    while (App.FindDevice("iPhone") != null)
                    {
                        Application.DoEvents();
                    }
                }
            };
            database.ExportProgress += unplug;
            try
            {
                // The export still ends with true, and the form holds no device afterwards.
                Assert.True(Export(DialogResult.OK, 0, false));
                Assert.Null(App.Get<IPod.Device>("_device"));
            }
            finally
            {
                // The database object outlives this test, so the handler must be taken off again.
                database.ExportProgress -= unplug;
            }
        }

        [Fact]
        public void AnExportThatReachesTheCapAtTheEndOfAConversationStartsNoFurtherFile()
        {
            App.Phone();
            ComboBox devices = App.Get<ComboBox>("cmbDevice");
            // A phone of its own, so the deletion below leaves the sample iPhone whole.
            App.Connect("iPhone3", false);
            App.WaitFor(delegate { return App.FindDevice("iPhone3") != null; });
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + App.PhoneDatabase("iPhone3")))
            {
                connection.Open();
                // The first conversation keeps 3 of its 5 messages: exactly the trial's cap.
                new SqliteCommand("DELETE FROM message WHERE ROWID IN (4, 13)", connection).ExecuteNonQuery();
            }
            App.UI(delegate { devices.SelectedItem = App.FindDevice("iPhone3"); return 0; });
            string folder = App.NewFolder();
            App.Config.ShowExportFinishedMessageBox = false;
            try
            {
                Assert.True(Export(DialogResult.OK, 0, false));
                // Only the first file: reaching the cap with that conversation's last message
                // starts no second file.
                Assert.Equal(new string[] { Path.Combine(folder, "+15551230001.txt") }, Directory.GetFiles(folder));
            }
            finally
            {
                // Unplugs iPhone3 and waits for the form to load the remaining phone, so later
                // tests start from it.
                Directory.Delete(Path.Combine(App.Devices, "iPhone3"), true);
                App.WaitFor(delegate { return App.FindDevice("iPhone3") == null && App.Loaded(); });
            }
        }

        [Fact]
        public void StopDuringAnExportEndsItTerminated()
        {
            App.Phone();
            App.NewFolder();
            App.Config.ShowExportFinishedMessageBox = true;
            App.TakeDialogs();
            // The Stop click arrives while the first message is exported.
            IPod.MessageDatabase database = App.Get<IPod.Device>("_device").MessageDatabase;
            // Calling the Start button's handler from the progress event stands for the Stop
            // click; every dialog is answered Cancel.
            IPod.MessageProgressEventHandler stop = delegate { App.Call("btnStart_Click", null, EventArgs.Empty); };
            database.ExportProgress += stop;
            App.Answer = delegate { return DialogResult.Cancel; };
            bool finished = (bool)App.Call("ExportAllMessages", true);
            database.ExportProgress -= stop;
            App.Answer = null;
            Assert.False(finished);
            List<string> dialogs = App.TakeDialogs();
            Assert.True(App.Has(dialogs, JcLang.GetString("ExportTerminated")));
            // A stopped export shows the terminated message, not a result of 0 messages.
            Assert.False(App.Has(dialogs, string.Format(JcLang.GetString("ExportMessagesResult"), 0)));
        }
    }
}
