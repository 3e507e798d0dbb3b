/*
 * Looks up the title text for a "how to fix" article code from the library's resources, and opens
 * the article's help page. If opening the page fails, the error message is shown instead of the
 * exception being thrown.
 */
using System;
using ObtaTia.DocumentLibrary;

namespace ObtaTia.UserLockLibrary.DocumentForms
{
    class HowToFixArticle
    { 
        public static string GetArticleTitle(string articleNumber)
        {
            switch (articleNumber)
            {
                case "HTF001":
                    return ObtaTia.UserLockLibrary.Properties.Resources.HTF001_Text;
                case "HTF002":
                    return ObtaTia.UserLockLibrary.Properties.Resources.HTF002_Text;
                case "HTF003":
                    return ObtaTia.UserLockLibrary.Properties.Resources.HTF003_Text;
                case "HTF004":
                    return ObtaTia.UserLockLibrary.Properties.Resources.HTF004_Text;
                case "HTF005":
                    return ObtaTia.UserLockLibrary.Properties.Resources.HTF005_Text;
            }
            // Codes other than the five listed, including lower-case ones such as "htf001" and
            // null, give an empty title.
            return string.Empty;
        }

        public static void GetTopicLink(string articleNumber)
        {
            // The code is upper-cased first, so "htf003" opens
            // Troubleshooting/HowToFix/HTF003.htm.
            string helpFile = string.Format("Troubleshooting/HowToFix/{0}.htm", articleNumber.ToUpper());
            try
            {
                ObtaTia.DocumentLibrary.Global.DisplayHelpFile(helpFile);
            }
            catch (Exception ex)
            {
                ObtaTia.DocumentLibrary.Global.DisplayError(ex.Message);
            }

        }
    }

}
