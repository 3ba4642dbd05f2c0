/*
 * Main window of a borderless desktop tool that lists connected iPhone devices and shows the
 * message groups of the selected one in a tree and a view. From here the user exports messages and
 * backs them up, restores them from a backup or deletes a backup, all in the configured backup
 * folder. Load runs startup checks (single instance, the iTunes checks, a named Windows service)
 * and ends the process on any failure. It then subscribes to device connect and disconnect events,
 * whose handlers edit the device combo box on the form's thread. A new combo selection sets
 * _device and rebuilds the tree through LoadDevice, FillTree and FillMessages. Export runs on the
 * UI thread and pumps messages through Application.DoEvents, so the shared flags _exporting,
 * _cancel and _closing let the stop button and a close request act on a running export, while
 * UpdateForm and DisplayMenu derive control state from those flags and the tree selection.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Threading;
using System.Text;

using JcControl;
using IPod;
using iTunesCom;

namespace iTransferSms
{
    public class FormMain : Form
    {
        #region 资源

        #region 图片

        /// <summary>
        /// Window-button and start/stop images are loaded once per process from embedded resources.
        /// Each resource stream stays open for the image's lifetime, which Image.FromStream
        /// requires.
        /// </summary>
        public static readonly Image ImageMin = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("iTransferSms.res.min.gif"));

        public static readonly Image ImageMax = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("iTransferSms.res.max.gif"));

        public static readonly Image ImageNormal = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("iTransferSms.res.normal.gif"));

        public static readonly Image ImageClose = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("iTransferSms.res.close.gif"));

        /// <summary>
        /// The three start images are normal, hover and disabled states, swapped onto btnStart
        /// together with the three stop images by UpdateForm.
        /// </summary>
        public static readonly Image ImageStart1 = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("iTransferSms.res.start1.png"));

        public static readonly Image ImageStart2 = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("iTransferSms.res.start2.png"));

        public static readonly Image ImageStart3 = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("iTransferSms.res.start3.png"));

        public static readonly Image ImageStop1 = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("iTransferSms.res.stop1.png"));

        public static readonly Image ImageStop2 = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("iTransferSms.res.stop2.png"));

        public static readonly Image ImageStop3 = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("iTransferSms.res.stop3.png"));

        /// <summary>
        /// Shown by the splash window that the constructor opens before the form is built.
        /// </summary>
        public static readonly Image ImageLoading = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("iTransferSms.res.loading.jpg"));
        #endregion

        #region ImageIndex

        /// <summary>
        /// Index into ilTreeView, whose only image key is set at index 0, used for every
        /// backup-folder node.
        /// </summary>
        public const int ImageIndex_Sms = 0;

        #endregion

        #endregion

        #region 成员

        #region 变量
        /// <summary>
        /// Right-hand view of message groups. It is created in Load, not by the designer, and
        /// docked into the second panel of sc.
        /// </summary>
        private MessageGroupsView _vMessages;

        /// <summary>
        /// Device currently selected in cmbDevice, or null when none is selected. UpdateForm, the
        /// export, the backup, the restore and the delete all read it.
        /// </summary>
        private IPod.Device _device;
        /// <summary>
        /// Root tree node for the selected device's messages. Its Tag is the MessageDatabase and
        /// its children are backup folders. It stays null until FillMessages finds a database.
        /// </summary>
        private TreeNode _nodeMessages;
        /// <summary>
        /// Set by the stop button and by a close request during an export.
        /// MessageDatabase_ExportProgress reads it and tells the database to stop.
        /// </summary>
        private bool _cancel;
        /// <summary>
        /// True from the start of LoadDevice until bw_RunWorkerCompleted. While true, UpdateForm
        /// keeps the progress bar visible in the idle state.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// True only while ExportMessages runs. It switches btnStart to a stop button, disables the
        /// menus and holds off closing the form.
        /// </summary>
        private bool _exporting;
        /// <summary>
        /// Set when the user closes during an export, so ShowExportMessage skips its result box
        /// before the deferred close.
        /// </summary>
        private bool _closing;
        /// <summary>
        /// Time of the last left click on the title panel that did not toggle the window state. It
        /// is compared with the system double-click time.
        /// </summary>
        private DateTime _lastClick = DateTime.MinValue;
        /// <summary>
        /// System double-click interval in milliseconds, read once when the form is created.
        /// </summary>
        private int _doubleClickTime = Win32.GetDoubleClickTime();
        /// <summary>
        /// Loading splash shown from the constructor until the end of Load.
        /// </summary>
        private JcFormSplash _splash;
        /// <summary>
        /// Settings object shared with the options, location and file-exists dialogs. CheckFilePath
        /// can write the chosen copy rule back into it.
        /// </summary>
        private Config _config;

        #endregion

        #region 构造函数与析构

        /// <summary>
        /// The splash is shown before InitializeComponent, so it is visible while the designer
        /// controls are built and while Load runs its checks.
        /// </summary>
        public FormMain()
        {
            _splash = new JcFormSplash(ImageLoading);
            _splash.Show();

        	InitializeComponent();
        }

        #endregion

        #region 保护

		/// <summary>
		/// Gives the borderless window resize edges. For WM_NCHITTEST (0x0084) the default answer
		/// from base.WndProc is kept, except inside a 3-pixel band along each edge. There the
		/// result is replaced with the matching border or corner hit code.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// Listen for operating system messages.
			base.WndProc(ref m);
            switch (m.Msg)
			{
                // The mouse position is in screen coordinates, as are Left, Top, Right and Bottom
                // of a top-level form. For example, with Left = 100 and Top = 50, a cursor at
                // (102, 200) falls inside the left band (102 <= 103) but not the top band, so it
                // gets the plain left-edge code.
                case 0x0084:
                    {
                        Point mousePosition = Control.MousePosition;
                        // Left and right edges are tested first so that a point in a corner band
                        // gets a corner code rather than a side code.
                        if (mousePosition.X <= Left + 3)
                        {
                            if (mousePosition.Y <= Top + 3)
                            {
                                //Left Top
                                m.Result = (IntPtr)13;
                            }
                            else if (mousePosition.Y >= Bottom - 3)
                            {
                                //Left Bottom
                                m.Result = (IntPtr)16;
                            }
                            else
                            {
                                //Left
                                m.Result = (IntPtr)10;
                            }
                        }
                        else if (mousePosition.X >= Right - 3)
                        {
                            if (mousePosition.Y <= Top + 3)
                            {
                                //Right Top
                                m.Result = (IntPtr)14;
                            }
                            else if (mousePosition.Y >= Bottom - 3)
                            {
                                //Right Bottom
                                m.Result = (IntPtr)17;
                            }
                            else
                            {
                                //Right
                                m.Result = (IntPtr)11;
                            }
                        }
                        else if (mousePosition.Y <= Top + 3)
                        {
                            //Top
                            m.Result = (IntPtr)12;
                        }
                        else if (mousePosition.Y >= Bottom - 3)
                        {
                            //Bottom
                            m.Result = (IntPtr)15;
                        }
                        break;
                    }
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// Startup sequence. It builds the message view, applies config, language and skin, then
        /// runs the single-instance and environment checks, each of which ends the process with
        /// Environment.Exit on failure. After that it starts the shareware logic, hooks device
        /// events and closes the splash only once every check has passed.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            JcUtility.ClearLog();
                                    
            _vMessages = new MessageGroupsView();
            _vMessages.Dock = DockStyle.Fill;

            // Layout is suspended while the view is added so the docked control is laid out once.
            sc.Panel2.SuspendLayout();
            sc.Panel2.Controls.Add(_vMessages);
            sc.Panel2.ResumeLayout();

            UpdateForm();
            
            // The designer-built Config component becomes the shared settings object. Its Product
            // and BriefProduct supply the window title, message texts and the help file name.
            _config = configJalbevo;
            
            ed.Shareware = swJalbevo;

            llWebsite.Text = "http://www.welvarel.com";

            // The current language and skin must be set before LoadString and ApplySkin, which
            // read them.
            JcLang.Current = _config.Language;
            JcSkin.Current = _config.Skin;
            LoadString();
            ApplySkin();

            // A named mutex marks a running instance. GetLastError is read right after the call,
            // so a second launch sees ERROR_ALREADY_EXISTS, shows the message and exits.
            Win32.CreateMutex(null, false, "iTransferSms");
            if (Win32.GetLastError() == Win32.ERROR_ALREADY_EXISTS)
            {
                MessageBox.Show(string.Format(JcLang.GetString("ProgrameLaunched"), _config.Product));
                Environment.Exit(0);
            }

            // The iTunes presence and version checks, then the service start, run in this order.
            // Any failure shows a message and ends the process.
            if (!iTunes.Detect())
            {
                MessageBox.Show(string.Format(JcLang.GetString("iTunesNotFound"), _config.Product), JcLang.GetString("iTunesNotFoundCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Environment.Exit(0);
            }
            if (!iTunes.CheckVersion())
            {
                MessageBox.Show(string.Format(JcLang.GetString("iTunesVersionTooLow"), _config.Product), JcLang.GetString("iTunesVersionTooLowCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Environment.Exit(0);
            }
            if (!StartService("Apple Mobile Device"))
            {
                MessageBox.Show(JcLang.GetString("AppleMobileDeviceNotFoundText"), JcLang.GetString("AppleMobileDeviceNotFoundCaption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Environment.Exit(0);
            }

            // The version type is set before Init is called on the shareware component. The
            // buy-now menu entry is hidden here and is not shown again by this form.
            swJalbevo.VersionType = JalbevoVersionType.Trial;
            miBuyNow.Visible = false;
            swJalbevo.Init();

            btnStart.Image = ImageStart1;
            btnStart.HoverImage = ImageStart2;
            btnStart.DisableImage = ImageStart3;

            // Starts the waiting animation. If no device is loaded within timerRoll's 5000 ms
            // interval, StopRoll shows the no-device hint.
            StartRoll();

            tv.Select();

            Photo.DefImage = JcUtility.PlaceHolder;

            // The handlers are attached before Device.Init, so any connect event raised from Init
            // already reaches them.
            Device.DeviceConnected += new DeviceEventHandler(Device_DeviceConnected);
            Device.DeviceDisconnected += new DeviceEventHandler(Device_DeviceDisconnected);
            Device.Init();

            // Update detection runs on its own thread so Load does not wait for it. The query
            // string is built from the shareware info and product id.
            if (_config.AutoUpdate)
            {
                swJalbevo.UpdateUrl = string.Format("http://support.welvarel.com/Upgrade_login.aspx?e={0}&c={1}&pid={2}", swJalbevo.Info.Email, swJalbevo.Info.Code, swJalbevo.JalbevoProductId);
                Thread t = new Thread(new ThreadStart(swJalbevo.DetectUpdate));
                t.Start();
            }

            // The splash stays up through all the startup checks above and closes only on success.
            _splash.Close();
        }

        /// <summary>
        /// A close request during an export is deferred. The export is told to cancel, the close is
        /// refused, and a 100 ms timer retries Close once _exporting turns false. Without an
        /// export, devices are released and the process ends at once.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_exporting)
            {
                _closing = true;
                _cancel = true;

                // t_Elapsed polls every 100 ms. Setting _closing first means ShowExportMessage
                // shows no result box for the cancelled export.
                System.Timers.Timer t = new System.Timers.Timer(100);
                // Elapsed runs on the form's thread, which owns the controls that Close touches.
                t.SynchronizingObject = this;
                t.Elapsed += new System.Timers.ElapsedEventHandler(t_Elapsed);
                t.Start();

                e.Cancel = true;
                return;
            }
            // Environment.Exit ends the whole process here, including the update-detection thread
            // started in Load.
            Device.Uninit();
            Environment.Exit(Environment.ExitCode);
        }
        private void FormMain_Resize(object sender, EventArgs e)
        {
            // The region is rebuilt on every resize because it is fixed to the size it was made
            // for. 5 is the corner radius in pixels.
            // The path and the replaced region are disposed, so no resize leaves them behind.
            using (GraphicsPath p = JcUtility.CreateRoundedRectanglePath(new Rectangle(0, 0, Width, Height), 5))
            {
                Region old = Region;
                Region = new Region(p);
                if (old != null)
                {
                    old.Dispose();
                }
            }
        }
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Opens the link text with the shell's default handler.
        /// </summary>
        private void llWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(llWebsite.Text);
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void btnMax_Click(object sender, EventArgs e)
        {
            ToggleWindowState();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A left click on the title panel either toggles maximize (second click within the system
        /// double-click time) or starts a window drag. For example, with a 500 ms double-click
        /// time, clicks 300 ms apart toggle the state, while clicks 700 ms apart drag twice.
        /// </summary>
        private void pnlTop_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (DateTime.Now - _lastClick < new TimeSpan(0, 0, 0, 0, _doubleClickTime))
                {
                    ToggleWindowState();
                }
                else
                {
                    _lastClick = DateTime.Now;
                    
                    // Dragging is only started in the normal state. The mouse capture is released
                    // so the system move command can take over the mouse.
                    if (WindowState == FormWindowState.Normal)
                    {
                        Win32.ReleaseCapture();
                        Win32.SendMessage(this.Handle, Win32.WM_SYSCOMMAND, Win32.SC_DRAGMOVE, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the form's thread through SynchronizingObject. Once the export has unwound, it
        /// stops the timer and closes again, which now takes the non-export branch of FormClosing.
        /// </summary>
        void t_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!_exporting)
            {
                ((System.Timers.Timer)sender).Stop();
                Close();
            }
        }

        /// <summary>
        /// Adds a newly connected iPhone to cmbDevice. Invoke runs the delegate on the thread that
        /// owns the combo box and waits for it. Selecting index 0 for the first device raises
        /// SelectedIndexChanged, which loads that device.
        /// </summary>
        private void Device_DeviceConnected(object sender, DeviceEventArgs e)
        {
            DeviceDelegate d = delegate(IPod.Device device) { 
                try
                {
                    lblInfo.Text = JcLang.GetString("DeviceConnected");
                    timerHint.Stop();
                    pnlBottom.Text = JcLang.GetString("DeviceConnected");

                    {
                        cmbDevice.Items.Add(device);
                        // Later devices are only appended, so the device being shown is not
                        // switched when another one connects.
                        if (cmbDevice.SelectedIndex == -1)
                        {
                            cmbDevice.SelectedIndex = 0;
                        }
                    }

                    ed.DeviceInfo = GetDeviceInfo();
                    JcUtility.Log(ed.DeviceInfo);
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and rethrown, so they reach the caller of Invoke.
                    JcUtility.LogException(ex);
                    throw;
                }
            };
            // Devices of any other type are not added to the list.
            if (e.Device is IPod.IPhoneSupport.IPhoneDevice)
            {
                cmbDevice.Invoke(d, e.Device);                
            }
        }

        /// <summary>
        /// Shows the disconnected dialog modally, then drops the device from cmbDevice. If other
        /// devices remain, it selects the first one.
        /// </summary>
        private void Device_DeviceDisconnected(object sender, DeviceEventArgs e)
        {
            DeviceDelegate d = delegate(IPod.Device device) { 
                try
                {
                    using (FormDisconnected fd = new FormDisconnected())
                    {
                        fd.ShowDialog();
                    }

                    lblInfo.Text = JcLang.GetString("DeviceDisconnected");
                    timerHint.Stop();
                    timerHint.Start();
                    pnlBottom.Text = JcLang.GetString("DeviceDisconnected");

                    // Clearing the selection first raises SelectedIndexChanged with no item, so
                    // _device becomes null and LoadDevice shows the disconnected state before the
                    // item is removed.
                    cmbDevice.SelectedIndex = -1;
                    cmbDevice.Items.Remove(device);
                    if (cmbDevice.Items.Count > 0)
                    {
                        // Selecting the first remaining device loads it through
                        // cmbDevice_SelectedIndexChanged.
                        cmbDevice.SelectedIndex = 0;
                    }
                    UpdateForm();

                    ed.DeviceInfo = GetDeviceInfo();
                    JcUtility.Log(ed.DeviceInfo);
                }
                catch (Exception ex)
                {
                    JcUtility.LogException(ex);
                    throw;
                }
            };
            // Only iPhone devices are listed, so only they are removed.
            if (e.Device is IPod.IPhoneSupport.IPhoneDevice)
            {
                cmbDevice.Invoke(d, e.Device);
            }
        }

        /// <summary>
        /// The tree is rebuilt only when the selected device object changes, so re-raising the
        /// event for the same device leaves the tree untouched. The device info for the exception
        /// dialog is refreshed every time.
        /// </summary>
        private void cmbDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            IPod.Device d = cmbDevice.SelectedItem as IPod.Device;

            if (d != _device)
            {
                _device = d;

                LoadDevice();
            }

            ed.DeviceInfo = GetDeviceInfo();
            JcUtility.Log(ed.DeviceInfo);
        }

        /// <summary>
        /// Fires 5000 ms after StartRoll when no device has stopped the animation first.
        /// </summary>
        private void timerRoll_Tick(object sender, EventArgs e)
        {
            StopRoll();
        }

        /// <summary>
        /// Fires 10000 ms after the last restart of timerHint. It clears the hint text so
        /// UpdateForm can show the panel's idle image.
        /// </summary>
        private void timerHint_Tick(object sender, EventArgs e)
        {
            timerHint.Stop();
            lblInfo.Text = "";
            UpdateForm();
        }

        #region 菜单

        private void miFileRestoreMessagesFromSelectedBackup_Click(object sender, EventArgs e)
        {
            RestoreMessagesFromSelectedBackup();
        }

        private void miFileDeleteSelectedMessagesBackup_Click(object sender, EventArgs e)
        {
            DeleteSelectedMessagesBackup();
        }

        private void miFileExportAllMessages_Click(object sender, EventArgs e)
        {
            ExportAllMessages(true);
        }

        private void miFileBackupMessages_Click(object sender, EventArgs e)
        {
            BackupMessages();
        }
        
        /// <summary>
        /// Only the messages subfolder item is wired here. The folder is created if missing before
        /// Explorer opens it.
        /// </summary>
        private void miFileOpenBackupFolder_Click(object sender, EventArgs e)
        {
            if (sender == miFileOpenFolderMessages)
            {
                ShowFolder(_config.MessagesBackupLocation);
            }
        }

        private void miFileQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Language and skin are reapplied only when the options dialog returns OK. The dialog
        /// works on the shared _config.
        /// </summary>
        private void miAdvancedOptions_Click(object sender, EventArgs e)
        {
            using (FormOptions options = new FormOptions(_config))
            {
                if (options.ShowDialog() == DialogResult.OK)
                {
                    JcLang.Current = _config.Language;
                    JcSkin.Current = _config.Skin;
                    LoadString();

                    ApplySkin();
                }
            }
        }

        private void miHelpHelp_Click(object sender, EventArgs e)
        {
            // The help file is expected in the application folder, named after the product's short
            // name plus ".chm".
            Process.Start(Path.Combine(JcUtility.GetAppDir(), _config.BriefProduct + ".chm"));
        }

        private void miHelpAbout_Click(object sender, EventArgs e)
        {
            using (JalbevoFormAbout about = new JalbevoFormAbout())
            {
                about.Shareware = swJalbevo;
                about.ShowDialog();
            }
        }

        private void miBuyNow_Click(object sender, EventArgs e)
        {
            swJalbevo.BuyNow();
        }

        #endregion

        #region 树图          

        /// <summary>
        /// Clearing the search box with its handler detached keeps the clear from pushing an empty
        /// search into the view. Selecting the messages root then shows that database's groups.
        /// </summary>
        private void tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            tbSearch.TextChanged -= tbSearch_TextChanged;
            tbSearch.Clear();
            tbSearch.TextChanged += tbSearch_TextChanged;

            if (tv.SelectedNode != null)
            {
                if (tv.SelectedNode == _nodeMessages)
                {
                    _vMessages.Visible = true;
                    _vMessages.MessageGroups = (_nodeMessages.Tag as MessageDatabase).Groups;
                }
            }

            UpdateForm();
        }

        private void miRestoreMessagesFromSelectedBackup_Click(object sender, EventArgs e)
        {
            RestoreMessagesFromSelectedBackup();
        }

        private void miDeleteSelectedMessagesBackup_Click(object sender, EventArgs e)
        {
            DeleteSelectedMessagesBackup();
        }

        private void miExportAllMessages_Click(object sender, EventArgs e)
        {
            ExportAllMessages(true);
        }

        private void miBackupMessages_Click(object sender, EventArgs e)
        {
            BackupMessages();
        }

        #endregion

        #region ExportOrStop和OpenFolder
        /// <summary>
        /// The same button starts an export or, while one is running, asks it to stop. The stop
        /// takes effect at the next progress callback.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (_exporting)
            {
                _cancel = true;                
            }
            else
            {
                Export();
            }
        }

        /// <summary>
        /// Forwards to the Open Backup Folder menu item.
        /// </summary>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            miFileOpenFolder.PerformClick();
        }

        #endregion

        #region Search
        /// <summary>
        /// The search text goes to the message view only while a node whose Tag is a
        /// MessageDatabase is selected.
        /// </summary>
        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            if (tv.SelectedNode != null && tv.SelectedNode.Tag is MessageDatabase)
            {
                _vMessages.Search = tbSearch.Text;
            }        
        }
        #endregion

        #region Resources       

        #endregion

        #endregion

        #region 函数

        #region 设备

        /// <summary>
        /// Rebuilds the tree for one device. AfterSelect is detached while the nodes are cleared
        /// and refilled so no intermediate selection reaches the view. It is reattached before the
        /// first root is selected, so that selection does fire AfterSelect and shows the groups.
        /// Nodes[0] needs at least one root node, which FillMessages adds only when the device has
        /// a message database.
        /// </summary>
        private void FillTree(IPod.Device d)
        {
            tv.BeginUpdate();
            tv.SuspendLayout();
            
            tv.AfterSelect -= tv_AfterSelect;
            tv.Nodes.Clear();

            FillMessages(d);            

            tv.AfterSelect += tv_AfterSelect;
                        
            tv.SelectedNode = tv.Nodes[0];

            tv.ResumeLayout();
            tv.EndUpdate();
        }

        /// <summary>
        /// Adds the messages root, labelled with the group count (for example "Messages (12)" for
        /// 12 groups). Under it goes one child per backup folder name returned by LoadBackups. A
        /// string Tag marks a backup node, and DisplayMenu, the restore and the delete all test for
        /// it.
        /// </summary>
        private void FillMessages(IPod.Device d)
        {
            if (d.MessageDatabase != null)
            {
                TreeNode nodeSms = tv.Nodes.Add(JcLang.GetString("Messages") + " (" + d.MessageDatabase.Groups.Count.ToString() + ")");
                nodeSms.Tag = d.MessageDatabase;
                this._nodeMessages = nodeSms;

                //加载已备份的                
                List<string> folders = d.MessageDatabase.LoadBackups(_config.MessagesBackupLocation);
                
                foreach (string folder in folders)
                {
                    TreeNode item = nodeSms.Nodes.Add(folder);
                    item.ImageIndex = ImageIndex_Sms;
                    item.Tag = folder;
                }
               
                nodeSms.Expand();
            }
        }

        #endregion

        #region Messages

        /// <summary>
        /// Exports every group of the messages root and then reports the outcome. It returns true
        /// without doing anything when no messages root exists, and otherwise returns whether the
        /// export ran to the end.
        /// </summary>
        private bool ExportAllMessages(bool showUI)
        {
            if (_nodeMessages != null)
            {
                ExportResult result = new ExportResult();

                bool isFinished = ExportMessages((_nodeMessages.Tag as MessageDatabase).Groups, showUI, result);

                ShowExportMessage(isFinished, result);
                
                return isFinished;
            }            
            return true;
        }

        /// <summary>
        /// The start button exports only when the messages root itself is selected.
        /// </summary>
        private void Export()
        {
            if (tv.SelectedNode == _nodeMessages)
            {
                ExportAllMessages(true);
            }
        }

        /// <summary>
        /// Called by the database for each target file during an export. When the file already
        /// exists, the copy rule picks the final path. A Prompt rule asks the user; Cancel stops
        /// the export through e.Continue. Ticking "don't ask" stores the chosen rule in _config, so
        /// later collisions skip the dialog.
        /// </summary>
        private void CheckFilePath(object sender, CheckFilePathEventArgs e)
        {
            if (File.Exists(e.FilePath))
            {
                CopyRule rule = _config.CopyRule;
                if (rule == CopyRule.Prompt)
                {
                    using (JcFormFileExist ffe = new JcFormFileExist(e.FilePath))
                    {
                        if (ffe.ShowDialog() == DialogResult.Cancel)
                        {
                            e.Continue = false;
                            return;
                        }
                        // Without "don't ask", the rule picked in the dialog applies to this one
                        // file only.
                        rule = ffe.CopyRule;
                        if (ffe.DontAskMe)
                        {
                            _config.CopyRule = ffe.CopyRule;
                        }
                    }
                }

                e.FilePath = JcUtility.GetPathByCopyRule(e.FilePath, rule);
            }
        }

        /// <summary>
        /// Runs an export of the given groups into the configured backup folder on the UI thread.
        /// With showUI it first shows the number-limit notice and makes sure a valid folder exists,
        /// returning false if the folder dialog is not confirmed. It returns false when no device
        /// is selected.
        /// </summary>
        public bool ExportMessages(List<MessageGroup> groups, bool showUI, ExportResult result)
        {
            if (_device != null)
            {
                if (showUI)
                {
                    swJalbevo.ShowForNumberLimit();

                    if (!SelectBackupFolder())
                    {
                        return false;
                    }
                }

                lblInfo.Text = JcLang.GetString("BeginExport");
                timerHint.Stop();
                // The progress bar, cancel flag and exporting flag are reset before UpdateForm, so
                // the stop button and disabled menus appear before the first file is written.
                pb.Value = 0;
                _cancel = false;
                _exporting = true;
                
                UpdateForm();

                // Lets the state change paint before the export starts.
                Application.DoEvents();

                bool isFinished = false;
                // Kept here, as a disconnect handled during the export sets _device to null.
                MessageDatabase database = _device.MessageDatabase;
                try
                {
                    database.ExportProgress += new MessageProgressEventHandler(MessageDatabase_ExportProgress);
                    database.CheckFilePath += new CheckFilePathEventHandler(CheckFilePath);

                    // The shareware number limit is passed to the database along with the groups,
                    // and the database fills result with the counts.
                    isFinished = database.ExportGroups(_config.MessagesBackupLocation, 
                                                                groups, 
                                                                swJalbevo.GetNumberLimit(),
                                                                result);
                    return isFinished;
                }
                finally
                {
                    // The handlers are removed after the export, also when it throws, so that the
                    // next call does not attach them a second time.
                    database.CheckFilePath -= new CheckFilePathEventHandler(CheckFilePath);
                    database.ExportProgress -= new MessageProgressEventHandler(MessageDatabase_ExportProgress);

                    // The hint text reports finished or terminated and is cleared 10000 ms later
                    // by timerHint.
                    lblInfo.Text = isFinished ? JcLang.GetString("ExportFinished") : JcLang.GetString("ExportTerminated");
                    timerHint.Stop();
                    timerHint.Start();

                    // _exporting is cleared in finally, so the deferred close timer in FormClosing
                    // can proceed even if the export threw.
                    _exporting = false;

                    UpdateForm();
                    Application.DoEvents();
                }
            }
            return false;
        }

        /// <summary>
        /// Per-message progress callback from the database. Once _cancel is set it answers
        /// e.Continue = false. Otherwise it shows the current message text and scales Percent onto
        /// pb's 0–1000 range; a Percent of 0.25 gives a value of 250.
        /// </summary>
        private void MessageDatabase_ExportProgress(object sender, MessageProgressEventArgs e)
        {
            if (_cancel)
            {
                e.Continue = false;
            }
            else
            {
                lblInfo.Text = string.Format(JcLang.GetString("Exporting"), e.Message.Text);
                pb.Value = (int)(e.Percent * pb.Maximum);
                pb.Refresh();

                // Pumping messages here is what lets the stop button, window moves and close
                // requests run while the export is in progress.
                Application.DoEvents();                
            }
        }

        #endregion
        
        /// <summary>
        /// Derives control state from three cases: no device (everything disabled, no progress
        /// bar), exporting (menus and device switch locked, start button turned into stop) and
        /// idle. In the idle case, menus follow the device's message support and the progress bar
        /// shows only while loading. Visibility of the backup-only items is then set by
        /// DisplayMenu.
        /// </summary>
        private void UpdateForm()
        {
            if (_device == null)
            {
                cmbDevice.Enabled = true;

                miFileRestoreMessagesFromSelectedBackup.Enabled = false;
                miFileDeleteSelectedMessagesBackup.Enabled = false;
                miFileExportAllMessages.Enabled = false;
                miFileBackupMessages.Enabled = false;
                
                miRestoreMessagesFromSelectedBackup.Enabled = false;
                miDeleteSelectedMessagesBackup.Enabled = false;
                miExportAllMessages.Enabled = false;
                miBackupMessages.Enabled = false;

                btnStart.Enabled = false;

                pb.Visible = false;
            }
            else
            {
                if (_exporting)
                {
                    cmbDevice.Enabled = false;

                    miFileRestoreMessagesFromSelectedBackup.Enabled = false;
                    miFileDeleteSelectedMessagesBackup.Enabled = false;
                    miFileExportAllMessages.Enabled = false;
                    miFileBackupMessages.Enabled = false;
                    
                    miRestoreMessagesFromSelectedBackup.Enabled = false;
                    miDeleteSelectedMessagesBackup.Enabled = false;
                    miExportAllMessages.Enabled = false;
                    miBackupMessages.Enabled = false;

                    if (_exporting)
                    {
                        btnStart.Enabled = true;
                        btnStart.Image = ImageStop1;
                        btnStart.HoverImage = ImageStop2;
                        btnStart.DisableImage = ImageStop3;
                        tt.SetToolTip(btnStart, JcLang.GetString("FormMainButtonStopToolTip"));
                    }
                    else
                    {
                        btnStart.Enabled = false;
                    }

                    pb.Visible = true;
                }
                else
                {
                    cmbDevice.Enabled = true;

                    miFileRestoreMessagesFromSelectedBackup.Enabled = _device.IsSupportMessage();
                    miFileDeleteSelectedMessagesBackup.Enabled = _device.IsSupportMessage();
                    miFileExportAllMessages.Enabled = _device.IsSupportMessage();
                    miFileBackupMessages.Enabled = _device.IsSupportMessage();
                    
                    miRestoreMessagesFromSelectedBackup.Enabled = _device.IsSupportMessage();
                    miDeleteSelectedMessagesBackup.Enabled = _device.IsSupportMessage();
                    miExportAllMessages.Enabled = _device.IsSupportMessage();
                    miBackupMessages.Enabled = _device.IsSupportMessage();

                    btnStart.Enabled = true;
                    btnStart.Image = ImageStart1;
                    btnStart.HoverImage = ImageStart2;
                    btnStart.DisableImage = ImageStart3;
                    tt.SetToolTip(btnStart, JcLang.GetString("FormMainButtonStartToolTip"));
                    
                    if (_loading)
                    {
                        pb.Visible = true;
                    }
                    else
                    {
                        pb.Visible = false;
                    }
                }
            }

            {
                // The hint panel's image shows only when there is neither a progress bar nor hint
                // text.
                pnlHint.ShowImage = (!pb.Visible && string.IsNullOrEmpty(lblInfo.Text));
            }

            DisplayMenu();
        }

        /// <summary>
        /// Controls visibility, while UpdateForm controls enabled state. Restore and delete items
        /// are hidden unless a backup node under the messages root is selected, and restore is also
        /// shown only when the device's JailBreak flag is set.
        /// </summary>
        private void DisplayMenu()
        {
            miFileRestoreMessagesFromSelectedBackup.Visible = false;
            miFileDeleteSelectedMessagesBackup.Visible = false;
            miRestoreMessagesFromSelectedBackup.Visible = false;
            miDeleteSelectedMessagesBackup.Visible = false;

            if (tv.SelectedNode != null && tv.SelectedNode.Tag != null)
            {
                if (tv.SelectedNode.Tag is string)
                {
                    if (tv.SelectedNode.Parent == _nodeMessages)
                    {
                        IPod.IPhoneSupport.IPhoneDevice ipd = _device as IPod.IPhoneSupport.IPhoneDevice;
                        if (ipd.JailBreak)
                        {
                            miFileRestoreMessagesFromSelectedBackup.Visible = true;
                            miRestoreMessagesFromSelectedBackup.Visible = true;
                        }

                        miFileDeleteSelectedMessagesBackup.Visible = true;
                        miDeleteSelectedMessagesBackup.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the current language to the title, menus, labels and tooltips. The start button
        /// tooltip follows _exporting so a language change during an export keeps the stop text.
        /// </summary>
        private void LoadString()
        {
            Text = _config.Product;

            pnlTop.Text = _config.Product;

            miFile.Text = JcLang.GetString("File");
            miFileRestoreMessagesFromSelectedBackup.Text = JcLang.GetString("RestoreMessagesFromSelectedBackup");
            miFileDeleteSelectedMessagesBackup.Text = JcLang.GetString("DeleteSelectedMessagesBackup");
            miFileExportAllMessages.Text = JcLang.GetString("ExportAllMessages");
            miFileBackupMessages.Text = JcLang.GetString("BackupMessages");

            miFileOpenFolder.Text = JcLang.GetString("OpenBackupFolder");
            miFileOpenFolderMessages.Text = JcLang.GetString("MessagesFolder");

            miFileQuit.Text = JcLang.GetString("Quit");

            miAdvanced.Text = JcLang.GetString("Advanced");
            miAdvancedOptions.Text = JcLang.GetString("Options");

            miHelp.Text = JcLang.GetString("Help");
            miHelpHelp.Text = JcLang.GetString("Help");
            miHelpAbout.Text = JcLang.GetString("About");
            miBuyNow.Text = JcLang.GetString("miBuyNow");
            
            miRestoreMessagesFromSelectedBackup.Text = JcLang.GetString("RestoreMessagesFromSelectedBackup");
            miDeleteSelectedMessagesBackup.Text = JcLang.GetString("DeleteSelectedMessagesBackup");
            miExportAllMessages.Text = JcLang.GetString("ExportAllMessages");
            miBackupMessages.Text = JcLang.GetString("BackupMessages");

            lblSelectIPod.Text = JcLang.GetString("lblSelectIPodText");
            
            lblSearch.Text = JcLang.GetString("lblSearchText");

            if (_exporting)
            {
                tt.SetToolTip(btnStart, JcLang.GetString("FormMainButtonStopToolTip"));
            }
            else
            {
                tt.SetToolTip(btnStart, JcLang.GetString("FormMainButtonStartToolTip"));
            }
            lblStart.Text = JcLang.GetString("FormMainLabelStart");

            ChangeTreeText(tv.Nodes);
        }

        /// <summary>
        /// Walks the whole tree recursively and relabels any node holding a MessageDatabase with
        /// the translated word and the current group count.
        /// </summary>
        private void ChangeTreeText(TreeNodeCollection nodes)
        {
            if (_device != null)
            {
                foreach (TreeNode node in nodes)
                {
                    if (node.Tag is MessageDatabase)
                    {
                        node.Text = JcLang.GetString("Messages") + " (" + _device.MessageDatabase.Groups.Count.ToString() + ")";
                    }

                    ChangeTreeText(node.Nodes);
                }
            }
        }

        /// <summary>
        /// 如果已选择目录则返回true，否则弹出目录选择对话框
        /// </summary>
        private bool SelectBackupFolder()
        {
            if (!CheckBackupFolder())
            {
                using (FormLocation fl = new FormLocation(_config))
                {
                    return fl.ShowDialog() == DialogResult.OK;
                }
            }
            return true;
        }

        /// <summary>
        /// 是否存在有效文件夹，如果存在返回true
        /// </summary>
        private bool CheckBackupFolder()
        {
            // The backup location in _config is checked by JcUtility.CheckFolder.
            return JcUtility.CheckFolder(_config.MessagesBackupLocation);
        }

        /// <summary>
        /// Clears the tree and the view, then either loads the selected device or shows the
        /// disconnected hint. For a device it stops the waiting animation, sets _loading so the
        /// progress bar shows, and starts a background worker whose completion ends the loading
        /// state. The tree itself is filled synchronously here.
        /// </summary>
        private void LoadDevice()
        {
            tv.Nodes.Clear();

            _vMessages.MessageGroups = new List<MessageGroup>();

            if (_device != null)
            {
                StopRoll();

                lblInfo.Text = JcLang.GetString("BeginLoad");
                timerHint.Stop();
                pb.Value = 0;
                _cancel = false;
                _loading = true;

                UpdateForm();
                Application.DoEvents();

                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(bw_DoWork);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
                bw.RunWorkerAsync();                

                FillTree(_device);
            }
            else
            {
                lblInfo.Text = JcLang.GetString("DeviceDisconnected");
                timerHint.Stop();
                timerHint.Start();

                UpdateForm();
            }
        }

        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// Raised on the UI thread because the worker was started from it. It reports load
        /// finished, schedules the hint to clear and lets UpdateForm hide the progress bar.
        /// </summary>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lblInfo.Text = JcLang.GetString("LoadFinished");
            timerHint.Stop();
            timerHint.Start();

            _loading = false;
            UpdateForm();
            Application.DoEvents();
        }

        /// <summary>
        /// Shows the export result unless the form is closing or the option is turned off. The text
        /// is the caption, the message count when above zero (for example a line for 42 messages),
        /// and a prompt. OK opens the backup folder.
        /// </summary>
        private void ShowExportMessage(bool isFinished, ExportResult result)
        {
            if (!_closing)
            {
                if (_config.ShowExportFinishedMessageBox)
                {
                    string caption = isFinished ? JcLang.GetString("ExportFinished") : JcLang.GetString("ExportTerminated");

                    string msg = caption + Environment.NewLine;
                    if (result.Messages > 0)
                    {
                        msg += string.Format(JcLang.GetString("ExportMessagesResult"), result.Messages) + Environment.NewLine;
                    }
                    msg += Environment.NewLine + JcLang.GetString("OpenOutputFolder") + Environment.NewLine;

                    if (MessageBox.Show(msg, caption, MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        OpenBackupFolder();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the messages backup folder only while the messages root is selected.
        /// </summary>
        private void OpenBackupFolder()
        {
            if (tv.SelectedNode != null)
            {
                if (tv.SelectedNode.Tag is MessageDatabase)
                {
                    ShowFolder(_config.MessagesBackupLocation);
                }
            }
        }

        /// <summary>
        /// The folder is created if it does not exist, so Explorer always has a target. The path is
        /// quoted so spaces in it stay one argument.
        /// </summary>
        private void ShowFolder(string folder)
        {
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            
            Process.Start("explorer.exe", string.Format("/e,\"{0}\"", folder));            
        }

        /// <summary>
        /// Starts the waiting state: the hint image is hidden, the progress bar rolls and timerRoll
        /// is armed for 5000 ms.
        /// </summary>
        private void StartRoll()
        {
            pnlHint.ShowImage = false;
            lblInfo.Text = JcLang.GetString("WaitConnect");
            timerHint.Stop();
            pb.StartRoll();
            timerRoll.Start();
        }

        /// <summary>
        /// Ends the waiting animation and shows the no-device hint for 10000 ms. It is called by
        /// the timer or by LoadDevice when a device arrives first.
        /// </summary>
        private void StopRoll()
        {
            timerRoll.Stop();
            pb.StopRoll();
            lblInfo.Text = JcLang.GetString("NoIPod");
            timerHint.Stop();
            timerHint.Start();
        }

        /// <summary>
        /// Swaps between maximized and normal, and sets the button image to the action the next
        /// click will perform.
        /// </summary>
        private void ToggleWindowState()
        {
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
                btnMax.Image = ImageMax;
            }
            else
            {
                WindowState = FormWindowState.Maximized;
                btnMax.Image = ImageNormal;
            }
        }

        /// <summary>
        /// Each colour falls back to its current value when the active skin has no entry for the
        /// key.
        /// </summary>
        private void ApplySkin()
        {
            BackColor = JcSkin.GetColor("FormMain_BackColor", BackColor);

            pnlTop.BeginColor = JcSkin.GetColor("FormMain_pnlTop_BeginColor", pnlTop.BeginColor);
            pnlTop.EndColor = JcSkin.GetColor("FormMain_pnlTop_EndColor", pnlTop.EndColor);

            sp1.BackColor = JcSkin.GetColor("FormMain_sp1_BackColor", sp1.BackColor);
            sp2.BackColor = JcSkin.GetColor("FormMain_sp2_BackColor", sp2.BackColor);

            pnlBottom.BeginColor = JcSkin.GetColor("FormMain_pnlBottom_BeginColor", pnlTop.BeginColor);
            pnlBottom.EndColor = JcSkin.GetColor("FormMain_pnlBottom_EndColor", pnlTop.EndColor);

            tv.BackColor = JcSkin.GetColor("FormMain_tv_BackColor", tv.BackColor);

            Refresh();
        }

        /// <summary>
        /// Looks the service up by exact name. A stopped service is started, and the call waits
        /// until it reports Running; WaitForStatus without a timeout waits as long as that takes.
        /// Any found service returns true whatever its other state, and false means no such service
        /// exists.
        /// </summary>
        private bool StartService(string name)
        {
            foreach (ServiceController s in ServiceController.GetServices())
            {
                if (s.ServiceName == name)
                {
                    if (s.Status == ServiceControllerStatus.Stopped)
                    {
                        s.Start();
                        s.WaitForStatus(ServiceControllerStatus.Running);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the text given to the exception dialog and the log. There is one line per listed
        /// device (type, name, mount point), then the selected device.
        /// </summary>
        private string GetDeviceInfo()
        {
            string info = "Devices:" + Environment.NewLine;
            foreach (IPod.Device d in cmbDevice.Items)
            {
                info += d.GetType().ToString() + ", " + d.ToString() + ", " + d.MountPoint + Environment.NewLine;
            }
            info += Environment.NewLine;
            info += "Current Device: ";
            IPod.Device cd = cmbDevice.SelectedItem as IPod.Device;
            if (cd != null)
            {
                info += cd.ToString();
            }
            info += Environment.NewLine;

            return info;
        }

        #region Messages

        /// <summary>
        /// Asks the database to write a backup into the configured folder and gets back the new
        /// folder name. The name is inserted as the first child of the messages root with a string
        /// Tag, matching the nodes FillMessages creates. It needs _device and _nodeMessages set,
        /// which holds whenever the backup menu items are enabled.
        /// </summary>
        private void BackupMessages()
        {
            string folder = _device.MessageDatabase.Backup(_config.MessagesBackupLocation);

            TreeNode item = this._nodeMessages.Nodes.Insert(0, folder);
            item.ImageIndex = ImageIndex_Sms;
            item.Tag = folder;
            item.EnsureVisible();

            MessageBox.Show(JcLang.GetString("BackupFinished"), JcLang.GetString("BackupFinished"), MessageBoxButtons.OK);
        }
        
        /// <summary>
        /// Restores only when the selected node is a backup node under the messages root. Selecting
        /// the root afterwards fires AfterSelect, which reassigns the database's groups to the
        /// view.
        /// </summary>
        private void RestoreMessagesFromSelectedBackup()
        {
            if (tv.SelectedNode.Tag is string)
            {
                if (tv.SelectedNode.Parent == _nodeMessages)
                {
                    _device.MessageDatabase.Restore(_config.MessagesBackupLocation, tv.SelectedNode.Tag as string);

                    tv.SelectedNode = _nodeMessages;
                    MessageBox.Show(JcLang.GetString("RestoreFinished"), JcLang.GetString("RestoreFinished"), MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Deletes the backup folder through the database first and removes its tree node only
        /// after that call returns.
        /// </summary>
        private void DeleteSelectedMessagesBackup()
        {
            if (tv.SelectedNode.Tag is string)
            {
                if (tv.SelectedNode.Parent == _nodeMessages)
                {
                    _device.MessageDatabase.DeleteBackup(_config.MessagesBackupLocation, tv.SelectedNode.Tag as string);
                    tv.SelectedNode.Remove();
                }
            }
        }

        #endregion 

        #endregion 

        #region 组件

        /// <summary>
        /// Interval of 5000 ms, set in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Timer timerRoll;
        private ContextMenuStrip cmsTreeView;
        private ImageList ilTreeView;
        /// <summary>
        /// Becomes _config in Load and is also the config of the exception dialog and the shareware
        /// component.
        /// </summary>
        private Config configJalbevo;
        private JcPanel pnlTop;
        private JcPanel pnlBottom;
        private JcSplitter sp1;
        private JcSplitter sp2;
        private JcSplitContainer sc;
        private JcTreeView tv;        
        private MenuStrip ms;
        private ToolStripMenuItem miFile;
        private ToolStripSeparator miFile1;
        private ToolStripMenuItem miFileOpenFolder;
        private ToolStripSeparator miFile2;
        private ToolStripMenuItem miFileQuit;
        private ToolStripMenuItem miAdvanced;
        private ToolStripMenuItem miAdvancedOptions;
        private ToolStripMenuItem miHelp;
        private ToolStripMenuItem miHelpHelp;
        private ToolStripSeparator miHelp1;
        private ToolStripMenuItem miHelpAbout;
        private JcPanel pnlHint;
        private JcButton btnStart;
        /// <summary>
        /// Maximum is 1000 and Minimum 0, so MessageDatabase_ExportProgress scales fractions by
        /// 1000.
        /// </summary>
        private JcProgressBar pb;
        private Label lblInfo;
        private JcExceptionDialog ed;
        private ToolStripMenuItem miBuyNow;
        private ToolTip tt;
        private JcComboBox cmbDevice;
        private Label lblSelectIPod;
        private Label lblSearch;
        private JcTextBox tbSearch;
        private JalbevoShareware swJalbevo;
        private JcPanel pnlSearch;        
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Interval of 10000 ms. Every Stop followed by Start restarts the full countdown before
        /// the hint text is cleared.
        /// </summary>
        private System.Windows.Forms.Timer timerHint;
        private Label lblStart;       
        private JcButton btnClose;
        private JcButton btnMax;
        private JcButton btnMin;
        private Config configMelmeno;
        private JcShareware swMelmeno;
        private JcUpdateDetector ud;
        private LinkLabel llWebsite;
        
        private ToolStripMenuItem miFileExportAllMessages;        
        private ToolStripMenuItem miFileOpenFolderMessages;
        
        private ToolStripMenuItem miExportAllMessages;
        private ToolStripMenuItem miFileBackupMessages;
        private ToolStripMenuItem miBackupMessages;
        private ToolStripMenuItem miRestoreMessagesFromSelectedBackup;
        private ToolStripMenuItem miFileRestoreMessagesFromSelectedBackup;
        private ToolStripMenuItem miFileDeleteSelectedMessagesBackup;
        private ToolStripMenuItem miDeleteSelectedMessagesBackup;

        /// <summary>
        /// The components container owns the timers, tooltip, image list and the non-visual
        /// components created with it, so disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The title panel hosts the menu, device combo box, start button,
        /// hint panel and search box. The split container holds the tree on the left and, after
        /// Load, the message view on the right. Most menu items start disabled and the backup-only
        /// items hidden until UpdateForm and DisplayMenu change them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.timerRoll = new System.Windows.Forms.Timer(this.components);
            this.cmsTreeView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miRestoreMessagesFromSelectedBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteSelectedMessagesBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.miExportAllMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.miBackupMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.ilTreeView = new System.Windows.Forms.ImageList(this.components);
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.btnStart = new JcControl.JcButton();
            this.timerHint = new System.Windows.Forms.Timer(this.components);
            this.sc = new JcControl.JcSplitContainer();
            this.tv = new JcControl.JcTreeView();
            this.sp2 = new JcControl.JcSplitter();
            this.sp1 = new JcControl.JcSplitter();
            this.pnlBottom = new JcControl.JcPanel();
            this.llWebsite = new System.Windows.Forms.LinkLabel();
            this.pnlTop = new JcControl.JcPanel();
            this.btnClose = new JcControl.JcButton();
            this.btnMax = new JcControl.JcButton();
            this.btnMin = new JcControl.JcButton();
            this.lblStart = new System.Windows.Forms.Label();
            this.pnlSearch = new JcControl.JcPanel();
            this.tbSearch = new JcControl.JcTextBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.lblSelectIPod = new System.Windows.Forms.Label();
            this.cmbDevice = new JcControl.JcComboBox();
            this.pnlHint = new JcControl.JcPanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pb = new JcControl.JcProgressBar();
            this.ms = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miFileRestoreMessagesFromSelectedBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.miFileDeleteSelectedMessagesBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.miFileExportAllMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.miFileBackupMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.miFile1 = new System.Windows.Forms.ToolStripSeparator();
            this.miFileOpenFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.miFileOpenFolderMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.miFile2 = new System.Windows.Forms.ToolStripSeparator();
            this.miFileQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.miAdvanced = new System.Windows.Forms.ToolStripMenuItem();
            this.miAdvancedOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelpHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp1 = new System.Windows.Forms.ToolStripSeparator();
            this.miHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.miBuyNow = new System.Windows.Forms.ToolStripMenuItem();
            this.swMelmeno = new JcControl.JcShareware(this.components);
            this.configMelmeno = new iTransferSms.Config(this.components);
            this.ed = new JcControl.JcExceptionDialog(this.components);
            this.configJalbevo = new iTransferSms.Config(this.components);
            this.swJalbevo = new JcControl.JalbevoShareware(this.components);
            this.ud = new JcControl.JcUpdateDetector(this.components);
            this.cmsTreeView.SuspendLayout();
            this.sc.Panel1.SuspendLayout();
            this.sc.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlHint.SuspendLayout();
            this.ms.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerRoll
            // 
            this.timerRoll.Interval = 5000;
            this.timerRoll.Tick += new System.EventHandler(this.timerRoll_Tick);
            // 
            // cmsTreeView
            // 
            this.cmsTreeView.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmsTreeView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRestoreMessagesFromSelectedBackup,
            this.miDeleteSelectedMessagesBackup,
            this.miExportAllMessages,
            this.miBackupMessages});
            this.cmsTreeView.Name = "cmsTreeView";
            this.cmsTreeView.Size = new System.Drawing.Size(298, 92);
            // 
            // miRestoreMessagesFromSelectedBackup
            // 
            this.miRestoreMessagesFromSelectedBackup.Enabled = false;
            this.miRestoreMessagesFromSelectedBackup.Name = "miRestoreMessagesFromSelectedBackup";
            this.miRestoreMessagesFromSelectedBackup.Size = new System.Drawing.Size(297, 22);
            this.miRestoreMessagesFromSelectedBackup.Text = "Restore Messages From Selected Backup";
            this.miRestoreMessagesFromSelectedBackup.Visible = false;
            this.miRestoreMessagesFromSelectedBackup.Click += new System.EventHandler(this.miRestoreMessagesFromSelectedBackup_Click);
            // 
            // miDeleteSelectedMessagesBackup
            // 
            this.miDeleteSelectedMessagesBackup.Enabled = false;
            this.miDeleteSelectedMessagesBackup.Name = "miDeleteSelectedMessagesBackup";
            this.miDeleteSelectedMessagesBackup.Size = new System.Drawing.Size(297, 22);
            this.miDeleteSelectedMessagesBackup.Text = "Delete Selected Messages Backup";
            this.miDeleteSelectedMessagesBackup.Visible = false;
            this.miDeleteSelectedMessagesBackup.Click += new System.EventHandler(this.miDeleteSelectedMessagesBackup_Click);
            // 
            // miExportAllMessages
            // 
            this.miExportAllMessages.Enabled = false;
            this.miExportAllMessages.Name = "miExportAllMessages";
            this.miExportAllMessages.Size = new System.Drawing.Size(297, 22);
            this.miExportAllMessages.Text = "Export All Messages";
            this.miExportAllMessages.Click += new System.EventHandler(this.miExportAllMessages_Click);
            // 
            // miBackupMessages
            // 
            this.miBackupMessages.Enabled = false;
            this.miBackupMessages.Name = "miBackupMessages";
            this.miBackupMessages.Size = new System.Drawing.Size(297, 22);
            this.miBackupMessages.Text = "Backup Messages";
            this.miBackupMessages.Click += new System.EventHandler(this.miBackupMessages_Click);
            // 
            // ilTreeView
            // 
            this.ilTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTreeView.ImageStream")));
            this.ilTreeView.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTreeView.Images.SetKeyName(0, "sms.png");
            // 
            // btnStart
            // 
            this.btnStart.BackColor = System.Drawing.Color.Transparent;
            this.btnStart.Checked = false;
            this.btnStart.CheckedImage = null;
            this.btnStart.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnStart.DisableImage = ((System.Drawing.Image)(resources.GetObject("btnStart.DisableImage")));
            this.btnStart.Enabled = false;
            this.btnStart.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStart.HoverImage = ((System.Drawing.Image)(resources.GetObject("btnStart.HoverImage")));
            this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
            this.btnStart.Location = new System.Drawing.Point(175, 28);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(34, 34);
            this.btnStart.TabIndex = 12;
            this.tt.SetToolTip(this.btnStart, "Start Export");
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // timerHint
            // 
            this.timerHint.Interval = 10000;
            this.timerHint.Tick += new System.EventHandler(this.timerHint_Tick);
            // 
            // sc
            // 
            this.sc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(109)))), ((int)(((byte)(107)))));
            this.sc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc.Location = new System.Drawing.Point(2, 85);
            this.sc.Name = "sc";
            // 
            // sc.Panel1
            // 
            this.sc.Panel1.Controls.Add(this.tv);
            this.sc.Size = new System.Drawing.Size(788, 462);
            this.sc.SplitterDistance = 250;
            this.sc.SplitterWidth = 2;
            this.sc.TabIndex = 4;
            // 
            // tv
            // 
            this.tv.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(215)))), ((int)(((byte)(231)))));
            this.tv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tv.ContextMenuStrip = this.cmsTreeView;
            this.tv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.tv.FullRowSelect = true;
            this.tv.HideSelection = false;
            this.tv.ImageIndex = 0;
            this.tv.ImageList = this.ilTreeView;
            this.tv.ItemHeight = 21;
            this.tv.Location = new System.Drawing.Point(0, 0);
            this.tv.Name = "tv";
            this.tv.SelectedImageIndex = 0;
            this.tv.ShowLines = false;
            this.tv.Size = new System.Drawing.Size(250, 462);
            this.tv.TabIndex = 0;
            this.tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_AfterSelect);
            // 
            // sp2
            // 
            this.sp2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(109)))), ((int)(((byte)(107)))));
            this.sp2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sp2.Location = new System.Drawing.Point(2, 547);
            this.sp2.Name = "sp2";
            this.sp2.Size = new System.Drawing.Size(788, 1);
            this.sp2.TabIndex = 3;
            // 
            // sp1
            // 
            this.sp1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(107)))), ((int)(((byte)(109)))), ((int)(((byte)(107)))));
            this.sp1.Dock = System.Windows.Forms.DockStyle.Top;
            this.sp1.Location = new System.Drawing.Point(2, 84);
            this.sp1.Name = "sp1";
            this.sp1.Size = new System.Drawing.Size(788, 1);
            this.sp1.TabIndex = 2;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(215)))), ((int)(((byte)(231)))));
            this.pnlBottom.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(203)))), ((int)(((byte)(198)))));
            this.pnlBottom.ColorStyle = JcControl.ColorStyle.LeftToRight;
            this.pnlBottom.Controls.Add(this.llWebsite);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(146)))), ((int)(((byte)(148)))));
            this.pnlBottom.Image = null;
            this.pnlBottom.Location = new System.Drawing.Point(2, 548);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(1);
            this.pnlBottom.RoundedCorner = true;
            this.pnlBottom.Size = new System.Drawing.Size(788, 23);
            this.pnlBottom.TabIndex = 1;
            this.pnlBottom.Text = null;
            this.pnlBottom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // llWebsite
            // 
            this.llWebsite.AutoSize = true;
            this.llWebsite.BackColor = System.Drawing.Color.Transparent;
            this.llWebsite.Dock = System.Windows.Forms.DockStyle.Right;
            this.llWebsite.Location = new System.Drawing.Point(628, 1);
            this.llWebsite.Name = "llWebsite";
            this.llWebsite.Padding = new System.Windows.Forms.Padding(3);
            this.llWebsite.Size = new System.Drawing.Size(159, 20);
            this.llWebsite.TabIndex = 0;
            this.llWebsite.TabStop = true;
            this.llWebsite.Text = "http://www.welvarel.com";
            this.llWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llWebsite_LinkClicked);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(215)))), ((int)(((byte)(231)))));
            this.pnlTop.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(203)))), ((int)(((byte)(198)))));
            this.pnlTop.ColorStyle = JcControl.ColorStyle.LeftToRight;
            this.pnlTop.Controls.Add(this.btnClose);
            this.pnlTop.Controls.Add(this.btnMax);
            this.pnlTop.Controls.Add(this.btnMin);
            this.pnlTop.Controls.Add(this.lblStart);
            this.pnlTop.Controls.Add(this.pnlSearch);
            this.pnlTop.Controls.Add(this.lblSearch);
            this.pnlTop.Controls.Add(this.lblSelectIPod);
            this.pnlTop.Controls.Add(this.cmbDevice);
            this.pnlTop.Controls.Add(this.btnStart);
            this.pnlTop.Controls.Add(this.pnlHint);
            this.pnlTop.Controls.Add(this.ms);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(146)))), ((int)(((byte)(148)))));
            this.pnlTop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTop.Image = null;
            this.pnlTop.Location = new System.Drawing.Point(2, 2);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.pnlTop.RoundedCorner = true;
            this.pnlTop.Size = new System.Drawing.Size(788, 82);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.Text = "iTansfer";
            this.pnlTop.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.pnlTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTop_MouseDown);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Checked = false;
            this.btnClose.CheckedImage = null;
            this.btnClose.DisableImage = null;
            this.btnClose.Font = new System.Drawing.Font("宋体", 9F);
            this.btnClose.HoverImage = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(771, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(14, 15);
            this.btnClose.TabIndex = 27;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnMax
            // 
            this.btnMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMax.BackColor = System.Drawing.Color.Transparent;
            this.btnMax.Checked = false;
            this.btnMax.CheckedImage = null;
            this.btnMax.DisableImage = null;
            this.btnMax.Font = new System.Drawing.Font("宋体", 9F);
            this.btnMax.HoverImage = null;
            this.btnMax.Image = ((System.Drawing.Image)(resources.GetObject("btnMax.Image")));
            this.btnMax.Location = new System.Drawing.Point(754, 5);
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new System.Drawing.Size(14, 15);
            this.btnMax.TabIndex = 26;
            this.btnMax.Click += new System.EventHandler(this.btnMax_Click);
            // 
            // btnMin
            // 
            this.btnMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.Checked = false;
            this.btnMin.CheckedImage = null;
            this.btnMin.DisableImage = null;
            this.btnMin.Font = new System.Drawing.Font("宋体", 9F);
            this.btnMin.HoverImage = null;
            this.btnMin.Image = ((System.Drawing.Image)(resources.GetObject("btnMin.Image")));
            this.btnMin.Location = new System.Drawing.Point(738, 5);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(14, 15);
            this.btnMin.TabIndex = 25;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            // 
            // lblStart
            // 
            this.lblStart.BackColor = System.Drawing.Color.Transparent;
            this.lblStart.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStart.Location = new System.Drawing.Point(169, 61);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(45, 14);
            this.lblStart.TabIndex = 23;
            this.lblStart.Text = "Export";
            this.lblStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSearch.BackColor = System.Drawing.Color.Transparent;
            this.pnlSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSearch.BackgroundImage")));
            this.pnlSearch.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(203)))), ((int)(((byte)(198)))));
            this.pnlSearch.Controls.Add(this.tbSearch);
            this.pnlSearch.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(146)))), ((int)(((byte)(148)))));
            this.pnlSearch.Image = null;
            this.pnlSearch.Location = new System.Drawing.Point(622, 30);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(146, 23);
            this.pnlSearch.TabIndex = 22;
            this.pnlSearch.Text = null;
            // 
            // tbSearch
            // 
            this.tbSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSearch.Location = new System.Drawing.Point(29, 6);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(107, 15);
            this.tbSearch.TabIndex = 16;
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            // 
            // lblSearch
            // 
            this.lblSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSearch.BackColor = System.Drawing.Color.Transparent;
            this.lblSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSearch.Location = new System.Drawing.Point(626, 57);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(140, 14);
            this.lblSearch.TabIndex = 17;
            this.lblSearch.Text = "Search";
            this.lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSelectIPod
            // 
            this.lblSelectIPod.AutoSize = true;
            this.lblSelectIPod.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectIPod.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectIPod.Location = new System.Drawing.Point(17, 35);
            this.lblSelectIPod.Name = "lblSelectIPod";
            this.lblSelectIPod.Size = new System.Drawing.Size(63, 13);
            this.lblSelectIPod.TabIndex = 15;
            this.lblSelectIPod.Text = "Select iPod:";
            // 
            // cmbDevice
            // 
            this.cmbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDevice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbDevice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbDevice.FormattingEnabled = true;
            this.cmbDevice.Location = new System.Drawing.Point(17, 52);
            this.cmbDevice.Name = "cmbDevice";
            this.cmbDevice.Size = new System.Drawing.Size(129, 21);
            this.cmbDevice.TabIndex = 14;
            this.cmbDevice.SelectedIndexChanged += new System.EventHandler(this.cmbDevice_SelectedIndexChanged);
            // 
            // pnlHint
            // 
            this.pnlHint.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlHint.BackColor = System.Drawing.Color.Transparent;
            this.pnlHint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlHint.BackgroundImage")));
            this.pnlHint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlHint.BeginColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(251)))), ((int)(((byte)(231)))));
            this.pnlHint.ColorStyle = JcControl.ColorStyle.LeftToRight;
            this.pnlHint.Controls.Add(this.lblInfo);
            this.pnlHint.Controls.Add(this.pb);
            this.pnlHint.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(219)))), ((int)(((byte)(189)))));
            this.pnlHint.Image = ((System.Drawing.Image)(resources.GetObject("pnlHint.Image")));
            this.pnlHint.Location = new System.Drawing.Point(276, 21);
            this.pnlHint.Name = "pnlHint";
            this.pnlHint.RoundedCorner = true;
            this.pnlHint.ShowImage = false;
            this.pnlHint.Size = new System.Drawing.Size(226, 52);
            this.pnlHint.TabIndex = 11;
            this.pnlHint.Text = null;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(29, 12);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(0, 13);
            this.lblInfo.TabIndex = 3;
            // 
            // pb
            // 
            this.pb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pb.BackColor = System.Drawing.Color.Transparent;
            this.pb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pb.GradientColor1 = System.Drawing.Color.DodgerBlue;
            this.pb.GradientColor2 = System.Drawing.Color.DimGray;
            this.pb.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pb.Location = new System.Drawing.Point(31, 33);
            this.pb.Maximum = 1000;
            this.pb.Minimum = 0;
            this.pb.Name = "pb";
            this.pb.ShowPercent = false;
            this.pb.Size = new System.Drawing.Size(167, 10);
            this.pb.TabIndex = 2;
            this.pb.Value = 0;
            this.pb.Visible = false;
            // 
            // ms
            // 
            this.ms.BackColor = System.Drawing.Color.Transparent;
            this.ms.Dock = System.Windows.Forms.DockStyle.None;
            this.ms.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miAdvanced,
            this.miHelp,
            this.miBuyNow});
            this.ms.Location = new System.Drawing.Point(0, 5);
            this.ms.Name = "ms";
            this.ms.Size = new System.Drawing.Size(228, 24);
            this.ms.TabIndex = 10;
            this.ms.Text = "menuStrip1";
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFileRestoreMessagesFromSelectedBackup,
            this.miFileDeleteSelectedMessagesBackup,
            this.miFileExportAllMessages,
            this.miFileBackupMessages,
            this.miFile1,
            this.miFileOpenFolder,
            this.miFile2,
            this.miFileQuit});
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(36, 20);
            this.miFile.Text = "&File";
            // 
            // miFileRestoreMessagesFromSelectedBackup
            // 
            this.miFileRestoreMessagesFromSelectedBackup.Enabled = false;
            this.miFileRestoreMessagesFromSelectedBackup.Name = "miFileRestoreMessagesFromSelectedBackup";
            this.miFileRestoreMessagesFromSelectedBackup.Size = new System.Drawing.Size(297, 22);
            this.miFileRestoreMessagesFromSelectedBackup.Text = "Restore Messages From Selected Backup";
            this.miFileRestoreMessagesFromSelectedBackup.Visible = false;
            this.miFileRestoreMessagesFromSelectedBackup.Click += new System.EventHandler(this.miFileRestoreMessagesFromSelectedBackup_Click);
            // 
            // miFileDeleteSelectedMessagesBackup
            // 
            this.miFileDeleteSelectedMessagesBackup.Enabled = false;
            this.miFileDeleteSelectedMessagesBackup.Name = "miFileDeleteSelectedMessagesBackup";
            this.miFileDeleteSelectedMessagesBackup.Size = new System.Drawing.Size(297, 22);
            this.miFileDeleteSelectedMessagesBackup.Text = "Delete Selected Messages Backup";
            this.miFileDeleteSelectedMessagesBackup.Visible = false;
            this.miFileDeleteSelectedMessagesBackup.Click += new System.EventHandler(this.miFileDeleteSelectedMessagesBackup_Click);
            // 
            // miFileExportAllMessages
            // 
            this.miFileExportAllMessages.Enabled = false;
            this.miFileExportAllMessages.Name = "miFileExportAllMessages";
            this.miFileExportAllMessages.Size = new System.Drawing.Size(297, 22);
            this.miFileExportAllMessages.Text = "Export All Messages";
            this.miFileExportAllMessages.Click += new System.EventHandler(this.miFileExportAllMessages_Click);
            // 
            // miFileBackupMessages
            // 
            this.miFileBackupMessages.Enabled = false;
            this.miFileBackupMessages.Name = "miFileBackupMessages";
            this.miFileBackupMessages.Size = new System.Drawing.Size(297, 22);
            this.miFileBackupMessages.Text = "Bakcup Messages";
            this.miFileBackupMessages.Click += new System.EventHandler(this.miFileBackupMessages_Click);
            // 
            // miFile1
            // 
            this.miFile1.Name = "miFile1";
            this.miFile1.Size = new System.Drawing.Size(294, 6);
            // 
            // miFileOpenFolder
            // 
            this.miFileOpenFolder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFileOpenFolderMessages});
            this.miFileOpenFolder.Name = "miFileOpenFolder";
            this.miFileOpenFolder.Size = new System.Drawing.Size(297, 22);
            this.miFileOpenFolder.Text = "&Open Backup Folder";
            // 
            // miFileOpenFolderMessages
            // 
            this.miFileOpenFolderMessages.Name = "miFileOpenFolderMessages";
            this.miFileOpenFolderMessages.Size = new System.Drawing.Size(162, 22);
            this.miFileOpenFolderMessages.Text = "Messages Folder";
            this.miFileOpenFolderMessages.Click += new System.EventHandler(this.miFileOpenBackupFolder_Click);
            // 
            // miFile2
            // 
            this.miFile2.Name = "miFile2";
            this.miFile2.Size = new System.Drawing.Size(294, 6);
            // 
            // miFileQuit
            // 
            this.miFileQuit.Name = "miFileQuit";
            this.miFileQuit.Size = new System.Drawing.Size(297, 22);
            this.miFileQuit.Text = "&Quit";
            this.miFileQuit.Click += new System.EventHandler(this.miFileQuit_Click);
            // 
            // miAdvanced
            // 
            this.miAdvanced.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAdvancedOptions});
            this.miAdvanced.Name = "miAdvanced";
            this.miAdvanced.Size = new System.Drawing.Size(73, 20);
            this.miAdvanced.Text = "&Advanced";
            // 
            // miAdvancedOptions
            // 
            this.miAdvancedOptions.Name = "miAdvancedOptions";
            this.miAdvancedOptions.Size = new System.Drawing.Size(128, 22);
            this.miAdvancedOptions.Text = "&Options...";
            this.miAdvancedOptions.Click += new System.EventHandler(this.miAdvancedOptions_Click);
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHelpHelp,
            this.miHelp1,
            this.miHelpAbout});
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new System.Drawing.Size(43, 20);
            this.miHelp.Text = "&Help";
            // 
            // miHelpHelp
            // 
            this.miHelpHelp.Name = "miHelpHelp";
            this.miHelpHelp.Size = new System.Drawing.Size(120, 22);
            this.miHelpHelp.Text = "&Help";
            this.miHelpHelp.Click += new System.EventHandler(this.miHelpHelp_Click);
            // 
            // miHelp1
            // 
            this.miHelp1.Name = "miHelp1";
            this.miHelp1.Size = new System.Drawing.Size(117, 6);
            // 
            // miHelpAbout
            // 
            this.miHelpAbout.Name = "miHelpAbout";
            this.miHelpAbout.Size = new System.Drawing.Size(120, 22);
            this.miHelpAbout.Text = "About...";
            this.miHelpAbout.Click += new System.EventHandler(this.miHelpAbout_Click);
            // 
            // miBuyNow
            // 
            this.miBuyNow.Name = "miBuyNow";
            this.miBuyNow.Size = new System.Drawing.Size(68, 20);
            this.miBuyNow.Text = "&Buy Now";
            this.miBuyNow.Click += new System.EventHandler(this.miBuyNow_Click);
            // 
            // swMelmeno
            // 
            this.swMelmeno.CodeType = 0;
            this.swMelmeno.Config = this.configMelmeno;
            this.swMelmeno.NumberLimit = 6;
            this.swMelmeno.ProductId = "{55FA8ADD-5CD8-49c6-8491-FDC28C4A4601}";
            this.swMelmeno.RegNowItem = "<REGNOW_ITEM_ID>";
            this.swMelmeno.Seed = 991;
            this.swMelmeno.TrialDays = -1;
            this.swMelmeno.UpdateUrl = "http://www.transfer-updates.example";
            this.swMelmeno.WarningDays = 7;
            // 
            // configMelmeno
            // 
            this.configMelmeno.BriefCompany = "Dalsafen";
            this.configMelmeno.BriefProduct = "SMS Transfer";
            this.configMelmeno.Company = "dalsafen.inc";
            this.configMelmeno.Email = "support@dalsafen.com";
            this.configMelmeno.Product = "Dalsafen iPhone SMS Transfer";
            // 
            // ed
            // 
            this.ed.Config = this.configJalbevo;
            this.ed.DeviceInfo = null;
            this.ed.Shareware = null;
            // 
            // configJalbevo
            // 
            this.configJalbevo.BriefCompany = "Welvarel";
            this.configJalbevo.BriefProduct = "iPhone Tool Kits";
            this.configJalbevo.Company = "Welvarel, Inc.";
            this.configJalbevo.Email = "support@welvarel.com";
            this.configJalbevo.Product = "Welvarel iPhone Tool Kits";
            // 
            // swJalbevo
            // 
            this.swJalbevo.Config = this.configJalbevo;
            this.swJalbevo.JalbevoProductId = "037";
            this.swJalbevo.NumberLimit = 3;
            this.swJalbevo.ProductId = "{249CF596-9B46-41c2-B2DD-3F9154A2A3E8}";
            this.swJalbevo.ProgrameType = 4;
            this.swJalbevo.RegNowItem = "<REGNOW_ITEM_ID_2>";
            this.swJalbevo.SwregId = "<SWREG_ID>";
            this.swJalbevo.UpdateUrl = null;
            // 
            // ud
            // 
            this.ud.Config = this.configMelmeno;
            this.ud.Url = "http://www.dalsafen.com/JcCheckVersion.php";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.sc);
            this.Controls.Add(this.sp2);
            this.Controls.Add(this.sp1);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FormMain";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dalsafen iBackup";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.cmsTreeView.ResumeLayout(false);
            this.sc.Panel1.ResumeLayout(false);
            this.sc.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.pnlHint.ResumeLayout(false);
            this.pnlHint.PerformLayout();
            this.ms.ResumeLayout(false);
            this.ms.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
