/*
 * View model for one protected account. Plain properties hold its names, identifiers, protection
 * type, temporary flag, integer concurrency limits per connection kind, an account type with its
 * message, and a reference to the library's ProtectedAccount object.
 */
using DevExpress.Web.Mvc;
using ObtaTia.UserLockLibrary;
using ObtaTia.UserLockLibrary.Controls;
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace ObtaTia.UserLockMvcAdmin.Models
{
    public class ProtectedAccountModel
    {
        public string AccountName { get; set; }
        public string Identifier { get; set; }
        public string FullName { get; set; }
        public string Sid { get; set; }
        public ProtectedAccountType Type { get; set; }
        public bool IsTemporary { get; set; }
        public int NbConcurrentInitialAccessPoints { get; set; }
        public int NbConcurrentLogins { get; set; }
        public int NbConcurrentWorkstations { get; set; }
        public int NbConcurrentTerminals { get; set; }
        public int RasNbConcurrent { get; set; }
        public int IisNbConcurrentMax { get; set; }
        public PaAdditionalInfo.AccountType AccountType { get; set; }
        public string AccountTypeMessage { get; set; }
        public ProtectedAccount ProtectedAccountLink { get; set; }
    }
}
