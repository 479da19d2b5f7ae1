/*
 * Bit-flag set of keyboard modifiers in which each key has its own bit, so keys combine with OR.
 */
using System;

namespace SoldaNex.UI
{
	[Flags]
	public enum KeyModifiers
	{
		None		= 0,
		Alt			= 1 << 0,
		Ctrl		= 1 << 1,
		Shift		= 1 << 2,
		WindowsKey	= 1 << 3,
		/// <summary>
		/// Alias of Ctrl with the same value 2, so Ctrl | Shift gives 6 either way.
		/// </summary>
		Control		= Ctrl,
	}
}
