// Stand-in for the IPod device library: the phone's SMS database (SQLite, table message), read
// with Mono.Data.Sqlite, exported to text files, backed up and restored.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace IPod
{
    public class MessageDatabase
    {
        private const string FileName = "sms.db";

        private string _path;
        private List<MessageGroup> _groups;

        public event MessageProgressEventHandler ExportProgress;
        public event CheckFilePathEventHandler CheckFilePath;

        public MessageDatabase(string path)
        {
            _path = path;
        }

        /// <summary>
        /// The conversations, one a sender or receiver address, read when first asked for.
        /// </summary>
        public List<MessageGroup> Groups
        {
            get
            {
                if (_groups == null)
                {
                    _groups = Read();
                }
                return _groups;
            }
        }

        private List<MessageGroup> Read()
        {
            List<MessageGroup> groups = new List<MessageGroup>();
            Dictionary<string, MessageGroup> byAddress = new Dictionary<string, MessageGroup>();
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + _path))
            {
                connection.Open();
                using (SqliteCommand command = new SqliteCommand("SELECT address, date, text, flags FROM message ORDER BY date, ROWID", connection))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string address = Convert.ToString(reader[0]);
                        MessageGroup group;
                        if (!byAddress.TryGetValue(address, out group))
                        {
                            group = new MessageGroup(address);
                            byAddress.Add(address, group);
                            groups.Add(group);
                        }
                        // flags: 2 received, 3 sent.
                        DateTime date = epoch.AddSeconds(Convert.ToInt64(reader[1])).ToLocalTime();
                        group.Messages.Add(new SmsMessage(date, Convert.ToString(reader[2]), (Convert.ToInt32(reader[3]) & 1) != 0));
                    }
                }
            }
            return groups;
        }

        /// <summary>
        /// Writes each group to a text file in location, one line a message, and stops after
        /// limit messages. Returns false when a handler stopped it.
        /// </summary>
        public bool ExportGroups(string location, List<MessageGroup> groups, int limit, ExportResult result)
        {
            int total = 0;
            foreach (MessageGroup group in groups)
            {
                total += group.Messages.Count;
            }
            total = Math.Min(total, limit);
            Directory.CreateDirectory(location);
            foreach (MessageGroup group in groups)
            {
                // The limit ends the export as it was asked for, so it counts as finished.
                if (result.Messages >= limit)
                {
                    return true;
                }
                string name = group.Address;
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    name = name.Replace(c, '_');
                }
                CheckFilePathEventArgs check = new CheckFilePathEventArgs(Path.Combine(location, name + ".txt"));
                if (CheckFilePath != null)
                {
                    CheckFilePath(this, check);
                }
                if (!check.Continue)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(check.FilePath))
                {
                    continue;
                }
                using (StreamWriter writer = new StreamWriter(check.FilePath, false, Encoding.UTF8))
                {
                    foreach (SmsMessage message in group.Messages)
                    {
                        if (result.Messages >= limit)
                        {
                            return true;
                        }
                        MessageProgressEventArgs progress = new MessageProgressEventArgs(message, (double)result.Messages / total);
                        if (ExportProgress != null)
                        {
                            ExportProgress(this, progress);
                        }
                        if (!progress.Continue)
                        {
                            return false;
                        }
                        writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}", message.Date, message.Sent ? "To" : "From", message.Text);
                        result.Messages++;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the database into a new subfolder of location named from the date and time,
        /// so that names sort by age, and returns that name.
        /// </summary>
        public string Backup(string location)
        {
            string folder = DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss");
            Directory.CreateDirectory(Path.Combine(location, folder));
            File.Copy(_path, Path.Combine(Path.Combine(location, folder), FileName), true);
            return folder;
        }

        /// <summary>
        /// The backups in location, newest first.
        /// </summary>
        public List<string> LoadBackups(string location)
        {
            List<string> folders = new List<string>();
            if (Directory.Exists(location))
            {
                foreach (string folder in Directory.GetDirectories(location))
                {
                    if (File.Exists(Path.Combine(folder, FileName)))
                    {
                        folders.Add(Path.GetFileName(folder));
                    }
                }
            }
            folders.Sort();
            folders.Reverse();
            return folders;
        }

        /// <summary>
        /// Copies the backup back onto the phone; Groups is read again from it.
        /// </summary>
        public void Restore(string location, string folder)
        {
            File.Copy(Path.Combine(Path.Combine(location, folder), FileName), _path, true);
            _groups = null;
        }

        public void DeleteBackup(string location, string folder)
        {
            Directory.Delete(Path.Combine(location, folder), true);
        }
    }
}
