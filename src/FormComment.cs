/*
 * Shows the trend file's comments in a grid and lets the user edit, delete, jump to, export or
 * print them. comment_set_data fills the grid from the shared TrendFileData.comment_lst in reverse
 * list order, and CommentInsert puts a single comment at the top. Edit and delete find the
 * matching list entry by position and text, change it, then call TrendFileDataEdit. Printing runs
 * in a fixed order: PrintSetOption shows the dialog and fills print_inf and print_cs,
 * comment_print_init resets the paging fields, and the shared print_document then calls
 * printDocument1_PrintPage once per page, resuming at iRow.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Security.Policy;
using System.Reflection;

namespace TR30Viewer
{
    // コメント画面フォーム
    public partial class FormComment : Form
    {
        /// <summary>
        /// Print job settings captured by PrintSetOption. The page handler reads type and the
        /// from/to date and DST fields; type also decides where comment_print_init starts.
        /// </summary>
        struct PrintInf
        {
            public bool printing ; 
            public bool form_resize ; 
            public bool opt_event ; 
            public bool opt_comment ;
            /// <summary>
            /// Set by casting FormPrintComment.PRINT_TYPE, so both enums must keep matching
            /// underlying values.
            /// </summary>
            public PRINT_TYPE type ;
            public SPAN span ; 
            public UInt16 prot_num ;
            public Int32 current_page ; 
            public Int32 start ; 
            public Int32 sample_num ; 
            public Int32 current_index ; 
            public Int32 form_w ; 
            public Int32 form_h ; 
            public Int32 h_scr_graph_val ; 
            public Int32 v_scr_graph_val ; 
            public Int32 select_row ; 
            public Int32 trk_bar_val ; 
            public Int32 grid_digital_v_val ; 
            public Int32 grid_digital_h_val ; 
            public Int32 comp_start_index ; 
            public Int32 comp_offset_y ;
            public DateTime from_date;
            public DateTime to_date;
            /// <summary>
            /// A value of 0 leaves from_date as it is; any other value makes the range filter
            /// subtract one hour from it before comparing.
            /// </summary>
            public byte from_dst;
            public byte to_dst;
        };

        /// <summary>
        /// Shared print helper. Load attaches this form's PrintPage and EndPrint handlers to its
        /// print_document, so every job printed through that document is drawn by this form.
        /// </summary>
        PrintComment print_cs = PrintComment.GetInstance ;
        ResourceDB res_db = ResourceDB.GetInstance;
        private PrintInf print_inf ;
        /// <summary>
        /// Assigned in FormComment_Load rather than in the constructor, so FormInstance stays null
        /// until the form has loaded.
        /// </summary>
        static FormComment _formInstance;
        private StringFormat strFormat; // 印刷時に使用するデータ形式オブジェクト
        /// <summary>
        /// Filled on the first PrintPage call of a job with one entry per printed column, and
        /// reused by later pages; comment_print_init clears it.
        /// </summary>
        private ArrayList arrColumnLefts = new ArrayList();// データセルの左端情報配列
        private ArrayList arrColumnWidths = new ArrayList();// データセルの幅情報配列
        private int iCellHeight; // データセル高さ
        private bool bFirstPage; // 先頭ページフラグ
        private bool bNewPage; // 次ページ印刷フラグ
        private int iTotalWidth; // 各データセルの合計幅
        private int iHeaderHeight; // ヘッダの高さ
        /// <summary>
        /// Index of the next grid row to print. It survives between PrintPage calls, so each page
        /// resumes where the previous one stopped.
        /// </summary>
        private int iRow; // 現在の行番号
        private int iColCount; // 現在の列番号
        /// <summary>
        /// Number of pages drawn so far in the current job; passed to print_cs.PrintAddInf after
        /// each page.
        /// </summary>
        private int iPageCount;

        public static FormComment FormInstance
        {
            get { return _formInstance; }
            set { _formInstance = value; }
        }

        /// <summary>
        /// Form captions come from the resource database once the designer controls exist.
        /// </summary>
        public FormComment()
        {
            InitializeComponent();
            res_db.SetFormText(this);
        }

        private void FormComment_Load(object sender, EventArgs e)
        {
            _formInstance = this;
            // DoubleBuffered is a protected property of DataGridView, so it is reached through
            // reflection with NonPublic to turn on buffered painting for this grid.
            typeof(DataGridView).GetProperty("DoubleBuffered",
            BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dataGridView1,
            true, null);

            dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // The form is maximized with no control box, so the user cannot close or resize it
            // from its own title bar.
            this.ControlBox = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;

            //色をつける_ヘッダーの文字寄せ
            dataGridView1.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView1.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The grid font name is read from the resource database under this form's Tag with key
            // "1", at 10 points. The print code uses the same font name at 8 points.
            dataGridView1.Font = new Font(res_db.GetText(Tag.ToString(), "1"), 10, FontStyle.Regular);

            dataGridView1.Columns["date"].Width = 116;
            dataGridView1.Columns["time"].Width = 80;
            dataGridView1.Columns["message"].Width = 767;
            // The color, pos and msec columns are hidden. Edit, delete, jump and range printing
            // still read them to recover the comment's colour, list position and milliseconds.
            dataGridView1.Columns["color"].Width = dataGridView1.Columns["color"].MinimumWidth;
            dataGridView1.Columns["color"].Visible = false;
            dataGridView1.Columns["pos"].Width = dataGridView1.Columns["pos"].MinimumWidth;
            dataGridView1.Columns["pos"].Visible = false;
            dataGridView1.Columns["msec"].Width = dataGridView1.Columns["msec"].MinimumWidth;
            dataGridView1.Columns["msec"].Visible = false;

            //大きさ
            dataGridView1.RowHeadersWidth = 45;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView1.ColumnHeadersHeight = 33;
            
            //色をつける_背景色
            dataGridView1.EnableHeadersVisualStyles = false;
            dataGridView1.ColumnHeadersDefaultCellStyle.WrapMode            = DataGridViewTriState.False;
            dataGridView1.ColumnHeadersDefaultCellStyle.BackColor           = Color.DarkGray;
            dataGridView1.RowHeadersDefaultCellStyle.BackColor              = Color.DarkGray;
            dataGridView1.AllowUserToAddRows                                = false;
            
            //色をつける_行の背景色を交互に
            dataGridView1.RowsDefaultCellStyle.BackColor                    = Color.White;
            dataGridView1.AlternatingRowsDefaultCellStyle.BackColor         = Color.Silver;
            // Rows are 32 pixels high and text wraps, so long comments take two lines in the grid.
            dataGridView1.RowTemplate.Height                                = 32;
            dataGridView1.DefaultCellStyle.WrapMode                         = DataGridViewTriState.True;
            dataGridView1.AllowUserToResizeRows                             = false;
            dataGridView1.AllowUserToDeleteRows                             = false;
            dataGridView1.MultiSelect                                       = false;
            // Single full-row selection means CurrentRow always identifies exactly one comment for
            // CommentEdit, CommentDel and TrendJump.
            dataGridView1.SelectionMode                                     = DataGridViewSelectionMode.FullRowSelect;

            // Handlers are attached each time Load runs, which is once per form instance.
            print_cs.print_document.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
            print_cs.print_document.EndPrint += new PrintEventHandler(this.printDocument1_EndPrint);
            dataGridView1.Columns["color"].Visible = false;
        }

        // コメント画面初期化
        public void comment_init()
        {
            // Clears only the grid rows; comment_lst is not touched.
            dataGridView1.Rows.Clear();
        }

        // コメント画面設定
        public void comment_set_data()
        {
            // count is used as the index of the row just added, which matches the index Rows.Add
            // returns only when the grid starts empty, so comment_init should run first.
            TrendFileData t_data = TrendFileData.GetInstance;
            int count = 0;
            if (t_data != null)
            {
                if (t_data.comment_lst != null)
                {
                    // Even and odd row colours come from the trend file's comment configuration
                    // and override the white/silver defaults set in Load.
                    dataGridView1.RowsDefaultCellStyle.BackColor = t_data.comment_conf.even;
                    dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = t_data.comment_conf.odd;
                    UInt32 num = t_data.head.comment_num;
                    //  トレンドコンバータからの色情報を反映させる

                    foreach (CommentData c in t_data.comment_lst.Reverse<CommentData>())
                    {
                        if (c.comment != "") {
                            string stmp = "";
                            // A dst value of 1 prefixes the date with "DT", giving "DT" followed
                            // by yyyy/MM/dd. Sorting, range printing and TrendJump detect that
                            // prefix. Values 0 and anything else show the plain date.
                            if (c.dst == 0)
                            {
                                stmp = c.time.ToString("yyyy/MM/dd");
                            }
                            else if (c.dst == 1)
                            {
                                stmp = ("DT" + c.time.ToString("yyyy/MM/dd"));
                            }
                            else
                            {
                                stmp = c.time.ToString("yyyy/MM/dd");
                            }

                            UInt32 i4 = t_data.CnvRgb32(c.comment_color);
                            string sColor = i4.ToString("X6");

                            // The color cell gets an empty value and its own background colour, so
                            // it acts as a swatch. Milliseconds are padded to three digits, so 7
                            // ms becomes "007".
                            dataGridView1.Rows.Add(
                                stmp,
                                c.time.ToString("HH:mm:ss"),
                                c.comment,
                                "",
                                c.pos,
                                string.Format("{0:D3}", c.time.Millisecond)
                            );
                            // Cell styles are set per row, so each comment keeps its own colour
                            // regardless of the alternating row colours.
                            dataGridView1.Rows[count].Cells["color"].Style.BackColor = c.comment_color;
                            dataGridView1.Rows[count].Cells["color"].Style.ForeColor = c.comment_color;
                            dataGridView1.Rows[count].Cells["message"].Style.ForeColor = c.comment_color;
                            
                            count++;
                        }
                    }
                    // Clearing CurrentCell leaves no row selected, so edit, delete and jump show
                    // the msg1 notice until the user picks a row.
                    dataGridView1.CurrentCell = null ;
                }
            }
        }

        //sortするができるように
        private void dataGridView1_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // 日付と時間をDateTime型にして比較
            if (e.Column.Index == 0)
            {
                string cell1Date;
                string cell2Date;
                string cell1Time;
                string cell2Time;
                DateTime dtWork;
                // One-hour span (0 days, 1 hour) that moves "DT" rows back to standard time before
                // they are compared.
                TimeSpan ts = new TimeSpan(0, 1, 0, 0);

                // Only the date column gets custom ordering; the time column is NotSortable and
                // the other columns use the default comparison.
                if (e.CellValue1.ToString().Substring(0, 2) == "DT")
                {
                    // For a "DT" row the prefix is stripped, the date and time are parsed, and one
                    // hour is subtracted. A DT time of 00:30:00 therefore compares as 23:30:00 on
                    // the previous day.
                    cell1Date = e.CellValue1.ToString().Substring(2);
                    cell1Time = dataGridView1.Rows[e.RowIndex1].Cells["time"].Value.ToString();
                    dtWork = DateTime.Parse(cell1Date + " " + cell1Time);
                    dtWork -= ts;
                    cell1Date = dtWork.ToString("yyyy/MM/dd");
                    cell1Time = dtWork.ToString("HH:mm:ss");
                }
                else
                {
                    cell1Date = e.CellValue1.ToString();
                    cell1Time = dataGridView1.Rows[e.RowIndex1].Cells["time"].Value.ToString();
                }

                if (e.CellValue2.ToString().Substring(0, 2) == "DT")
                {
                    cell2Date = e.CellValue2.ToString().Substring(2);
                    cell2Time = dataGridView1.Rows[e.RowIndex2].Cells["time"].Value.ToString();
                    dtWork = DateTime.Parse(cell2Date + " " + cell2Time);
                    dtWork -= ts;
                    cell2Date = dtWork.ToString("yyyy/MM/dd");
                    cell2Time = dtWork.ToString("HH:mm:ss");
                }
                else
                {
                    cell2Date = e.CellValue2.ToString();
                    cell2Time = dataGridView1.Rows[e.RowIndex2].Cells["time"].Value.ToString();
                }

                // Dates are compared first, then times, as zero-padded yyyy/MM/dd and HH:mm:ss
                // strings. Milliseconds are not compared, so rows within the same second compare
                // equal.
                e.SortResult = String.Compare(cell1Date, cell2Date);
                if (e.SortResult == 0)
                {
                    e.SortResult = String.Compare(cell1Time, cell2Time);
                }
                e.Handled = true;
            }
        }

        // 行番号の追加
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Column index -1 is the row header. The full cell is painted first, then the 1-based
            // display position is drawn right-aligned inside a 2-pixel inset. Handled stops the
            // default painting from covering it, and the numbers stay 1..n after a sort.
            if (e.ColumnIndex < 0 && e.RowIndex >= 0)
            {
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                var r = e.CellBounds;
                r.Inflate(-2, -2);
                TextRenderer.DrawText(
                    e.Graphics,
                    (e.RowIndex + 1).ToString(),
                    e.CellStyle.Font,
                    r,
                    e.CellStyle.ForeColor,
                    TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                e.Handled = true;
            }
        }

        private void FormComment_Activated(object sender, EventArgs e)
        {
            // Clears the selection on each activation, the same way comment_set_data does.
            dataGridView1.CurrentCell = null ;
        }

        /// <summary>
        /// Counts list entries inside an inclusive range where begin is the later bound and end the
        /// earlier one, matching the range filter in PrintPage. Any non-zero DST flag moves the
        /// boundary or entry back one hour, so a begin of 12:00 with DST set compares as 11:00.
        /// </summary>
        private int GetDateTimeCount(DateTime begin, DateTime end , byte begin_dst , byte end_dst)
        {
            TrendFileData t_data = TrendFileData.GetInstance;
            TimeSpan ts = new TimeSpan(0, 1, 0, 0);
            DateTime FD = (begin_dst == 0) ? begin : begin - ts;
            DateTime TD = (end_dst == 0) ? end : end - ts;
            int count = 0;
            foreach (var data in t_data.comment_lst)
            {
                DateTime TMP = (data.dst == 0) ? data.time : data.time - ts;
                if (TMP <= FD && TMP >= TD)
                {
                    count++;
                }
            }

            return count;
        }

        // CSVファイル作成
        public void MakeCsv()
        {
            SaveCsv();
        }

        // コメントを印刷プレビュー形式で印刷
        public void DoPrintPreview() {
            // The print dialog runs first; if the user cancels it, nothing is previewed.
            if ( PrintSetOption( PRINT_PATTERN.PRINT_PATTERN_PREVIEW ) ) comment_print_preview();   
        }

        // コメントを印刷
        public void DoPrint() {
            // Same as preview, but the job goes straight to the printer.
            if ( PrintSetOption( PRINT_PATTERN.PRINT_PATTERN_PRINT ) ) comment_print();   
        }

        // コメント印刷
        private bool PrintSetOption( PRINT_PATTERN pattern ) {
            int min = 1 ;
            int max = 1 ;
            TrendFileData t_data = TrendFileData.GetInstance;
            // The dialog's defaults come from the last list entry (as "from") and the first (as
            // "to") with their DST flags, so comment_lst must hold at least one entry.
            FormPrintComment dlg = new FormPrintComment(min , max , t_data.comment_lst[t_data.comment_lst.Count-1].time , t_data.comment_lst[0].time , true , pattern, t_data.comment_lst[t_data.comment_lst.Count - 1].dst, t_data.comment_lst[0].dst);
            if (dlg.ShowDialog()==DialogResult.OK) {
                int start = 1 ;
                int sample_num = 1 ; 
                DateTime from;
                DateTime to;
                Int32 view_pages = 1 ;
                // Paper orientation and size set rows per page: landscape A4 20 and A3 30,
                // portrait A4 30 and A3 40, anything else 20. Example: 45 comments on portrait A4
                // gives ceil(45 / 30) = 2 pages.
                bool land_scape = print_cs.page_setup_dlg.PageSettings.Landscape;
                PaperKind p_kind = Print.KindOf(print_cs.page_setup_dlg.PageSettings.PaperSize);
                Int32 max_row = 20 ;
                
                if (land_scape) {
                    if (p_kind == PaperKind.A4) max_row = 20;
                    else if (p_kind == PaperKind.A3) max_row = 30;
                }
                else {
                    if (p_kind == PaperKind.A4) max_row = 30;
                    else if (p_kind == PaperKind.A3) max_row = 40;
                }
                
                //初期化
                from = t_data.comment_lst[0].time;
                to = t_data.comment_lst[0].time;
                byte From, To;
                switch( dlg.PrintType ) {
                    case FormPrintComment.PRINT_TYPE.PRINT_TYPE_ALL  :
                        // Comments whose text was cleared by a delete are not in the grid, so
                        // they are not counted.
                        sample_num = t_data.comment_lst.Count(c => c.comment != "");
                        view_pages = (Int32)Math.Ceiling((double)sample_num / (double)max_row);
                        from = t_data.comment_lst[t_data.comment_lst.Count() - 1].time;
                        to = t_data.comment_lst[0].time;
                        break;

                    // Current page prints one page, and sample_num stays at 1.
                    case FormPrintComment.PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE :
                        view_pages = 1 ;
                        break;

                    case FormPrintComment.PRINT_TYPE.PRINT_TYPE_RANGE :
                        // The range count uses the dialog's dates and DST flags with
                        // GetDateTimeCount, then the same rows-per-page division.
                        sample_num = GetDateTimeCount(dlg.FromDate, dlg.ToDate ,  dlg.FromDst, dlg.ToDst);
                        view_pages = (Int32)Math.Ceiling((double)sample_num / (double)max_row);
                        from = dlg.FromDate;
                        to = dlg.ToDate;
                        break;
                }

                // The DST flags always come from the dialog, even when every comment is printed.
                From = dlg.FromDst;
                To = dlg.ToDst;
                // Hands the dialog's extra-info choice, file name, range, page count, start and
                // sample count to print_cs ahead of the job.
                print_cs.SetPrintAddInf(
                    dlg.PrintAddInf, 
                    t_data.FileName, 
                    from,
                    From,
                    to , 
                    To , 
                    view_pages , 
                    (UInt32)start , 
                    (UInt32)sample_num 
                );

                // Printer settings are limited to page 1 through 1, since min and max are both 1.
                print_cs.print_document.PrinterSettings.PrintRange = PrintRange.SomePages;
                print_cs.print_document.PrinterSettings.MinimumPage = min ;
                print_cs.print_document.PrinterSettings.MaximumPage = max ;
                print_cs.print_document.PrinterSettings.FromPage = print_cs.print_document.PrinterSettings.MinimumPage;
                print_cs.print_document.PrinterSettings.ToPage = print_cs.print_document.PrinterSettings.MaximumPage;
                
                // Current-page printing takes span, plot count and event/comment display options
                // from the trend view's configuration; the other types take them from the dialog.
                if (dlg.PrintType == FormPrintComment.PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE) {
                    print_inf.span      = t_data.trend_conf.span ; 
                    print_inf.prot_num  = t_data.trend_conf.prot_num ;
                    print_inf.opt_event = t_data.trend_conf.event_disp ; 
                    print_inf.opt_comment = t_data.trend_conf.comment_disp ;
                }
                else {
                    print_inf.span      = dlg.PrintSpan ; 
                    print_inf.prot_num  = (UInt16)dlg.PrintProt ;
                    print_inf.opt_event = dlg.Event ;
                    print_inf.opt_comment = dlg.Comment ;
                }

                print_inf.type              = (PRINT_TYPE)dlg.PrintType ;
                print_inf.start = start;
                print_inf.sample_num = sample_num ;
                print_inf.current_index = 0 ;
                print_inf.from_date = dlg.FromDate ;
                print_inf.to_date = dlg.ToDate ;
                print_inf.from_dst = dlg.FromDst ;
                print_inf.to_dst = dlg.ToDst ;

                // The remaining fields are reset to defaults for every job.
                print_inf.printing = false ; 
                print_inf.form_resize = false ; 
                print_inf.current_page = 0 ;
                print_inf.form_w = 0 ; 
                print_inf.form_h = 0 ; 
                print_inf.h_scr_graph_val = 0 ; 
                print_inf.v_scr_graph_val = 0 ; 
                print_inf.select_row = 0 ; 
                print_inf.trk_bar_val = 0 ; 
                print_inf.grid_digital_h_val = 0 ; 
                print_inf.grid_digital_v_val = 0 ; 
                print_inf.comp_offset_y = 0 ; 
                print_inf.comp_start_index = 0 ; 

                // The dialog is closed and disposed on both branches before the result is
                // returned.
                dlg.Close() ;
                dlg.Dispose() ;
            }
            else {
                dlg.Close() ;
                dlg.Dispose() ;
                return false ;
            }
            return true ;
        }

        // DataGridViewを印刷の初期化
        private void comment_print_init()
        {
            // Also called after the last page of a job, so a later Print from the preview window
            // starts from a fresh state.
            try
            {
                strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Near;
                strFormat.LineAlignment = StringAlignment.Center;
                strFormat.Trimming = StringTrimming.EllipsisCharacter;

                arrColumnLefts.Clear();
                arrColumnWidths.Clear();
                iCellHeight = 0;
                // bFirstPage makes the next PrintPage rebuild column geometry, and bNewPage makes
                // it draw the header row.
                bFirstPage = true;
                bNewPage = true;

                // Index番号をセットする
                iRow = 0;

                // Current-page printing starts from the first row visible in the grid instead of
                // row 0, or from row 0 when no row is shown (Mono's FirstDisplayedCell stays null
                // while scrolling).
                if (print_inf.type == PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE)
                {
                    // GetFirstRow returns -1 when no row is displayed; Math.Max turns that into 0.
                    if (dataGridView1.Rows.Count != 0)
                        iRow = Math.Max(0, dataGridView1.Rows.GetFirstRow(DataGridViewElementStates.Displayed));
                }

                iPageCount = 0;
                iTotalWidth = 0;
                // The total includes hidden columns. PrintPage scales each printed column by the
                // margin width divided by this total.
                foreach (DataGridViewColumn dgvGridCol in dataGridView1.Columns)
                {
                    iTotalWidth += dgvGridCol.Width;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // DataGridViewを直接印刷
        private void comment_print()
        {
            comment_print_init();
            // Print raises PrintPage once per page until HasMorePages is false.
            print_cs.print_document.Print();
        }

        // DataGridView印刷プレビュー
        private void comment_print_preview()
        {
             comment_print_init();

            PrintPreviewDialog ppd = new PrintPreviewDialog()
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            
            ppd.SetBounds(0, 0, 800, 800);
            ppd.Document = print_cs.print_document;
            // The document's print controller is saved before the dialog and put back afterwards.
            PrintController controller = print_cs.print_document.PrintController;
            ppd.ShowDialog();
            print_cs.print_document.PrintController = controller;   // Mono leaves its preview controller in the document
            ppd.Close() ;
            ppd.Dispose() ;
        }

        // 印刷イベントハンドラ
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Draws one page per call. Rows are taken from iRow until the next row would cross the
            // bottom margin, and HasMorePages tells the document whether to call again.
            try
            {
                int x, y;
                bool bMorePagesToPrint = false;
                int iOneWidth;

                y = e.MarginBounds.Top;
                x = e.MarginBounds.Left;

                bMorePagesToPrint = false;
                iOneWidth = 0;

                int w = e.PageSettings.PaperSize.Width;
                int h = e.PageSettings.PaperSize.Height;
                bool landscape = e.PageSettings.Landscape ;
                PaperKind p_kind = Print.KindOf(e.PageSettings.PaperSize);

                // Column geometry is built only while bFirstPage is true, skipping the three
                // hidden columns, and later pages reuse it.
                if (bFirstPage == true)
                {
                    iColCount = 0;
                    foreach (DataGridViewColumn DataCol in dataGridView1.Columns)
                    {
                        if (DataCol.Name == "color" || DataCol.Name == "pos" || DataCol.Name == "msec")
                        {
                        }
                        else
                        {
                            // 各データセルの幅を印刷領域に対する比率で決定する
                            double dColumnWidth = ((((double)DataCol.Width) / ((double)iTotalWidth)) * iTotalWidth);
                            // The expression above reduces to the column's own width, so each
                            // printed width is floor(width × margin width / iTotalWidth). Example:
                            // width 100, total 1000, margin 650 gives 65.
                            iOneWidth = (int)Math.Floor(dColumnWidth * (((double)e.MarginBounds.Width) / ((double)iTotalWidth)));

                            // ヘッダの高さは、ヘッダテキストの高さを基準に決定する
                            iHeaderHeight = (int)(e.Graphics.MeasureString(DataCol.HeaderText, DataCol.InheritedStyle.Font ?? dataGridView1.Font).Height) + 11;

                            // データセル左端情報配列にX座標位置を格納
                            arrColumnLefts.Add(x);
                            // データセル幅情報配列にデータセル幅を格納
                            arrColumnWidths.Add(iOneWidth);

                            x += iOneWidth;

                            iColCount++;
                        }
                    }
                }

                while (iRow <= dataGridView1.Rows.Count - 1)
                {
                    DataGridViewRow GridRow = dataGridView1.Rows[iRow];

                    //改定定数
                    iCellHeight = 30;
                    if (landscape)
                    {
                        if (p_kind == PaperKind.A4)
                            iCellHeight = 30;
                        else if (p_kind == PaperKind.A3)
                            iCellHeight = 31;
                    }
                    else
                    {
                        if (p_kind == PaperKind.A4)
                            iCellHeight = 31;
                        else if (p_kind == PaperKind.A3)
                            iCellHeight = 35;
                    }

                    int iCount = 0;

                    // 印刷オブジェクトが印刷領域をはみ出ているかを判断
                    if (y + iCellHeight >= e.MarginBounds.Height + e.MarginBounds.Top)
                    {
                        bNewPage = true;   // 次ページからはヘッダを印刷する
                        bFirstPage = false;
                        bMorePagesToPrint = true;
                        // このイベントから抜ける前に再度このイベントを呼び出すことを通知
                        break;
                    }

                    // A new page resets y to the top margin and draws headers in an 8-point font,
                    // using the grid's default fore colour when the column has none.
                    if (bNewPage)
                    {
                        // 各列の先頭にヘッダ値を印刷
                        iColCount = 0;
                        y = e.MarginBounds.Top;
                        foreach (DataGridViewColumn GridCol in dataGridView1.Columns)
                        {
                            if (GridCol.Name == "color" || GridCol.Name == "pos" || GridCol.Name == "msec")
                            {
                            }
                            else
                            {
                                // ヘッダ部背景描画
                                SolidBrush sbHeaderBrush = new SolidBrush(Color.LightGray);
                                e.Graphics.FillRectangle(sbHeaderBrush, new Rectangle((int)arrColumnLefts[iCount], y, (int)arrColumnWidths[iCount], iHeaderHeight));
                                // ヘッダ部枠線を描画
                                e.Graphics.DrawRectangle(System.Drawing.Pens.Black, new Rectangle((int)arrColumnLefts[iCount], y, (int)arrColumnWidths[iCount], iHeaderHeight));

                                // ヘッダ値をヘッダ矩形の領域内部に印刷
                                e.Graphics.DrawString(GridCol.HeaderText, new Font(res_db.GetText(Tag.ToString(), "1"), 8, FontStyle.Regular)
                                    , new SolidBrush(GridCol.InheritedStyle.ForeColor.IsEmpty ? dataGridView1.DefaultCellStyle.ForeColor : GridCol.InheritedStyle.ForeColor), new RectangleF((int)arrColumnLefts[iCount], y, (int)arrColumnWidths[iCount], iHeaderHeight), strFormat);
                                iCount++;
                                iColCount++;
                            }
                        }

                        bNewPage = false;
                        y += iHeaderHeight;
                    }
                    iCount = 0;

                    // 現在行のデータセルを印刷

                    // 日時範囲外なら描画をスキップ
                    if (print_inf.type == PRINT_TYPE.PRINT_TYPE_RANGE)
                    {
                        // From-To時間
                        DateTime trDest;
                        DateTime trDest_f;
                        DateTime trDest_t;
                        TimeSpan ts = new TimeSpan(0, 1, 0, 0);
                        byte eTimeType;
                        string str;

                        if (dataGridView1.Rows[iRow].Cells["date"].Value.ToString().Substring(0, 2) == "DT")
                        {
                            str = dataGridView1.Rows[iRow].Cells["date"].Value.ToString().Substring(2)
                                + " "
                                + dataGridView1.Rows[iRow].Cells["time"].Value.ToString()
                                + "."
                                + dataGridView1.Rows[iRow].Cells["msec"].Value.ToString();
                            eTimeType = 1;
                        }
                        else
                        {
                            str = dataGridView1.Rows[iRow].Cells["date"].Value.ToString()
                                + " "
                                + dataGridView1.Rows[iRow].Cells["time"].Value.ToString()
                                + "."
                                + dataGridView1.Rows[iRow].Cells["msec"].Value.ToString();
                            eTimeType = 0;
                        }
                        trDest = (eTimeType == 0) ? DateTime.Parse(str) : DateTime.Parse(str) - ts;

                        trDest_f = (print_inf.from_dst == 0) ? print_inf.from_date : print_inf.from_date - ts;
                        trDest_t = (print_inf.to_dst == 0) ? print_inf.to_date : print_inf.to_date - ts;
                        // 表示対象日時か
                        if (trDest > trDest_f || trDest < trDest_t)
                        {
                            iRow ++;
                            continue;
                        }
                    }

                    SolidBrush sbBrush;

                    // 偶数行/奇数行で切り換え
                    if ((iRow & 1) == 0)
                    {
                        sbBrush = new SolidBrush(this.dataGridView1.RowsDefaultCellStyle.BackColor);
                    }
                    else
                    {
                        sbBrush = new SolidBrush(this.dataGridView1.AlternatingRowsDefaultCellStyle.BackColor);
                    }
                    
                    iColCount = 0;
                    // iCount indexes the printed geometry and iColCount indexes grid columns. A
                    // hidden column's continue skips both increments, so iColCount stays on
                    // "color" for the remaining cells. This works only while the three hidden
                    // columns come last in the grid.
                    foreach (DataGridViewCell Cell in GridRow.Cells)
                    {
                        // Cells with no value still advance iCount, leaving that column blank on
                        // paper.
                        if (Cell.Value != null)
                        {
                            if (dataGridView1.Columns[iColCount].Name == "color" || dataGridView1.Columns[iColCount].Name == "pos" || dataGridView1.Columns[iColCount].Name == "msec")
                            {
                                continue;
                            }
                            else
                            {
                                // データセル背景描画
                                e.Graphics.FillRectangle(sbBrush, new Rectangle((int)arrColumnLefts[iCount], y,
                                    (int)arrColumnWidths[iCount], iCellHeight));

                                // データセル枠線を描画
                                e.Graphics.DrawRectangle(System.Drawing.Pens.Black, new Rectangle((int)arrColumnLefts[iCount], y,
                                    (int)arrColumnWidths[iCount], iCellHeight));

                                // データセル値を当該セルの矩形内部に印刷
                                e.Graphics.DrawString(Cell.Value.ToString(), new Font(res_db.GetText(Tag.ToString(), "1"), 8, FontStyle.Regular),
                                    new SolidBrush(Cell.InheritedStyle.ForeColor),
                                    new RectangleF((int)arrColumnLefts[iCount], y + 2,
                                    (int)arrColumnWidths[iCount], iCellHeight), strFormat);
                            }
                        }

                        iCount++;
                        iColCount++;
                    }

                    // The row is consumed only after it has been drawn.
                    iRow++;
                    y += iCellHeight;
                }

                iPageCount++;
                // Extra page information is drawn by the print helper, with the 1-based page
                // number.
                print_cs.PrintAddInf(sender, e, iPageCount);
                // 印刷ページをプリントドキュメントに通知し、次ページ印刷時に PrintPage を呼び出す
                
                if (print_inf.type == PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE)
                {
                    // Current-page printing always ends after one page, even if rows remain.
                    bMorePagesToPrint = false;
                }
                
                if (bMorePagesToPrint)
                {
                    e.HasMorePages = true;
                }
                else
                {
                    // 変数とフラグを初期化 (the preview window's Print starts again from here)
                    e.HasMorePages = false;
                    // Resets the paging state so the next job, such as Print from the preview
                    // window, starts from scratch.
                    comment_print_init();
                }
            }
            catch (Exception er)
            {
                // Any exception during page drawing is reported in a message box, and the page
                // event ends there.
                MessageBox.Show(er.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region "============ アクセス ============"

        // 印刷終了時のイベントハンドラ
        private void printDocument1_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            PrintAction dResult = e.PrintAction;

        }

        // コメントをCSV形式で保存
        public void SaveCsv()
        {
            TrendFileData t_data = TrendFileData.GetInstance;

            int cnt = 0;
            //ファイル名
            SaveFileDialog sfdSaveCsv = new SaveFileDialog();
            // The default file name uses the first non-empty comment's time as "Comment_" plus
            // yyyyMMddHHmmss plus ".CSV". If every comment is empty, the dialog keeps its own
            // default name.
            foreach (var item in t_data.comment_lst)
            {
                if (item.comment != "")
                {
                    sfdSaveCsv.FileName = "Comment_" + t_data.comment_lst[cnt].time.ToString("yyyyMMddHHmmss.CSV");
                    break;
                }
                cnt++;
            }

            sfdSaveCsv.Filter = res_db.GetMessage(Tag.ToString(), "msg4");

            if (sfdSaveCsv.ShowDialog() == DialogResult.OK)
            {
                CsvComment p = new CsvComment();
                // CsvComment writes the file; the success message appears only when make_csv
                // returns true.
                if (p.make_csv(sfdSaveCsv.FileName))
                {
                    MessageBox.Show(res_db.GetCommonMessage("msg1"),
                        res_db.GetCommonMessage("msg2"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        #endregion

        // 編集
        public void CommentEdit()
        {
            // Name lookups here mix "Color" with "color" and "Message" with "message";
            // DataGridView matches column names without regard to case, so both reach the same
            // columns.
            if (dataGridView1.CurrentCell != null)
            {
                int sel = dataGridView1.CurrentRow.Index;

                FormEditComment fec = new FormEditComment();
                // The dialog is preset from the hidden color cell's background and the current
                // text.
                fec.Comment_Color = dataGridView1.Rows[sel].Cells["Color"].Style.BackColor;
                fec.Comment_Str = dataGridView1.Rows[sel].Cells["Message"].Value.ToString();
                
                if (fec.ShowDialog() == DialogResult.OK)
                {
                    // The old text and pos are captured before the cells are overwritten, because
                    // the list entry is found by matching both. Only the first match changes when
                    // entries share position and text.
                    string  sTmp1 = dataGridView1.Rows[sel].Cells["Message"].Value.ToString();
                    string  sTmp2 = dataGridView1.Rows[sel].Cells["pos"].Value.ToString();

                    dataGridView1.Rows[sel].Cells["Color"].Style.BackColor = fec.Comment_Color;
                    dataGridView1.Rows[sel].Cells["Color"].Style.ForeColor = fec.Comment_Color;
                    dataGridView1.Rows[sel].Cells["Message"].Value = fec.Comment_Str;
                    dataGridView1.Rows[sel].Cells["message"].Style.ForeColor = fec.Comment_Color;

                    TrendFileData t_data = TrendFileData.GetInstance;
                    foreach (var data in t_data.comment_lst)
                    {
                        if (data.pos.ToString().Equals(sTmp2) && data.comment == sTmp1)
                        {
                            data.comment = fec.Comment_Str;
                            data.comment_color = fec.Comment_Color;
                            break;
                        }
                    }
                    // An edit to empty text removes the row; the list entry keeps its empty text,
                    // so comment_set_data skips it later.
                    if (fec.Comment_Str == "")
                    {
                        dataGridView1.Rows.RemoveAt(sel);
                    }
                    dataGridView1.CurrentCell = null ;
                    // Persists the changed comment list after the grid and list agree.
                    t_data.TrendFileDataEdit();

                }
            }
            else
            {
                MessageBox.Show(res_db.GetMessage(Tag.ToString(), "msg1")
                    , "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        
        // 削除
        public void CommentDel()
        {
            if (dataGridView1.CurrentCell != null)
            {
                // The confirmation defaults to No (Button2), so pressing Enter does not delete.
                DialogResult result = MessageBox.Show(res_db.GetMessage(Tag.ToString(), "msg3"),
                    res_db.GetMessage(Tag.ToString(), "msg2"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                if (result == DialogResult.Yes)
                {
                    int sel = dataGridView1.CurrentRow.Index;
                    string sTmp1 = dataGridView1.Rows[sel].Cells["Message"].Value.ToString();
                    string sTmp2 = dataGridView1.Rows[sel].Cells["pos"].Value.ToString();

                    TrendFileData t_data = TrendFileData.GetInstance;
                    // The row is removed first, using values already read. The matching list entry
                    // is then kept but given empty text, which hides it from later grid loads and
                    // ALL-page counts.
                    dataGridView1.Rows.RemoveAt(sel);
                    foreach (var data in t_data.comment_lst)
                    {
                        if (data.pos.ToString().Equals(sTmp2) && data.comment == sTmp1)
                        {
                            data.comment = "";
                            break;
                        }
                    }

                    dataGridView1.CurrentCell = null ;
                    t_data.TrendFileDataEdit();
                }
            }
            else
            {
                MessageBox.Show(res_db.GetMessage(Tag.ToString(), "msg1")
                    , "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        // コメントが付けられた時刻へトレンド画面スクロール移動
        public void TrendJump()
        {
            if (dataGridView1.CurrentCell != null)
            {
                int sel = dataGridView1.CurrentRow.Index;
                string str;
                byte type;

                // Rebuilds the comment time, with milliseconds, from the visible cells. Unlike
                // sorting and range printing, no hour is subtracted here; the "DT" state goes to
                // DispDemandTime as type 1.
                if (dataGridView1.Rows[sel].Cells["date"].Value.ToString().Substring(0, 2) == "DT")
                {
                    str = dataGridView1.Rows[sel].Cells["date"].Value.ToString().Substring(2)
                        + " "
                        + dataGridView1.Rows[sel].Cells["time"].Value.ToString()
                        + "."
                        + dataGridView1.Rows[sel].Cells["msec"].Value.ToString();
                    type = 1;
                }
                else
                {
                    str = dataGridView1.Rows[sel].Cells["date"].Value.ToString()
                        + " "
                        + dataGridView1.Rows[sel].Cells["time"].Value.ToString()
                        + "."
                        + dataGridView1.Rows[sel].Cells["msec"].Value.ToString();
                    type = 0;
                }

                FormParent f_parent = FormParent.FormInstance ;
                DateTime trDest;
                trDest = DateTime.Parse(str);
                // The trend form is activated and the tool bar and menu refreshed before
                // scrolling, so they reflect the trend view.
                f_parent.formTrend_H.Activate() ;
                f_parent.UpdateToolBar() ;
                f_parent.UpdateMenuStrip() ;
                f_parent.formTrend_H.DispDemandTime(trDest, type);
            }
            else
            {
                MessageBox.Show(res_db.GetMessage(Tag.ToString(), "msg1")
                    , "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        // eventなどでインサート時使用
        public void CommentInsert(CommentData data)
        {
            string stmp = "";
            // Formats the date the same way comment_set_data does, with "DT" only for dst 1.
            if (data.dst == 0)
            {
                stmp = data.time.ToString("yyyy/MM/dd");
            }
            else if (data.dst == 1)
            {
                stmp = ("DT" + data.time.ToString("yyyy/MM/dd"));
            }
            else
            {
                stmp = data.time.ToString("yyyy/MM/dd");
            }

            string time = data.time.ToString("HH:mm:ss");
            string message = data.comment;
            int  pos  = data.pos;
            string msec = string.Format("{0:D3}", data.time.Millisecond);

            // Empty comments are ignored. A new row is inserted at index 0, at the top of the
            // grid, and comment_lst is not changed here.
            if (message != "")
            {
                dataGridView1.Rows.Insert(0);
                dataGridView1.Rows[0].Cells["date"].Value = stmp;
                dataGridView1.Rows[0].Cells["time"].Value = time;
                dataGridView1.Rows[0].Cells["message"].Value = message;
                dataGridView1.Rows[0].Cells["pos"].Value = pos;
                dataGridView1.Rows[0].Cells["msec"].Value = msec;
                // The color cell gets an empty value and its own colours, matching rows made by
                // comment_set_data.
                dataGridView1.Rows[0].Cells["color"].Value = "";
                dataGridView1.Rows[0].Cells["color"].Style.BackColor = data.comment_color ;
                dataGridView1.Rows[0].Cells["color"].Style.ForeColor = data.comment_color ;
                dataGridView1.Rows[0].Cells["message"].Style.ForeColor = data.comment_color ;
            }
        }

        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {

        }
    }
}
