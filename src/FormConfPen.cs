/*
 * Shows a pen-settings dialog for the trend data held by the TrendFileData singleton and writes
 * the edited values back to it. On load, FormConfPen_Load builds one grid row per pen whose
 * channel type is not CH_TYPE_NONE, choosing text formats from the type and the fnc_exp and
 * fnc_log flags, and fills the comparison-pen combo. While the dialog is open, grid clicks keep
 * pen_visible in step with the display checkboxes, and PenDispNumCheck locks the unchecked ones
 * once the visible count reaches Constants.PEN_DISP_MAX. button_ok_Click validates every row,
 * copies the values into trend_data and ConfCompare, and then calls TrendFileDataEdit.
 */
using System;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TR30Viewer
{
	public partial class FormConfPen : Form
	{
		/// <summary>
		/// Assigned in FormConfPen_Load, so it is null until the form has loaded.
		/// </summary>
		TrendFileData trend_data;
		/// <summary>
		/// Holds the comparison settings. Only button_ok_Click writes to it; the other methods read
		/// it to seed the controls.
		/// </summary>
		ConfCompare	 conf_compare = ConfCompare.GetInstance;
		ResourceDB res_db;

		/// <summary>
		/// These indexes must follow the order of the Columns.AddRange call in InitializeComponent.
		/// Inserting or reordering a column there shifts every grid[col, row] access below.
		/// </summary>
		const int col_index = 0;
		const int col_pen_no = 1;
		const int col_on_off = 2;
		const int col_offset_off = 3;
		const int col_offset_on = 4;
		const int col_color = 5;
		const int col_pen_thick = 6;
		const int col_ch_type = 7;
		const int col_ch_no = 8;
		const int col_pen_name = 9;
		const int col_on_str = 10;
		const int col_off_str = 11;
		const int col_scale_0 = 12;
		const int col_scale_100 = 13;
		const int col_scale_ai_0 = 14;
		const int col_scale_ai_100 = 15;
		const int col_rate = 16;
		const int col_point = 17;
		const int col_unit = 18;
		const int col_log = 19;

		/// <summary>
		/// Holds the result of the previous PenDispNumCheck call. It controls whether the next call
		/// shows the limit message.
		/// </summary>
		bool latest_read_only;
		/// <summary>
		/// One flag per grid row recording whether its display box is checked. Built at load and
		/// updated on each cell click.
		/// </summary>
		bool[] pen_visible;

		/// <summary>
		/// InitializeComponent has to run first so the controls exist when SetFormText receives the
		/// form.
		/// </summary>
		public FormConfPen()
		{
			InitializeComponent();

			res_db = ResourceDB.GetInstance;
			res_db.SetFormText(this);
		}

		private void FormConfPen_Load(object sender, EventArgs e)
		{
			trend_data = TrendFileData.GetInstance;

			// These start empty and are reassigned for each analog row. DI and DO rows pass
			// literal "" instead of using them.
			string scale_0 = "";
			string scale_100 = "";
			string scale_ai_0 = "";
			string scale_ai_100 = "";
			// Numeric fields below use "F" formats (fixed decimals) or "e" formats (exponent). For
			// example, 1.5 with "F2" becomes "1.50", and with "e2" it becomes a mantissa with two
			// decimals plus an exponent of at least three digits.
			string rate = "";

			// ペン種
			String[] ch_type = { "", res_db.GetMessage(this.Tag.ToString(), "msg8"), res_db.GetMessage(this.Tag.ToString(), "msg9"), 
									res_db.GetMessage(this.Tag.ToString(), "msg10"), res_db.GetMessage(this.Tag.ToString(), "msg11"), 
							res_db.GetMessage(this.Tag.ToString(), "msg12") };
			// 対数
			String[] str_log = { "", res_db.GetMessage(this.Tag.ToString(), "msg14") };

			// 名称表示
			label_name1.Text = trend_data.head.name1;
			// The second and third names come from the same header as name1 and are shown
			// unchanged.
			label_name2.Text = trend_data.head.name2;
			label_name3.Text = trend_data.head.name3;

			// Gridの設定
			grid_pen.RowHeadersVisible = false;
			grid_pen.MultiSelect = false;
			grid_pen.Columns[col_pen_no].DefaultCellStyle.Alignment
				= DataGridViewContentAlignment.MiddleCenter;
			grid_pen.Columns[col_ch_type].DefaultCellStyle.Alignment
				= DataGridViewContentAlignment.MiddleCenter;
			grid_pen.Columns[col_ch_no].DefaultCellStyle.Alignment
				= DataGridViewContentAlignment.MiddleCenter;
			// Keeps the grid's font family and sets the size to 8.
			grid_pen.Font = new Font(grid_pen.Font.Name,8);

			// Grid表示
			for (int i = 0; i < trend_data.head.pen_num; i++)
			{
				// Each case sets which cells are editable. Analog types lock the DI/DO offset
				// cells, and DI/DO types lock the scale cells, shading them Lavender.
				switch (trend_data.pen_inf[i].type)
				{
				// No row is added for this pen, and the colour and shading code after the switch
				// still runs for it.
				case CH_TYPE.CH_TYPE_NONE: // 何らかのエラーでチャンネルが見つからなかった
					continue;
				case CH_TYPE.CH_TYPE_AI:
					// Integer analog data shows the conversion factor in the rate column and
					// leaves the real-scale columns empty. Real data does the reverse.
					if (trend_data.pen_inf[i].data_type == CH_DATA_TYPE.CH_DATA_TYPE_AI_INT
						|| trend_data.pen_inf[i].data_type == CH_DATA_TYPE.CH_DATA_TYPE_AI_UINT)
					{	// 整数
						// With the exponent flag set, limits use "e2" and the factor uses "e3".
						// With the log flag also set, limits are whole numbers ("F0") because they
						// are exponents.
						if (trend_data.pen_inf[i].fnc_exp == 1)
						{	// 指数
							if (trend_data.pen_inf[i].fnc_log == 1)
							{	// 対数
								scale_0 = trend_data.pen_inf[i].disp_scale_0.ToString("F0");
								scale_100 = trend_data.pen_inf[i].disp_scale_100.ToString("F0");
							}
							else
							{
								scale_0 = trend_data.pen_inf[i].disp_scale_0.ToString("e2");
								scale_100 = trend_data.pen_inf[i].disp_scale_100.ToString("e2");
							}
							rate = trend_data.pen_inf[i].scale.ToString("e3");
						}
						else
						{
							// Without the exponent flag, the factor is shown with three fixed
							// decimals.
							rate = trend_data.pen_inf[i].scale.ToString("F3");
							if (trend_data.pen_inf[i].fnc_log == 1)
							{	// 対数
								scale_0 = trend_data.pen_inf[i].disp_scale_0.ToString("F0");
								scale_100 = trend_data.pen_inf[i].disp_scale_100.ToString("F0");
							}
							else
							{
								scale_0 = trend_data.pen_inf[i].disp_scale_0.ToString("F2");
								scale_100 = trend_data.pen_inf[i].disp_scale_100.ToString("F2");
							}
						}
						scale_ai_0 = "";
						scale_ai_100 = "";
					}
					else
					{	// 実数
						// Real data shows the channel's own 0% and 100% scale values, with "e3"
						// when the exponent flag is set and "F3" otherwise.
						if (trend_data.pen_inf[i].fnc_exp == 1)
						{	// 指数表示ON
							if (trend_data.pen_inf[i].fnc_log == 1)
							{	// 対数
								scale_0 = trend_data.pen_inf[i].disp_scale_0.ToString("F0");
								scale_100 = trend_data.pen_inf[i].disp_scale_100.ToString("F0");
							}
							else
							{
								scale_0 = trend_data.pen_inf[i].disp_scale_0.ToString("e2");
								scale_100 = trend_data.pen_inf[i].disp_scale_100.ToString("e2");
							}
							scale_ai_0 = trend_data.pen_inf[i].scale_0.ToString("e3");
							scale_ai_100 = trend_data.pen_inf[i].scale_100.ToString("e3");
						}
						else
						{
							if (trend_data.pen_inf[i].fnc_log == 1)
							{	// 対数
								scale_0 = trend_data.pen_inf[i].disp_scale_0.ToString("F0");
								scale_100 = trend_data.pen_inf[i].disp_scale_100.ToString("F0");
							}
							else
							{
								scale_0 = trend_data.pen_inf[i].disp_scale_0.ToString("F2");
								scale_100 = trend_data.pen_inf[i].disp_scale_100.ToString("F2");
							}
							scale_ai_0 = trend_data.pen_inf[i].scale_0.ToString("F3");
							scale_ai_100 = trend_data.pen_inf[i].scale_100.ToString("F3");
						}
						rate = "";
					}
					// Column 0 stores the pen array index as text. The colour cell is left empty
					// because the colour is carried by the cell's BackColor instead.
					grid_pen.Rows.Add(i.ToString(), 
										trend_data.pen_inf[i].pen_no.ToString(),
										trend_data.pen_conf[i].visible,		// 表示
										"",
										"",
										"",	// 表示色(ここで色を入れるとセルのハイライトが正しく色付かない)
										trend_data.pen_inf[i].pen_thick,	// 太線
										ch_type[(short)trend_data.pen_inf[i].type],
										trend_data.pen_inf[i].ch_no.ToString(),
										trend_data.pen_inf[i].ch_name,		// ペン名称
										"",
										"",
										scale_0,
										scale_100,
										scale_ai_0,
										scale_ai_100,
										rate,
										trend_data.pen_inf[i].point.ToString(),
										trend_data.pen_inf[i].unit,
										str_log[(int)trend_data.pen_inf[i].fnc_log]);
					// Analog pens have no ON/OFF offset, so these cells are made read-only and
					// shaded like other fixed cells.
					grid_pen[col_offset_off,i].ReadOnly = true;
					grid_pen[col_offset_on,i].ReadOnly = true;
					grid_pen[col_offset_off,i].Style.BackColor = Color.Lavender;
					grid_pen[col_offset_on,i].Style.BackColor = Color.Lavender;
					break;
				case CH_TYPE.CH_TYPE_DI:
					// Offsets are kept in hundredths of a percent and shown as whole percent by
					// integer division. For example, 2550 shows as "25%".
					grid_pen.Rows.Add(i.ToString(), 
										trend_data.pen_inf[i].pen_no.ToString(),
										trend_data.pen_conf[i].visible,		// 表示
										(trend_data.pen_conf[i].offset_off / 100)+"%",
										(trend_data.pen_conf[i].offset_on / 100)+"%",
										"",	// 表示色(ここで色を入れるとセルのハイライトが正しく色付かない)
										trend_data.pen_inf[i].pen_thick,	// 太線
										ch_type[(short)trend_data.pen_inf[i].type],
										trend_data.pen_inf[i].ch_no.ToString(),
										trend_data.pen_inf[i].ch_name,		// ペン名称
										trend_data.pen_inf[i].on_name,
										trend_data.pen_inf[i].off_name,
										"",
										"",
										"",
										"",
										"",
										"",
										"",
										"");
					// Digital pens have no scale limits, so the limit cells are locked.
					grid_pen[col_scale_0,i].ReadOnly = true;
					grid_pen[col_scale_100,i].ReadOnly = true;
					grid_pen[col_scale_0,i].Style.BackColor = Color.Lavender;
					grid_pen[col_scale_100,i].Style.BackColor = Color.Lavender;
					break;

				case CH_TYPE.CH_TYPE_PI:
					if (trend_data.pen_inf[i].fnc_exp == 1)
					{	// 指数表示ON
						if (trend_data.pen_inf[i].fnc_log == 1)
						{	// 対数
							scale_0 = trend_data.pen_inf[i].disp_scale_0.ToString("F0");
							scale_100 = trend_data.pen_inf[i].disp_scale_100.ToString("F0");
						}
						else
						{
							// This differs from the AI branch: PI limits use three exponent
							// decimals ("e3") instead of two.
							scale_0 = trend_data.pen_inf[i].disp_scale_0.ToString("e3");
							scale_100 = trend_data.pen_inf[i].disp_scale_100.ToString("e3");
						}
						rate = trend_data.pen_inf[i].scale.ToString("e3");
					}
					else
					{	// 指数表示OFF
						if (trend_data.pen_inf[i].fnc_log == 1)
						{	// 対数
							scale_0 = trend_data.pen_inf[i].disp_scale_0.ToString("F0");
							scale_100 = trend_data.pen_inf[i].disp_scale_100.ToString("F0");
						}
						else
						{
							scale_0 = trend_data.pen_inf[i].disp_scale_0.ToString("F2");
							scale_100 = trend_data.pen_inf[i].disp_scale_100.ToString("F2");
						}
						// Without the exponent flag, the factor is shown with three fixed
						// decimals.
						rate = trend_data.pen_inf[i].scale.ToString("F3");
					}
					grid_pen.Rows.Add(i.ToString(), 
										trend_data.pen_inf[i].pen_no.ToString(),
										trend_data.pen_conf[i].visible,		// 表示
										"",
										"",
										"",	// 表示色(ここで色を入れるとセルのハイライトが正しく色付かない)
										trend_data.pen_inf[i].pen_thick,	// 太線
										ch_type[(short)trend_data.pen_inf[i].type],
										trend_data.pen_inf[i].ch_no.ToString(),
										trend_data.pen_inf[i].ch_name,		// ペン名称
										"",
										"",
										scale_0,
										scale_100,
										"",
										"",
										rate,
										trend_data.pen_inf[i].point.ToString(),
										trend_data.pen_inf[i].unit,
										str_log[(int)trend_data.pen_inf[i].fnc_log]);
					grid_pen[col_offset_off,i].ReadOnly = true;
					grid_pen[col_offset_on,i].ReadOnly = true;
					grid_pen[col_offset_off,i].Style.BackColor = Color.Lavender;
					grid_pen[col_offset_on,i].Style.BackColor = Color.Lavender;
					break;

				case CH_TYPE.CH_TYPE_DO:
					grid_pen.Rows.Add(i.ToString(), 
										trend_data.pen_inf[i].pen_no.ToString(),
										trend_data.pen_conf[i].visible,		// 表示
										(trend_data.pen_conf[i].offset_off / 100)+"%",
										(trend_data.pen_conf[i].offset_on / 100)+"%",
										"",	// 表示色(ここで色を入れるとセルのハイライトが正しく色付かない)
										trend_data.pen_inf[i].pen_thick,	// 太線
										ch_type[(short)trend_data.pen_inf[i].type],
										trend_data.pen_inf[i].ch_no.ToString(),
										trend_data.pen_inf[i].ch_name,		// ペン名称
										trend_data.pen_inf[i].on_name,
										trend_data.pen_inf[i].off_name,
										"",
										"",
										"",
										"",
										"",
										"",
										"",
										"");
					grid_pen[col_scale_0,i].ReadOnly = true;
					grid_pen[col_scale_100,i].ReadOnly = true;
					grid_pen[col_scale_0,i].Style.BackColor = Color.Lavender;
					grid_pen[col_scale_100,i].Style.BackColor = Color.Lavender;
					break;
				// Output-integer pens show limits only. The rate and real-scale columns stay
				// empty.
				case CH_TYPE.CH_TYPE_OI:
					if (trend_data.pen_inf[i].fnc_exp == 1)
					{	// 指数表示ON
						if (trend_data.pen_inf[i].fnc_log == 1)
						{	// 対数
							scale_0 = trend_data.pen_inf[i].disp_scale_0.ToString("F0");
							scale_100 = trend_data.pen_inf[i].disp_scale_100.ToString("F0");
						}
						else
						{
							scale_0 = trend_data.pen_inf[i].disp_scale_0.ToString("e2");
							scale_100 = trend_data.pen_inf[i].disp_scale_100.ToString("e2");
						}
					}
					else
					{
						if (trend_data.pen_inf[i].fnc_log == 1)
						{	// 対数
							scale_0 = trend_data.pen_inf[i].disp_scale_0.ToString("F0");
							scale_100 = trend_data.pen_inf[i].disp_scale_100.ToString("F0");
						}
						else
						{
							scale_0 = trend_data.pen_inf[i].disp_scale_0.ToString("F2");
							scale_100 = trend_data.pen_inf[i].disp_scale_100.ToString("F2");
						}
					}
					grid_pen.Rows.Add(i.ToString(), 
										trend_data.pen_inf[i].pen_no.ToString(),
										trend_data.pen_conf[i].visible,		// 表示
										"",
										"",
										"",	// 表示色(ここで色を入れるとセルのハイライトが正しく色付かない)
										trend_data.pen_inf[i].pen_thick,	// 太線
										ch_type[(short)trend_data.pen_inf[i].type],
										trend_data.pen_inf[i].ch_no.ToString(),
										trend_data.pen_inf[i].ch_name,		// ペン名称
										"",
										"",
										scale_0,
										scale_100,
										"",
										"",
										"",
										trend_data.pen_inf[i].point.ToString(),
										trend_data.pen_inf[i].unit,
										str_log[(int)trend_data.pen_inf[i].fnc_log]);
					grid_pen[col_offset_off,i].ReadOnly = true;
					grid_pen[col_offset_on,i].ReadOnly = true;
					grid_pen[col_offset_off,i].Style.BackColor = Color.Lavender;
					grid_pen[col_offset_on,i].Style.BackColor = Color.Lavender;
					break;
				}

				// 編集可能な列以外はグレーアウト
				for (int j = 0; j < grid_pen.ColumnCount; j++)
				{
					// The columns kept white are the only ones the user can edit. Offsets and
					// limits may already have been locked per type above.
					if (j != col_index
						&& j != col_on_off
						&& j != col_offset_off
						&& j != col_offset_on
						&& j != col_pen_thick
						&& j != col_color
						&& j != col_scale_0
						&& j != col_scale_100)
					{
						grid_pen[j,i].Style.BackColor = Color.Lavender;
					}
				}
				// The pen colour lives in the cell's BackColor. button_ok_Click reads it back from
				// there rather than from the cell value.
				grid_pen[col_color,i].Style.BackColor = trend_data.pen_inf[i].pen_color;
				// Transparent selection colours keep the pen colour visible when the cell is
				// selected.
				grid_pen[col_color,i].Style.SelectionForeColor = Color.Transparent;
                grid_pen[col_color, i].Style.SelectionBackColor = Color.Transparent;
			}
			// Clears the selection that rows get when they are added, so no cell starts
			// highlighted.
			grid_pen.ClearSelection();

			// ペン色比較機能の初期化
			int no = 0;
			// This loop covers every pen, including CH_TYPE_NONE ones, so each combo index equals
			// the pen array index. button_ok_Click depends on that when it looks up
			// pen_inf[SelectedIndex].
			for (int i = 0; i < trend_data.head.pen_num; i++)
			{
				//順序を合わせる為にgrid_penに列挙する。
				string item = ch_type[(short)trend_data.pen_inf[i].type] + trend_data.pen_inf[i].ch_no.ToString("00")
							+ " " + trend_data.pen_inf[i].ch_name;
				// An item is the type text, the channel number padded to two digits, a space and
				// the channel name. Channel 3 gives "...03 name".
				combo_comp_pen.Items.Add(item);
				// If several pens match, the last one wins. If none match, no stays 0 and the
				// first pen is selected.
				if (trend_data.pen_inf[i].pen_no == conf_compare.PenNo)
				{
					no = i;
				}
			}
			// Setting SelectedIndex requires the combo to hold at least one item.
			combo_comp_pen.SelectedIndex = no;
			combo_comp_pen.Text = combo_comp_pen.SelectedItem.ToString();
			// Lets the drop-down list widen to fit its items; this runs after all items have been
			// added.
			res_db.UpdateDropDownWidth(combo_comp_pen);

			// Setting Checked can raise CheckedChanged, which calls update_compare_group. The
			// explicit call below covers the case where the value does not change.
			if (conf_compare.Enable == true)
			{
				checkBox_comp_enable.Checked = true;
			}
			else
			{
				checkBox_comp_enable.Checked = false;
			}
			update_compare_group();

			/* 表示ペン本数調整用 */
			pen_visible = new bool[grid_pen.RowCount];
			// A DataGridViewCheckBoxColumn value is a boxed bool, so ToString gives "True" or
			// "False".
			for (int i = 0; i < grid_pen.RowCount; i++)
			{
				if (grid_pen[col_on_off,i].Value.ToString() == "True")
				{
					pen_visible[i] = true;
				}
				else
				{
					pen_visible[i] = false;
				}
			}
			// Applies the display limit silently at load. It also sets latest_read_only for the
			// first click.
			PenDispNumCheck(false);
		}

		/*
			ペンスケール設定（値取得）値チェック処理
		*/
		private bool ScaleCheck(ref double val)
		{
			// Rounds the value to two decimals by formatting it and parsing it back. For example,
			// 3.14159 becomes 3.14, and anything beyond ±1e10 is rejected with val left unchanged.
			double a_double	= 0.0;
			double.TryParse(val.ToString("F2"), out a_double);
			if ( (a_double < -1.0e+10) || (a_double > 1.0e+10)  )
			{
				return false;
			}
			val = a_double;
			return true;
		}
		/*
			対数オプション付きのペンスケール設定（値取得）値チェック処理
		*/
		private bool ScaleCheck2(ref double val)
		{
			// Log-scale limits are rounded to whole exponents from -10 to 10. For example, 2.6
			// becomes 3.0; a value too large for int fails the parse and returns false.
			string str = val.ToString("F0");
			int		a_int = 0;
			if ( !int.TryParse(str, out a_int) || (a_int < -10) || (a_int > 10)  )
			{
				return false;
			}
			double a_double = 0.0;
			double.TryParse(str, out a_double);
			val = a_double;
			return true;
		}
		/*
			DI/DOペンのオフセットの設定（値取得）値チェック処理
		*/
		private bool get_di_do_offset(ref string str, ref short val)
		{
			// The pattern matches everything before the first '%' (or the whole string), so "25%"
			// and "25" both give "25".
			Regex rec = new Regex(@"[^%]*");
			double a_double = 0.0;
			if (double.TryParse(rec.Match(str).ToString(), out a_double))
			{
				// Adding 0.5 then truncating rounds to the nearest whole percent. For example,
				// 24.6 becomes 25, written back as "25%" and stored as 2500.
				int a_int = (int)(a_double+0.5);
				if ( (a_int < 0) || (a_int > 100) )
				{
					return false;
				}
				str = a_int.ToString()+"%";
				val = (short)(a_int*100);
				return true;
			}
			return false;
		}
		private void button_ok_Click(object sender, EventArgs e)
		{
			// Pens are written one by one. If a later pen fails validation, the method returns,
			// but pens before it have already been changed in trend_data.
			for (int i = 0; i < trend_data.head.pen_num; i++)
			{
				// No grid row was built for these pens, so they are skipped.
				if ((short)trend_data.pen_inf[i].type == (short)CH_TYPE.CH_TYPE_NONE)
				{	// 表示対象外
					continue;
				}

				if (grid_pen[col_on_off,i].Value.ToString() == "True")
				{
					trend_data.pen_conf[i].visible = true;		/* 表示 */
				}
				else
				{
					trend_data.pen_conf[i].visible = false;		/* 非表示 */
				}
				if (grid_pen[col_pen_thick,i].Value.ToString() == "True")
				{
					trend_data.pen_inf[i].pen_thick = true;	/* 太線 */
				}
				else
				{
					trend_data.pen_inf[i].pen_thick = false;	/* 細線 */
				}

				switch (trend_data.pen_inf[i].type)
				{
				case CH_TYPE.CH_TYPE_DI:
				case CH_TYPE.CH_TYPE_DO:
					string str_val;
					try
					{
						// A null cell value makes ToString throw. The catch below reports that the
						// same way as a failed parse.
						str_val = grid_pen[col_offset_off,i].Value.ToString();
						// On success, the offset is written directly into pen_conf through the
						// ref, and the cell shows the normalised text.
						if (get_di_do_offset( ref str_val, ref trend_data.pen_conf[i].offset_off ))
						{
							grid_pen[col_offset_off,i].Value = str_val;
						}
						else
						{
							// The message shows the pen number counting from 1 (i+1) and names
							// which field failed.
							MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5")
									+ (i+1).ToString() + ":" + res_db.GetMessage(this.Tag.ToString(), "msg1"),
									res_db.GetCommonMessage("msg4"), MessageBoxButtons.OK,
									MessageBoxIcon.Error);
							return;
						}
					}
					catch
					{
						MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5")
								+ (i+1).ToString() + ":" + res_db.GetMessage(this.Tag.ToString(), "msg1"),
								res_db.GetCommonMessage("msg4"), MessageBoxButtons.OK,
								MessageBoxIcon.Error);
						return;
					}
					try
					{
						str_val = grid_pen[col_offset_on,i].Value.ToString();
						if (get_di_do_offset( ref str_val, ref trend_data.pen_conf[i].offset_on ))
						{
							grid_pen[col_offset_on,i].Value = str_val;
						}
						else
						{
							MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5")
									+ (i+1).ToString() + ":" + res_db.GetMessage(this.Tag.ToString(), "msg2"),
									res_db.GetCommonMessage("msg4"), MessageBoxButtons.OK,
									MessageBoxIcon.Error);
							return;
						}
					}
					catch
					{
						MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5")
								+ (i+1).ToString() + ":" + res_db.GetMessage(this.Tag.ToString(), "msg2"),
								res_db.GetCommonMessage("msg4"), MessageBoxButtons.OK,
								MessageBoxIcon.Error);
						return;
					}
					break;
				case CH_TYPE.CH_TYPE_AI:
				case CH_TYPE.CH_TYPE_PI:
				case CH_TYPE.CH_TYPE_OI:
					double val_0 = 0;
					double val_100 = 0;
					try
					{
						if (double.TryParse(grid_pen[col_scale_0,i].Value.ToString(), out val_0))
						{
							// The log flag chooses the check: whole exponents from -10 to 10 for
							// log pens, or ±1e10 with two decimals otherwise.
							if (trend_data.pen_inf[i].fnc_log == 1)
							{
								if (ScaleCheck2( ref val_0 ) == false)
								{
									MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5")
										+ (i+1).ToString() + ":" + res_db.GetMessage(this.Tag.ToString(), "msg6"),
										res_db.GetCommonMessage("msg4"), MessageBoxButtons.OK,
										MessageBoxIcon.Error);
									return;
								}
							}
							else
							{
								if (ScaleCheck( ref val_0 ) == false)
								{
									MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5")
										+ (i+1).ToString() + ":" + res_db.GetMessage(this.Tag.ToString(), "msg6"),
										res_db.GetCommonMessage("msg4"), MessageBoxButtons.OK,
										MessageBoxIcon.Error);
									return;
								}
							}
						}
						else
						{
							MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5")
									+ (i+1).ToString() + ":" + res_db.GetMessage(this.Tag.ToString(), "msg6"),
									res_db.GetCommonMessage("msg4"), MessageBoxButtons.OK,
									MessageBoxIcon.Error);
							return;
						}
					}
					catch
					{
						MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5")
								+ (i+1).ToString() + ":" + res_db.GetMessage(this.Tag.ToString(), "msg6"),
								res_db.GetCommonMessage("msg4"), MessageBoxButtons.OK,
								MessageBoxIcon.Error);
						return;
					}
					try
					{
						if (double.TryParse(grid_pen[col_scale_100,i].Value.ToString(), out val_100))
						{
							if (trend_data.pen_inf[i].fnc_log == 1)
							{
								if (ScaleCheck2( ref val_100 ) == false)
								{
									MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5")
										+ (i+1).ToString() + ":" + res_db.GetMessage(this.Tag.ToString(), "msg7"),
										res_db.GetCommonMessage("msg4"), MessageBoxButtons.OK,
										MessageBoxIcon.Error);
									return;
								}
							}
							else
							{
								if (ScaleCheck( ref val_100 ) == false)
								{
									MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5")
										+ (i+1).ToString() + ":" + res_db.GetMessage(this.Tag.ToString(), "msg7"),
										res_db.GetCommonMessage("msg4"), MessageBoxButtons.OK,
										MessageBoxIcon.Error);
									return;
								}
							}
						}
						else
						{
							MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5")
									+ (i+1).ToString() + ":" + res_db.GetMessage(this.Tag.ToString(), "msg7"),
									res_db.GetCommonMessage("msg4"), MessageBoxButtons.OK,
									MessageBoxIcon.Error);
							return;
						}
					}
					catch
					{
						MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5")
								+ (i+1).ToString() + ":" + res_db.GetMessage(this.Tag.ToString(), "msg7"),
								res_db.GetCommonMessage("msg4"), MessageBoxButtons.OK,
								MessageBoxIcon.Error);
						return;
					}
					// The comparison uses the rounded values. For example, 1.004 and 1.001 both
					// become 1.00 and are rejected.
					if (val_0 == val_100)
					{	// 下限値と上限値が同じ値ではダメ
						MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5")
								+ (i+1).ToString() + ":" + res_db.GetMessage(this.Tag.ToString(), "msg15"),
								res_db.GetCommonMessage("msg4"), MessageBoxButtons.OK,
								MessageBoxIcon.Error);
						return;
					}
					// Limits are stored only after both have passed. The order of the limits is
					// not checked.
					trend_data.pen_inf[i].disp_scale_0 = val_0;
					trend_data.pen_inf[i].disp_scale_100 = val_100;
					break;
				}
				// Runs for every pen type once its checks pass.
				trend_data.pen_inf[i].pen_color = grid_pen[col_color,i].Style.BackColor;	// 表示色
			}

			if (checkBox_comp_enable.Checked)
			{
				conf_compare.Enable = true;
				// The combo index maps straight to pen_inf because the combo was filled from every
				// pen in order.
				conf_compare.PenNo = trend_data.pen_inf[combo_comp_pen.SelectedIndex].pen_no;
				conf_compare.PenColor = button_comp_color.BackColor;
			}
			else
			{
				// When comparison is off, the stored pen and colour are left as they were.
				conf_compare.Enable = false;
			}

			/* トレンドファイルの書き込み */
			trend_data.TrendFileDataEdit();

			// This is set only after the write, so a validation return leaves the dialog open
			// without an OK result.
			DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Closes without touching trend_data or conf_compare. Edits made in the grid are discarded
		/// with the form.
		/// </summary>
		private void button_cancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Counts visible rows in order and stops at the first row where the count reaches
		/// PEN_DISP_MAX. It then locks or unlocks the display box of every hidden row. It returns
		/// true while the limit is reached.
		/// </summary>
		private bool PenDispNumCheck(bool is_msg)
		{
			int i;
			int on_count = 0;
			bool read_only = false;

			for (i = 0; i < grid_pen.RowCount; i++)
			{
				if (pen_visible[i] == true)
				{
					on_count += 1;
					if (on_count >= Constants.PEN_DISP_MAX)
					{
						// The message appears only if the previous call had also reached the
						// limit. For example, it shows when a click leaves the count at the limit
						// that was already in force.
						if ((is_msg)
						&&	(latest_read_only))
						{
							MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg13"),
									res_db.GetCommonMessage("msg6"), MessageBoxButtons.OK,
									MessageBoxIcon.Asterisk);
						}
						read_only = true;
						break;
					}
				}
			}
			// Checked rows stay editable so a pen can always be hidden; only unchecked rows are
			// locked.
			for (i = 0; i < grid_pen.RowCount; i++)
			{
				if (!pen_visible[i])
				{
					grid_pen[col_on_off, i].ReadOnly = read_only;
				}
			}
			latest_read_only = read_only;
			return read_only;
		}

		private void grid_pen_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			int no = e.RowIndex;

			// Header clicks report a row index of -1 and are ignored.
			if (no < 0) return;

			if (grid_pen.Columns[e.ColumnIndex].Name == "color")
			{
				// The dialog starts with the cell's current colour. On cancel the cell keeps its
				// old colour.
				ColorDialog dlg = new ColorDialog();
				dlg.Color = grid_pen[e.ColumnIndex, e.RowIndex].Style.BackColor;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					grid_pen[e.ColumnIndex, e.RowIndex].Style.BackColor = dlg.Color;
					// Clears the selection so the new colour is not covered by the selection
					// highlight.
					grid_pen.ClearSelection();
				}
			}

			// EditedFormattedValue gives the checkbox state including the click still being
			// edited, which Value would not show yet.
			if (grid_pen[col_on_off, no].EditedFormattedValue.Equals(true))
			{
				pen_visible[no] = true;
			}
			else
			{
				pen_visible[no] = false;
			}

			// The limit is re-checked only for display-column clicks; clicks elsewhere only
			// refresh pen_visible.
			if (grid_pen.Columns[e.ColumnIndex].Name == "on_off")
			{
				PenDispNumCheck(true);
			}
		}

		private void checkBox_comp_enable_CheckedChanged(object sender, EventArgs e)
		{
			update_compare_group();
		}

		private void update_compare_group()
		{
			if (checkBox_comp_enable.Checked)
			{
				combo_comp_pen.Enabled = true;
				button_comp_color.Enabled = true;
			}
			else
			{
				combo_comp_pen.Enabled = false;
				button_comp_color.Enabled = false;
			}
			// Each call resets the button to the stored comparison colour, so toggling the
			// checkbox discards a colour picked but not yet saved.
			button_comp_color.BackColor = conf_compare.PenColor;
		}

		private void button_comp_color_Click(object sender, EventArgs e)
		{
			// The chosen colour stays on the button only; button_ok_Click copies it into
			// conf_compare.
			ColorDialog dlg = new ColorDialog();
			dlg.Color = button_comp_color.BackColor;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				button_comp_color.BackColor = dlg.Color;
			}
		}

		/// <summary>
		/// Repaints the whole grid on every scroll event instead of only the newly exposed area.
		/// </summary>
		private void grid_pen_Scroll(object sender, ScrollEventArgs e)
		{
			((DataGridView)sender).Invalidate();
		}
	}
}
