/*
 * Static lookup tables and switch-based translators that turn stored values into display text and
 * display text back into stored values. The array tables are read by position, while the Translate
 * methods map names, numbers or thread enums to strings or indices, with fallbacks for unknown
 * input. The OS and platform arrays hold the same display names that TranslateOS and
 * TranslatePlatform accept.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;

namespace ObtaTia.DocumentLibrary
{
	public class FieldConverter
	{
		/// <summary>
		/// Display names in the same wording as the TranslateOS cases, so any entry can be passed
		/// straight to it.
		/// </summary>
		public static string[] OSVersion = new string[] {"Windows 2000","Windows XP","Windows 2003","Windows Vista/2008","Windows 7/2008 R2","Windows 8"};
		/// <summary>
		/// Parallel arrays: PlatformVersion[i] corresponds to PlatformVersionNumber[i], e.g. index
		/// 1 pairs "x64" with 34404.
		/// </summary>
		public static string[] PlatformVersion = new string[] { "x86", "x64", "ia64" };
		public static int[] PlatformVersionNumber = new int[] { 332, 34404, 512 };

		/// <summary>
		/// Index 0 is No and index 1 is Yes, so a false/true value read as 0/1 selects its label.
		/// InstalledId follows the same order.
		/// </summary>
		public static string[] YesNoId = new string[] { Properties.Resources.No, Properties.Resources.Yes };
		public static string[] InstalledId = new string[] { Properties.Resources.NotInstalled, Properties.Resources.Installed };
		/// <summary>
		/// Ten labels read by index. Entries 2 to 7 follow the same order as the six symbols in
		/// CheckOperatorConfigBase's operator combo.
		/// </summary>
		public static string[] RegOperatorsId = new string[] {
			Properties.Resources.Exists,
			Properties.Resources.DoesntExist,
			Properties.Resources.Equal,
			Properties.Resources.Different,
			Properties.Resources.Lower,
			Properties.Resources.Greater,
			Properties.Resources.LowerOrEqual,
			Properties.Resources.GreaterOrEqual,
			Properties.Resources.Contains,
			Properties.Resources.DoesntContain };
		public static string[] OsLevelId = new string[] { Properties.Resources.Workstation, Properties.Resources.Server };
		/// <summary>
		/// Builds a new eight-entry array on each read. Index 0 is the no-service-pack label and
		/// index n is "Service pack n", for n from 1 to 7.
		/// </summary>
		public static string[] ServicePackId
		{
			get
			{
				List<string> servicePacks = new List<string>();
				servicePacks.Add(Properties.Resources.NoServicePack);
				for (int i = 1; i <= 7; i++)
				{
					servicePacks.Add(string.Format("Service pack {0}", i));
				}
				return servicePacks.ToArray();
			}
		}

		/// <summary>
		/// Read by position: index 0 is "Neutral" and index 9 is "English". Empty strings mark
		/// positions with no name, and some positions use the NotSupported resource instead of a
		/// name.
		/// </summary>
		public static string[] LanguageIds = new string[] {
			"Neutral", "Arabic", "Bulgarian", "Catalan", "Chinese", "Czech", "Danish", "German",
			"Greek", "English", "Spanish", "Finnish", "French", "Hebrew", "Hungarian", "Icelandic",
			"Italian", "Japanese", "Korean", "Dutch", "Norwegian", "Polish", "Portuguese", "",
			"Romanian", "Russian", "Croatian/Serbian", "Slovak", "Albanian", "Swedish", "Thai", "Turkish",
			"Urdu", "Indonesian", "Ukrainian", "Belarusian", "Slovenian", "Estonian", "Latvian", "Lithuanian",
			"", "Farsi", "Vietnamese", "Armenian", "Azeri", "Basque", "", "Macedonian",
			"", "", "", "", "", "", "Afrikaans", "Georgian",
			"Faeroese", "Hindi", "", "", "", "", "Malay", "Kazak",
			"Kyrgyz", "Swahili", "", "Uzbek", "Tatar", Properties.Resources.NotSupported, "Punjabi", "Gujarati",
			Properties.Resources.NotSupported, "Tamil", "Telugu", "Kannada", Properties.Resources.NotSupported, Properties.Resources.NotSupported, "Marathi", "Sanskrit",
			"Mongolian", "", "", "", "", "", "Galician", "Konkani",
			Properties.Resources.NotSupported, Properties.Resources.NotSupported, "Syriac", "", "", "", "", "",
			Properties.Resources.NotSupported, Properties.Resources.NotSupported, "", "", "", "Divehi" };

		/// <summary>
		/// Names with no case are returned unchanged, so a value that is already an NT string
		/// passes through as it is.
		/// </summary>
		public static string TranslateOS(string  osDisplayName)
		{
			switch (osDisplayName)
			{
				case "Windows 2000":
					return "Windows NT 5.0";
				case "Windows XP":
					return "Windows NT 5.1";
				case "Windows 2003":
					return "Windows NT 5.2";
				case "Windows Vista/2008":
					return "Windows NT 6.0";
				case "Windows 7/2008 R2":
					return "Windows NT 6.1";
				case "Windows 8":
					return "Windows NT 6.2";
				default:
					return osDisplayName;
			}
		}

		/// <summary>
		/// Inverse of the PlatformVersion/PlatformVersionNumber pairing. Unknown text gives 0,
		/// which is not one of the listed numbers.
		/// </summary>
		public static int TranslatePlatform(string valueText)
		{
			switch (valueText)
			{
				case "x86":
					return 332;
				case "x64":
					return 34404;
				case "ia64":
					return 512;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Returns the array index for a platform number, e.g. 512 gives 2 and so selects "ia64".
		/// Unknown numbers give -1.
		/// </summary>
		public static int TranslatePlatformNumber(int platForm)
		{
			switch (platForm)
			{
				case 332:
					return 0;
				case 34404:
					return 1;
				case 512:
					return 2;
				default:
					return -1;
			}
		}

		/// <summary>
		/// Maps each listed state to its localized resource. Any unlisted state falls back to its
		/// enum name.
		/// </summary>
		public static string Translate(PooledConnectionThread.State state)
		{
			switch (state)
			{
				case PooledConnectionThread.State.Aborted:
					return Properties.Resources.State_Aborted;
				case PooledConnectionThread.State.Avoided:
					return Properties.Resources.State_Avoided;
				case PooledConnectionThread.State.Canceled:
					return Properties.Resources.State_Canceled;
				case PooledConnectionThread.State.Connecting:
					return Properties.Resources.State_Connecting;
				case PooledConnectionThread.State.Copying:
					return Properties.Resources.State_Copying;
				case PooledConnectionThread.State.Custom:
					return Properties.Resources.State_Custom;
				case PooledConnectionThread.State.Done:
					return Properties.Resources.State_Done;
				case PooledConnectionThread.State.Executing:
					return Properties.Resources.State_Executing;
				case PooledConnectionThread.State.Initializing:
					return Properties.Resources.State_Initializing;
				case PooledConnectionThread.State.NotFiltered:
					return Properties.Resources.State_NotFiltered;
				case PooledConnectionThread.State.NotStarted:
					return Properties.Resources.State_NotStarted;
				case PooledConnectionThread.State.Preparing:
					return Properties.Resources.State_Preparing;
				case PooledConnectionThread.State.Ready:
					return Properties.Resources.State_Ready;
				case PooledConnectionThread.State.RebootNeeded:
					return Properties.Resources.State_RebootNeeded;
				case PooledConnectionThread.State.Starting:
					return Properties.Resources.State_Starting;
				case PooledConnectionThread.State.Waiting:
					return Properties.Resources.State_Waiting;
				case PooledConnectionThread.State.WaitingCopy:
					return Properties.Resources.State_WaitingCopy;
				case PooledConnectionThread.State.Filtering:
					return Properties.Resources.State_Filtering;
				default:
					return state.ToString();
			}
		}

		/// <summary>
		/// Only Error, Information and Warning are localized. Other levels fall back to their enum
		/// name.
		/// </summary>
		public static string Translate(PooledWorkerThread.NotifyLevel notifyLevel)
		{
			switch (notifyLevel)
			{
				case PooledWorkerThread.NotifyLevel.Error:
					return Properties.Resources.Error;
				case PooledWorkerThread.NotifyLevel.Information:
					return Properties.Resources.Information;
				case PooledWorkerThread.NotifyLevel.Warning:
					return Properties.Resources.Warning;
				default:
					return notifyLevel.ToString();
			}
		}
	}
}
