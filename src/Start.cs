/*
 * Starts the program through _Main, with the main thread in a single-threaded apartment.
 */
using System;

internal static class Start
{
	[STAThread]
	private static void Main()
	{
		_SmallBasicProgram._Main();
	}
}
