/*
 * Exports the trend data held by the TrendFileData singleton as a CSV file. The file has a header
 * block (three names, pen count, sampling speed, sample count), then a table of pen settings, then
 * one row per sample with a timestamp and one value per used pen. Localized labels come from
 * ResourceDB, looked up under this class's name with numeric keys. The Get*String methods turn
 * each raw sample into text: they scale the integer or float value, clamp it with real_limit, and
 * format it either as fixed point (local_ftoa) or as mantissa and exponent (ftocaret), as the
 * pen's fnc_exp flag selects.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace TR30Viewer
{
	public class CsvTrend
	{
		/// <summary>
		/// make_csv and the Get*String methods read head, pen_inf and trd from this shared object
		/// each time they are called.
		/// </summary>
		private TrendFileData trend_data = TrendFileData.GetInstance;
		private ResourceDB res_db = ResourceDB.GetInstance;
		private const string MY_NAME = "CsvTrend";
		string[] point_fmt =
		{ "0", "0.0", "0.00", "0.000" };
		string[] point_fmt_e =
		{ "e0", "e1", "e2", "e3" };
		/// <summary>
		/// SPEED is indexed by head.speed and CH_TYPE by a pen's type, both cast to Int16; an index
		/// outside the array throws inside make_csv, which then reports failure.
		/// </summary>
		private string[] SPEED;
		private string[] CH_TYPE;

		/// <summary>
		/// DATA_TYPE_DEFAULT makes GetAiString return a percentage of the pen's span;
		/// DATA_TYPE_ACTUAL makes it return the scaled engineering value.
		/// </summary>
		public enum DATA_TYPE
		{
			DATA_TYPE_DEFAULT,
			DATA_TYPE_ACTUAL
		};

		/// <summary>
		/// The speed and channel-type labels are fetched once, here; the other labels are fetched
		/// each time make_csv runs.
		/// </summary>
		public CsvTrend()
		{
			SPEED = new string[]
			{
				res_db.GetText(MY_NAME,"50"),  //1s
				res_db.GetText(MY_NAME,"51"),  //2s
				res_db.GetText(MY_NAME,"52"),  //5s
				res_db.GetText(MY_NAME,"53"),  //10s
				res_db.GetText(MY_NAME,"54"),  //20s
				res_db.GetText(MY_NAME,"55"),  //30s
				res_db.GetText(MY_NAME,"56"),  //1min
				res_db.GetText(MY_NAME,"57"),  //2min
				res_db.GetText(MY_NAME,"58"),  //5min
				res_db.GetText(MY_NAME,"59"),  //10min
				res_db.GetText(MY_NAME,"60"),  //20min
				res_db.GetText(MY_NAME,"61"),  //30min
				res_db.GetText(MY_NAME,"62"),  //1h
				res_db.GetText(MY_NAME,"63"),  //2h
				res_db.GetText(MY_NAME,"64"),  //5h
				res_db.GetText(MY_NAME,"65")   //10h
			};
			CH_TYPE = new string[]
			{
				"",
				res_db.GetText(MY_NAME,"70"),
				res_db.GetText(MY_NAME,"71"),
				res_db.GetText(MY_NAME,"72"),
				res_db.GetText(MY_NAME,"73"),
				res_db.GetText(MY_NAME,"74")
			};
		}

		/// <summary>
		/// Overwrites file_path and returns true when every row is written. Any exception shows an
		/// error box and returns false, and lines written before the failure stay in the file.
		/// </summary>
		public bool make_csv(string file_path)
		{
			StreamWriter fs = null;
			try {
				int ix, j;
				uint color32;

				// Shift_JIS is used only when the current language is Japanese; otherwise
				// StreamWriter's default UTF-8 applies.
				if (res_db.GetCurrentLang() == "Japanese") {
					fs = new StreamWriter(file_path, false, Encoding.GetEncoding("shift_jis"));
				} else {
					fs = new StreamWriter(file_path);
				}

				// Label key 1 is reused for all three name rows, with 1, 2 and 3 appended to it.
				string ln = res_db.GetText(MY_NAME, "1") + "1," + trend_data.head.name1;
				fs.WriteLine(ln);
				ln = res_db.GetText(MY_NAME, "1") + "2," + trend_data.head.name2;
				fs.WriteLine(ln);
				ln = res_db.GetText(MY_NAME, "1") + "3," + trend_data.head.name3;
				fs.WriteLine(ln);
				ln = res_db.GetText(MY_NAME, "2") + "," + trend_data.head.pen_num.ToString();
				fs.WriteLine(ln);
				ln = res_db.GetText(MY_NAME, "3") + "," + SPEED[(Int16)(trend_data.head.speed)];
				fs.WriteLine(ln);
				ln = res_db.GetText(MY_NAME, "4") + "," + trend_data.head.sample_num.ToString();
				fs.WriteLine(ln);
				ln = "";
				fs.WriteLine(ln);

				// Pen table heading: an empty first cell, then 12 labels (keys 5 to 16). Each pen
				// row below fills the same 12 positions: pen no, color, type, channel no, name, on
				// name, off name, scale_0, scale_100, scale, point and unit. Fields that do not
				// apply to the channel type are left blank.
				ln = "," + res_db.GetText(MY_NAME, "5") + "," +
					res_db.GetText(MY_NAME, "6") + "," +
					res_db.GetText(MY_NAME, "7") + "," +
					res_db.GetText(MY_NAME, "8") + "," +
					res_db.GetText(MY_NAME, "9") + "," +
					res_db.GetText(MY_NAME, "10") + "," +
					res_db.GetText(MY_NAME, "11") + "," +
					res_db.GetText(MY_NAME, "12") + "," +
					res_db.GetText(MY_NAME, "13") + "," +
					res_db.GetText(MY_NAME, "14") + "," +
					res_db.GetText(MY_NAME, "15") + "," +
					res_db.GetText(MY_NAME, "16");
				fs.WriteLine(ln);

				// A CH_TYPE_NONE pen hits continue, which moves on to the next pen, so no row is
				// written for it.
				for (ix = 0; ix < trend_data.head.pen_num; ix++) {
					// The converted color is written as 0x followed by six uppercase hex digits.
					color32 = trend_data.CnvRgb32(trend_data.pen_inf[ix].pen_color);
					switch (trend_data.pen_inf[ix].type) {
						case TR30Viewer.CH_TYPE.CH_TYPE_NONE:
							continue;
						case TR30Viewer.CH_TYPE.CH_TYPE_AI:
							string str_scale_0;
							string str_scale_100;
							// Integer and unsigned AI pens have one multiplier, written in the
							// scale column. Other AI pens have a 0% and a 100% value instead. When
							// fnc_exp is 1, these are written in "e3" form; for example, 0.1
							// becomes "1.000e-001".
							if (trend_data.pen_inf[ix].data_type == CH_DATA_TYPE.CH_DATA_TYPE_AI_INT ||
								trend_data.pen_inf[ix].data_type == CH_DATA_TYPE.CH_DATA_TYPE_AI_UINT) {
								if (trend_data.pen_inf[ix].fnc_exp == 1) {
									str_scale_0 = trend_data.pen_inf[ix].scale.ToString("e3");
								} else {
									str_scale_0 = trend_data.pen_inf[ix].scale.ToString();
								}
								ln = "," +
									trend_data.pen_inf[ix].pen_no.ToString() + "," +
									"0x" + color32.ToString("X6") + "," +
									CH_TYPE[(Int16)(trend_data.pen_inf[ix].type)] + "," +
									trend_data.pen_inf[ix].ch_no + "," +
									CsvEvent.CsvField(trend_data.pen_inf[ix].ch_name) + "," +
									/* on_name none */ "," +
									/* off_name none */ "," +
									/* scale_0 none */ "," +
									/* scale_100 none */ "," +
									str_scale_0 + "," +
									trend_data.pen_inf[ix].point.ToString() + "," +
									trend_data.pen_inf[ix].unit;
							} else {
								if (trend_data.pen_inf[ix].fnc_exp == 1) {
									str_scale_0 = trend_data.pen_inf[ix].scale_0.ToString("e3");
									str_scale_100 = trend_data.pen_inf[ix].scale_100.ToString("e3");
								} else {
									str_scale_0 = trend_data.pen_inf[ix].scale_0.ToString();
									str_scale_100 = trend_data.pen_inf[ix].scale_100.ToString();
								}
								ln = "," +
									trend_data.pen_inf[ix].pen_no.ToString() + "," +
									"0x" + color32.ToString("X6") + "," +
									CH_TYPE[(Int16)(trend_data.pen_inf[ix].type)] + "," +
									trend_data.pen_inf[ix].ch_no + "," +
									CsvEvent.CsvField(trend_data.pen_inf[ix].ch_name) + "," +
									/* on_name none */ "," +
									/* off_name none */ "," +
									str_scale_0 + "," +
									str_scale_100 + "," +
									/* scale none */ "," +
									trend_data.pen_inf[ix].point.ToString() + "," +
									trend_data.pen_inf[ix].unit;
							}
							break;
						// DI and DO pens fill only the on and off name columns. The line ends in a
						// comma so that the row still has 12 fields.
						case TR30Viewer.CH_TYPE.CH_TYPE_DI:
						case TR30Viewer.CH_TYPE.CH_TYPE_DO:
							ln = "," +
								trend_data.pen_inf[ix].pen_no.ToString() + "," +
								"0x" + color32.ToString("X6") + "," +
								CH_TYPE[(Int16)(trend_data.pen_inf[ix].type)] + "," +
								trend_data.pen_inf[ix].ch_no + "," +
								CsvEvent.CsvField(trend_data.pen_inf[ix].ch_name) + "," +
								trend_data.pen_inf[ix].on_name + "," +
								trend_data.pen_inf[ix].off_name + "," +
								/* scale_0 none */ "," +
								/* scale_100 none */ "," +
								/* scale none */ "," +
								/* point none */ "," +
								/* unit none */ ",";
							break;
						// Pulse pens use the same layout as integer AI pens: a single multiplier
						// in the scale column.
						case TR30Viewer.CH_TYPE.CH_TYPE_PI:
							if (trend_data.pen_inf[ix].fnc_exp == 1) {
								str_scale_0 = trend_data.pen_inf[ix].scale.ToString("e3");
							} else {
								str_scale_0 = trend_data.pen_inf[ix].scale.ToString();
							}
							ln = "," +
								trend_data.pen_inf[ix].pen_no.ToString() + "," +
								"0x" + color32.ToString("X6") + "," +
								CH_TYPE[(Int16)(trend_data.pen_inf[ix].type)] + "," +
								trend_data.pen_inf[ix].ch_no + "," +
								CsvEvent.CsvField(trend_data.pen_inf[ix].ch_name) + "," +
								/* on_name none */ "," +
								/* off_name none */ "," +
								/* scale_0 none */ "," +
								/* scale_100 none */ "," +
								str_scale_0 + "," +
								trend_data.pen_inf[ix].point.ToString() + "," +
								trend_data.pen_inf[ix].unit;
							break;
						// OI pens write no scale at all, only point and unit.
						case TR30Viewer.CH_TYPE.CH_TYPE_OI:
							ln = "," +
								trend_data.pen_inf[ix].pen_no.ToString() + "," +
								"0x" + color32.ToString("X6") + "," +
								CH_TYPE[(Int16)(trend_data.pen_inf[ix].type)] + "," +
								trend_data.pen_inf[ix].ch_no + "," +
								CsvEvent.CsvField(trend_data.pen_inf[ix].ch_name) + "," +
								/* on_name none */ "," +
								/* off_name none */ "," +
								/* scale_0 none */ "," +
								/* scale_100 none */ "," +
								/* scale none */ "," +
								trend_data.pen_inf[ix].point.ToString() + "," +
								trend_data.pen_inf[ix].unit;
							break;
					}
					fs.WriteLine(ln);
				}

				ln = "";
				fs.WriteLine(ln);

				// The three labels line up with the date, time and millisecond fields of each
				// sample row, and the channel names follow them. The leading comma leaves room for
				// the DT marker column.
				ln = "," + res_db.GetText(MY_NAME, "17") + "," +
					res_db.GetText(MY_NAME, "18") + "," +
					res_db.GetText(MY_NAME, "19") + ",";
				for (ix = 0; ix < trend_data.head.pen_num; ix++) {
					// Unused pens get no column, as in the sample rows below.
					if (trend_data.pen_inf[ix].type == TR30Viewer.CH_TYPE.CH_TYPE_NONE) continue;
					ln += CsvEvent.CsvField(trend_data.pen_inf[ix].ch_name);
					if ((ix + 1) < trend_data.head.pen_num) {
						ln += ",";
					}
				}
				fs.WriteLine(ln);
				// Four empty fields (marker, date, time, milliseconds) place each comment under
				// its channel name.
				ln = ",,,,";
				for (ix = 0; ix < trend_data.head.pen_num; ix++) {
					// Unused pens get no column, as in the sample rows below.
					if (trend_data.pen_inf[ix].type == TR30Viewer.CH_TYPE.CH_TYPE_NONE) continue;
					ln += CsvEvent.CsvField(trend_data.pen_inf[ix].ch_comment);
					if ((ix + 1) < trend_data.head.pen_num) {
						ln += ",";
					}
				}
				fs.WriteLine(ln);

				for (ix = 0; ix < trend_data.head.sample_num; ix++) {
					// A nonzero dst marks the row with "DT" in the first column; otherwise that
					// column is empty.
					if (trend_data.trd[ix].dst == 0) {
						ln = ",";
					} else {
						ln = "DT,";
					}
					// The timestamp is split into three fields, and each format string carries its
					// own trailing comma. In .NET custom formats, "/" and ":" are the current
					// culture's date and time separators.
					ln += trend_data.trd[ix].time.ToString("yyyy/MM/dd,") +
						trend_data.trd[ix].time.ToString("HH:mm:ss,") +
						trend_data.trd[ix].time.ToString("fff,");
					// Samples are written as actual values. A NONE pen's continue skips both its
					// value and the separator after it.
					for (j = 0; j < trend_data.head.pen_num; j++) {
						switch (trend_data.pen_inf[j].type) {
							case TR30Viewer.CH_TYPE.CH_TYPE_NONE:
								continue;
							case TR30Viewer.CH_TYPE.CH_TYPE_AI:
								ln += GetAiString(j, ix, DATA_TYPE.DATA_TYPE_ACTUAL);
								break;
							case TR30Viewer.CH_TYPE.CH_TYPE_DI:
							case TR30Viewer.CH_TYPE.CH_TYPE_DO:
								ln += GetDiDoString(j, ix);
								break;
							case TR30Viewer.CH_TYPE.CH_TYPE_PI:
								ln += GetPiString(j, ix);
								break;
							case TR30Viewer.CH_TYPE.CH_TYPE_OI:
								ln += GetOiString(j, ix);
								break;
						}
						if ((j + 1) < trend_data.head.pen_num) {
							ln += ",";
						}
					}
					fs.WriteLine(ln);
				}
				fs.Close();
			} catch {
				MessageBox.Show(res_db.GetCommonMessage("msg5"),
								res_db.GetCommonMessage("msg3"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Hand);
				return false;
			} finally {
				// Closes the file after an error too; a second close does nothing.
				if (fs != null) {
					fs.Close();
				}
			}
			return true;
		}

		/// <summary>
		/// Clamps to ±1e10. This keeps the UInt64 casts and the digit-counting loops in the
		/// formatters within bounds.
		/// </summary>
		private static double real_limit(double f)
		{
			if (f > 1.0e10) {
				return 1.0e10;
			}
			if (f < -1.0e10) {
				return -1.0e10;
			}
			return f;
		}

		/// <summary>
		/// Formats by hand. The sign is split off, a rounding offset is added, the integer part is
		/// taken by a truncating cast, and the fraction by scaling the remainder. For example, with
		/// point 2, -2.346 becomes 2.3515, so i1=2 and i2=35, giving "-2.35". Any point value
		/// outside 0 to 3 is treated like 3.
		/// </summary>
		private static string local_ftoa(double data, Int16 point)
		{
			string sign = "";

			if (data < 0) {
				sign = "-";
				data = -(data);
			}
			string ss1, ss2;
			UInt64 i1, i2;
			switch (point) {
				default:
					data = data + 0.0005;
					// Caps the magnitude at 1e10 before the cast to UInt64.
					if (data > 10.0e9) {
						data = 10.0e9;
					}
					i1 = (UInt64)data;
					ss1 = i1.ToString("D");
					i2 = (UInt64)((data - i1) * 1000.0);
					ss2 = i2.ToString("000");
					break;
				case 0:
					// Each offset is half a unit of the last kept digit. Points 0 to 2 add another
					// 0.0005 on top.
					data = data + 0.5005;
					if (data > 10.0e9) {
						data = 10.0e9;
					}
					i1 = (UInt64)data;
					ss1 = i1.ToString("D");
					ss2 = "";
					break;
				case 1:
					data = data + 0.0505;
					if (data > 10.0e9) {
						data = 10.0e9;
					}
					i1 = (UInt64)data;
					i2 = (UInt64)((data - i1) * 10.0);
					ss1 = i1.ToString("D");
					ss2 = i2.ToString("D1");
					break;
				case 2:
					data = data + 0.0055;
					if (data > 10.0e9) {
						data = 10.0e9;
					}
					i1 = (UInt64)data;
					i2 = (UInt64)((data - i1) * 100.0);
					ss1 = i1.ToString("D");
					ss2 = i2.ToString("00");
					break;
				case 3:
					data = data + 0.0005;
					if (data > 10.0e9) {
						data = 10.0e9;
					}
					i1 = (UInt64)data;
					i2 = (UInt64)((data - i1) * 1000.0);
					ss1 = i1.ToString("D");
					ss2 = i2.ToString("000");
					break;
			}
			// With point 0 no decimal point is written.
			if (ss2.Length > 0) {
				return sign + ss1 + "." + ss2;
			}
			return sign + ss1;
		}

		/// <summary>
		/// Formats as mantissa, point decimals and a signed three-digit exponent. First it finds
		/// the decimal exponent and adds 5×10^(exp−8), half a unit in the eighth significant digit,
		/// to absorb binary error. It then renormalizes, adds half a unit of the last kept mantissa
		/// digit, and renormalizes again in case rounding carried up to 10. For example, 9.996 with
		/// point 2 becomes 10.001, then 1.0001 with exp 1, giving "1.00e+001".
		/// </summary>
		private static string ftocaret(double data, Int16 point)
		{
			string[] fmt =
			{ "", "0", "00", "000" };
			string sign = "";
			string rtn;
			UInt64 i, j;
			double data2, i2;
			int idx2;
			int exp = 0;

			if (data < 0) {
				sign = "-";
				data = -(data);
			}
			// Magnitudes below 5e-11 skip the scaling and are written with a zero mantissa.
			if (data >= 0.00000000005) {
				/* 指数部を求める */
				data2 = data;
				exp = 0;
				if (data2 >= 1.0) {
					while (data2 >= 10.0) {
						data2 /= 10.0;
						exp++;
					}
				} else {
					while (data2 < 1.0) {
						data2 *= 10.0;
						exp--;
					}
				}
				/* 求めた指数部の1つ下の桁が0になる数 */
				i2 = 5;
				exp -= 8;
				// Every caller passes a value clamped to ±1e10, and tiny values skip this block,
				// so exp−8 lies between −19 and 2. The 19 passes are therefore enough to bring exp
				// to 0.
				for (idx2 = 0; idx2 <= 18; idx2++) {
					if (exp == 0) {
						break;
					}
					if (exp > 0) {
						i2 *= 10;
						exp--;
					} else if (exp < 0) {
						i2 /= 10;
						exp++;
					}
				}
				/* 小数点以下の桁数に応じた0.5を足す */
				data += i2;
				/* 指数部を求める */
				exp = 0;
				if (data >= 1.0) {
					while (data >= 10.0) {
						data /= 10.0;
						exp++;
					}
				} else {
					while (data < 1.0) {
						data *= 10.0;
						exp--;
					}
				}
				// This rounding can push the mantissa to 10 or more. The next normalization then
				// moves it back to 1.x and raises exp.
				switch (point) {
					case 0:
						data += 0.5;
						break;
					case 1:
						data += 0.05;
						break;
					case 2:
						data += 0.005;
						break;
					case 3:
						data += 0.0005;
						break;
				}
				if (data >= 1.0) {
					while (data >= 10.0) {
						data /= 10.0;
						exp++;
					}
				} else {
					while (data < 1.0) {
						data *= 10.0;
						exp--;
					}
				}
				i = (UInt64)data;
			} else {
				data = 0;
				i = (UInt64)data;
			}
			// j keeps point fraction digits by truncation, because rounding has already been
			// added.
			switch (point) {
				default:
					j = (UInt64)((data - i) * 10000000.0);
					break;
				case 0:
					j = 0;
					break;
				case 1:
					j = (UInt64)((data - i) * 10.0);
					break;
				case 2:
					j = (UInt64)((data - i) * 100.0);
					break;
				case 3:
					j = (UInt64)((data - i) * 1000.0);
					break;
			}
			// For example, 1234.5 with point 2 gives the mantissa 1.2395 after rounding, so i=1
			// and j=23, and the result is "1.23e+003".
			rtn = sign + i.ToString("D");
			if (point > 0) {
				rtn += ".";
				rtn += j.ToString(fmt[point]);
			}
			rtn += "e";
			rtn += exp.ToString("+000;-000;");
			return rtn;
		}

		/// <summary>
		/// Handles three raw layouts: signed integer times scale, unsigned integer times scale, and
		/// otherwise hundredths of a percent of the scale_0 to scale_100 range. Default output is
		/// always two decimals; actual output uses the pen's point and fnc_exp.
		/// </summary>
		public string GetAiString(int pen_index, int data_index, DATA_TYPE type)
		{
			string ret_str;
			double real_data;
			if (trend_data.pen_inf[pen_index].data_type == CH_DATA_TYPE.CH_DATA_TYPE_AI_INT) {
				if (type == DATA_TYPE.DATA_TYPE_DEFAULT) {
					// This is the scaled value's share of the display span. For example, datai 500
					// with scale 0.1 gives 50; with a display span of 0 to 200 that is 25, written
					// "25.00".
					real_data = (real_limit((double)(trend_data.trd[data_index].data[pen_index].datai * trend_data.pen_inf[pen_index].scale - trend_data.pen_inf[pen_index].disp_scale_0) / (double)(trend_data.pen_inf[pen_index].disp_scale_100 - trend_data.pen_inf[pen_index].disp_scale_0) * 100.0));
					if (trend_data.pen_inf[pen_index].fnc_exp == 1) {
						ret_str = ftocaret(real_data, 2);
					} else {
						ret_str = local_ftoa(real_data, 2);
					}
				} else {
					real_data = real_limit(trend_data.trd[data_index].data[pen_index].datai * trend_data.pen_inf[pen_index].scale);
					if (trend_data.pen_inf[pen_index].fnc_exp == 1) {
						ret_str = ftocaret(real_data, trend_data.pen_inf[pen_index].point);
					} else {
						ret_str = local_ftoa(real_data, trend_data.pen_inf[pen_index].point);
					}
				}
			} else if (trend_data.pen_inf[pen_index].data_type == CH_DATA_TYPE.CH_DATA_TYPE_AI_UINT) {
				if (type == DATA_TYPE.DATA_TYPE_DEFAULT) {
					// The raw value is read as unsigned, so a raw -1 counts as 4294967295.
					real_data = (real_limit((double)(((uint)(trend_data.trd[data_index].data[pen_index].datai) * trend_data.pen_inf[pen_index].scale - trend_data.pen_inf[pen_index].disp_scale_0) / (double)(trend_data.pen_inf[pen_index].disp_scale_100 - trend_data.pen_inf[pen_index].disp_scale_0) * 100.0)));
					if (trend_data.pen_inf[pen_index].fnc_exp == 1) {
						ret_str = ftocaret(real_data, 2);
					} else {
						ret_str = local_ftoa(real_data, 2);
					}
				} else {
					real_data = (real_limit((double)((uint)(trend_data.trd[data_index].data[pen_index].datai) * trend_data.pen_inf[pen_index].scale)));
					if (trend_data.pen_inf[pen_index].fnc_exp == 1) {
						ret_str = ftocaret(real_data, trend_data.pen_inf[pen_index].point);
					} else {
						ret_str = local_ftoa(real_data, trend_data.pen_inf[pen_index].point);
					}
				}
			} else {
				// For example, raw 2500 becomes 25.0 percent. The default output prints this
				// directly, in fixed point, whatever fnc_exp is.
				real_data = real_limit(trend_data.trd[data_index].data[pen_index].datai / 100.0);
				if (type == DATA_TYPE.DATA_TYPE_DEFAULT) {
					ret_str = local_ftoa(real_data, 2);
				} else {
					// Maps the percentage onto the range linearly. For example, 25% of 0 to 200
					// gives 50.
					real_data = real_limit((((trend_data.pen_inf[pen_index].scale_100 - trend_data.pen_inf[pen_index].scale_0) * real_data / 100.0) + trend_data.pen_inf[pen_index].scale_0));
					if (trend_data.pen_inf[pen_index].fnc_exp == 1) {
						ret_str = ftocaret(real_data, trend_data.pen_inf[pen_index].point);
					} else {
						ret_str = local_ftoa(real_data, trend_data.pen_inf[pen_index].point);
					}
				}
			}
			return ret_str;
		}
		/// <summary>
		/// Any nonzero raw value yields on_name, and zero yields off_name.
		/// </summary>
		public string GetDiDoString(int pen_index, int data_index)
		{
			string ret_str;
			if (trend_data.trd[data_index].data[pen_index].datai != 0) {
				ret_str = trend_data.pen_inf[pen_index].on_name;
			} else {
				ret_str = trend_data.pen_inf[pen_index].off_name;
			}
			return ret_str;
		}
		/// <summary>
		/// Signed integer, float (dataf) or unsigned integer data, chosen by data_type, is
		/// multiplied by scale before clamping.
		/// </summary>
		public string GetPiString(int pen_index, int data_index)
		{
			string ret_str;
			double real_data;
			if (trend_data.pen_inf[pen_index].data_type == CH_DATA_TYPE.CH_DATA_TYPE_PI_INT) {
				real_data = real_limit(trend_data.trd[data_index].data[pen_index].datai * trend_data.pen_inf[pen_index].scale);
			} else if (trend_data.pen_inf[pen_index].data_type == CH_DATA_TYPE.CH_DATA_TYPE_PI_FLOAT) {
				real_data = real_limit(trend_data.trd[data_index].data[pen_index].dataf * trend_data.pen_inf[pen_index].scale);
			} else {
				real_data = real_limit((uint)trend_data.trd[data_index].data[pen_index].datai * trend_data.pen_inf[pen_index].scale);
			}
			if (trend_data.pen_inf[pen_index].fnc_exp == 1) {
				ret_str = ftocaret(real_data, trend_data.pen_inf[pen_index].point);
			} else {
				ret_str = local_ftoa(real_data, trend_data.pen_inf[pen_index].point);
			}
			return ret_str;
		}
		/// <summary>
		/// The float sample is used as it is, with no scaling; only clamping and formatting apply.
		/// </summary>
		public string GetOiString(int pen_index, int data_index)
		{
			string ret_str;
			double real_data = real_limit(trend_data.trd[data_index].data[pen_index].dataf);
			if (trend_data.pen_inf[pen_index].fnc_exp == 1) {
				ret_str = ftocaret(real_data, trend_data.pen_inf[pen_index].point);
			} else {
				ret_str = local_ftoa(real_data, trend_data.pen_inf[pen_index].point);
			}
			return ret_str;
		}
	}
}
