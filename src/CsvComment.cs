/*
 * Writes the comment list of the loaded trend file to a CSV file and returns true on success or
 * false on failure. make_csv reads from the TrendFileData and ResourceDB instances held in the
 * class fields. It writes three name rows, a count row, a blank row and a header row, then one row
 * for each comment whose text is not empty. Labels come from ResourceDB, so the header follows the
 * current language, and that same language choice also selects the file encoding. Any exception
 * shows an error dialog and returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TR30Viewer
{
    public class CsvComment
    {
        const string MY_NAME = "CsvComment";

        public bool make_csv(string file_path)
        {
            System.IO.StreamWriter csv_cmt = null;
            try
            {

                // Japanese output is written as Shift-JIS, and every other language uses the
                // StreamWriter default encoding. Either way an existing file is overwritten,
                // because the append flag is false or omitted.
                if (res_db.GetCurrentLang() == "Japanese")
                {
                    csv_cmt = new System.IO.StreamWriter(file_path, false, System.Text.Encoding.GetEncoding("shift_jis"));
                }
                else
                {
                    csv_cmt = new System.IO.StreamWriter(file_path);
                }


                string data;

                int comAllCount = trend_data.comment_lst.Count; //総コメント数
                int comCount = 0;                               //コメント数(削除分除く)

                int i = 0;
                // Counts only comments with non-empty text. The row loop below uses the same test,
                // so the count row matches the rows written: five comments with two of them empty
                // give a count of 3.
                for (i = 0; i < comAllCount; i++)
                {
                    if (trend_data.comment_lst[i].comment != "")
                    {
                        comCount++;
                    }
                }

                // Each name row joins the label from resource 1 with the digit 1, 2 or 3, then
                // puts the matching header name in the second cell.
                data = res_db.GetText(MY_NAME, "1") + "1" + "," + trend_data.head.name1;
                csv_cmt.WriteLine(data);
                data = res_db.GetText(MY_NAME, "1") + "2" + "," + trend_data.head.name2;
                csv_cmt.WriteLine(data);
                data = res_db.GetText(MY_NAME, "1") + "3" + "," + trend_data.head.name3;
                csv_cmt.WriteLine(data);

                data = res_db.GetText(MY_NAME, "8") + "," + comCount.ToString();
                csv_cmt.WriteLine(data);

                data = "";
                csv_cmt.WriteLine(data);

                // The leading comma leaves the first header cell empty, above the column that
                // holds "DT" or nothing.
                data = ",";
                data = data + res_db.GetText(MY_NAME, "4") + ",";
                data = data + res_db.GetText(MY_NAME, "5") + ",";
                data = data + res_db.GetText(MY_NAME, "9") + ",";
                data = data + res_db.GetText(MY_NAME, "6") + ",";
                data += res_db.GetText(MY_NAME, "7");
                csv_cmt.WriteLine(data);

                List<string> wkList = new List<string>();

                for (i = 0; i < comAllCount; i++)
                {
                    if (trend_data.comment_lst[i].comment != "")
                    {
                        // Only DATA_TYPE_ACTUAL marks the row with "DT". The default type and any
                        // unknown value leave the cell empty, so every row still has six cells,
                        // matching the header.
                        switch (trend_data.comment_lst[i].dst)
                        {
                            case (byte)DATA_TYPE.DATA_TYPE_DEFAULT:
                                wkList.Add("");
                                break;
                            case (byte)DATA_TYPE.DATA_TYPE_ACTUAL:
                                wkList.Add("DT");
                                break;
                            default:
                                wkList.Add("");
                                break;

                        }

                        // The timestamp is split over three cells. "fff" always gives three
                        // digits, so 7 ms is written as "007".
                        wkList.Add(trend_data.comment_lst[i].time.ToString("yyyy/MM/dd"));
                        wkList.Add(trend_data.comment_lst[i].time.ToString("HH:mm:ss"));
                        wkList.Add(trend_data.comment_lst[i].time.ToString("fff"));
                        // A comment holding a comma, quote or line break is quoted, so it stays
                        // one cell.
                        wkList.Add(CsvEvent.CsvField(trend_data.comment_lst[i].comment));
                        // X6 pads to at least six hex digits, so a converted value of 0xFF is
                        // written as "0x0000FF".
                        uint rgb32 = trend_data.CnvRgb32(trend_data.comment_lst[i].comment_color);
                        String color = "0x" + rgb32.ToString("X6");
                        wkList.Add(color);

                        string[] array = wkList.ToArray();
                        String stdData = String.Join(",", array);
                        csv_cmt.WriteLine(stdData);
                        // The list is cleared so that the next comment starts a fresh row.
                        wkList.Clear();

                    }
                }

                csv_cmt.Close();
            }
            catch
            {
                // The dialog shows no detail from the exception, and the finally block still
                // closes the writer.
                MessageBox.Show(res_db.GetCommonMessage("msg5"), res_db.GetCommonMessage("msg3"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (csv_cmt != null)
                {
                    csv_cmt.Close();
                }
            }
            return true;
        }

        //データ形式
        public enum DATA_TYPE
        {
            DATA_TYPE_DEFAULT = 0,                //!< 指示値固定
            DATA_TYPE_ACTUAL = 1				 //!< 計測時刻
        };


        /// <summary>
        /// Both fields are fetched when the object is built, so make_csv reads whatever data those
        /// instances hold at the moment it runs.
        /// </summary>
        private TrendFileData trend_data = TrendFileData.GetInstance;
        private ResourceDB res_db = ResourceDB.GetInstance;
        private string[] point_fmt = new string[4] { "0", "0.0", "0.00", "0.000"};
    }//end class
}//end namespace
