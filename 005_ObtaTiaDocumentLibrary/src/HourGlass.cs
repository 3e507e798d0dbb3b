using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ObtaTia.DocumentLibrary
{
	/// <summary>
	/// A simple hourglass animation.  Drop this in a using statement to keep it spinning.
	/// </summary>
	public class HourGlass : IDisposable
	{
		/// <summary>
		/// Used only to push WM_SETCURSOR so the cursor changes without waiting for mouse movement.
		/// </summary>
		[DllImport("user32.dll")]
		static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

		public HourGlass()
		{
			Enabled = true;
		}

		public void Dispose()
		{
			Enabled = false;
		}

		/// <summary>
		/// Static and global: nested HourGlass instances share one flag, so the first Dispose
		/// clears the wait cursor for all of them.
		/// </summary>
		public static bool Enabled
		{
			get { return Application.UseWaitCursor; }
			set
			{
				// Skipping an unchanged value avoids resending the cursor message on nested or
				// repeated toggles.
				if (value == Application.UseWaitCursor) return;
				Application.UseWaitCursor = value;
				Form frm = Form.ActiveForm;
				// The splash screen is left alone so it keeps its own cursor while the wait cursor
				// is on.
				if (frm != null && frm.Name != "SplashScreen")
				{
					// UseWaitCursor alone waits for the next mouse move, so WM_SETCURSOR is sent
					// to redraw the cursor now.
					IntPtr hWnd = frm.Handle;
					// Update WaitCursor immediately
					SendMessage(hWnd, 0x20, hWnd, (IntPtr)1);  // WM_SETCURSOR
				}
			}
		}
	}
}
