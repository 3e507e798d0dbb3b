/*
 * Declares a public parameterless constructor for AdObjectPicker; it does nothing.
 */
using System.Runtime.InteropServices;

namespace NativeLibrary
{
	public partial class AdObjectPicker
	{
		public AdObjectPicker()
		{
		}
	}
}
