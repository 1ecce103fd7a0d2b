/*
 * Checks the program's Bézier routines through its non-public static fields, which it reads and
 * sets by reflection. Each test starts from a 1280 by 720 window with position at 0. It then calls
 * pickrandom to choose p1, p2 and p3, and reads the curve's current point from b_point.
 */
using System.Globalization;
using System.Reflection;
using Microsoft.SmallBasic.Library;
using Xunit;

public class BezierTests
{
	public BezierTests()
	{
		// As _Main does before the first curve.
		GraphicsWindow.Width = (Primitive)1280d;
		GraphicsWindow.Height = (Primitive)720d;
		Field("position").SetValue(null, (Primitive)0d);
	}

	private static FieldInfo Field(string name)
	{
		return typeof(_SmallBasicProgram).GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
	}

	private static double Get(string name, string index)
	{
		Primitive array = (Primitive)Field(name).GetValue(null);
		// Array elements come back as text, so they are parsed with the invariant culture to match
		// Primitive's number format.
		return double.Parse(Primitive.GetArrayValue(array, (Primitive)index).ToString(), CultureInfo.InvariantCulture);
	}

	private static void CurveIsAt(double x, double y)
	{
		Assert.Equal(x, Get("b_point", "x"), 6);
		Assert.Equal(y, Get("b_point", "y"), 6);
	}

	[Fact]
	public void PointsStayInsideTheBorder()
	{
		for (int i = 0; i < 50; i++)
		{
			_SmallBasicProgram.pickrandom();
			foreach (string point in new[] { "p1", "p2", "p3" })
			{
				// The limits are 200 in from each edge of the 1280 by 720 window: 200 to 1080
				// across, 200 to 520 down.
				Assert.InRange(Get(point, "x"), 200d, 1080d);
				Assert.InRange(Get(point, "y"), 200d, 520d);
			}
		}
	}

	[Fact]
	public void CurvePassesTheMidpointAndEndsAtTheEndPoint()
	{
		_SmallBasicProgram.pickrandom();
		_SmallBasicProgram.bezierturtle();
		CurveIsAt(Get("p3", "x"), Get("p3", "y"));
		Field("position").SetValue(null, (Primitive)0.5);
		_SmallBasicProgram.beziercurves();
		// At position 0.5 a quadratic Bézier weighs the points 1/4, 1/2 and 1/4, which gives (p1 +
		// 2·p2 + p3) / 4.
		CurveIsAt((Get("p1", "x") + 2 * Get("p2", "x") + Get("p3", "x")) / 4, (Get("p1", "y") + 2 * Get("p2", "y") + Get("p3", "y")) / 4);
	}

	[Fact]
	public void AfterResetTheNextCurveIsDrawnFromItsStart()
	{
		_SmallBasicProgram.pickrandom();
		_SmallBasicProgram.bezierturtle();
		// After reset, the next curve must start again, so beziercurves has to land on the new p1.
		_SmallBasicProgram.reset();
		_SmallBasicProgram.pickrandom();
		_SmallBasicProgram.beziercurves();
		CurveIsAt(Get("p1", "x"), Get("p1", "y"));
		_SmallBasicProgram.bezierturtle();
		CurveIsAt(Get("p3", "x"), Get("p3", "y"));
	}
}
