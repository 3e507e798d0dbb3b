/*
 * Builds the read-only data of the closing screen from a Message and a language code. The
 * constructor copies each field of the message once, and the properties only return those copies,
 * so the view sees fixed values after construction. Missing text or icon fall back to local
 * resources, while the social and external links stay null when absent.
 */
using PLUGIN_SURVEY_WPF.Helpers;
using PLUGIN_SURVEY_WPF.Model.Classes;
using PLUGIN_SURVEY_WPF.ViewModel.Interface;
using System;
using System.Globalization;
using System.Windows.Media.Imaging;

namespace PLUGIN_SURVEY_WPF.ViewModel
{
    /// <summary>
    /// View model of the closing message shown after the last question. Without a message from the
    /// service it shows the thanks text and image of this assembly.
    /// </summary>
    class MessageViewModel : IMessageViewModel
    {
        string messageText;
        public string MessageText
        {
            get { return messageText; }
        }

        BitmapImage icon;
        public BitmapImage Icon
        {
            get { return icon; }
        }

        string facebook;
        public string Facebook
        {
            get { return facebook; }
        }

        string twitter;
        public string Twitter
        {
            get { return twitter; }
        }

        string linkedin;
        public string Linkedin
        {
            get { return linkedin; }
        }

        string externalLink;
        public string ExternalLink
        {
            get { return externalLink; }
        }

        /// <summary>
        /// The link without its scheme, e.g. "http://www.a.example" shows "www.a.example".
        /// </summary>
        public string ExternalLinkText
        {
            get
            {
                if (String.IsNullOrEmpty(externalLink)) return externalLink;
                int index = externalLink.IndexOf("://");
                return index < 0 ? externalLink : externalLink.Substring(index + 3);
            }
        }

        public MessageViewModel(Message message, string language)
        {
            // Any language other than "fr" keeps the en-US culture for the thanks text, including
            // null; the comparison ignores case, so "FR" also selects fr-FR.
            CultureInfo culture = new CultureInfo("en-US");
            if (String.Compare(language, "fr", true) == 0)
            {
                culture = new CultureInfo("fr-FR");
            }

            // With no message every field stays null, so both fallbacks below apply.
            if (message != null)
            {
                messageText = message.Text;
                icon = message.Icon;
                facebook = message.Facebook;
                twitter = message.Twitter;
                linkedin = message.Linkedin;
                externalLink = message.ExternalLink;
            }

            // An empty text from the service is replaced too, but the icon is replaced only when
            // it is null.
            if (String.IsNullOrEmpty(messageText))
                messageText = PLUGIN_SURVEY_WPF.Properties.Resources.ResourceManager.GetString("MessageViewThanks", culture);
            if (icon == null)
                icon = ResourceHelper.LoadBitmapFromResource(@"Images/THANKS.png");
        }
    }
}
