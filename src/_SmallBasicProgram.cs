/*
 * Draws a quadratic Bezier curve through three random points in a Small Basic graphics window,
 * animated segment by segment, and redraws a new random curve whenever the left mouse button is
 * down. _Main zeroes the shared static state, picks and marks the points with pickrandom, then
 * calls bezierturtle, which steps the static parameter position from 0 toward 1. At each step
 * beziercurves turns position into the point b_point. Every field is static and shared, so a
 * redraw must call reset first: bezierturtle leaves position at 1 or more, and its loop would
 * otherwise draw nothing.
 */
using Microsoft.SmallBasic.Library;
using Microsoft.SmallBasic.Library.Internal;

#pragma warning disable 109


// ReSharper disable RedundantCheckBeforeAssignment
// ReSharper disable UseIndexedProperty
// ReSharper disable RedundantNameQualifier

internal sealed class _SmallBasicProgram
{
	/// <summary>
	/// p1 is weighted by (1-t)² in beziercurves, so the curve starts here; p2 pulls the curve
	/// without lying on it, and p3 is where it ends. Each point is a Small Basic array keyed "x"
	/// and "y".
	/// </summary>
	private static Primitive p1;
	private static Primitive p2;
	private static Primitive p3;
	/// <summary>
	/// The curve parameter t. It starts at 0, and bezierturtle adds 0.01 per step while it is below
	/// 1.
	/// </summary>
	private static Primitive position;
	/// <summary>
	/// The curve point for the current position. bb_point holds the point from the step before, so
	/// each drawn line joins the two.
	/// </summary>
	private static Primitive b_point;
	private static Primitive b_rest;
	private static Primitive b_restd;
	private static Primitive b_positiond;
	private static Primitive border;
	private static Primitive size;
	private static Primitive bb_point;
	private static Primitive @true;
	private static Primitive @false;
	internal static void _Main()
	{
		SmallBasicApplication.BeginProgram();
		// SetArrayValue returns the updated array rather than changing it in place, so each call
		// is assigned back to its field.
		p1 = Primitive.SetArrayValue((Primitive)0d, p1, (Primitive)"x");
		p1 = Primitive.SetArrayValue((Primitive)0d, p1, (Primitive)"y");
		p2 = Primitive.SetArrayValue((Primitive)0d, p2, (Primitive)"x");
		p2 = Primitive.SetArrayValue((Primitive)0d, p2, (Primitive)"y");
		p3 = Primitive.SetArrayValue((Primitive)0d, p3, (Primitive)"x");
		p3 = Primitive.SetArrayValue((Primitive)0d, p3, (Primitive)"y");
		position = (Primitive)0d;
		b_point = Primitive.SetArrayValue((Primitive)0d, b_point, (Primitive)"x");
		b_point = Primitive.SetArrayValue((Primitive)0d, b_point, (Primitive)"y");
		Turtle.Show();
		GraphicsWindow.Clear();
		Turtle.Speed = (Primitive)5d;
		GraphicsWindow.Width = (Primitive)1280d;
		GraphicsWindow.Height = (Primitive)720d;
		// bezierturtle overwrites bb_point at the start of each step, so this copy only gives it
		// b_point's zeroed values.
		bb_point = Primitive.SetArrayValue(Primitive.GetArrayValue(b_point, (Primitive)"x"), bb_point, (Primitive)"x");
		bb_point = Primitive.SetArrayValue(Primitive.GetArrayValue(b_point, (Primitive)"y"), bb_point, (Primitive)"y");
		pickrandom();
		bezierturtle();
		@true = (Primitive)"true";
		@false = (Primitive)"false";
		// @true is never changed, so this loop polls the mouse until the program ends. A held
		// button starts another curve each time the previous drawing finishes.
		while (true)
		{
			if (!Primitive.ConvertToBoolean(@true == (Primitive)"true"))
			{
				break;
			}
			if (Primitive.ConvertToBoolean(Mouse.IsLeftButtonDown))
			{
				// bezierturtle leaves position at 1 or more, so reset must zero it before the next
				// curve.
				reset();
				pickrandom();
				bezierturtle();
			}
		}
		TextWindow.PauseIfVisible();
		SmallBasicApplication.EndProgram();
	}
	/// <summary>
	/// Evaluates B(t) = (1-t)²·p1 + 2(1-t)t·p2 + t²·p3 for t = position. Example: at t = 0.5 the
	/// weights are 0.25, 0.5 and 0.25, so x values 200, 600 and 1000 give 50 + 300 + 250 = 600.
	/// </summary>
	internal static void beziercurves()
	{
		b_rest = (Primitive)1d - position;
		b_restd = b_rest * b_rest;
		b_positiond = position * position;
		b_point = Primitive.SetArrayValue(Primitive.GetArrayValue(p1, (Primitive)"x") * b_restd + (Primitive)2d * Primitive.GetArrayValue(p2, (Primitive)"x") * b_rest * position + Primitive.GetArrayValue(p3, (Primitive)"x") * b_positiond, b_point, (Primitive)"x");
		b_point = Primitive.SetArrayValue(Primitive.GetArrayValue(p1, (Primitive)"y") * b_restd + (Primitive)2d * Primitive.GetArrayValue(p2, (Primitive)"y") * b_rest * position + Primitive.GetArrayValue(p3, (Primitive)"y") * b_positiond, b_point, (Primitive)"y");
	}
	/// <summary>
	/// Each coordinate gets a random number up to the window size and is then clamped to keep 200
	/// pixels from every edge. With the 1280×720 window that is 200–1080 for x and 200–520 for y.
	/// </summary>
	internal static void pickrandom()
	{
		p1 = Primitive.SetArrayValue(Math.GetRandomNumber(GraphicsWindow.Width), p1, (Primitive)"x");
		p1 = Primitive.SetArrayValue(Math.GetRandomNumber(GraphicsWindow.Height), p1, (Primitive)"y");
		p2 = Primitive.SetArrayValue(Math.GetRandomNumber(GraphicsWindow.Width), p2, (Primitive)"x");
		p2 = Primitive.SetArrayValue(Math.GetRandomNumber(GraphicsWindow.Height), p2, (Primitive)"y");
		p3 = Primitive.SetArrayValue(Math.GetRandomNumber(GraphicsWindow.Width), p3, (Primitive)"x");
		p3 = Primitive.SetArrayValue(Math.GetRandomNumber(GraphicsWindow.Height), p3, (Primitive)"y");
		// Each if/else-if pair clamps one coordinate to [border, size - border].
		border = (Primitive)200d;
		if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(p1, (Primitive)"x") < border)))
		{
			p1 = Primitive.SetArrayValue(border, p1, (Primitive)"x");
		}
		else if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(p1, (Primitive)"x") > GraphicsWindow.Width - border)))
		{
			p1 = Primitive.SetArrayValue(GraphicsWindow.Width - border, p1, (Primitive)"x");
		}
		if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(p2, (Primitive)"x") < border)))
		{
			p2 = Primitive.SetArrayValue(border, p2, (Primitive)"x");
		}
		else if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(p2, (Primitive)"x") > GraphicsWindow.Width - border)))
		{
			p2 = Primitive.SetArrayValue(GraphicsWindow.Width - border, p2, (Primitive)"x");
		}
		if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(p3, (Primitive)"x") < border)))
		{
			p3 = Primitive.SetArrayValue(border, p3, (Primitive)"x");
		}
		else if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(p3, (Primitive)"x") > GraphicsWindow.Width - border)))
		{
			p3 = Primitive.SetArrayValue(GraphicsWindow.Width - border, p3, (Primitive)"x");
		}
		if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(p1, (Primitive)"y") < border)))
		{
			p1 = Primitive.SetArrayValue(border, p1, (Primitive)"y");
		}
		else if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(p1, (Primitive)"y") > GraphicsWindow.Height - border)))
		{
			p1 = Primitive.SetArrayValue(GraphicsWindow.Height - border, p1, (Primitive)"y");
		}
		if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(p2, (Primitive)"y") < border)))
		{
			p2 = Primitive.SetArrayValue(border, p2, (Primitive)"y");
		}
		else if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(p2, (Primitive)"y") > GraphicsWindow.Height - border)))
		{
			p2 = Primitive.SetArrayValue(GraphicsWindow.Height - border, p2, (Primitive)"y");
		}
		if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(p3, (Primitive)"y") < border)))
		{
			p3 = Primitive.SetArrayValue(border, p3, (Primitive)"y");
		}
		else if (Primitive.ConvertToBoolean((Primitive.GetArrayValue(p3, (Primitive)"y") > GraphicsWindow.Height - border)))
		{
			p3 = Primitive.SetArrayValue(GraphicsWindow.Height - border, p3, (Primitive)"y");
		}
		// Each point gets a 10×10 square and a text label with its coordinates, one colour per
		// point.
		size = (Primitive)10d;
		GraphicsWindow.BrushColor = (Primitive)"#0080FF";
		GraphicsWindow.DrawBoundText(Primitive.GetArrayValue(p1, (Primitive)"x"), Primitive.GetArrayValue(p1, (Primitive)"y"), (Primitive)1000d, (Primitive)"시작점 - x :" + Primitive.GetArrayValue(p1, (Primitive)"x") + (Primitive)", y : " + Primitive.GetArrayValue(p1, (Primitive)"y"));
		// Subtracting size/2 (5) centres the square on the point.
		GraphicsWindow.FillRectangle(Primitive.GetArrayValue(p1, (Primitive)"x") - size / (Primitive)2d, Primitive.GetArrayValue(p1, (Primitive)"y") - size / (Primitive)2d, size, size);
		GraphicsWindow.BrushColor = (Primitive)"#00B500";
		GraphicsWindow.DrawBoundText(Primitive.GetArrayValue(p2, (Primitive)"x"), Primitive.GetArrayValue(p2, (Primitive)"y"), (Primitive)1000d, (Primitive)"조절점 - x :" + Primitive.GetArrayValue(p2, (Primitive)"x") + (Primitive)", y : " + Primitive.GetArrayValue(p2, (Primitive)"y"));
		GraphicsWindow.FillRectangle(Primitive.GetArrayValue(p2, (Primitive)"x") - size / (Primitive)2d, Primitive.GetArrayValue(p2, (Primitive)"y") - size / (Primitive)2d, size, size);
		GraphicsWindow.BrushColor = (Primitive)"#FF8040";
		GraphicsWindow.DrawBoundText(Primitive.GetArrayValue(p3, (Primitive)"x"), Primitive.GetArrayValue(p3, (Primitive)"y"), (Primitive)1000d, (Primitive)"도착점 - x :" + Primitive.GetArrayValue(p3, (Primitive)"x") + (Primitive)", y : " + Primitive.GetArrayValue(p3, (Primitive)"y"));
		GraphicsWindow.FillRectangle(Primitive.GetArrayValue(p3, (Primitive)"x") - size / (Primitive)2d, Primitive.GetArrayValue(p3, (Primitive)"y") - size / (Primitive)2d, size, size);
	}
	/// <summary>
	/// Draws about 100 short lines, each from the curve point at t to the one at t + 0.01. A 10 ms
	/// delay follows each line, so the curve appears over about a second. The pen is reset to blue
	/// on every call.
	/// </summary>
	internal static void bezierturtle()
	{
		GraphicsWindow.PenColor = (Primitive)"#0067CE";
		while (true)
		{
			if (!Primitive.ConvertToBoolean((position < (Primitive)1d)))
			{
				break;
			}
			// This call evaluates the curve at the current t, and the value is saved as the
			// segment start before position advances.
			beziercurves();
			bb_point = Primitive.SetArrayValue(Primitive.GetArrayValue(b_point, (Primitive)"x"), bb_point, (Primitive)"x");
			bb_point = Primitive.SetArrayValue(Primitive.GetArrayValue(b_point, (Primitive)"y"), bb_point, (Primitive)"y");
			position += (Primitive)0.01;
			// This second call evaluates the curve at the advanced t and gives the segment end.
			beziercurves();
			// Once t reaches 0.5 the pen turns green, so the second half of the curve has its own
			// colour.
			if (Primitive.ConvertToBoolean((position >= (Primitive)0.5)))
			{
				GraphicsWindow.PenColor = (Primitive)"#00B500";
			}
			GraphicsWindow.DrawLine(Primitive.GetArrayValue(bb_point, (Primitive)"x"), Primitive.GetArrayValue(bb_point, (Primitive)"y"), Primitive.GetArrayValue(b_point, (Primitive)"x"), Primitive.GetArrayValue(b_point, (Primitive)"y"));
			Program.Delay((Primitive)10d);
		}
		// Draws the prompt text 150 pixels left of and 12 pixels above the end point.
		GraphicsWindow.DrawBoundText(Primitive.GetArrayValue(p3, (Primitive)"x") - (Primitive)150d, Primitive.GetArrayValue(p3, (Primitive)"y") - (Primitive)12d, (Primitive)1000d, (Primitive)"클릭하면 다시 그립니다.");
	}
	/// <summary>
	/// Puts the points, position and b_point back to zero, as at the start of _Main, and clears the
	/// window. pickrandom then draws new markers on the clear window.
	/// </summary>
	internal static void reset()
	{
		p1 = Primitive.SetArrayValue((Primitive)0d, p1, (Primitive)"x");
		p1 = Primitive.SetArrayValue((Primitive)0d, p1, (Primitive)"y");
		p2 = Primitive.SetArrayValue((Primitive)0d, p2, (Primitive)"x");
		p2 = Primitive.SetArrayValue((Primitive)0d, p2, (Primitive)"y");
		p3 = Primitive.SetArrayValue((Primitive)0d, p3, (Primitive)"x");
		p3 = Primitive.SetArrayValue((Primitive)0d, p3, (Primitive)"y");
		position = (Primitive)0d;
		b_point = Primitive.SetArrayValue((Primitive)0d, b_point, (Primitive)"x");
		b_point = Primitive.SetArrayValue((Primitive)0d, b_point, (Primitive)"y");
		GraphicsWindow.Clear();
		Turtle.Show();
	}
}
