/*
 * Edits the trend display settings of the shared TrendFileData instance in a modal dialog. Load
 * copies background colour, scale, span and the event and comment flags from trend_conf into the
 * controls, and fills the span list from GetSpanInf for the file's speed. The controls hold the
 * edits until OK checks the scale, writes every value back and calls TrendFileDataEdit. Cancel
 * closes without writing anything.
 */
namespace TR30Viewer
{
	using System;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using System.Text.RegularExpressions;

	public partial class FormConfTrend : Form
	{
		private TrendFileData trend_data = TrendFileData.GetInstance;
		private ResourceDB res_db = ResourceDB.GetInstance;
		/// <summary>
		/// span_index and prot share their positions with the span list items, so the combo box's
		/// selected index picks both the span and its prot value.
		/// </summary>
		private SPAN[] span_index;
		private int[] prot = new int[0];

		public FormConfTrend()
		{
			InitializeComponent();
			res_db.SetFormText(this);
		}

		private void FormConfTrend_Load(object sender, EventArgs e)
		{
			button_color.BackColor = trend_data.trend_conf.back_color;
			combo_scale.Text = trend_data.trend_conf.scale_size.ToString() + "%";

			int i;
			string[] span_string = new string[0];
			trend_data.GetSpanInf(trend_data.head.speed, ref span_string, ref prot, ref span_index);
			for (i = 0; i < span_string.Count(); i++)
				combo_span.Items.Add(span_string[i]);

			// A saved span that this speed does not offer leaves the first span selected.
			combo_span.SelectedIndex = 0;
			for (i = 0; i < span_index.Count(); i++)
				if (trend_data.trend_conf.span == span_index[i])
					combo_span.SelectedIndex = i;
			combo_span.Text = combo_span.SelectedItem.ToString();

			checkBox_event.Checked = trend_data.trend_conf.event_disp;
			checkBox_comment.Checked = trend_data.trend_conf.comment_disp;

			res_db.UpdateDropDownWidth(combo_span);
		}

		private void button_color_Click(object sender, EventArgs e)
		{
			ColorDialog cd = new ColorDialog();

			cd.Color = button_color.BackColor;
			if (cd.ShowDialog() == DialogResult.OK)
			{
				// Held on the button until OK stores it, as the other fields are.
				button_color.BackColor = cd.Color;
			}
		}

		private void button_ok_Click(object sender, EventArgs e)
		{
			// Strips one trailing percent sign, so "150%" parses as 150. Text that is not a whole
			// number from 0 to 65535 fails TryParse and takes the else branch.
			string scale_val = Regex.Replace(combo_scale.Text, @"[%]$", "");
			ushort val;
			if (UInt16.TryParse(scale_val, out val))
			{
				// Scales outside 50 to 400 percent are refused: the message is shown, the box is
				// reset to the stored scale and nothing is saved.
				if ((val < 50) || (val > 400))
				{
					MessageBox.Show(
						res_db.GetMessage(this.Tag.ToString(), "msg1"),
						res_db.GetCommonMessage("msg3"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
					combo_scale.Text = trend_data.trend_conf.scale_size.ToString() + "%";
					return;
				}

				combo_scale.Text = scale_val.ToString() + "%";

				trend_data.trend_conf.scale_size = val;
			}
			else
			{
				MessageBox.Show(
					res_db.GetMessage(this.Tag.ToString(), "msg1"),
					res_db.GetCommonMessage("msg3"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
				combo_scale.Text = trend_data.trend_conf.scale_size.ToString() + "%";
				return;
			}

			trend_data.trend_conf.span = span_index[combo_span.SelectedIndex];
			trend_data.trend_conf.prot_num = (ushort)prot[combo_span.SelectedIndex];

			trend_data.trend_conf.event_disp = checkBox_event.Checked;
			trend_data.trend_conf.comment_disp = checkBox_comment.Checked;
			trend_data.trend_conf.back_color = button_color.BackColor;

			trend_data.TrendFileDataEdit();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void button_cancel_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
