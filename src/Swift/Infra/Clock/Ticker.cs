/*
 * Widens Environment.TickCount, the system millisecond counter, to long.
 */
using System;

namespace Swift.Infra.Clock
{
	public static class Ticker
	{
		public static long TickCount
		{
			get { return Environment.TickCount; }
		}
	}
}
