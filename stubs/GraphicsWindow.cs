// Stand-in for Small Basic's GraphicsWindow: a Windows Forms window on a UI thread of its own,
// which paints a bitmap that keeps what is drawn until Clear.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
	public static class GraphicsWindow
	{
		private static readonly object sync = new object();
		private static Window window;
		private static Bitmap canvas = new Bitmap(640, 480);
		private static Color brushColor = Color.SlateBlue;
		private static Color penColor = Color.Black;
		/// <summary>
		/// Text always uses this one font here, whereas Small Basic lets a program choose it
		/// through FontName, FontSize and FontBold.
		/// </summary>
		private static readonly Font font = new Font("NanumGothic", 12f, FontStyle.Bold);

		public static Primitive Width
		{
			get
			{
				return canvas.Width;
			}
			set
			{
				Resize((int)value.Number, canvas.Height);
			}
		}

		public static Primitive Height
		{
			get
			{
				return canvas.Height;
			}
			set
			{
				Resize(canvas.Width, (int)value.Number);
			}
		}

		/// <summary>
		/// BrushColor and PenColor can only be set in this stub, while Small Basic's can also be
		/// read back.
		/// </summary>
		public static Primitive BrushColor
		{
			set
			{
				brushColor = ColorTranslator.FromHtml(value.ToString());
			}
		}

		public static Primitive PenColor
		{
			set
			{
				penColor = ColorTranslator.FromHtml(value.ToString());
			}
		}

		public static void Clear()
		{
			Draw(graphics => graphics.Clear(Color.White));
		}

		public static void DrawBoundText(Primitive x, Primitive y, Primitive width, Primitive text)
		{
			Draw(graphics =>
			{
				using (SolidBrush brush = new SolidBrush(brushColor))
				{
					graphics.DrawString(text.ToString(), font, brush, new RectangleF((float)x.Number, (float)y.Number, (float)width.Number, canvas.Height));
				}
			});
		}

		public static void FillRectangle(Primitive x, Primitive y, Primitive width, Primitive height)
		{
			Draw(graphics =>
			{
				using (SolidBrush brush = new SolidBrush(brushColor))
				{
					graphics.FillRectangle(brush, (float)x.Number, (float)y.Number, (float)width.Number, (float)height.Number);
				}
			});
		}

		public static void DrawLine(Primitive x1, Primitive y1, Primitive x2, Primitive y2)
		{
			Draw(graphics =>
			{
				using (Pen pen = new Pen(penColor, 2f))
				{
					graphics.DrawLine(pen, (float)x1.Number, (float)y1.Number, (float)x2.Number, (float)y2.Number);
				}
			});
		}

		internal static void Show()
		{
			lock (sync)
			{
				if (window != null)
				{
					return;
				}
				ManualResetEvent ready = new ManualResetEvent(false);
				Thread thread = new Thread(() =>
				{
					window = new Window();
					IntPtr handle = window.Handle;
					ready.Set();
					Application.Run(window);
					Environment.Exit(0);
				});
				thread.IsBackground = true;
				thread.SetApartmentState(ApartmentState.STA);
				thread.Start();
				ready.WaitOne();
			}
		}

		private static void Resize(int width, int height)
		{
			lock (sync)
			{
				Bitmap old = canvas;
				canvas = new Bitmap(width, height);
				using (Graphics graphics = Graphics.FromImage(canvas))
				{
					graphics.Clear(Color.White);
					graphics.DrawImageUnscaled(old, 0, 0);
				}
				old.Dispose();
			}
			if (window != null)
			{
				window.BeginInvoke((Action)(() => window.ClientSize = new Size(width, height)));
			}
		}

		private static void Draw(Action<Graphics> draw)
		{
			Show();
			lock (sync)
			{
				using (Graphics graphics = Graphics.FromImage(canvas))
				{
					graphics.SmoothingMode = SmoothingMode.AntiAlias;
					graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
					draw(graphics);
				}
			}
			window.BeginInvoke((Action)window.Invalidate);
		}

		private sealed class Window : Form
		{
			internal Window()
			{
				Text = "Small Basic";
				ClientSize = canvas.Size;
				DoubleBuffered = true;
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				lock (sync)
				{
					e.Graphics.DrawImageUnscaled(canvas, 0, 0);
				}
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				Mouse.leftButtonDown |= e.Button == MouseButtons.Left;
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				Mouse.leftButtonDown &= e.Button != MouseButtons.Left;
			}
		}
	}
}
