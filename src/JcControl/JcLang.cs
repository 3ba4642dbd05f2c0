using System;
using System.Collections.Generic;

namespace JcControl
{
    public static class JcLang
    {
        public static readonly string[] Languages = new string[] { "English", "简体中文" };

        /// <summary>
        /// The texts of each key, in the order of Languages.
        /// </summary>
        private static readonly Dictionary<string, string[]> Strings = new Dictionary<string, string[]>();

        private static string _current = Languages[0];

        static JcLang()
        {
            Add("ProgrameLaunched", "{0} is already running.", "{0} 已经在运行。");
            Add("iTunesNotFound", "{0} needs iTunes. Please install iTunes, then start {0} again.", "{0} 需要 iTunes。请安装 iTunes 后再启动 {0}。");
            Add("iTunesNotFoundCaption", "iTunes not found", "未找到 iTunes");
            Add("iTunesVersionTooLow", "{0} needs a newer iTunes. Please update iTunes, then start {0} again.", "{0} 需要更新版本的 iTunes。请升级 iTunes 后再启动 {0}。");
            Add("iTunesVersionTooLowCaption", "iTunes version too low", "iTunes 版本过低");
            Add("AppleMobileDeviceNotFoundText", "The Apple Mobile Device service was not found. Please reinstall iTunes.", "未找到 Apple Mobile Device 服务。请重新安装 iTunes。");
            Add("AppleMobileDeviceNotFoundCaption", "Apple Mobile Device not found", "未找到 Apple Mobile Device");
            Add("DeviceConnected", "Device connected.", "设备已连接。");
            Add("DeviceDisconnected", "Device disconnected.", "设备已断开。");
            Add("DisconnectedText", "The device has been disconnected.", "设备已经断开连接。");
            Add("WaitConnect", "Waiting for a device...", "正在等待设备连接...");
            Add("NoIPod", "No iPhone connected.", "没有连接 iPhone。");
            Add("BeginLoad", "Loading the device...", "正在读取设备...");
            Add("LoadFinished", "Loading finished.", "读取完成。");
            Add("Messages", "Messages", "短信");
            Add("File", "&File", "文件(&F)");
            Add("RestoreMessagesFromSelectedBackup", "Restore Messages From Selected Backup", "从所选备份恢复短信");
            Add("DeleteSelectedMessagesBackup", "Delete Selected Messages Backup", "删除所选短信备份");
            Add("ExportAllMessages", "Export All Messages", "导出全部短信");
            Add("BackupMessages", "Backup Messages", "备份短信");
            Add("OpenBackupFolder", "&Open Backup Folder", "打开备份文件夹(&O)");
            Add("MessagesFolder", "Messages Folder", "短信文件夹");
            Add("Quit", "&Quit", "退出(&Q)");
            Add("Advanced", "&Advanced", "高级(&A)");
            Add("Options", "&Options...", "选项(&O)...");
            Add("Help", "&Help", "帮助(&H)");
            Add("About", "About...", "关于...");
            Add("miBuyNow", "&Buy Now", "立即购买(&B)");
            Add("lblSelectIPodText", "Select iPhone:", "选择 iPhone：");
            Add("lblSearchText", "Search", "搜索");
            Add("FormMainLabelStart", "Export", "导出");
            Add("FormMainButtonStartToolTip", "Start Export", "开始导出");
            Add("FormMainButtonStopToolTip", "Stop Export", "停止导出");
            Add("BeginExport", "Exporting messages...", "正在导出短信...");
            Add("Exporting", "Exporting: {0}", "正在导出：{0}");
            Add("ExportFinished", "Export finished", "导出完成");
            Add("ExportTerminated", "Export terminated", "导出已终止");
            Add("ExportMessagesResult", "{0} messages exported.", "已导出 {0} 条短信。");
            Add("OpenOutputFolder", "Open the output folder?", "打开输出文件夹吗？");
            Add("BackupFinished", "Backup finished", "备份完成");
            Add("RestoreFinished", "Restore finished", "恢复完成");
            Add("Contact", "Contact", "联系人");
            Add("Count", "Count", "数量");
            Add("Date", "Date", "日期");
            Add("Message", "Message", "短信");
            Add("Sent", "Sent", "发出");
            Add("Received", "Received", "收到");
            Add("OK", "OK", "确定");
            Add("Cancel", "Cancel", "取消");
            Add("Browse", "Browse...", "浏览...");
            Add("LocationText", "The folder the messages are exported to:", "导出短信的文件夹：");
            Add("LocationEmpty", "Please choose a folder.", "请选择一个文件夹。");
            Add("OptionsCaption", "Options", "选项");
            Add("Language", "Language:", "语言：");
            Add("Skin", "Skin:", "皮肤：");
            Add("CopyRule", "When a file already exists:", "文件已经存在时：");
            Add("Prompt", "Ask me", "询问我");
            Add("Overwrite", "Overwrite", "覆盖");
            Add("Rename", "Rename", "重命名");
            Add("Skip", "Skip", "跳过");
            Add("ShowResult", "Show the result when an export ends", "导出结束时显示结果");
            Add("AutoUpdate", "Check for updates at start", "启动时检查更新");
            Add("FileExistCaption", "File exists", "文件已存在");
            Add("FileExistText", "The file already exists:\n{0}", "文件已经存在：\n{0}");
            Add("DontAskMe", "Don't ask me again", "不再询问");
            Add("NumberLimitCaption", "Trial version", "试用版");
            Add("NumberLimitText", "This trial version exports only the first {0} messages. Buy the full version to export them all.", "试用版只导出前 {0} 条短信。购买正式版可以导出全部短信。");
            Add("AboutCaption", "About {0}", "关于 {0}");
            Add("Version", "Version {0}", "版本 {0}");
            Add("TrialText", "Trial version: an export stops after {0} messages.", "试用版：每次导出最多 {0} 条短信。");
            Add("RegisteredText", "Registered to {0}", "注册给 {0}");
            Add("ErrorCaption", "Error", "错误");
            Add("ErrorText", "An unexpected error occurred. Please send this report to {0}.", "发生了意外错误。请将此报告发送到 {0}。");
            Add("UpdateCaption", "Update", "更新");
            Add("UpdateText", "Version {0} of {1} is available. Download it now?", "{1} 有新版本 {0}。现在下载吗？");
        }

        private static void Add(string key, string english, string chinese)
        {
            Strings.Add(key, new string[] { english, chinese });
        }

        public static string Current
        {
            get { return _current; }
            set { _current = value; }
        }

        /// <summary>
        /// The text of key in the current language; the key itself when there is none.
        /// </summary>
        public static string GetString(string key)
        {
            string[] texts;
            if (!Strings.TryGetValue(key, out texts))
            {
                return key;
            }
            int language = Array.IndexOf(Languages, _current);
            return texts[language < 0 ? 0 : language];
        }
    }
}
