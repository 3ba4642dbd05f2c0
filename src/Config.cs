using System;
using System.ComponentModel;
using System.IO;
using Microsoft.Win32;
using JcControl;

namespace iTransferSms
{
    /// <summary>
    /// The product's names, set in the designer, and the user's settings, kept per user under
    /// HKEY_CURRENT_USER\Software\Company\Product.
    /// </summary>
    public class Config : Component
    {
        private string _briefCompany;
        private string _briefProduct;
        private string _company;
        private string _email;
        private string _product;

        public Config(IContainer container)
        {
            container.Add(this);
        }

        public string BriefCompany { get { return _briefCompany; } set { _briefCompany = value; } }

        public string BriefProduct { get { return _briefProduct; } set { _briefProduct = value; } }

        public string Company { get { return _company; } set { _company = value; } }

        public string Email { get { return _email; } set { _email = value; } }

        public string Product { get { return _product; } set { _product = value; } }

        private string KeyName
        {
            get { return @"Software\" + _company + @"\" + _product; }
        }

        internal string Read(string name, string defaultValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? defaultValue : value.ToString();
            }
        }

        internal void Write(string name, object value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                key.SetValue(name, value.ToString());
            }
        }

        public string Language
        {
            get { return Read("Language", JcLang.Languages[0]); }
            set { Write("Language", value); }
        }

        public string Skin
        {
            get { return Read("Skin", JcSkin.Skins[0]); }
            set { Write("Skin", value); }
        }

        public bool AutoUpdate
        {
            get { return bool.Parse(Read("AutoUpdate", bool.FalseString)); }
            set { Write("AutoUpdate", value); }
        }

        /// <summary>
        /// Where messages are exported and backed up; by default a folder under My Documents,
        /// made only when first used.
        /// </summary>
        public string MessagesBackupLocation
        {
            get { return Read("MessagesBackupLocation", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), Path.Combine(_briefProduct, "Messages"))); }
            set { Write("MessagesBackupLocation", value); }
        }

        public CopyRule CopyRule
        {
            get { return (CopyRule)Enum.Parse(typeof(CopyRule), Read("CopyRule", CopyRule.Prompt.ToString())); }
            set { Write("CopyRule", value); }
        }

        public bool ShowExportFinishedMessageBox
        {
            get { return bool.Parse(Read("ShowExportFinishedMessageBox", bool.TrueString)); }
            set { Write("ShowExportFinishedMessageBox", value); }
        }
    }
}
