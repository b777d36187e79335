// Global variables

using System.Drawing;
using System.Windows.Forms;

namespace Gui
{
	public static class DialogStyle
	{
		// a point is 1/72 of an inch;
		// this is the default font size
		// from which all other sizes are scaled
		public static float fontPoints = 9.0f;

		public static Font font()
		{
			// Each call creates a new Font object.
			return new Font("Segoe UI", fontPoints);
		}

		// factor between px and a given font's height
		public static float scale(Font f)
		{
			// A font 16 px high gives a factor of 1.0; one 20 px high gives 1.25.
			return f.Height / 16.0f;
		}

		// size in px relative to given font's height
		public static int px(Font f, int value)
		{
			// Adding 0.5 before the cast rounds positive results to the nearest pixel, e.g. 12 at
			// factor 1.25 gives 15.
			return (int)((double)value * scale(f) + 0.5);
		}

		public static Label label(string text)
		{
			Label l = new Label();
			l.Text = text;
			l.AutoSize = true;
			l.Anchor = AnchorStyles.Left;
			return l;
		}

		public static Button button(Font f, string text)
		{
			Button b = new Button();
			b.Text = text;
			b.AutoSize = true;
			b.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			// These are the same sizes px(f, 10), px(f, 2) and px(f, 80) would give, worked out
			// inline.
			b.Padding = new Padding(
				(int)(f.Height / 16.0 * 10 + 0.5),
				(int)(f.Height / 16.0 * 2 + 0.5),
				(int)(f.Height / 16.0 * 10 + 0.5),
				(int)(f.Height / 16.0 * 2 + 0.5));
			b.MinimumSize = new Size((int)(f.Height / 16.0 * 80 + 0.5), 0);
			return b;
		}

		public static TableLayoutPanel table(int columns)
		{
			TableLayoutPanel t = new TableLayoutPanel();
			t.ColumnCount = columns;
			t.RowCount = 1;
			t.AutoSize = true;
			t.AutoSizeMode = AutoSizeMode.GrowAndShrink;

			for (int i = 0; i < columns; ++i)
				t.ColumnStyles.Add(
					new ColumnStyle(SizeType.AutoSize));

			t.Margin = new Padding(0);

			return t;
		}
	}
}
