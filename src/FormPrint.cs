/*
 * Collects the print options for the trend data and checks them before closing with OK. The
 * constructor fills the page range, the newest and oldest times with their daylight-saving flags,
 * the span list and the event and comment marks from the shared TrendFileData and ResourceDB
 * instances. The caller reads the choices through the read-only properties after the dialog
 * returns. Time bounds are also held in standard time so that OK can compare entered times with
 * the data range whatever their DST flags. The two virtual dialog methods let a derived form use
 * another print object's page-setup and printer dialogs.
 */
using System;
using System.Windows.Forms;

namespace TR30Viewer
{
    /// <summary>
    /// Print options: what to print (all pages, the current page, a page range or a time range),
    /// the time span of a page, event and comment marks, and the header/footer lines.
    /// Page 1 holds the newest data; From is the newer bound of a time range, To the older.
    /// </summary>
    public partial class FormPrint : Form
    {
        private TrendFileData trend_data = TrendFileData.GetInstance;
        private ResourceDB res_db = ResourceDB.GetInstance;
        /// <summary>
        /// span_index and prots run parallel to the items of combo_span: item i stands for
        /// span_index[i] and holds prots[i] samples per page. GetSpanInf fills them in the
        /// constructor.
        /// </summary>
        private SPAN[] span_index = new SPAN[0];
        private int[] prots = new int[0];
        /// <summary>
        /// Data bounds in standard time, used only by the time-range check in button_ok_Click.
        /// </summary>
        private DateTime newest_st;
        private DateTime oldest_st;

        public FormPrint(int first_page, int last_page, DateTime newest, byte newest_dst,
            DateTime oldest, byte oldest_dst, bool event_comment, PRINT_PATTERN pattern)
        {
            InitializeComponent();
            res_db.SetFormText(this);
            if (pattern == PRINT_PATTERN.PRINT_PATTERN_PRINT)
            {
                button_ok.Text = res_db.GetText(this.Tag.ToString(), "25");
            }

            // the page count follows the chosen time span; OK checks the range against it
            numeric_from_page.Maximum = numeric_to_page.Maximum = Math.Max(trend_data.head.sample_num, (uint)last_page);
            numeric_from_page.Value = first_page;
            // The To page never starts below the From page: first_page 4 with last_page 2 gives 4
            // to 4.
            numeric_to_page.Value = Math.Max(last_page, first_page);

            dtp_from.Value = newest;
            checkBox_from_dt.Checked = (newest_dst != 0);
            dtp_to.Value = oldest;
            checkBox_to_dt.Checked = (oldest_dst != 0);
            // A nonzero flag means the time is in daylight time, and StandardTime takes TsDst off
            // it.
            newest_st = StandardTime(newest, newest_dst);
            oldest_st = StandardTime(oldest, oldest_dst);

            string[] spans = new string[0];
            trend_data.GetSpanInf(trend_data.head.speed, ref spans, ref prots, ref span_index);
            combo_span.Items.AddRange(spans);
            // IndexOf gives -1 when the configured span is not in the list, so the first span is
            // selected instead.
            combo_span.SelectedIndex = Math.Max(0, Array.IndexOf(span_index, trend_data.trend_conf.span));

            checkBox_event.Visible = checkBox_comment.Visible = event_comment;
            checkBox_event.Checked = trend_data.trend_conf.event_disp;
            checkBox_comment.Checked = trend_data.trend_conf.comment_disp;
            combo_title_size.SelectedIndex = 0;
        }

        public PRINT_TYPE PrintType
        {
            get
            {
                // The first checked radio wins. When none of these three is checked, the result is
                // ALL, which is the designer default.
                if (radio_current.Checked) return PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE;
                if (radio_page.Checked) return PRINT_TYPE.PRINT_TYPE_PAGE;
                if (radio_range.Checked) return PRINT_TYPE.PRINT_TYPE_RANGE;
                return PRINT_TYPE.PRINT_TYPE_ALL;
            }
        }

        public int FromPage
        {
            // Outside page mode the range is every page, from 1 to PageCount() under the chosen
            // span.
            get { return radio_page.Checked ? (int)numeric_from_page.Value : 1; }
        }

        public int ToPage
        {
            get { return radio_page.Checked ? (int)numeric_to_page.Value : PageCount(); }
        }

        public DateTime FromDate
        {
            get { return dtp_from.Value; }
        }

        public DateTime ToDate
        {
            get { return dtp_to.Value; }
        }

        public byte FromDst
        {
            get { return (byte)(checkBox_from_dt.Checked ? 1 : 0); }
        }

        public byte ToDst
        {
            get { return (byte)(checkBox_to_dt.Checked ? 1 : 0); }
        }

        // 標準時に戻した範囲（夏時間で入力された時刻は1時間戻す）
        public DateTime FromDateSt
        {
            get { return StandardTime(FromDate, FromDst); }
        }

        public DateTime ToDateSt
        {
            get { return StandardTime(ToDate, ToDst); }
        }

        // カレントページは画面の表示幅で印刷する
        public SPAN PrintSpan
        {
            get { return radio_current.Checked ? trend_data.trend_conf.span : span_index[combo_span.SelectedIndex]; }
        }

        public int PrintProt
        {
            // For the current page, the screen's samples per page are used together with its span,
            // so PageCount follows whichever span applies.
            get { return radio_current.Checked ? trend_data.trend_conf.prot_num : prots[combo_span.SelectedIndex]; }
        }

        public bool Event
        {
            get { return checkBox_event.Checked; }
        }

        public bool Comment
        {
            get { return checkBox_comment.Checked; }
        }

        public PrintAddInf PrintAddInf
        {
            get
            {
                PrintAddInf inf = new PrintAddInf();
                inf.fname = checkBox_fname.Checked;
                inf.page = checkBox_page_no.Checked;
                inf.range = checkBox_range.Checked;
                inf.date = checkBox_date.Checked;
                inf.title = checkBox_title.Checked;
                inf.title_str = textBox_title.Text;
                ADD_TITLE_SIZE[] sizes = { ADD_TITLE_SIZE.ADD_INF_TITLE_SIZE_NORMAL,
                    ADD_TITLE_SIZE.ADD_INF_TITLE_SIZE_BIGGER, ADD_TITLE_SIZE.ADD_INF_TITLE_SIZE_BIGGEST };
                // Combo indexes 0, 1 and 2 map to normal, bigger and biggest; no selection (-1)
                // falls back to normal.
                inf.title_size = sizes[Math.Max(0, combo_title_size.SelectedIndex)];
                inf.pos = radio_lower.Checked ? ADD_INF_POS.ADD_INF_POS_LOWER : ADD_INF_POS.ADD_INF_POS_UPPER;
                return inf;
            }
        }

        private DateTime StandardTime(DateTime time, byte dst)
        {
            // With the flag at 0 the time is returned unchanged; otherwise TsDst is subtracted.
            return (dst == 0) ? time : time - trend_data.TsDst;
        }

        // 選択した表示幅での全ページ数
        private int PageCount()
        {
            int num = (int)trend_data.head.sample_num;
            // This is ceiling division: 500 samples at 120 per page give 4 full pages plus 1 for
            // the remaining 20, so 5.
            return num / PrintProt + ((num % PrintProt > 0) ? 1 : 0);
        }

        // イベント・コメントの印刷はページ指定と時間スパンを使わない
        protected void HidePageAndSpan()
        {
            radio_page.Visible = numeric_from_page.Visible = numeric_to_page.Visible = label_page_to.Visible = false;
            label_span.Visible = combo_span.Visible = false;
        }

        /// <summary>
        /// Virtual so that a derived form can show the dialogs of its own print object, as
        /// FormPrintComment does with PrintComment.
        /// </summary>
        protected virtual DialogResult ShowPageSetupDialog()
        {
            return Print.GetInstance.ShowPageSetupDialog();
        }

        protected virtual DialogResult ShowPrintDialog()
        {
            return Print.GetInstance.ShowPrintDialog();
        }

        private void button_page_setup_Click(object sender, EventArgs e)
        {
            // The result is ignored and this form stays open.
            ShowPageSetupDialog();
        }

        private void button_printer_Click(object sender, EventArgs e)
        {
            ShowPrintDialog();
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            if (radio_page.Checked)
            {
                // The page count is appended to the message so the user sees the limit. With 5
                // pages, a To page of 7 is refused.
                int pages = PageCount();
                if (numeric_from_page.Value < 1 || numeric_to_page.Value > pages || numeric_from_page.Value > numeric_to_page.Value)
                {
                    MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg1") + pages.ToString(),
                        res_db.GetCommonMessage("msg4"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Both ends are compared in standard time. From 10:30 with the DST flag set (09:30
            // standard, if TsDst is one hour) and To 10:00 without it gives From older than To, so
            // the entry is refused.
            if (radio_range.Checked)
            {
                // Fromが新しい側、Toが古い側。どちらもデータの範囲内であること
                if (FromDateSt < ToDateSt || ToDateSt < oldest_st || FromDateSt > newest_st)
                {
                    MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg2"),
                        res_db.GetCommonMessage("msg4"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // This is reached only when every check passes. The early returns above leave the
            // dialog open for correction.
            this.DialogResult = DialogResult.OK;
        }
    }
}
