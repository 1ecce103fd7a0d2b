// Stand-in for Small Basic's Primitive, the value of every variable: a number, a text or an array.
using System.Collections.Generic;
using System.Globalization;

#pragma warning disable 660, 661

namespace Microsoft.SmallBasic.Library
{
	public struct Primitive
	{
		private readonly object value;

		private Primitive(object value)
		{
			this.value = value;
		}

		public static implicit operator Primitive(double number)
		{
			return new Primitive(number);
		}

		public static implicit operator Primitive(string text)
		{
			return new Primitive(text);
		}

		internal static Primitive FromBoolean(bool truth)
		{
			return new Primitive(truth ? "True" : "False");
		}

		/// <summary>
		/// Numbers are doubles in this stub, whereas Small Basic's Primitive does its arithmetic in
		/// decimal, so results can differ in the last digits.
		/// </summary>
		internal double Number
		{
			get
			{
				double number;
				TryNumber(out number);
				return number;
			}
		}

		private bool TryNumber(out double number)
		{
			if (value is double)
			{
				number = (double)value;
				return true;
			}
			return double.TryParse(ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		}

		public override string ToString()
		{
			return value is double ? ((double)value).ToString(CultureInfo.InvariantCulture) : value as string ?? "";
		}

		public static bool ConvertToBoolean(Primitive primitive)
		{
			return string.Equals(primitive.ToString(), "true", System.StringComparison.OrdinalIgnoreCase);
		}

		public static Primitive SetArrayValue(Primitive value, Primitive array, Primitive index)
		{
			Dictionary<string, Primitive> items = array.value as Dictionary<string, Primitive>;
			items = items == null ? new Dictionary<string, Primitive>() : new Dictionary<string, Primitive>(items);
			items[index.ToString()] = value;
			return new Primitive(items);
		}

		public static Primitive GetArrayValue(Primitive array, Primitive index)
		{
			Dictionary<string, Primitive> items = array.value as Dictionary<string, Primitive>;
			Primitive value;
			return items != null && items.TryGetValue(index.ToString(), out value) ? value : new Primitive("");
		}

		public static Primitive operator +(Primitive a, Primitive b)
		{
			double x, y;
			return a.TryNumber(out x) && b.TryNumber(out y) ? new Primitive(x + y) : new Primitive(a.ToString() + b.ToString());
		}

		public static Primitive operator -(Primitive a, Primitive b)
		{
			return a.Number - b.Number;
		}

		public static Primitive operator *(Primitive a, Primitive b)
		{
			return a.Number * b.Number;
		}

		public static Primitive operator /(Primitive a, Primitive b)
		{
			return a.Number / b.Number;
		}

		public static Primitive operator <(Primitive a, Primitive b)
		{
			return FromBoolean(a.Number < b.Number);
		}

		public static Primitive operator >(Primitive a, Primitive b)
		{
			return FromBoolean(a.Number > b.Number);
		}

		public static Primitive operator <=(Primitive a, Primitive b)
		{
			return FromBoolean(a.Number <= b.Number);
		}

		public static Primitive operator >=(Primitive a, Primitive b)
		{
			return FromBoolean(a.Number >= b.Number);
		}

		public static Primitive operator ==(Primitive a, Primitive b)
		{
			double x, y;
			return FromBoolean(a.TryNumber(out x) && b.TryNumber(out y) ? x == y : a.ToString() == b.ToString());
		}

		public static Primitive operator !=(Primitive a, Primitive b)
		{
			return FromBoolean(!ConvertToBoolean(a == b));
		}
	}
}
