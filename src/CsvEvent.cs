/*
 * Writes the currently loaded events to a CSV file. make_csv reads the header names and the event
 * list from the shared TrendFileData instance, and the column titles from ResourceDB. It then
 * writes three name rows, a count row, a blank row, a title row and one row per event. Free-text
 * fields go through CsvField so that commas, quotes or line breaks inside them stay in one cell.
 * Any exception during writing shows an error box and makes make_csv return false.
 */
using System.Windows.Forms;

namespace TR30Viewer {
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    public class CsvEvent{
        private const string MY_NAME = "CsvEvent";
        private TrendFileData trend_data = TrendFileData.GetInstance;
        private string[] point_fmt ={"0", "0.0", "0.00", "0.000"};
        ResourceDB res_db = ResourceDB.GetInstance;
        //*****************************************************
        //* イベント ＣＳＶファイル作成
        //*****************************************************
        public bool make_csv(string file_path) {
            // Declared before the try so the finally block can close it even when opening or
            // writing throws.
            StreamWriter writer = null;
            try {
                // Japanese UI text is written as Shift_JIS; other languages get the StreamWriter
                // default, which is UTF-8 without a byte order mark. An existing file at the path
                // is overwritten.
                if (res_db.GetCurrentLang() == "Japanese") {
                    writer = new StreamWriter(file_path, false, Encoding.GetEncoding("SHIFT_JIS"));
                }
                else {
                    writer = new StreamWriter(file_path);
                }

                string out_string;
                int event_cnt = trend_data.event_lst.Count;

                // The three name rows share one label and differ only in the digit after it: 1, 2
                // or 3.
                out_string= res_db.GetText(MY_NAME,"1")+ "1," + trend_data.head.name1; 
                writer.WriteLine(out_string);
                out_string= res_db.GetText(MY_NAME,"1")+ "2," + trend_data.head.name2; 
                writer.WriteLine(out_string);
                out_string= res_db.GetText(MY_NAME,"1")+ "3," + trend_data.head.name3; 
                writer.WriteLine(out_string);
                out_string= res_db.GetText(MY_NAME,"9")+"," + event_cnt.ToString();
                writer.WriteLine(out_string);
                out_string = "";
                writer.WriteLine(out_string);
                // The leading comma leaves an untitled first cell over the DT column, so one empty
                // cell plus eight titles matches the nine cells of each event row.
                out_string=",";
                out_string += res_db.GetText(MY_NAME, "4") + ",";
                out_string += res_db.GetText(MY_NAME, "5") + ",";
                out_string += res_db.GetText(MY_NAME, "10") + ",";
                out_string += res_db.GetText(MY_NAME, "2") + ",";
                out_string += res_db.GetText(MY_NAME, "3") + ",";
                out_string += res_db.GetText(MY_NAME, "6") + ",";
                out_string += res_db.GetText(MY_NAME, "7") + ",";
                out_string += res_db.GetText(MY_NAME, "8");
                writer.WriteLine(out_string);
                List<string> fields = new List<string>();
                for (int i = 0; i < event_cnt; i++) {
                    // dst 1 writes DT; 0 or any other value leaves the cell empty.
                    switch (trend_data.event_lst[i].dst) {
                        case 0:
                            fields.Add("");
                            break;
                        case 1:
                            fields.Add("DT");
                            break;
                        default:
                            fields.Add("");
                            break;
                    }
                    // In these formats '/' and ':' become the current culture's separators; fff
                    // gives milliseconds as three digits, so 7 ms is written as 007.
                    fields.Add(trend_data.event_lst[i].time.ToString("yyyy/MM/dd"));
                    fields.Add(trend_data.event_lst[i].time.ToString("HH:mm:ss"));
                    fields.Add(trend_data.event_lst[i].time.ToString("fff"));
                    switch (trend_data.event_lst[i].type) {
                        case EVE_CH_TYPE.EVE_CH_TYPE_AI:
                            out_string = "AI" + trend_data.event_lst[i].ch_no.ToString();
                            break;
                        case EVE_CH_TYPE.EVE_CH_TYPE_DI:
                            out_string = "DI" + trend_data.event_lst[i].ch_no.ToString();
                            break;
                        case EVE_CH_TYPE.EVE_CH_TYPE_PI:
                            out_string = "PI" + trend_data.event_lst[i].ch_no.ToString();
                            break;
                        case EVE_CH_TYPE.EVE_CH_TYPE_DO:
                            out_string = "DO" + trend_data.event_lst[i].ch_no.ToString();
                            break;
                        default:
                            out_string = "";
                            break;
                    }
                    fields.Add(CsvField(trend_data.event_lst[i].ch_name));
                    fields.Add(CsvField(trend_data.event_lst[i].ch_comment));
                    fields.Add(CsvField(trend_data.event_lst[i].message));
                    fields.Add(trend_data.event_lst[i].event_no.ToString());
                    uint t = trend_data.CnvRgb32(trend_data.event_lst[i].eve_color);
                    // X6 pads to at least six uppercase hex digits, so a value of 255 is written
                    // as 0x0000FF.
                    string t2 = "0x" + t.ToString("X6");
                    fields.Add(t2);
                    // List<string>をstring[]に変換
                    string[] f = fields.ToArray();
                    
                    // 区切り文字','を入れて文字列に変換
                    string line = string.Join(",", f);
                    writer.WriteLine(line);
                    // List<string>のLineを全て削除
                    fields.Clear();
                }
                // Closing here flushes the data before true is returned; the second Close in the
                // finally block has no further effect.
                writer.Close();
                return true;
            }
            catch {
                // Reached by any exception in the try, such as an unwritable path or a null text
                // passed to CsvField; the caller only sees false.
                MessageBox.Show(res_db.GetCommonMessage("msg5"),
                    res_db.GetCommonMessage("msg3"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally {
                if (writer != null) {
                    writer.Close();
                }
            }
        }
         
        /// <summary>
        /// A text holding a comma, quote or line break is put in quotes, its quotes doubled, so it
        /// stays one cell: a,"b" becomes "a,""b""".
        /// </summary>
        public static string CsvField(string text) {
            // Text containing none of these four characters, including an empty string, is
            // returned as is; a null text throws here.
            if (text.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0) {
                return text;
            }
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        public enum DATA_TYPE :int {
            DATA_TYPE_DEFAULT   = 0,                    // データのタイプ　規定値
            DATA_TYPE_ACTUAL    = 1,                    // データのタイプ　実測値
        };
    }
}
