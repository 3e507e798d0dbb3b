/*
 * Plain view-model settings for a section about an account's temporary status: account type,
 * title, colour class, button visibility and text, link and description.
 */
using ObtaTia.UserLockLibrary.Controls;
using System.Web;

namespace ObtaTia.UserLockMvcAdmin.Models
{
    public class TemporarySection
    {
        public PaAdditionalInfo.AccountType AccountType { get; set; }
        public string Title { get; set; }
        public string AccountTypeClassColor { get; set; }
        public bool ButtonVisible { get; set; }
        public string ButtonText { get; set; }
        public string AccountLink { get; set; }
        public string Description { get; set; }
        public bool IsTemporary { get; set; }
    }
}
