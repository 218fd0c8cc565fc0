/*
 * Holds the application's print setup and the header or footer it stamps on every printed page. A
 * single Print object owns one PrintDocument shared by the page setup, preview and print dialogs,
 * so margins, orientation and printer choice made in one are seen by the others. Callers store the
 * file name, time range and page count with SetPrintAddInf, and the page drawing code then calls
 * PrintAddInf once per page to draw the items switched on in PrintAddInf. The nested PrintDialog
 * calls the Win32 print setup dialog directly and writes the chosen printer's settings back into
 * the shared document.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.Runtime.InteropServices;

namespace TR30Viewer
{
    /// <summary>
    /// 印刷付加情報
    /// </summary>
    public class PrintAddInf
    {
        public bool fname;          // ファイル名
        public bool page;           // ページ数
        public bool range;          // 印刷範囲
        public bool title;          // タイトル
        public bool date;           // 日時
        public string title_str;    // タイトル文字列
        /// <summary>
        /// Cast to int and used directly as the title font's point size when the page is drawn.
        /// </summary>
        public ADD_TITLE_SIZE title_size;   // タイトル文字サイズ
        /// <summary>
        /// Not set by the constructor, so it starts at the enum's zero value.
        /// </summary>
        public ADD_INF_POS pos;             // ページ位置(上 or 下)

        /// <summary>
        /// All five items are switched on by default, with an empty title and the normal title
        /// size.
        /// </summary>
        public PrintAddInf()
        {
            this.fname = true;              // ファイル名
            this.page = true;               // ページ数
            this.range = true;              // 印刷範囲
            this.title = true;              // タイトル
            this.date = true;               // 日時
            this.title_str = "";            // タイトル文字列
            this.title_size =
                ADD_TITLE_SIZE.ADD_INF_TITLE_SIZE_NORMAL;   // タイトル文字サイズ
        }
    }

	/// <summary>
	/// 印刷処理
	/// </summary>
	class Print
	{
        #region フィールド
        public PrintDocument print_document;               // 印刷ドキュメント
        public PrintDialog pdlg;
        public PageSetupDialog page_setup_dlg;
        public PrintPreviewDialog print_preview_dlg;

        private PrintAddInf print_add_inf;

        /// <summary>
        /// Created once when the class is first used; GetInstance returns this same object, so
        /// every caller shares one document and one set of dialogs.
        /// </summary>
        private static Print m_Instance = new Print();

        private ResourceDB res_db = ResourceDB.GetInstance;

        /// <summary>
        /// Used for every header and footer item except the title; the height of a line in this
        /// font sets the line spacing.
        /// </summary>
        private Font print_default_font = new Font("MS UI Gothic", 9);

        private uint from_print_index;
        private uint to_print_num;
        private string f_name;      //TRファイル名
        private int page_num;       //ページ数
        private DateTime from_date; //開始時刻
        private DateTime to_date;   //終了時刻
        private byte from_dst;      //開始時刻_DST
        private byte to_dst;        //終了時刻_DST
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Private so that m_Instance is the only instance.
        /// </summary>
        private Print()
        {
            // 印刷関係のインスタンス設定
            this.print_document = new PrintDocument();
            this.page_setup_dlg = new PageSetupDialog();
            this.pdlg = new PrintDialog();

            // プリントダイアログを初めて開いたときセットされているプリンターに、
            // もしメトリックシステムをサポートしないプリンターの場合、印刷で例外がスローされます。
            // そこでメトリックシステムをサポートするかを判定
            this.page_setup_dlg.EnableMetric = true;

            this.print_preview_dlg = new PrintPreviewDialog();

            // All three dialogs point at the same document, so settings chosen in page setup carry
            // over to preview and print.
            this.page_setup_dlg.Document = this.print_document;
            this.print_preview_dlg.Document = this.print_document;
            this.pdlg.Document = this.print_document;

            // デフォルトの余白とorientation（横印刷）
            this.page_setup_dlg.PageSettings.Margins = new Margins(60, 60, 60, 60);
            // The margins above are in hundredths of an inch, so 60 is 0.6 inch on each side.
            this.page_setup_dlg.PageSettings.Landscape = true;
        }
        #endregion

        #region このクラス内でのみ使用するMethod
        public static Print GetInstance
        {
            get
            {
                return m_Instance;
            }
        }
        #endregion

        #region 外部アクセスMethod
        /// <summary>
        /// The paper's kind as .NET reports it: Mono gives the sizes a CUPS printer lists, A4 and
        /// A3 among them, as Custom, with the kind's name as the paper name.
        /// </summary>
        public static PaperKind KindOf(PaperSize paper)
        {
            PaperKind kind;
            // A Custom size named "A4" returns PaperKind.A4. A Custom size whose name is not a
            // PaperKind member, and every non-Custom size, return paper.Kind unchanged.
            // Enum.TryParse here is case-sensitive and also accepts a numeric name.
            if (paper.Kind == PaperKind.Custom && Enum.TryParse(paper.PaperName, out kind))
            {
                return kind;
            }
            return paper.Kind;
        }

        /// <summary>
        /// ファイル印刷ページ設定ダイアログを表示する
        /// Default Documentにて指定
        /// </summary>
        public DialogResult ShowPageSetupDialog()
        {
            return this.page_setup_dlg.ShowDialog();
        }

        /// <summary>
        /// 印刷ダイアログを表示する
        /// </summary>
        public DialogResult ShowPrintDialog()
        {
            // Runs the nested PrintDialog below, not the framework one; the result is OK only when
            // the user confirms.
            return this.pdlg.ShowDialog();
        }

        /// <summary>
        /// 印刷開始
        /// </summary>
        public void PrintStart()
        {
            try
            {
                // Any exception from printing is caught here and reported with the common error
                // message; it does not propagate.
                this.print_document.Print();
            }
            catch
            {
                MessageBox.Show(this.res_db.GetCommonMessage("msg5"), this.res_db.GetCommonMessage("msg3"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 印刷プレビュー
        /// </summary>
        public void PrintPreview()
        {
            this.print_preview_dlg.StartPosition = FormStartPosition.CenterScreen;
            // Places the preview window at the screen origin at 800 by 600.
            this.print_preview_dlg.SetBounds(0, 0, 800, 600);
            // Saved before the preview is shown so the document's controller can be put back
            // afterwards.
            PrintController controller = this.print_document.PrintController;
            this.print_preview_dlg.ShowDialog();
            this.print_document.PrintController = controller;   // Mono leaves its preview controller in the document
        }

        /// <summary>
        /// 印刷情報設定
        /// </summary>
        /// <param name="inf">印刷付加情報</param>
        public void SetPrintAddInf(
            PrintAddInf inf, 
            string name, 
            DateTime from_d,
            byte f_dst,
            DateTime to_d, 
            byte t_dst,
            int p_num, 
            uint from_index, 
            uint to_num )
        {
            // 印刷付加情報設定
            this.print_add_inf = inf;

            // ファイル名
            this.f_name = name;

            // 開始時刻
            this.from_date = from_d;

            // 終了時刻
            this.to_date = to_d;

            // ページ数
            this.page_num = p_num;

            // 印刷開始インデックス
            this.from_print_index = from_index;

            // 印刷終了インデックス
            this.to_print_num = to_num;
            
            //夏時間状態
            this.from_dst = f_dst;
            // The values stored here are read by PrintAddInf for every page until the next call; a
            // nonzero flag prefixes the matching time with DT.
            this.to_dst = t_dst;
        }

        /// <summary>
        /// 印刷付加情報描画
        /// </summary>
        public void PrintAddInf( object sender ,PrintPageEventArgs e, int current_page)
        {
            // Nothing is drawn until SetPrintAddInf has been called.
            if (this.print_add_inf == null)
            {
                // 情報がなければ終了
                return ;
            }

            int x;
            int y;
            string write_str;
            
            SizeF sizeF;

            // 印字ブラシ
            Brush b = Brushes.Black;

            // 行サイズ取得用ダミー文字列
            SizeF dummy_sizeF = e.Graphics.MeasureString("DUMMY", this.print_default_font);

            // 付加情報印字間隔
            int line_pitch = (int)dummy_sizeF.Height;

            // 印刷左余白
            x = e.PageSettings.Margins.Left;

            // 印字のy位置を決定
            if( this.print_add_inf.pos == ADD_INF_POS.ADD_INF_POS_UPPER )
            {
                // Top position: with a line height of 12 this gives y = 18, measured from the top
                // of the drawing area, not from the top margin.
                y = (int)(line_pitch * 1.5);	// １行半余白の下
            }
            else
            {
                // Bottom position: the line starts where the bottom margin begins. For a page 850
                // high with a bottom margin of 60, y = 790.
                y = e.PageSettings.Bounds.Height - e.PageSettings.Margins.Bottom;	
            }

            // ファイル名印刷
            if (this.print_add_inf.fname)
            {
                e.Graphics.DrawString(this.f_name,
                    this.print_default_font,
                    b,
                    x,
                    y);
            }


            // 「日付」: 印刷ページ yyyy/mm/dd 00:00:00
            // 「日付」2行目
            if (this.print_add_inf.date && this.print_add_inf.page)
            {
                // 日付 と ページ数指定
                DateTime d = DateTime.Now;
                // Puts the page counter after the current local date and time, for example " 2/5"
                // for page 2 of a page_num of 5.
                string s = d.ToString() + string.Format(" {0}/{1}" ,current_page ,this.page_num );

                sizeF = e.Graphics.MeasureString(s, this.print_default_font);

                // Right-aligned: the text's right edge ends one left-margin width before the
                // page's right edge.
                e.Graphics.DrawString(s,
                    this.print_default_font,
                    b,
                    e.PageSettings.Bounds.Width
                        - e.PageSettings.Margins.Left - sizeF.Width,
                    y);
            }
            else if (this.print_add_inf.date)
            {
                // 日付指定
                string s = DateTime.Now.ToString();

                sizeF = e.Graphics.MeasureString(s, this.print_default_font);

                e.Graphics.DrawString(s,
                    this.print_default_font,
                    b,
                    e.PageSettings.Bounds.Width
                        - e.PageSettings.Margins.Left - sizeF.Width,
                    y);
            }
            else if (this.print_add_inf.page)
            {
                // ページ指定
                string s = string.Format("{0}/{1}", current_page, this.page_num );

                sizeF = e.Graphics.MeasureString(s, this.print_default_font);

                e.Graphics.DrawString(s,
                    this.print_default_font,
                    b,
                    e.PageSettings.Bounds.Width 
                        - e.PageSettings.Margins.Left - sizeF.Width,
                    y);
            }

            // title
            if (this.print_add_inf.title)
            {
                // One font is created per page and disposed after drawing.
                Font title_font = new Font("MS UI Gothic", (int)this.print_add_inf.title_size);

                sizeF = e.Graphics.MeasureString(this.print_add_inf.title_str, title_font);

                // Centered by subtracting half the text width from half the page width.
                e.Graphics.DrawString(this.print_add_inf.title_str,
                    title_font,
                    b,
                    e.PageSettings.Bounds.Width / 2 - sizeF.Width / 2,
                    y);
                title_font.Dispose();
            }

            // 次の行へ
            if( print_add_inf.fname || print_add_inf.date || print_add_inf.page || print_add_inf.title )
            {
                // Moves down one and a half lines only when something was drawn on the first line;
                // otherwise the range line takes the first line's place.
                y += (int)( line_pitch * 1.5 );
            }

            // 「時刻」2行印刷　2行目
             if( this.print_add_inf.range )
            {
                string dst = "";
                // A nonzero DST flag marks the start time as daylight time with a DT prefix; the
                // end time is checked separately below.
                if(this.from_dst != 0)dst = "DT";       //夏時間状態 2024/07/26

                // Formats the time as year/MM/dd HH:mm:ss.fff. Every part except the year is
                // zero-padded, so 9:05 and 7 ms become 09:05:00.007.
                write_str =dst+ from_date.Year.ToString() + "/"
                    + from_date.Month.ToString("00") + "/"
                    + from_date.Day.ToString("00") + " "
                    + from_date.Hour.ToString("00") + ":"
                    + from_date.Minute.ToString("00") + ":"
                    + from_date.Second.ToString("00") + "."
                    + from_date.Millisecond.ToString("000");

                write_str += " - ";

                dst = "";
                if(this.to_dst != 0)dst = "DT";                     //夏時間状態 2024/07/26

                write_str = write_str + dst + to_date.Year.ToString() + "/"
                    + to_date.Month.ToString("00") + "/"
                    + to_date.Day.ToString("00") + " "
                    + to_date.Hour.ToString("00") + ":"
                    + to_date.Minute.ToString("00") + ":"
                    + to_date.Second.ToString("00") + "."
                    + to_date.Millisecond.ToString("000");

                // Drawn at the left margin, below the name, date, page and title line.
                e.Graphics.DrawString(write_str, 
                    this.print_default_font,
                    b,
                    x,
                    y);
           }
       }
        #endregion

        #region プライベートクラス
        /// <summary>
        /// Shows the Win32 print setup dialog through PrintDlgW. On OK it writes the chosen printer
        /// and page setup back into the PrinterSettings and PageSettings taken from the assigned
        /// document.
        /// </summary>
        public class PrintDialog : CommonDialog
        {
            /// <summary>
            /// PD_PRINTSETUP opens the print setup dialog rather than the print dialog;
            /// PD_ENABLESETUPHOOK makes it call lpfnSetupHook.
            /// </summary>
            private const int PD_PRINTSETUP = 0x00000040;
            private const int PD_ENABLESETUPHOOK = 0x00002000;

            /// <summary>
            /// Field order and types follow the native PRINTDLGW layout, because the whole struct
            /// is passed by reference to PrintDlg.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
            private struct PRINTDLG
            {
                public int lStructSize;             // 構造体のバイト数
                public IntPtr hwndOwner;			// 呼出し側のウィンドウハンドル
                public IntPtr hDevMode;			    // DEVMODE構造体へのポインタを指定
                public IntPtr hDevNames;			// DEVNAMES構造体へのポインタを指定
                public IntPtr hDC;					// デバイスコンテキストへのポインタ
                public int Flags;					// 印刷設定用のオプションを指定するフラグ
                public short nFromPage;				// 印刷するページ
                public short nToPage;				// 印刷するページ
                public short nMinPage;				// 印刷可能な最初のページ
                public short nMaxPage;				// 印刷可能な最後のページ
                public short nCopies;				// 印刷部数
                public IntPtr hInstance;			// データテンプレートへのポインタを指定
                public IntPtr lCustData;			// PrintDlg 関数に渡されるアプリケーション定義のデータ値
                public WndProc lpfnPrintHook;
                public WndProc lpfnSetupHook;		// フックプロシージャポインタ
                public string lpPrintTemplateName;	// 印刷ダイアログテンプレートのリソース名を指定
                public string lpSetupTemplateName;	// 印刷設定ダイアログテンプレートのリソース名を指定
                public IntPtr hPrintTemplate;       // ユーザー印刷ダイアログテンプレートリソースのハンドル
                public IntPtr hSetupTemplate;       // ユーザー印刷設定ダイアログテンプレートリソースのハンドル
            }

            /// <summary>
            /// Signature of the hook procedure; a delegate stored in the struct is marshalled as a
            /// native function pointer.
            /// </summary>
            private delegate IntPtr WndProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

            [DllImport("comdlg32.dll", EntryPoint = "PrintDlgW", SetLastError = true, CharSet = CharSet.Unicode)]
            private static extern bool PrintDlg(ref PRINTDLG lpPrintdlg);

            /// <summary>
            /// Releases the global memory blocks that hold the DEVMODE and DEVNAMES data.
            /// </summary>
            [DllImport("kernel32.dll")]
            private static extern IntPtr GlobalFree(IntPtr hMem);

            private PageSettings pageSettings = null;
            private PrintDocument printDocument = null;
            private PrinterSettings printerSettings = null;

            public PrintDialog()
            {
                Reset();
            }

            /// <summary>
            /// Assigning a document captures its default page settings and its printer settings,
            /// which RunDialog reads and writes, so Document must be set before the dialog is
            /// shown. Assigning null keeps the settings captured earlier.
            /// </summary>
            public PrintDocument Document
            {
                get
                {
                    return this.printDocument;
                }
                set
                {
                    this.printDocument = value;
                    if (this.printDocument != null)
                    {
                        this.pageSettings = this.printDocument.DefaultPageSettings;
                        this.printerSettings = this.printDocument.PrinterSettings;
                    }
                }
            }

            /// <summary>
            /// Clears the document and both settings; the constructor calls it, so a new dialog has
            /// no document until one is assigned.
            /// </summary>
            public override void Reset()
            {
                this.pageSettings = null;
                this.printDocument = null;
                this.printerSettings = null;
            }

            protected override bool RunDialog(IntPtr hwndOwner)
            {
                // Held in a local for the length of the native call so the hook pointer stays
                // valid while the dialog runs; HookProc is CommonDialog's default hook.
                WndProc hookProcPtr = new WndProc(this.HookProc);
                PRINTDLG pd = new PRINTDLG();
                try
                {
                    // PRINTDLGを初期化
                    pd.lStructSize = Marshal.SizeOf(pd);
                    pd.hwndOwner = hwndOwner;
                    pd.lpfnSetupHook = hookProcPtr;
                    // The page range and copy count are copied from the current printer settings
                    // into the native 16-bit fields.
                    pd.nFromPage = (Int16)this.printerSettings.FromPage;
                    pd.nToPage = (Int16)this.printerSettings.ToPage;
                    pd.nMinPage = (Int16)this.printerSettings.MinimumPage;
                    pd.nMaxPage = (Int16)this.printerSettings.MaximumPage;
                    pd.nCopies = this.printerSettings.Copies;
                    if (this.printerSettings == null)
                    {
                        pd.hDevMode = this.printerSettings.GetHdevmode();
                    }
                    else
                    {
                        // Builds a DEVMODE in global memory that carries both the printer settings
                        // and the page settings; GetHdevnames below allocates a DEVNAMES block in
                        // the same way.
                        pd.hDevMode = this.printerSettings.GetHdevmode(this.pageSettings);
                    }
                    pd.hDevNames = this.printerSettings.GetHdevnames();
                    pd.Flags = PD_PRINTSETUP | PD_ENABLESETUPHOOK;
                    // True only when the user confirms; cancel or failure leaves the settings
                    // untouched and returns false.
                    if (PrintDlg(ref pd))
                    {
                        // 印刷ダイアログボックス画面上で、「OK」が押されると、「待機状態のマウスカーソル」がセットされる 2024/08/26
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor; 
                        // OKボタンがクリックされた時の処理
                        // 選択されたプリンタの DEVMODE を加工してプリンタと PrintDocument に反映します。
                        this.printerSettings.SetHdevmode(pd.hDevMode);
                        this.printerSettings.SetHdevnames(pd.hDevNames);
                        // The page settings are refreshed from the same DEVMODE, so the paper and
                        // orientation chosen in the dialog reach the document.
                        this.pageSettings.SetHdevmode(pd.hDevMode);
                        return true;
                    }
                    return false;
                }
                finally
                {
                    // Runs on every path and frees both global blocks after the Set calls above
                    // have read them; a zero handle is skipped.
                    if (pd.hDevMode != IntPtr.Zero)
                    {
                        Print.PrintDialog.GlobalFree(pd.hDevMode);
                    }
                    if (pd.hDevNames != IntPtr.Zero)
                    {
                        Print.PrintDialog.GlobalFree(pd.hDevNames);
                    }
                }
            }
        }
        #endregion
	}
}
