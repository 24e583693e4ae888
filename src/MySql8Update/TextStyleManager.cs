using System.Drawing;
using System.Windows.Forms;

namespace ManagerTextStyle
{
	/// <summary>
	/// The styles that log lines are written in: a colour each, on the box's font.
	/// </summary>
	public class TextStyleManager
	{
		public class TextStyle
		{
			public Color Color { get; set; }
			public Font Font { get; set; }
		}

		public TextStyle Warning { get; }
		public TextStyle Todo { get; }
		public TextStyle Success { get; }

		public TextStyleManager(RichTextBox rtb)
		{
			Font bold = new Font(rtb.Font, FontStyle.Bold);
			Warning = new TextStyle { Color = Color.DarkOrange, Font = bold };
			Todo = new TextStyle { Color = Color.Blue, Font = rtb.Font };
			Success = new TextStyle { Color = Color.Green, Font = bold };
		}
	}
}
