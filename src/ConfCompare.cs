/*
 * Holds one shared set of compare settings: an on/off flag, a pen number and a pen color, read and
 * written through the GetInstance singleton and its properties.
 */
using System.Drawing;

namespace TR30Viewer
{
	public sealed class ConfCompare
	{
		public ConfCompare() { }
		private static ConfCompare m_Instance = new ConfCompare();
		private bool enable = false;
		private int pen_no = 1;
		private Color pen_color = Color.White;

		/// <summary>
		/// ConfCompareクラスのインスタンスを取得
		/// </summary>
		public static ConfCompare GetInstance
		{
			get
			{
				return m_Instance;
			}
		}
		public bool Enable {
			get { return enable; }
			set { enable = value; }
		}
		public int PenNo {
			get { return pen_no; }
			set { pen_no = value; }
		}
		public Color PenColor {
			get { return pen_color; }
			set { pen_color = value; }
		}

		/// <summary>
		/// Restores the field defaults: disabled, pen 1, white.
		/// </summary>
		public void InitConfCompare()
		{
			enable = false;
			pen_no = 1;
			pen_color = Color.White;
		}
	}
}
