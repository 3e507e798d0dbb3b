/*
 * Supplies the field translation used by the UserLock query table and data set, label tables
 * indexed by stored codes, and a per-row working-hours check. TranslateUserLockFields hands the
 * per-column callback TranslateOneUserLockField to FieldTranslator.TranslateFieldsBase.
 * TranslateWorkingHours reads the working window, a weekday mask and the session times from a row.
 * It then writes 0 or 1 into the row's Visible column, using Intersection to clip the session
 * against the window on the logon date and on the logoff date.
 */
using System;
using System.Data;

using ObtaTia.UserLockLibrary.Properties;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.DatabaseHelper;
using ObtaTia.DocumentLibrary.DocumentConfigurations;

namespace ObtaTia.UserLockLibrary.DatabaseHelper
{
	/// <summary>
	/// User Lock Log Translation Utility
	/// </summary>
	class UserLockFieldTranslator
	{
		#region Field Translator (with support for manual query and multiple fields)

		static void TranslateOneUserLockField(DataTable QueryResult, Int32 iColumn, string ColumnName)
		{
		}

		/// <summary>
		/// Translation Utility for User Lock
		/// WARNING: This function is called for each and EVERY field in the query, whether it's to be translated or not!
		/// Moreover this function is called whether the query returned some entries or not!
		/// </summary>
		/// <param name="QueryResult"></param>
		public static void TranslateUserLockFields(DataTable QueryResult)
		{
			FieldTranslator.TranslateFieldsBase(QueryResult, TranslateOneUserLockField);
		}
		#endregion

		#region Strings Translation System

		/// <summary>
		/// The two leading empty entries make each label's index equal to its stored code. So 2
		/// gives Interactive, 10 gives Terminal Server Session and 13 gives Cached Unlock, while 0
		/// and 1 give an empty string.
		/// </summary>
		public static string[] LogonTypeId = new string[] {"", "",
			"Interactive", "Network", "Batch", "Service", "Proxy", "Unlock", "Network Logon", "Impersonated Logon", "Terminal Server Session",
			"Cached Interactive", "Cached Remote Interactive", "Cached Unlock"
		};

		/// <summary>
		/// Localized labels by display mode: 0 is the user account, 1 the full name and 2 the
		/// client name.
		/// </summary>
		public static string[] DisplayById = new string[] {Resources.UserAccount,
			Resources.UserFullName, Resources.ClientName,
		};

		public static string[] GroupModeId = new string[] {Resources.None,
			Resources.Day, Resources.Month, Resources.Quarter, Resources.Semester, Resources.Year,
		};

		#endregion


		/// <summary>
		/// Only a DBNull in column iColumn skips the row. LogonTime and LogoffTime must hold
		/// DateTime values, and Inside and DaysDetail must hold boxed Int32 values, or the casts
		/// throw. BeginTime and EndTime are parsed as tick counts from their string form, so
		/// 324000000000 becomes 09:00:00.
		/// </summary>
		public static void TranslateWorkingHours(Int32 iColumn,DataRow Row)
		{
			if (Row[iColumn] is System.DBNull) return;
			TimeSpan beginTime = new TimeSpan(Convert.ToInt64(Row["BeginTime"].ToString()));
			TimeSpan endTime = new TimeSpan(Convert.ToInt64(Row["EndTime"].ToString()));
			// The window is rebuilt on the logon date and again on the logoff date, keeping only
			// hours, minutes and seconds. A session that crosses midnight is therefore checked
			// against each day's own window.
			DateTime WokrkingBeginTime = new DateTime(((DateTime)Row["LogonTime"]).Year, ((DateTime)Row["LogonTime"]).Month, ((DateTime)Row["LogonTime"]).Day, beginTime.Hours, beginTime.Minutes, beginTime.Seconds);
			DateTime WorkingEndTime = new DateTime(((DateTime)Row["LogonTime"]).Year, ((DateTime)Row["LogonTime"]).Month, ((DateTime)Row["LogonTime"]).Day, endTime.Hours, endTime.Minutes, endTime.Seconds);
			DateTime WokrkingBeginTimeRow = new DateTime(((DateTime)Row["LogoffTime"]).Year, ((DateTime)Row["LogoffTime"]).Month, ((DateTime)Row["LogoffTime"]).Day, beginTime.Hours, beginTime.Minutes, beginTime.Seconds);
			DateTime WorkingEndTimeRow = new DateTime(((DateTime)Row["LogoffTime"]).Year, ((DateTime)Row["LogoffTime"]).Month, ((DateTime)Row["LogoffTime"]).Day, endTime.Hours, endTime.Minutes, endTime.Seconds);

			// With Inside 0, Visible becomes 0 only when logon and logoff both fall strictly
			// inside their day's window and the logoff weekday's bit in DaysDetail is set. A time
			// exactly on a window edge counts as outside and gives 1.
			if ((int)Row["Inside"] == 0)
			{
				if (WokrkingBeginTime < (DateTime)Row["LogonTime"] && (DateTime)Row["LogonTime"] < WorkingEndTime && WokrkingBeginTimeRow < (DateTime)Row["LogoffTime"] && (DateTime)Row["LogoffTime"] < WorkingEndTimeRow)
					switch (((DateTime)Row["LogoffTime"]).DayOfWeek)
					{
						// Each weekday tests bit 1 << (int)DayOfWeek, from Sunday 1 to Saturday
						// 64. With DaysDetail 34, (34 & 2)/2 is 1, so a Monday logoff gives
						// Visible 0.
						case DayOfWeek.Sunday:
							Row["Visible"] = ((((Int32)Row["DaysDetail"] & 1) != 0) ? 0 : 1);
							break;
						case DayOfWeek.Monday:
							Row["Visible"] = ((((Int32)Row["DaysDetail"] & 2)/2 != 0) ? 0 : 1);
							break;
						case DayOfWeek.Tuesday:
							Row["Visible"] = ((((Int32)Row["DaysDetail"] & 4)/4 != 0) ? 0 : 1);
							break;
						case DayOfWeek.Wednesday:
							Row["Visible"] = ((((Int32)Row["DaysDetail"] & 8)/8 != 0) ? 0 : 1);
							break;
						case DayOfWeek.Thursday:
							Row["Visible"] = ((((Int32)Row["DaysDetail"] & 16)/16 != 0) ? 0 : 1);
							break;
						case DayOfWeek.Friday:
							Row["Visible"] = ((((Int32)Row["DaysDetail"] & 32)/32 != 0) ? 0 : 1);
							break;
						case DayOfWeek.Saturday:
							Row["Visible"] = ((((Int32)Row["DaysDetail"] & 64)/64 != 0) ? 0 : 1);
							break;
						default:
							break;
					}
				else Row["Visible"] = 1;
			}
			else
			//dynamic workstation
			{
				// This branch inverts the day test: when the intersection checks pass, a set
				// logoff-weekday bit gives 1 and a clear bit gives 0. DaysDetail 34 with a Friday
				// logoff therefore gives 1. When the checks fail, Visible is 0.
				DateTime[] Dates1 = Intersection(WokrkingBeginTime, WorkingEndTime, (DateTime)Row["LogonTime"], (DateTime)Row["LogoffTime"]);
				DateTime[] Dates2 = Intersection(WokrkingBeginTimeRow, WorkingEndTimeRow, (DateTime)Row["LogonTime"], (DateTime)Row["LogoffTime"]);

				if (Dates1[0] != DateTime.MinValue && Dates1[1] != DateTime.MinValue && Dates2[0] != DateTime.MinValue && Dates1[1] != DateTime.MinValue)
					switch (((DateTime)Row["LogoffTime"]).DayOfWeek)
					{
						case DayOfWeek.Sunday:
							Row["Visible"] = ((((Int32)Row["DaysDetail"] & 1) == 0) ? 0 : 1);
							break;
						case DayOfWeek.Monday:
							Row["Visible"] = ((((Int32)Row["DaysDetail"] & 2)/2 == 0) ? 0 : 1);
							break;
						case DayOfWeek.Tuesday:
							Row["Visible"] = ((((Int32)Row["DaysDetail"] & 4)/4 == 0) ? 0 : 1);
							break;
						case DayOfWeek.Wednesday:
							Row["Visible"] = ((((Int32)Row["DaysDetail"] & 8)/8 == 0) ? 0 : 1);
							break;
						case DayOfWeek.Thursday:
							Row["Visible"] = ((((Int32)Row["DaysDetail"] & 16)/16 == 0) ? 0 : 1);
							break;
						case DayOfWeek.Friday:
							Row["Visible"] = ((((Int32)Row["DaysDetail"] & 32)/32 == 0) ? 0 : 1);
							break;
						case DayOfWeek.Saturday:
							Row["Visible"] = ((((Int32)Row["DaysDetail"] & 64)/64 == 0) ? 0 : 1);
							break;
						default:
							break;
					}
				else
					Row["Visible"] = 0;
			}
		}

		/// <summary>
		/// Returns the overlap as the later start and the earlier end, so 09:00–17:00 against
		/// 08:00–12:00 gives 09:00–12:00. Disjoint ranges, such as 09:00–17:00 against 18:00–19:00,
		/// set both entries to DateTime.MinValue, which is what callers test for. Ranges that only
		/// touch keep the shared instant in both entries.
		/// </summary>
		public static DateTime[] Intersection(DateTime morningDate1, DateTime eveningDate1,DateTime morningDate2, DateTime eveningDate2)
		{
			DateTime[] Result = new DateTime[2];
			Result[0] = morningDate1 > morningDate2 ? morningDate1 : morningDate2;
			Result[1] = eveningDate1 < eveningDate2 ? eveningDate1 : eveningDate2;
			if (Result[0] > Result[1])
			{
				Result[0] = DateTime.MinValue;
				Result[1] = DateTime.MinValue;
			}
			return Result;
		}
	}


}
