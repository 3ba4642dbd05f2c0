using System.Collections.Generic;
using System.Windows.Forms;
using IPod;
using JcControl;

namespace iTransferSms
{
    /// <summary>
    /// The conversations (address and count) on the left and the messages of the chosen one on
    /// the right. Search keeps only the messages whose text or address holds the search text.
    /// </summary>
    public class MessageGroupsView : UserControl
    {
        private ListView lvGroups;
        private ListView lvMessages;
        private List<MessageGroup> _groups = new List<MessageGroup>();
        private string _search = "";

        public MessageGroupsView()
        {
            lvMessages = CreateList(DockStyle.Fill, "Date", "", "Message");
            lvGroups = CreateList(DockStyle.Left, "Contact", "Count");
            lvGroups.Width = 220;
            lvGroups.SelectedIndexChanged += delegate { ShowMessages(); };
        }

        private ListView CreateList(DockStyle dock, params string[] columns)
        {
            ListView list = new ListView();
            list.Dock = dock;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.HideSelection = false;
            list.MultiSelect = false;
            foreach (string column in columns)
            {
                list.Columns.Add(column, "", column == "Message" ? 420 : column.Length == 0 ? 70 : 130);
            }
            Controls.Add(list);
            return list;
        }

        public List<MessageGroup> MessageGroups
        {
            get { return _groups; }
            set { _groups = value; _search = ""; ShowGroups(); }
        }

        public string Search
        {
            get { return _search; }
            set { _search = value; ShowGroups(); }
        }

        private bool Matches(MessageGroup group, SmsMessage message)
        {
            return group.Address.IndexOf(_search, System.StringComparison.OrdinalIgnoreCase) >= 0
                || message.Text.IndexOf(_search, System.StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private void ShowGroups()
        {
            // The headers follow the language, which may have changed since they were made.
            foreach (ColumnHeader column in lvGroups.Columns)
            {
                column.Text = JcLang.GetString(column.Name);
            }
            foreach (ColumnHeader column in lvMessages.Columns)
            {
                column.Text = column.Name.Length == 0 ? "" : JcLang.GetString(column.Name);
            }
            lvGroups.BeginUpdate();
            lvGroups.Items.Clear();
            foreach (MessageGroup group in _groups)
            {
                int count = 0;
                foreach (SmsMessage message in group.Messages)
                {
                    if (Matches(group, message))
                    {
                        count++;
                    }
                }
                if (count > 0)
                {
                    ListViewItem item = lvGroups.Items.Add(group.Address);
                    item.SubItems.Add(count.ToString());
                    item.Tag = group;
                }
            }
            lvGroups.EndUpdate();
            if (lvGroups.Items.Count > 0)
            {
                lvGroups.Items[0].Selected = true;
            }
            ShowMessages();
        }

        private void ShowMessages()
        {
            lvMessages.BeginUpdate();
            lvMessages.Items.Clear();
            if (lvGroups.SelectedItems.Count > 0)
            {
                MessageGroup group = (MessageGroup)lvGroups.SelectedItems[0].Tag;
                foreach (SmsMessage message in group.Messages)
                {
                    if (Matches(group, message))
                    {
                        ListViewItem item = lvMessages.Items.Add(message.Date.ToString("yyyy-MM-dd HH:mm"));
                        item.SubItems.Add(JcLang.GetString(message.Sent ? "Sent" : "Received"));
                        item.SubItems.Add(message.Text);
                    }
                }
            }
            lvMessages.EndUpdate();
        }
    }
}
