using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NativeLibrary
{
    /// <summary>
    /// Connections to remote computers: the accounts (domain, name, password) they are tried
    /// with, kept for the current user in the application data folder, protected for that user.
    /// </summary>
    public static class Connection
    {
        /// <summary>
        /// One stored account.
        /// </summary>
        public class Account
        {
            public string Password;
            public string AccountName;
            public string Domain;

            public Account(string password, string accountName, string domain)
            {
                Password = password;
                AccountName = accountName;
                Domain = domain;
            }
        }

        private static List<Account> _accounts = new List<Account>();

        /// <summary>
        /// Set when many computers are scanned, so that no debug popup interrupts the scan.
        /// </summary>
        public static bool DisableDebugPopup;

        /// <summary>
        /// File holding the accounts of the current user.
        /// </summary>
        private static string PasswordsFile
        {
            get
            {
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ObtaTia"), "Accounts.dat");
            }
        }

        /// <summary>
        /// Reads the stored accounts; none when nothing was stored yet.
        /// </summary>
        public static void LoadPasswords()
        {
            var accounts = new List<Account>();
            if (File.Exists(PasswordsFile))
            {
                byte[] data = ProtectedData.Unprotect(File.ReadAllBytes(PasswordsFile), null, DataProtectionScope.CurrentUser);
                using (var reader = new BinaryReader(new MemoryStream(data), Encoding.UTF8))
                {
                    int count = reader.ReadInt32();
                    for (int index = 0; index < count; index++)
                    {
                        string domain = reader.ReadString();
                        string accountName = reader.ReadString();
                        string password = reader.ReadString();
                        accounts.Add(new Account(password, accountName, domain));
                    }
                }
            }
            _accounts = accounts;
        }

        /// <summary>
        /// The accounts as last loaded or set.
        /// </summary>
        public static List<Account> GetPasswords()
        {
            return new List<Account>(_accounts);
        }

        /// <summary>
        /// Replaces the stored accounts with the given ones, in their order.
        /// </summary>
        public static void SetPasswords(List<Account> accounts)
        {
            var stream = new MemoryStream();
            using (var writer = new BinaryWriter(stream, Encoding.UTF8))
            {
                writer.Write(accounts.Count);
                foreach (Account account in accounts)
                {
                    writer.Write(account.Domain ?? string.Empty);
                    writer.Write(account.AccountName ?? string.Empty);
                    writer.Write(account.Password ?? string.Empty);
                }
            }
            Directory.CreateDirectory(Path.GetDirectoryName(PasswordsFile));
            File.WriteAllBytes(PasswordsFile, ProtectedData.Protect(stream.ToArray(), null, DataProtectionScope.CurrentUser));
            _accounts = new List<Account>(accounts);
        }
    }
}
