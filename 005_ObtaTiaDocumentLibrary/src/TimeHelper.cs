/*
 * Converts a DateTime to whole seconds since the Unix epoch, ignoring DateTime.Kind.
 */
using System;

namespace ObtaTia.DocumentLibrary
{
	public static class TimeHelper
	{
		public static long DateTimeToCTime(DateTime dateTime)
		{
            // The cast truncates toward zero, so 1.9 seconds after the epoch gives 1, and times
            // before the epoch give negative values.
            return (long)(dateTime - new DateTime(1970, 1, 1)).TotalSeconds;
		}
	}
}
