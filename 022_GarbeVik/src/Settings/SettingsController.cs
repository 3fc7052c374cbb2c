/*
 * Exposes persisted user settings through Settings.Default. The two flags pass straight through,
 * while the account map is stored as an XML string of Account records and rebuilt into a
 * dictionary on every read. Setters only change the in-memory settings until Save is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace GarbeVik.Settings
{
    public class SettingsController : ISettingsController
    {
        #region Properties
        public bool HasSeenSplashscreen
        {
            get { return Settings.Default.hasSeenSplashscreen; }
            set { Settings.Default.hasSeenSplashscreen = value; }
        }
        public bool PromptToProtectAttachments
        {
            get { return Settings.Default.promptToProtectAttachments; }
            set { Settings.Default.promptToProtectAttachments = value; }
        }

        public IDictionary<int, string> DalmeDexOutlookEmails
        {
            get
            {
                String settingString = Settings.Default.dalmeDexOutlookEmails;
                Account[] accounts;
                try
                {
                    // A null setting becomes empty input, which fails like malformed XML and falls
                    // to the empty dictionary below.
                    accounts = (Account[])serializer.Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(settingString ?? "")));
                }
                catch
                {
                    return new Dictionary<int, string>();
                }
                // This runs outside the try, so a duplicate OutlookAccountId in the stored XML
                // throws here.
                return accounts.ToDictionary(account => account.OutlookAccountId, account => account.DalmeDexAccount);
            }

            set
            {

                MemoryStream stream = new MemoryStream();
                serializer.Serialize(stream, 
                    value.Select(kv => new Account
                        {
                            OutlookAccountId = kv.Key,
                            DalmeDexAccount  = kv.Value
                        }
                    ).ToArray()
                );
                // GetBuffer may return more bytes than were written, so only stream.Length bytes
                // are decoded.
                Settings.Default.dalmeDexOutlookEmails = Encoding.UTF8.GetString(stream.GetBuffer(), 0, (int) stream.Length);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// The getter and setter share this serializer, so both use the same "accounts" root
        /// element.
        /// </summary>
        XmlSerializer serializer = new XmlSerializer(typeof(Account[]), new XmlRootAttribute { ElementName = "accounts"});

        public void Save()
        {
            Settings.Default.Save();
        }

        public struct Account
        {
            [XmlAttribute]
            public int OutlookAccountId;

            [XmlAttribute]
            public string DalmeDexAccount;
        }
        #endregion
    }
}
