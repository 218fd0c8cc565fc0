/*
 * Shows the loaded trend file's events as a read-only grid that allows one selected row, and
 * prints, previews, exports to CSV or jumps to the trend view from that list. event_set_data fills
 * the grid from TrendFileData in reverse list order. It marks a daylight-saving flag with a "DT"
 * prefix on the date text and keeps milliseconds in a hidden msec column, and the sort,
 * range-print and trend-jump code later parse those strings back into times. Printing runs through
 * DoPrint or DoPrintPreview, then PrintSetOption (option dialog, fills print_inf), then
 * event_print_init, then the shared PrintEvent document, whose PrintPage event calls
 * printDocument1_PrintPage once per page. That handler keeps its row cursor, column layout and
 * page flags in instance fields between calls, so event_print_init must run before each print, and
 * the handler runs it again after the last page.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Collections;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;

namespace TR30Viewer
{
    /// <summary>
    /// イベントリスト画面。
    /// </summary>
    public class FormEvent : Form
    {
        private struct EventFormat
        {
            public string date;                 // 日付
            public string time;                 // 時刻
            public string ch;                   // チャネル番号
            public string name;                 // CH名
            public string message;              // イベント文言
            public string status;               // (未使用)

            public EventFormat(string Date, string Time, string Ch, string Name, string Message, string Status)
            {
                this.date = Date;
                this.time = Time;
                this.ch = Ch;
                this.name = Name;
                this.message = Message;
                this.status = Status;
            }
        }

        /// <summary>
        /// Print options filled by PrintSetOption once the dialog is accepted. Of these fields,
        /// event_print_init reads type to choose the first row, and printDocument1_PrintPage reads
        /// type, from_date, to_date, from_dst and to_dst to limit pages and filter rows.
        /// </summary>
        private struct PrintInf
        {
            public bool printing;               // プリンタ動作中？
            public bool form_resize;            // 画面リサイズした？
            public bool opt_event;              // イベント表示
            public bool opt_comment;            // CHコメント表示

            public PRINT_TYPE type;             // 印刷種別
            public SPAN span;                   // 時間軸
            public ushort prot_num;             // 表示数
            public int current_page;            // 繰り返し印刷回数
            public int start;                   // 1ページ目のサンプル番号 (start ～ sample_num)
            public int sample_num;              // 範囲印刷範囲終点のサンプル番号
            public int current_index;           // 印刷範囲を指定したときの印刷開始点となるサンプル番号

            public int form_w;                  // 本Form幅
            public int form_h;                  // 本Form高
            public int h_scr_graph_val;         // 水平スクロールバーの現在値(グラフ)
            public int v_scr_graph_val;         // 垂直スクロールバーの現在値(グラフ)

            public int select_row;              // イベントリストの選択中(リスト番号)
            public int trk_bar_val;             // トレンドリレーションの原点位置
            public int grid_digital_h_val;      // デジタルメータのH軸移動量
            public int grid_digital_v_val;      // デジタルメータのV軸移動量

            public int comp_start_index;        // 比較波形の開始点
            public int comp_offset_y;           // 比較波形の開始Y位置

            public DateTime from_date;          // 開始日時
            public DateTime to_date;            // 終了日時
            public byte from_dst;               // 開始日時のサマータイム状態
            public byte to_dst;                 // 終了日時のサマータイム状態

        }

        /// <summary>
        /// Written only in PrintSetOption; holds the options of the most recent accepted print
        /// dialog until the next one.
        /// </summary>
        private PrintInf print_inf;                                 // 印刷情報
        /// <summary>
        /// Assigned in FormEvent_Load, so FormInstance returns null until this form has loaded at
        /// least once.
        /// </summary>
        private static FormEvent _formInstance = null;

        /// <summary>
        /// Shared print helper: its print_document is the document this form prints through, its
        /// page_setup_dlg supplies paper size and orientation, and SetPrintAddInf and PrintAddInf
        /// carry and draw the footer.
        /// </summary>
        PrintEvent print_cs = PrintEvent.GetInstance;
        /// <summary>
        /// Resource lookup keyed by this form's Tag ("FormEvent"): text "1" is used as the font
        /// family name for the grid and the printout, texts "2" to "5" are channel-type prefixes,
        /// and message keys feed the dialogs.
        /// </summary>
        ResourceDB res_db = ResourceDB.GetInstance;

        //以下はイベント印刷に使用します。
        System.Drawing.StringFormat strFormat; //文字のフォーマット
                                               //列の左位置と幅を格納する配列
        System.Collections.ArrayList arrColumnLefts = new System.Collections.ArrayList();
        /// <summary>
        /// Left x position and printed width of each printed column, filled together on the first
        /// page of a print and read by the printed-column counter iCount on every page;
        /// event_print_init clears both lists.
        /// </summary>
        System.Collections.ArrayList arrColumnWidths = new System.Collections.ArrayList();
        /// <summary>
        /// Set for every row from orientation and paper kind inside printDocument1_PrintPage; the
        /// value here is only a start value.
        /// </summary>
        int iCellHeight = 0; //行の高さを格納する変数
        /// <summary>
        /// True until the first page break of a print; while true, each PrintPage call rebuilds the
        /// column arrays at the start of its page.
        /// </summary>
        bool bFirstPage = true; //印刷する行が1ページ目かを格納する変数
        /// <summary>
        /// Tells the next row to be drawn that it must first print the column header and restart y
        /// at the top margin; set by event_print_init and after each page break.
        /// </summary>
        bool bNewPage = true; //新しいページかどうかを格納する変数
        /// <summary>
        /// Sum of all grid column widths, hidden msec included, used as the denominator when
        /// columns are scaled to the page's margin width.
        /// </summary>
        int iTotalWidth = 0; //各列の幅の合計
        /// <summary>
        /// Height of the printed header band, measured on the first page and reused for the header
        /// on every later page.
        /// </summary>
        int iHeaderHeight = 0; //ヘッダーの高さを格納する変数
        /// <summary>
        /// Index of the next grid row to print; it persists across PrintPage calls so that each
        /// page resumes where the previous one stopped.
        /// </summary>
        int iRow = 0; //印刷中の行を格納する変数
        int iColCount = 0; //印刷中の列を格納する変数
        /// <summary>
        /// Page number passed to the footer; incremented once per PrintPage call and reset to 0 by
        /// event_print_init.
        /// </summary>
        int iPageCount = 0; //ページ数を格納する変数

        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn date;
        private System.Windows.Forms.DataGridViewTextBoxColumn time;
        private System.Windows.Forms.DataGridViewTextBoxColumn ch_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn ch_comment;
        private System.Windows.Forms.DataGridViewTextBoxColumn message;
        private System.Windows.Forms.DataGridViewTextBoxColumn no;
        private System.Windows.Forms.DataGridViewTextBoxColumn color;
        private System.Windows.Forms.DataGridViewTextBoxColumn msec;

        /// <summary>
        /// Builds the controls, then applies the localized texts through res_db; grid styling and
        /// the print hook are set later, in FormEvent_Load.
        /// </summary>
        public FormEvent()
        {
            InitializeComponent();
            res_db.SetFormText(this);
        }

        /// <summary>
        /// Static handle to the loaded event form; the setter is public, so other code may replace
        /// or clear it.
        /// </summary>
        public static FormEvent FormInstance
        {
            get { return _formInstance; }
            set { _formInstance = value; }
        }

        // 偶数行の背景色
        public Color GridBackColor1
        {
            // Printing reads this same style, so a color set here also fills the even-index rows
            // of the printout.
            get { return dataGridView1.RowsDefaultCellStyle.BackColor; }
            set { dataGridView1.RowsDefaultCellStyle.BackColor = value; }
        }

        // 奇数行の背景色
        public Color GridBackColor2
        {
            // Printing reads this same style for rows with an odd grid index.
            get { return dataGridView1.AlternatingRowsDefaultCellStyle.BackColor; }
            set { dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = value; }
        }

        /// <summary>
        /// Registers the instance, styles the grid for the event list and hooks
        /// printDocument1_PrintPage to the shared print document. The column indexes 0 to 6 used
        /// here follow the column order fixed in InitializeComponent.
        /// </summary>
        private void FormEvent_Load(object sender, System.EventArgs e)
        {
            // Set here rather than in the constructor, so FormInstance only refers to a form that
            // has loaded.
            _formInstance = this;

            // このデータグリッドビューのメンバに適用するのは大変なので、
            // 回避する方法として、DataGridView内の
            // DoubleBufferedプロパティをリフレクション的に設定しています
            typeof(DataGridView).GetProperty("DoubleBuffered",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic)
                    .SetValue(dataGridView1, true, null);

            // データ表示後にデータのカラム幅が自動で設定された
            // Scaleの動きを防止ため
            dataGridView1.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Top;
            dataGridView1.AutoSizeColumnsMode = 
                    DataGridViewAutoSizeColumnsMode.Fill;

            // The form has no minimize, maximize or close buttons of its own and opens maximized.
            ControlBox = false;
            this.WindowState = FormWindowState.Maximized;

            //Set the column header style.
            dataGridView1.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The family name comes from resource text "1" at size 10; the printout uses the same
            // family at size 8.
            dataGridView1.Font = new System.Drawing.Font(res_db.GetText(Tag.ToString(), "1"), 10, FontStyle.Regular);

            // dataGridView1の各列のセル幅と見出し部分を表示するように設定しています
            dataGridView1.Columns["date"].Width = 116;
            dataGridView1.Columns["time"].Width = 80;
            dataGridView1.Columns["ch_name"].Width = 154;
            dataGridView1.Columns["ch_comment"].Width = 154;
            dataGridView1.Columns["message"].Width = 299;
            dataGridView1.Columns["no"].Width = 62;
            dataGridView1.Columns["color"].Width = 98;
            // msec holds zero-padded millisecond text and stays hidden; printing skips it, while
            // TrendJump and range printing read it to rebuild the full time.
            dataGridView1.Columns["msec"].Width = dataGridView1.Columns["msec"].MinimumWidth;
            dataGridView1.Columns["msec"].Visible = false;

            // 行ヘッダの幅を設定( BtoC ソフトにあわせたみため)
            dataGridView1.RowHeadersWidth = 46;

            // カラムヘッダのみ行列幅を変更できないようにする
            dataGridView1.ColumnHeadersHeightSizeMode =
                          DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView1.ColumnHeadersHeight = 33;
            dataGridView1.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;

            // このプロパティを変更するとスタイルシートでの色変更が利かなくなるので注意
            // カラムヘッダ、ロウヘッダの背景色を設定する手法の1つ
            dataGridView1.EnableHeadersVisualStyles = false;

            // BtoC ソフトにあわせたイベント画面用の色設定
            dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.DarkGray;
            dataGridView1.RowHeadersDefaultCellStyle.BackColor = Color.DarkGray;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
            dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Silver;

            // 標準の行幅変更
            dataGridView1.RowTemplate.Height = 32;

            // セル幅データに改行を付加
            dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

            // 行幅を変更できないようにする
            dataGridView1.AllowUserToResizeRows = false;

            // 行削除できないようにする
            dataGridView1.AllowUserToDeleteRows = false;

            // 単一の行だけしか選択できないようにする
            dataGridView1.MultiSelect = false;

            // 行選択を指定
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // 印刷開始イベント
            print_cs.print_document.PrintPage +=
                    new PrintPageEventHandler(this.printDocument1_PrintPage);

        }

        // dataGridView1の並び順ボタンが押されたときにスプレッドシート形式で並び替える
        private void dataGridView1_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // 列番号インデックスを時刻列にする
            if (e.Column.Index == 0)
            {
                // 一時変数
                string val1, val2, time1, time2;
                // Only the date column (index 0) is handled here; every other sortable column
                // falls back to the grid's default comparison. Dates "yyyy/MM/dd" and times
                // "HH:mm:ss" are fixed-width and zero-padded, so comparing them as text gives time
                // order.
                DateTime tmp_dt;
                // A DT-prefixed row is moved back by this hour so that both rows are compared on
                // the same non-DST clock.
                TimeSpan dst = new TimeSpan(1, 0, 0);

                // 列1の値取得
                if (e.CellValue1.ToString().Substring(0, 2) == "DT")
                {
                    // Example: a "DT" row at 10:30:00 parses to 10:30:00, becomes 09:30:00 and is
                    // re-formatted; a row at 00:30:00 moves to 23:30:00 of the previous day, which
                    // is why the date text is rebuilt from tmp_dt instead of being kept.
                    val1 = e.CellValue1.ToString().Substring(2);
                    time1 = dataGridView1.Rows[e.RowIndex1].Cells["time"].Value.ToString();
                    tmp_dt = DateTime.Parse(val1 + " " + time1);
                    tmp_dt -= dst;
                    val1 = tmp_dt.ToString("yyyy/MM/dd");
                    time1 = tmp_dt.ToString("HH:mm:ss");
                }
                else
                {
                    // Rows without the prefix are compared as shown, with the time read from the
                    // same row's time cell.
                    val1 = e.CellValue1.ToString();
                    time1 = dataGridView1.Rows[e.RowIndex1].Cells["time"].Value.ToString();
                }

                // 列2の値取得
                if (e.CellValue2.ToString().Substring(0, 2) == "DT")
                {
                    val2 = e.CellValue2.ToString().Substring(2);
                    time2 = dataGridView1.Rows[e.RowIndex2].Cells["time"].Value.ToString();
                    tmp_dt = DateTime.Parse(val2 + " " + time2);
                    tmp_dt -= dst;
                    val2 = tmp_dt.ToString("yyyy/MM/dd");
                    time2 = tmp_dt.ToString("HH:mm:ss");
                }
                else
                {
                    val2 = e.CellValue2.ToString();
                    time2 = dataGridView1.Rows[e.RowIndex2].Cells["time"].Value.ToString();
                }

                // 並び替えを指定 (列インデックスが0のカラム)
                e.SortResult = string.Compare(val1, val2);
                // Equal dates fall back to the time text; milliseconds are not compared, so events
                // within the same second compare as equal.
                if (e.SortResult == 0)
                {
                    e.SortResult = string.Compare(time1, time2);
                }

                // 処理完了を指定
                e.Handled = true;
            }
        }

        // 行ヘッダ部分にrow 番号を表示させる
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // ColumnIndex -1 is the row header column and RowIndex -1 is the column header row, so
            // only the row header cells of data rows are drawn here.
            if (e.ColumnIndex < 0 && e.RowIndex >= 0)
            {
                // 列選択時背景を表示で
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);

                //X座標とY座標をそれぞれ2ピクセル小さくする
                Rectangle indexRect = e.CellBounds;
                // Shrinks the text box by 2 pixels on each side, so the right-aligned number keeps
                // clear of the cell border.
                indexRect.Inflate(-2, -2);
                //行番号を描く
                TextRenderer.DrawText(
                    e.Graphics,
                     (e.RowIndex + 1).ToString(),
                    e.CellStyle.Font,
                    indexRect,
                    e.CellStyle.ForeColor,
                    TextFormatFlags.Right | TextFormatFlags.VerticalCenter);

                // Marks the cell as painted so the grid does not draw over it. The number shown is
                // RowIndex + 1, the row's position in the current order, not the event number.
                e.Handled = true;
            }

        }

        // イベントリストをクリアする
        public void event_init()
        {
            // Removes rows only; the row colors that event_set_data sets stay on the grid.
            dataGridView1.Rows.Clear();
        }

        /// <summary>
        /// Appends one row per event without clearing first, so event_init has to run before it
        /// when an existing list is being replaced.
        /// </summary>
        public void event_set_data()
        {
            TrendFileData trdata = TrendFileData.GetInstance;
            int i = 0;

            // Nothing is added when there is no data instance or no event list.
            if (trdata != null)
            {
                if (trdata.event_lst != null)
                {
                    // イベント画面の背景色をイベント設定に従って変更
                    dataGridView1.RowsDefaultCellStyle.BackColor = trdata.event_conf.even;
                    // These colors replace the defaults set in FormEvent_Load and, through
                    // GridBackColor1 and GridBackColor2, are also the colors that printing uses
                    // for row backgrounds.
                    dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = trdata.event_conf.odd;

                    // The array is sized from the header's event count while the loop fills one
                    // slot per list entry, so the header count and the list length must agree for
                    // AddRange to receive a full array.
                    DataGridViewRow[] row_data = new DataGridViewRow[trdata.head.event_num];
                    // Walks the list from its end, so the last event in the list becomes grid row
                    // 0 at the top of the table.
                    foreach (var eve_d in trdata.event_lst.Reverse<EventData>())
                    {
                        string msg = "";  string col_str, time_str, str_msec;
                        uint int_col;

                        // サマータイムの表示
                        if (eve_d.dst == 0)
                        {
                            // dst 1 gets the "DT" prefix that sorting, range printing and
                            // TrendJump strip off again; 0 and any other value show the plain
                            // date.
                            col_str = eve_d.time.ToString("yyyy/MM/dd");
                        }
                        else if (eve_d.dst == 0x01)
                        {
                            col_str = "DT" + eve_d.time.ToString("yyyy/MM/dd");
                        }
                        else
                        {
                            col_str = eve_d.time.ToString("yyyy/MM/dd");
                        }
                        // Seconds only; the milliseconds go to the hidden msec column.
                        time_str = eve_d.time.ToString("HH:mm:ss");
                        // D3 pads to three digits, for example 7 ms becomes "007", so "HH:mm:ss" +
                        // "." + this text parses back to the exact millisecond.
                        str_msec = string.Format("{0:D3}", eve_d.time.Millisecond); // ミリ秒文字列データ

                        switch (eve_d.type)
                        {
                            case EVE_CH_TYPE.EVE_CH_TYPE_AI:                // AI
                                msg = res_db.GetText(Tag.ToString(), "2") + eve_d.ch_no.ToString();
                                break;
                            case EVE_CH_TYPE.EVE_CH_TYPE_DI:                // DI
                                msg = res_db.GetText(Tag.ToString(), "3") + eve_d.ch_no.ToString();
                                break;
                            case EVE_CH_TYPE.EVE_CH_TYPE_PI:                // PI
                                msg = res_db.GetText(Tag.ToString(), "4") + eve_d.ch_no.ToString();
                                break;
                            case EVE_CH_TYPE.EVE_CH_TYPE_DO:                // DO
                                msg = res_db.GetText(Tag.ToString(), "5") + eve_d.ch_no.ToString();
                                break;
                            default:
                                break;
                        }
                        
                        // イベント画面色を16進数文字列にする
                        int_col = trdata.CnvRgb32(eve_d.eve_color);
                        var strTmp = int_col.ToString("X6");

                        // イベント画面にイベントリスト表示してみます
                        DataGridViewRow tmp_row =new DataGridViewRow();
                        // Arguments must follow the column order date, time, ch_name, ch_comment,
                        // message, no, color, msec. The color cell gets an empty string, so only
                        // its colors show.
                        tmp_row.CreateCells(dataGridView1, col_str, time_str, eve_d.ch_name, eve_d.ch_comment, 
                            eve_d.message, eve_d.event_no, "",str_msec);

                        // イベントリスト配列に表示データを格納
                        row_data[i] = tmp_row;

                        // 選択行の高さを変更する場合は以下のようにする。
                        tmp_row.Height = 32;

                        // イベント色をカラー列に表示
                        tmp_row.Cells[6].Style.ForeColor = eve_d.eve_color;
                        // Fore and back color are both the event color, so the cell shows as a
                        // solid swatch; printing fills the color column from this cell's
                        // ForeColor.
                        tmp_row.Cells[6].Style.BackColor = eve_d.eve_color;

                        i++;
                    }
                    // イベント配列データ一括格納→再描画１回で済む
                    dataGridView1.Rows.AddRange(row_data);

                }
            }
        }

        private void dataGridView1_Resize(object sender, EventArgs e)
        {

        }

        private void FormEvent_Activated(object sender, EventArgs e)
        {
            System.Windows.Forms.DataGridViewCell current = null;
            // Clears the current cell each time the form is activated, so TrendJump reports that
            // no row is selected until the user picks a row again.
            this.dataGridView1.CurrentCell = current;
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }
        // DataGridViewの注目のCellを変更します。
        // orderToggleをtrueにすると行の並び替えの方向を、
        // 前回と変更します。具体的には、前回昇順なら今回は降順になります。
        // orderToggleをfalseにすると、前回の並び替えの方向を引き継ぎます。
        // sortColumnがnullのとき、何もしません。
        private void SortRows(DataGridViewColumn sortColumn, bool orderToggle)
        {
            // 引数のチェック
            if (sortColumn == null)
            {
                return;
            }

            // ソートモードがプログラムを指定するモードで、
            // かつ前回と違う方向の列をクリックしたら
            if (sortColumn.SortMode == DataGridViewColumnSortMode.Programmatic &&
                this.dataGridView1.SortedColumn != null &&
                !this.dataGridView1.SortedColumn.Equals(sortColumn))
            {
                // 前回ソートしていた列のソートモードを変更しておく
                this.dataGridView1.SortedColumn.HeaderCell.SortGlyphDirection
                    = SortOrder.None;
            }

            // 今回のソート順を決定する
            ListSortDirection direction;
            if (orderToggle)
            {
                // 前回と反対方向
                direction = (this.dataGridView1.SortOrder == SortOrder.Descending)
                    ? ListSortDirection.Ascending : ListSortDirection.Descending;
            }
            else
            {
                // 前回と同じ方向
                direction = (this.dataGridView1.SortOrder == SortOrder.Descending)
                    ? ListSortDirection.Descending : ListSortDirection.Ascending;
            }
            SortOrder order =
                (direction == ListSortDirection.Ascending)
                        ? SortOrder.Ascending : SortOrder.Descending;

            this.dataGridView1.Sort(sortColumn, direction);

            // ソートモードがプログラムを指定するモードなら、
            if (sortColumn.SortMode == DataGridViewColumnSortMode.Programmatic)
            {
                // DataGridViewColumnのソート順を変更
                sortColumn.HeaderCell.SortGlyphDirection = order;

            }
        }
        // 指定した日付間のデータ数を返す
        private int GetDateTimeCount(DateTime begin, DateTime end, byte begin_dst, byte end_dst)
        {
            // Counts events whose DST-corrected time lies within the range, both ends included.
            // begin acts as the upper bound and end as the lower bound, the same way range
            // printing filters rows.
            TrendFileData trdata = TrendFileData.GetInstance;
            // Every time flagged as DST (flag not 0) is moved back this hour, so the bounds and
            // the events are compared on one clock.
            TimeSpan dst = new TimeSpan(1, 0, 0);

            // The bounds are corrected here with their own flags, independently of the flags of
            // the events.
            DateTime tmp_bgn = ((begin_dst == 0) ? begin : begin - dst);
            DateTime tmp_end = ((end_dst == 0) ? end : end - dst);

            int counter = 0;
            foreach (var len1 in trdata.event_lst)
            {
                DateTime tmp_date = ((len1.dst == 0) ? len1.time : len1.time - dst);
                // Example: begin 12:00 and end 10:00, both flag 0. An event at 11:30 with dst 1
                // becomes 10:30 and is counted, an event at 12:30 with dst 1 becomes 11:30 and is
                // counted, and one at 09:45 with dst 0 is not.
                if (tmp_date <= tmp_bgn)
                {
                    if( tmp_date >= tmp_end)
                    {
                        counter++;
                    }
                }
            }
            // PrintSetOption uses this as sample_num for a range print and derives the page count
            // from it.
            return counter;
        }

        /// <summary>
        /// Public entry for the CSV export; it only forwards to SaveCsv.
        /// </summary>
        public void MakeCsv()
        {
            this.SaveCsv();
        }

        /// <summary>
        /// コンテンツ印刷プレビュー。
        /// </summary>
        public void DoPrintPreview()
        {
            // Shows the preview only when the option dialog was accepted; PrintSetOption returns
            // false on cancel.
            if (this.PrintSetOption(PRINT_PATTERN.PRINT_PATTERN_PREVIEW))
            {
                event_print_preview();
            }
        }

        public void DoPrint()
        {
            // Prints only when the option dialog was accepted, through the same shared document as
            // the preview.
            if (this.PrintSetOption(PRINT_PATTERN.PRINT_PATTERN_PRINT))
            {
                event_print();
            }
        }

        /// <summary>
        /// 印刷のための情報および印刷オプションを取得。
        /// </summary>
        /// <param name="pattern">プレビューか、実印刷か指定</param>
        /// <returns>true:成功 false:失敗</returns>
        private bool PrintSetOption(PRINT_PATTERN pattern)
        {
            // Both stay 1: the dialog and the printer settings below get a fixed page range of 1
            // to 1, while the count shown in the footer comes from print_datanum.
            int minPage = 1;
            int maxPage = 1;
            // Needs at least one event. The dialog is opened with the time and DST flag of the
            // last list entry (grid row 0) and of the first list entry, and these indexes fail on
            // an empty list.
            TrendFileData trdata = TrendFileData.GetInstance;  // 読み込みデータ全体

            // 開始日時と終了日時を指定
            //イベントデータ配列の最終データは表の一番上

            FormPrintEvent formPrintOption = new FormPrintEvent(minPage, maxPage,
                                trdata.event_lst[(int)trdata.head.event_num - 1].time,
                                trdata.event_lst[0].time,
                                true,            // イベント選択肢を表示                                                 
                                pattern, trdata.event_lst[(int)trdata.head.event_num - 1].dst, trdata.event_lst[0].dst);



            //ダイアログ表示
            if (formPrintOption.ShowDialog() == DialogResult.OK)
            {
                int start = 1;              // 開始ページ番号のデフォルト値
                int sample_num = 1;         // 範囲印刷終点のサンプル

                //////////////////////////////////////////////////////////////////
                // 印刷情報取得
                //////////////////////////////////////////////////////////////////

                // 初期化
                start = 1;
                sample_num = 1;

                int total_page = 1;

                // (A3 or A4)の横か縦か プリンタ機能から取得
                bool bl_landscape = print_cs.page_setup_dlg.PageSettings.Landscape;
                // Paper kind of the current page setup; together with orientation it picks the
                // rows-per-page figure below.
                PaperKind pgKind = Print.KindOf(print_cs.page_setup_dlg.PageSettings.PaperSize);
                // Rows per page for the footer page count: landscape A4 20 and A3 30, portrait A4
                // 30 and A3 40, any other paper 20. The actual page breaks come from row heights
                // in printDocument1_PrintPage.
                int print_datanum = 20;
                if (bl_landscape == true)
                {
                    if (pgKind == PaperKind.A4)
                    {
                        print_datanum = 20;
                    }
                    else if(pgKind == PaperKind.A3)
                    {
                        print_datanum = 30;
                    }
                }
                else
                {
                    if (pgKind == PaperKind.A4)
                    {
                        print_datanum = 30;
                    }
                    else if (pgKind == PaperKind.A3)
                    {
                        print_datanum = 40;
                    }
                }

                // 印刷開始日時と印刷終了日時を別に記録する
                DateTime start_print_time = trdata.event_lst[0].time;
                DateTime end_print_time = trdata.event_lst[0].time;

                // 全データ選択時
                if (formPrintOption.PrintType == FormPrintEvent.PRINT_TYPE.PRINT_TYPE_ALL)
                {
                    // 表示数取得 (印刷する数、印刷開始とかではない)
                    sample_num = trdata.event_lst.Count<EventData>();

                    // 印刷によって必要になる用紙枚数を取得
                    total_page = (int)Math.Ceiling((double)sample_num / (double)print_datanum);

                    // イベントリストの最初のデータは数値が大きめになります
                    start_print_time = trdata.event_lst[(int)trdata.head.event_num - 1].time;
                    // For all events the page count is the event count divided by rows per page,
                    // rounded up; for example, 45 events on portrait A4 give ceil(45 / 30) = 2
                    // pages. The footer range runs from the last list entry to the first.
                    end_print_time = trdata.event_lst[0].time;
                }
                else if (formPrintOption.PrintType == FormPrintEvent.PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE)
                {
                    // 1ページ目のみ
                    total_page = 1;

                }
                else if (formPrintOption.PrintType == FormPrintEvent.PRINT_TYPE.PRINT_TYPE_RANGE)
                {
                    // 日付指定検索
                    sample_num = GetDateTimeCount(formPrintOption.FromDate,
                                                    formPrintOption.ToDate,
                                                formPrintOption.FromDst,
                                                formPrintOption.ToDst);

                    // 印刷によって必要になる用紙枚数を取得
                    total_page = (int)Math.Ceiling((double)sample_num / (double)print_datanum);

                    // The range count comes from GetDateTimeCount, and the footer shows the
                    // dialog's own From and To times; for example, 7 matching events on landscape
                    // A3 give ceil(7 / 30) = 1 page.
                    start_print_time = formPrintOption.FromDate;
                    end_print_time = formPrintOption.ToDate ;
                }

                // 開始日時と終了日時のサマータイム状態
                byte start_dst = formPrintOption.FromDst;
                byte end_dst = formPrintOption.ToDst;

                //////////////////////////////////////////////////////////////////
                // 印刷情報取得
                //////////////////////////////////////////////////////////////////
                print_cs.SetPrintAddInf(formPrintOption.PrintAddInf, trdata.FileName, start_print_time,
                                            start_dst, end_print_time, end_dst,
                                            total_page, (uint)start, (uint)sample_num);

                // The printer page range is fixed to 1 through 1 whatever total_page is. Printing
                // continues past it only through HasMorePages in printDocument1_PrintPage.
                print_cs.print_document.PrinterSettings.PrintRange = PrintRange.SomePages;
                print_cs.print_document.PrinterSettings.MinimumPage = minPage;
                print_cs.print_document.PrinterSettings.MaximumPage = maxPage;
                print_cs.print_document.PrinterSettings.FromPage = print_cs.print_document.PrinterSettings.MinimumPage;
                print_cs.print_document.PrinterSettings.ToPage = print_cs.print_document.PrinterSettings.MaximumPage;

                // 選択範囲の扱いが簡易的になります
                if (formPrintOption.PrintType == FormPrintEvent.PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE)
                {
                    // 表示数取得
                    print_inf.span          = trdata.trend_conf.span;
                    // Current-page printing takes span, plot count and the event and comment
                    // switches from the trend settings; the other print types take them from the
                    // dialog.
                    print_inf.prot_num      = trdata.trend_conf.prot_num;
                    print_inf.opt_event     = trdata.trend_conf.event_disp;
                    print_inf.opt_comment   = trdata.trend_conf.comment_disp;
                }
                else
                {
                    // 表示数取得
                    print_inf.span          = formPrintOption.PrintSpan;
                    print_inf.prot_num      = (ushort)formPrintOption.PrintProt;
                    print_inf.opt_event     = formPrintOption.Event;
                    print_inf.opt_comment   = formPrintOption.Comment;
                }

                // Casts the dialog's PRINT_TYPE to this form's PRINT_TYPE, which relies on both
                // enums giving the same numbers to the same print types.
                print_inf.type              = (PRINT_TYPE)formPrintOption.PrintType;
                print_inf.start             = start;
                print_inf.sample_num        = sample_num;
                print_inf.current_index     = 0;
                print_inf.from_date         = formPrintOption.FromDate;
                print_inf.to_date           = formPrintOption.ToDate;
                print_inf.from_dst          = formPrintOption.FromDst;
                print_inf.to_dst            = formPrintOption.ToDst;

                // The remaining fields are zeroed for every print; this form's page drawing reads
                // none of them.
                print_inf.printing          = false;
                print_inf.form_resize       = false;
                print_inf.current_page      = 0;
                print_inf.form_w            = 0;
                print_inf.form_h            = 0;
                print_inf.h_scr_graph_val   = 0;
                print_inf.v_scr_graph_val   = 0;
                print_inf.select_row        = 0;
                print_inf.trk_bar_val       = 0;
                print_inf.grid_digital_h_val = 0;
                print_inf.grid_digital_v_val = 0;
                print_inf.comp_offset_y     = 0;
                print_inf.comp_start_index  = 0;
                    
                // The dialog is closed and disposed once its values have been read, on the OK path
                // as on the cancel path.
                formPrintOption.Close();
                formPrintOption.Dispose();

            }
            else
            {
                formPrintOption.Close();
                formPrintOption.Dispose();
                return false;
            }
            // 上記までプリンタダイアログのセットアップ

            return true;
        }
        /// <summary>
        /// イベント印刷ソース
        /// </summary>
        private void event_print_init()
        {
            // Resets all shared print state, so a print starts with page 1, the header on top and
            // the column layout rebuilt. It must run before print_document.Print or a preview, and
            // printDocument1_PrintPage calls it again after the last page.
            try
            {
                strFormat = new System.Drawing.StringFormat();
                strFormat.Alignment = System.Drawing.StringAlignment.Near;
                strFormat.LineAlignment = System.Drawing.StringAlignment.Center;
                // Text that does not fit its cell rectangle is cut with an ellipsis, and each line
                // is centered vertically in that rectangle.
                strFormat.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;

                //印刷に使用する配列などを初期化します。
                arrColumnLefts.Clear();
                arrColumnWidths.Clear();
                iCellHeight = 0;
                bFirstPage = true;
                bNewPage = true;
                iRow = 0;

                // 印刷種別がCURRENT時は、表示開始先頭行から出力
                if (print_inf.type == PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE)
                {
                    // データが有るときのみ
                    if (dataGridView1.Rows.Count != 0)
                    {
                        // The first row shown, row 0 when none is (Mono's FirstDisplayedCell stays
                        // null while scrolling).
                        iRow = Math.Max(0, dataGridView1.Rows.GetFirstRow(DataGridViewElementStates.Displayed));
                    }
                }
                else
                {
                    iRow = 0;
                }

                iPageCount = 0;

                //印刷する幅を取得しておきます。
                iTotalWidth = 0;
                foreach (DataGridViewColumn dgvGridCol in dataGridView1.Columns)
                {
                    // The hidden msec width is summed too, so after scaling by this total the
                    // printed columns end a little short of the right margin.
                    iTotalWidth += dgvGridCol.Width;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and not rethrown; fields reset before the
                // failure keep their new values.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // イベント印刷
        private void event_print()
        {
            // Print raises PrintPage once per page until the handler sets HasMorePages to false.
            event_print_init();
            print_cs.print_document.Print();
        }

        /// <summary>
        /// イベント印刷プレビュー
        /// </summary>
        private void event_print_preview()
        {
            event_print_init();

            // A new preview window is made for each call, placed at screen center with a size of
            // 800 by 800, and disposed after it closes.
            PrintPreviewDialog print_prev = new PrintPreviewDialog();
            print_prev.StartPosition = FormStartPosition.CenterScreen;
            print_prev.SetBounds(0, 0, 800, 800);
            print_prev.Document = print_cs.print_document;
            // The preview calls PrintPage for every page. On the last page the handler initialises
            // the print again, so printing from the preview repeats the previewed pages.
            PrintController controller = print_cs.print_document.PrintController;
            print_prev.ShowDialog();
            print_cs.print_document.PrintController = controller;   // Mono leaves its preview controller in the document
            print_prev.Dispose();
        }

        //e.PageSettingsのPaperSizeには用紙の幅（Width）と高さ（Height）が入っています。
        //e.PageSettingsのLandscapeはプリンタの向きで横（true)か縦（false)かが入っています。

        //ここではevent_print_initで初期化した変数を使って印刷します。

        /// <summary>
        ///  イベント印刷
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                //印刷する余地(Y座標)を初期化しておきます。
                int iTopMargin = e.MarginBounds.Left;
                // iTopMargin is the running x position of the next column, starting at the left
                // margin; iTopMargin2 is the running y position of the next header or row,
                // starting at the top margin.
                int iTopMargin2 = e.MarginBounds.Top;
                // Becomes true only when a row does not fit on this page, which asks for another
                // page.
                bool bMorePagesToPrint = false;

                int dW = 0;
                int iWidth = 0;

                int pgHeight = e.PageSettings.PaperSize.Height;
                int pgWidth = e.PageSettings.PaperSize.Width;
                bool bl_landscape = e.PageSettings.Landscape;
                // The paper kind, together with orientation, decides the printed row height below.
                PaperKind pgKind = Print.KindOf(e.PageSettings.PaperSize);

                //印刷する行が1ページ目かどうかを調べて、1ページ目なら配列などを初期化します。
                if (bFirstPage)
                {
                    //ループで使用するカウンターを初期化しておきます。
                    iColCount = 0;
                    //印刷する列の数だけ配列の値を取得

                    foreach (DataGridViewColumn GridCol in dataGridView1.Columns)
                    {
                        // msec is left out of the printout; since it is the last grid column, the
                        // printed columns keep the indexes 0 to 6 in both lists.
                        if (GridCol.Name != "msec")
                        {
                            //dw = dataGridView1.Column全体のページ幅 w = 各列の元幅
                            dW = (int)Math.Floor((Double)
                                (((Double)GridCol.Width / (Double)iTotalWidth) * (Double)iTotalWidth));

                            // 印刷時の列一列の幅の算出
                            iWidth = (int)Math.Floor((Double)(dW * ((Double)e.MarginBounds.Width / (Double)iTotalWidth)));
                            //指定したフォントから文字列の高さを取得し、ヘッダーの高さを取得しておきます。
                            //まずは、ヘッダーの高さ分ずつY開始値を増やしてください
                            iHeaderHeight = (int)(e.Graphics.MeasureString(GridCol.HeaderText,
                                            GridCol.InheritedStyle.Font ?? dataGridView1.Font).Height) + 11;

                            // ArrayListに現在のカラムLeft位置を保持(加算)
                            arrColumnLefts.Add(iTopMargin);
                            // Example: a 154 px column with iTotalWidth 1000 and a margin width of
                            // 800 prints floor(154 × 800 / 1000) = 123 units wide; dW equals the
                            // column width apart from rounding. iHeaderHeight is overwritten for
                            // each column, so the last printed column's header text height plus 11
                            // is used for every header.
                            arrColumnWidths.Add(iWidth);
                            iTopMargin += iWidth;

                            //カウンターを1つプラスします
                            iColCount++;
                        }
                    }
                }

                //印刷するすべての行を印刷するまで繰り返します。
                while (iRow <= dataGridView1.Rows.Count - 1)
                {
                    DataGridViewRow GridRow = dataGridView1.Rows[iRow];
                    // Row height by paper: landscape A4 30 and A3 31, portrait A4 31 and A3 35,
                    // any other paper 30.
                    iCellHeight = 30;

                    if (bl_landscape == true)
                    {
                        if (pgKind == PaperKind.A4)
                        {
                            iCellHeight = 30;
                        }
                        else if(pgKind == PaperKind.A3)
                        {
                            iCellHeight = 31;
                        }
                    }
                    else
                    {
                        if (pgKind == PaperKind.A4)
                        {
                            iCellHeight = 31;
                        }
                        else if (pgKind == PaperKind.A3)
                        {
                            iCellHeight = 35;
                        }
                    }

                    int iCount = 0;

                    //1ページ中に印刷する場所があるかを計算します。
                    //iHeight+iTopMarginが印刷する残りの部分より大きくなるかを調べます。
                    if (iTopMargin2 + iCellHeight >= e.MarginBounds.Height + e.MarginBounds.Top)
                    {
                        // The row does not fit above the bottom margin; iRow is not advanced, so
                        // this same row opens the next page under a new header.
                        bNewPage = true;
                        bFirstPage = false;
                        bMorePagesToPrint = true;
                        break;
                    }
                    else
                    {
                        //新しいページの場合は、ヘッダーを表示します。
                        if (bNewPage)
                        {
                            // The header is drawn at the top margin of every page, and rows then
                            // start directly below it.
                            iColCount = 0;
                            // 印刷ターム Leftは都度カウントアップする為、0に戻す
                            iTopMargin2 = e.MarginBounds.Top;

                            //印刷する列分印刷します。
                            foreach (DataGridViewColumn GridCol in dataGridView1.Columns)
                            {
                                if (GridCol.Name != "msec")
                                {
                                    // バックカラー描画
                                    e.Graphics.FillRectangle(new System.Drawing.SolidBrush(Color.LightGray),
                                                    new Rectangle((int)arrColumnLefts[iCount]
                                                                , iTopMargin2, (int)arrColumnWidths[iCount], iHeaderHeight));
                                    // 外周枠描画
                                    e.Graphics.DrawRectangle(Pens.Black, new Rectangle((int)arrColumnLefts[iCount]
                                                                , iTopMargin2, (int)arrColumnWidths[iCount], iHeaderHeight));
                                    // ヘッダテキスト描画
                                    e.Graphics.DrawString(GridCol.HeaderText, new Font(res_db.GetText(Tag.ToString(), "1"), 8, FontStyle.Regular),
                                                    new SolidBrush(GridCol.InheritedStyle.ForeColor.IsEmpty ? dataGridView1.DefaultCellStyle.ForeColor : GridCol.InheritedStyle.ForeColor),
                                                    new RectangleF((int)arrColumnLefts[iCount],
                                                    (int)iTopMargin2, (int)arrColumnWidths[iCount], iHeaderHeight), strFormat);

                                    //カウンターを1つプラスします
                                    iCount++;
                                    iColCount++;
                                }
                            }
                            //次のY座標を取得します。
                            bNewPage = false;
                            iTopMargin2 = iTopMargin2 + iHeaderHeight;
                        }

                        //新しい行の位置を取得するためにカウンタを初期化します。
                        iCount = 0;

                        System.Drawing.SolidBrush objBackBrush;
                        // The parity of the grid index picks the even or odd row color, matching
                        // GridBackColor1 and GridBackColor2; each row gets a new brush.
                        if ((iRow & 0x01) == 0)
                        {
                            objBackBrush = new System.Drawing.SolidBrush(dataGridView1.RowsDefaultCellStyle.BackColor);
                        }
                        else
                        {
                            objBackBrush = new System.Drawing.SolidBrush(dataGridView1.AlternatingRowsDefaultCellStyle.BackColor);
                        }
                        // 表示開始と印刷終了日時、時間だけを出力
                        if (print_inf.type == PRINT_TYPE.PRINT_TYPE_RANGE)
                        {
                            // Rebuilds the row's full time from the date, time and msec text,
                            // dropping the "DT" prefix and moving DT rows back one hour, then
                            // checks it against the dialog range corrected the same way.
                            byte start_dst;
                            string tmpDt;
                            DateTime tmp_dt,start,end;
                            TimeSpan dst = new TimeSpan(1, 0, 0);

                            // サマータイムの記録の有無を取得
                            if (dataGridView1.Rows[iRow].Cells["date"].Value.ToString().Substring(0, 2) == "DT")
                            {
                                tmpDt = dataGridView1.Rows[iRow].Cells["date"].Value.ToString().Substring(2)
                                                            + " " + dataGridView1.Rows[iRow].Cells["time"].Value.ToString()
                                                            + "." + dataGridView1.Rows[iRow].Cells["msec"].Value.ToString();
                                start_dst = 1;
                            }
                            else
                            {
                                tmpDt = dataGridView1.Rows[iRow].Cells["date"].Value.ToString()
                                                            + " " + dataGridView1.Rows[iRow].Cells["time"].Value.ToString()
                                                            + "." + dataGridView1.Rows[iRow].Cells["msec"].Value.ToString();
                                start_dst = 0;
                            }

                            // 時間差を修正
                            tmp_dt = ((start_dst == 0) ? DateTime.Parse(tmpDt) : DateTime.Parse(tmpDt) - dst);

                            // start is the later bound and end the earlier one, as in
                            // GetDateTimeCount; a row prints when end <= its time <= start.
                            start = ((print_inf.from_dst == 0) ? print_inf.from_date : print_inf.from_date - dst);
                            // Example: From 12:00 and To 10:00, both flag 0; a DT row shown at
                            // 12:30 becomes 11:30 and prints, while a row at 09:59 is skipped.
                            end = ((print_inf.to_dst == 0) ? print_inf.to_date : print_inf.to_date - dst);

                            // 指定範囲外の行は印刷をスキップ
                            if( (tmp_dt > start) || (tmp_dt < end))
                            {
                                // Skipped rows take no space on the page, and the loop goes
                                // straight to the next row without drawing.
                                iRow++;
                                continue;
                            }
                        }
                        //印刷する列分印刷します。
                        iColCount = 0;
                        // iCount indexes the printed-column lists and iColCount the grid columns;
                        // both advance for every cell, including cells whose value is null, which
                        // are left blank.
                        foreach (DataGridViewCell cellItem in GridRow.Cells)
                        {
                            if (cellItem.Value != null)
                            {
                                if (dataGridView1.Columns[iColCount].Name != "msec")
                                {
                                    // The color cell holds an empty string, not null, so it
                                    // reaches this branch and is filled with the cell's ForeColor.
                                    // Only msec, which is skipped, follows color, so no later cell
                                    // in this row is drawn with the changed brush.
                                    if (dataGridView1.Columns[iColCount].Name == "color")
                                    {
                                        // カラー列はイベント色で塗りつぶす
                                        objBackBrush.Color =
                                            dataGridView1.Rows[iRow].Cells["color"].Style.ForeColor;

                                        // 指定色で色付け
                                        e.Graphics.FillRectangle(objBackBrush,
                                                                new Rectangle((int)arrColumnLefts[iCount], iTopMargin2,
                                                                (int)arrColumnWidths[iCount], iCellHeight));

                                        // 外周枠描画
                                        e.Graphics.DrawRectangle(Pens.Black, new Rectangle((int)arrColumnLefts[iCount],
                                                                   iTopMargin2, (int)arrColumnWidths[iCount], iCellHeight));

                                    }
                                    else // color以外の列にデータを全部格納
                                    {
                                        // カラー列以外は行の背景色で色付け
                                        e.Graphics.FillRectangle(objBackBrush,
                                                    new Rectangle((int)arrColumnLefts[iCount], iTopMargin2,
                                                    (int)arrColumnWidths[iCount], iCellHeight));
                                        // 外周枠描画
                                        e.Graphics.DrawRectangle(Pens.Black, new Rectangle((int)arrColumnLefts[iCount],
                                                                   iTopMargin2, (int)arrColumnWidths[iCount], iCellHeight));


                                        // テキスト表示描画
                                        e.Graphics.DrawString(cellItem.Value.ToString(),
                                                          new Font(res_db.GetText(Tag.ToString(), "1"), 8, FontStyle.Regular),
                                                    new SolidBrush(cellItem.InheritedStyle.ForeColor),
                                                    new RectangleF((int)arrColumnLefts[iCount],
                                                    (int)iTopMargin2 + 2, (int)arrColumnWidths[iCount], iCellHeight),
                                                    strFormat);
                                    }
                                   
                                }

                            }
                            //カウンターを1つプラスします
                            iCount++;
                            iColCount++;
                        }
                        //Y座標の値を次の行用かiCellHeight分増やします。
                        //現在の行をインクリメントします
                        iRow++;
                        // y advances by one row height only after a row has been drawn; filtered
                        // rows never reach this point.
                        iTopMargin2 = iTopMargin2 + iCellHeight;
                    }

                }

                // ページ数をカウント
                iPageCount++;

                // フッタ部分印刷
                print_cs.PrintAddInf(sender, e, iPageCount);

                // 印刷種別がCURRENT時は1ページのみ
                if (print_inf.type == PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE)
                {
                    // Current-page printing stops after one page even when rows remain.
                    bMorePagesToPrint = false;
                }

                //bMorePagesToPrintの値を調べて、印刷ページが後に続くかを指定します。
                if (bMorePagesToPrint)
                {
                    e.HasMorePages = true;
                }
                else
                {
                    e.HasMorePages = false;

                    // 次回印刷のための初期化処理 (the preview window's Print starts again from here)
                    event_print_init();
                }
            }
            catch (Exception ex)
            {
                // An exception on a page is shown and swallowed, and the shared print state is not
                // reset on this path.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// イベントリスト、CSVファイル作成
        /// </summary>
        public void SaveCsv()
        {
            TrendFileData trdata = TrendFileData.GetInstance;  // 読み込みデータ全体

            // ファイルセーブダイアログBOX
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            // The default file name comes from the first list entry's time; for example, an entry
            // at 14:05:09 gives a name ending in "140509.CSV".
            saveFileDialog1.FileName = "Event_" + trdata.event_lst[0].time.ToString("yyyyMMddHHmmss") + ".CSV";
            // The file-type filter text comes from the form's resource message "msg2".
            saveFileDialog1.Filter = res_db.GetMessage(Tag.ToString(), "msg2");
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                CsvEvent csv_event = new CsvEvent();
                // CsvEvent writes the file; the completion message appears only when make_csv
                // returns true, and a false result ends here without a message.
                if (csv_event.make_csv(saveFileDialog1.FileName) == true)
                {
                    // 保存完了表示
                    MessageBox.Show(res_db.GetCommonMessage("msg1"), res_db.GetCommonMessage("msg2"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        public void TrendJump()
        {
            // Needs a current cell. FormEvent_Activated clears it, so after returning to this form
            // the user must click a row again.
            if (this.dataGridView1.CurrentCell != null)
            {
                int rowindex = this.dataGridView1.CurrentRow.Index;
                byte demand_dst;
                string demand_time;

                // サマータイムチェック
                if (dataGridView1.Rows[rowindex].Cells["date"].Value.ToString().Substring(0, 2) == "DT")
                {
                    // Builds "yyyy/MM/dd HH:mm:ss.fff" without the "DT" prefix. Unlike sorting and
                    // range printing, the time is not shifted here; the DST state goes to the
                    // trend view separately as demand_dst.
                    demand_time = dataGridView1.Rows[rowindex].Cells["date"].Value.ToString().Substring(2)
                                                + " " + dataGridView1.Rows[rowindex].Cells["time"].Value.ToString()
                                                + "." + dataGridView1.Rows[rowindex].Cells["msec"].Value.ToString();
                    demand_dst = 1;
                }
                else
                {
                    demand_time = dataGridView1.Rows[rowindex].Cells["date"].Value.ToString()
                                                + " " + dataGridView1.Rows[rowindex].Cells["time"].Value.ToString()
                                                + "." + dataGridView1.Rows[rowindex].Cells["msec"].Value.ToString();
                    demand_dst = 0;
                }

                // The trend form is activated and the toolbar and menu are refreshed before it is
                // asked to show the chosen time.
                FormParent formParent = FormParent.FormInstance;
                DateTime dt = DateTime.Parse(demand_time);

                // トレンド画面を表示
                formParent.formTrend_H.Activate();
                formParent.UpdateToolBar();
                formParent.UpdateMenuStrip();
                formParent.formTrend_H.DispDemandTime(dt, demand_dst);
            }
            else
            {
                // Shown when no row is current; the text is the form's resource message "msg1".
                MessageBox.Show(res_db.GetMessage(Tag.ToString(), "msg1"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer components when called from Dispose, then the form's own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The column order here is what Columns[0..6], Cells[6] and the
        /// CreateCells argument order depend on. The Tag values are the keys passed to res_db, and
        /// time and color are not sortable.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ch_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ch_comment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.color = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.msec = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.date,
            this.time,
            this.ch_name,
            this.ch_comment,
            this.message,
            this.no,
            this.color,
            this.msec});
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 30;
            this.dataGridView1.Size = new System.Drawing.Size(1008, 730);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.Tag = "dataGridView1";
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridView1_Scroll);
            this.dataGridView1.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridView1_SortCompare);
            this.dataGridView1.Resize += new System.EventHandler(this.dataGridView1_Resize);
            // 
            // date
            // 
            this.date.HeaderText = "1_日付";
            this.date.Name = "date";
            this.date.ReadOnly = true;
            this.date.Width = 138;
            // 
            // time
            // 
            this.time.HeaderText = "2_時刻";
            this.time.Name = "time";
            this.time.ReadOnly = true;
            this.time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.time.Width = 138;
            // 
            // ch_name
            // 
            this.ch_name.HeaderText = "3_CH名称";
            this.ch_name.Name = "ch_name";
            this.ch_name.ReadOnly = true;
            this.ch_name.Width = 138;
            // 
            // ch_comment
            // 
            this.ch_comment.HeaderText = "4_CHコメント";
            this.ch_comment.Name = "ch_comment";
            this.ch_comment.ReadOnly = true;
            this.ch_comment.Width = 137;
            // 
            // message
            // 
            this.message.HeaderText = "5_イベント";
            this.message.Name = "message";
            this.message.ReadOnly = true;
            this.message.Width = 138;
            // 
            // no
            // 
            this.no.HeaderText = "6_番号";
            this.no.Name = "no";
            this.no.ReadOnly = true;
            this.no.Width = 138;
            // 
            // color
            // 
            this.color.HeaderText = "7_ステータス";
            this.color.Name = "color";
            this.color.ReadOnly = true;
            this.color.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.color.Width = 138;
            // 
            // msec
            // 
            this.msec.HeaderText = "Column1";
            this.msec.Name = "msec";
            this.msec.ReadOnly = true;
            this.msec.ToolTipText = "8_ミリ秒";
            // 
            // FormEvent
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1008, 730);
            this.Controls.Add(this.dataGridView1);
            this.Name = "FormEvent";
            this.Tag = "FormEvent";
            this.Text = "FormEvent_イベント";
            this.Activated += new System.EventHandler(this.FormEvent_Activated);
            this.Load += new System.EventHandler(this.FormEvent_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
    }

}
