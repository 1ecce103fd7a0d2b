// Stand-ins for the rest of Small Basic's library that src/ calls: Turtle, Mouse, Math, Program, TextWindow
// and SmallBasicApplication.
using System;
using System.Threading;

namespace Microsoft.SmallBasic.Library
{
	public static class Turtle
	{
		public static Primitive Speed { get; set; }

		// The turtle's image is art this project lacks, so it is drawn as nothing: Show only shows the window.
		public static void Show()
		{
			GraphicsWindow.Show();
		}
	}

	public static class Mouse
	{
		internal static volatile bool leftButtonDown;

		public static Primitive IsLeftButtonDown
		{
			get
			{
				return Primitive.FromBoolean(leftButtonDown);
			}
		}
	}

	public static class Math
	{
		private static readonly Random random = new Random();

		public static Primitive GetRandomNumber(Primitive maxNumber)
		{
			return random.Next(1, (int)maxNumber.Number + 1);
		}
	}

	public static class Program
	{
		public static void Delay(Primitive milliseconds)
		{
			Thread.Sleep((int)milliseconds.Number);
		}
	}

	public static class TextWindow
	{
		// This program shows no text window, so there is nothing to pause for.
		public static void PauseIfVisible()
		{
		}
	}
}

namespace Microsoft.SmallBasic.Library.Internal
{
	public static class SmallBasicApplication
	{
		// Nothing needs setting up before the program or tearing down after it: the window lives on its own thread.
		public static void BeginProgram()
		{
		}

		public static void EndProgram()
		{
		}
	}
}
