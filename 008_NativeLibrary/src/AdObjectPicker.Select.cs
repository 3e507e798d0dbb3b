using System;
using System.Collections.Generic;

namespace NativeLibrary
{
	public partial class AdObjectPicker
	{
		/// <summary>
		/// Picks one user of the server; empty when nothing is picked. With withDomain the name
		/// is returned as DOMAIN\name.
		/// </summary>
		public static string SelectUser(IntPtr hWnd, string serverName, bool withDomain)
		{
			return SelectOne(hWnd, serverName, Module1.PickUsers, withDomain);
		}

		/// <summary>
		/// Picks one group of the server; empty when nothing is picked. With withDomain the name
		/// is returned as DOMAIN\name.
		/// </summary>
		public static string SelectGroup(IntPtr hWnd, string serverName, bool withDomain)
		{
			return SelectOne(hWnd, serverName, Module1.PickGroups, withDomain);
		}

		/// <summary>
		/// Adds the computers picked to result, which is left as it is when nothing is picked.
		/// </summary>
		public static void SelectComputers(IntPtr hWnd, string serverName, List<string> result)
		{
			unsafe
			{
				result.AddRange(Module1.PickObjects(hWnd.ToPointer(), serverName, Module1.PickComputers, true));
			}
		}

		private static string SelectOne(IntPtr hWnd, string serverName, int kind, bool withDomain)
		{
			List<string> picked;
			unsafe
			{
				picked = Module1.PickObjects(hWnd.ToPointer(), serverName, kind, false);
			}
			if (picked.Count == 0)
				return string.Empty;
			return withDomain ? Environment.MachineName + "\\" + picked[0] : picked[0];
		}
	}
}
