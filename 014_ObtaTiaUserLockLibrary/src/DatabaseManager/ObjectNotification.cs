/*
 * Carries one target object's outcome to the progress forms: the object, a success flag and an
 * error text. Setting Error also extracts a trailing how-to-fix code and looks up its article
 * title.
 */
using System.Text.RegularExpressions;

using ObtaTia.UserLockLibrary.DocumentForms;
using ObtaTia.UserLockLibrary.Properties;

namespace ObtaTia.UserLockLibrary.DatabaseManager
{
	public class ObjectNotification
	{
		private object _ObjectInstance;
		private bool _Suceeded;
		private string _Error;

        public ObjectNotification(object objectInstance)
            : this(objectInstance, false, string.Empty)
        {
        }

		public ObjectNotification(object objectInstance, bool suceeded, string error)
		{
			ObjectInstance = objectInstance;
			Suceeded = suceeded;
			Error = error;
		}

		public object ObjectInstance
		{
			get { return _ObjectInstance; }
			set { _ObjectInstance = value; }
		}

		public bool Suceeded
		{
			get { return _Suceeded; }
			set { _Suceeded = value; }
		}

		public string Error
		{
			get { return _Error; }
			set 
			{
                // The greedy first group runs up to the last newline followed by HTF and three
                // digits, and text after the code is dropped. For "Access denied\nHTF012",
                // HowToFix becomes HTF012 and the stored text appends the localized article
                // reference. Regex.Match throws on null, and the short constructor passes
                // string.Empty rather than null.
                Match match = Regex.Match(value, "([\\w\\W]*)\\n(HTF[0-9]{3})");
                if (match.Success)
                {
                    HowToFix = match.Groups[2].Value;
                    ArticleTitle = HowToFixArticle.GetArticleTitle(HowToFix);
                    _Error = string.Format("{0}\n {1} \"{2} - {3}\"", match.Groups[1].Value, Resources.SeeHowToFixArticle, HowToFix, ArticleTitle);
                }
                else
                {
                    _Error = value;
                }
			}
		}

        public string HowToFix { get; private set; }
        public string ArticleTitle { get; private set; }
	}
}
