/*
 * Holds one shared print setup: a single PrintDocument is wired into a page setup dialog, a
 * preview dialog and a nested printer setup dialog, so all three work on the same settings.
 * SetPrintAddInf stores which extras to print and their values. PrintAddInf, given a page's
 * PrintPageEventArgs and number, draws the file name, time stamp, page number, title and date
 * range as a header or footer. PrintStart and PrintPreview both drive the same document, and print
 * errors are shown in a message box rather than thrown.
 */
namespace TR30Viewer {
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal class PrintComment {
        // 印刷共通コンストラクタ
        private PrintComment() {
            // The same document is handed to all three dialogs below, so margins, orientation and
            // the printer chosen in one show up in the others.
            print_document = new PrintDocument();

            page_setup_dlg = new PageSetupDialog();
            pdlg = new PrintDialog();
            // Lets the dialog show margins in millimetres where the system uses metric units.
            page_setup_dlg.EnableMetric = true;

            print_preview_dlg = new PrintPreviewDialog();

            page_setup_dlg.Document = print_document;
            print_preview_dlg.Document = print_document;
            pdlg.Document = print_document;

            // Must come after the Document assignment, which points the dialog's PageSettings at
            // the document's DefaultPageSettings; the document's pages therefore start landscape.
            page_setup_dlg.PageSettings.Landscape = true;           // 初期設定は横印刷
        }

        public PrintDocument print_document;
        /// <summary>
        /// Resolves to the nested PrintDialog class below, not the Windows Forms one, so
        /// ShowPrintDialog opens the printer setup dialog built in RunDialog.
        /// </summary>
        public PrintDialog pdlg;
        public PageSetupDialog page_setup_dlg;                      // PageStteupDialog
        public PrintPreviewDialog print_preview_dlg;                // PrintPreviewDialog

        // 印刷付加情報
        private PrintAddInf print_add_inf;
        /// <summary>
        /// Filled only by SetPrintAddInf; PrintAddInf reads f_name, page_num, the two dates and the
        /// two DT flags.
        /// </summary>
        private uint from_print_index;
        private uint to_print_num;
        private string f_name;
        private int page_num;
        private DateTime from_date;
        private DateTime to_date;
        private byte from_dst;
        private byte to_dst;

        // Singleton
        public static PrintComment GetInstance {
            // The only instance comes from the static field initializer further down; the
            // constructor is private.
            get { return m_Instance; }
        }

        // リソースDB取得
        private ResourceDB res_db = ResourceDB.GetInstance;
        // Printer Default Setting Font
        private Font print_default_font = new Font("MS UI Gothic", 9.0f);

        // 印刷ページ設定ダイアログ表示
        public DialogResult ShowPageSetupDialog() {
            return page_setup_dlg.ShowDialog();
        }
        // 印刷設定ダイアログ表示
        public DialogResult ShowPrintDialog() {
            return pdlg.ShowDialog();
        }
        //*************************************************
        // 印刷開始
        //*************************************************
        public void PrintStart() {
            try {
                // Print raises the document's page events; any exception is caught and shown as
                // the common error message, and the caller gets no result.
                print_document.Print();
            }
            catch {
                MessageBox.Show(res_db.GetCommonMessage("msg5"),
                    res_db.GetCommonMessage("msg3"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //*************************************************
        // プレビュー画面表示
        //*************************************************
        public void PrintPreview() {
            // Places the preview window at the screen's upper-left corner, 800 by 600, before
            // every showing.
            print_preview_dlg.SetBounds(0, 0, 800, 600);            // プレビュー画面のサイズを変更する。
            print_preview_dlg.ShowDialog();
        }
        //***********************************************
        // 印刷付加情報設定
        //***********************************************
        public void SetPrintAddInf(PrintAddInf inf, string name, DateTime from_d, byte from_dt, DateTime to_d,
            byte to_dt, int p_num, uint from_index, uint to_num) {
            // Until this is called, print_add_inf is null and PrintAddInf returns without drawing.
            print_add_inf = inf;
            f_name = name;
            from_date = from_d;
            to_date = to_d;
            page_num = p_num;
            from_print_index = from_index;
            to_print_num = to_num;
            from_dst = from_dt;
            to_dst = to_dt;
        }

        //***********************************************
        // 印刷付加情報印刷
        //***********************************************
        public void PrintAddInf(object sender, PrintPageEventArgs e, int current_page) {
            int left, top;
            int print_line_cnt = 0;

            if (print_add_inf == null) {
                return;
            }

            //*************************
            // 印刷共通
            //*************************
            string str;
            SizeF strsz;
            Brush blkbrush = Brushes.Black;

            //-------------------------------------------------------------------
            // 印刷設定から現在プリンタのフォントサイズを取得する。
            //-------------------------------------------------------------------
            SizeF charsz = e.Graphics.MeasureString("ﾀﾞﾐｰ", print_default_font);
            // Despite its name this is the line height of the 9-point default font, measured on
            // the printer Graphics; it sets the header offset, the footer offset and the line step
            // below.
            int charwidth = (int)charsz.Height;

            left = e.PageSettings.Margins.Left;

            // 印刷位置設定
            if ((int)print_add_inf.pos == 0) {
                // pos 0 puts the extras 1.5 lines below the page top: with a line height of 12
                // that is y = 18.
                top = (int)(charwidth * 1.5);
            }
            else {
                // Any other pos puts them one line below the bottom margin: a page 850 high with a
                // bottom margin of 100 gives top = 12 + 750 = 762, in hundredths of an inch.
                top = charwidth + (e.PageSettings.Bounds.Height - e.PageSettings.Margins.Bottom);
            }

            // ＣＳＶファイル名＋アラーム情報
            if (print_add_inf.fname) {
                e.Graphics.DrawString(f_name, print_default_font, blkbrush, left, top);
            }

            // 日時とページ番号
            if (print_add_inf.date && print_add_inf.page) {
                DateTime now = DateTime.Now;
                // The time uses DateTime's default format for the current culture, followed by
                // current/total, for example " 3/10" for page 3 of 10.
                str =now.ToString() + string.Format(" {0}/{1}", current_page, page_num);

                strsz = e.Graphics.MeasureString(str, print_default_font);
                // Right-aligned so that the text ends at the page width minus the left margin:
                // with width 1100, left margin 100 and a string 150 wide, x = 850.
                e.Graphics.DrawString(str, print_default_font, blkbrush,
                    e.PageSettings.Bounds.Width - e.PageSettings.Margins.Left - strsz.Width, top);
            }
            else if (print_add_inf.date) {
                str = DateTime.Now.ToString();
                strsz = e.Graphics.MeasureString(str, print_default_font);
                e.Graphics.DrawString(str, print_default_font, blkbrush,
                    e.PageSettings.Bounds.Width - e.PageSettings.Margins.Left - strsz.Width, top);
            }
            else if (print_add_inf.page) {
                str = string.Format("{0}/{1}", current_page, page_num);
                strsz = e.Graphics.MeasureString(str, print_default_font);
                e.Graphics.DrawString(str, print_default_font, blkbrush,
                    e.PageSettings.Bounds.Width - e.PageSettings.Margins.Left - strsz.Width, top);
            }

            // タイトル文字列
            if (print_add_inf.title) {
                // Uses the integer value of title_size as the point size, so any fraction is
                // dropped; the font is created and disposed on every page.
                var title_font = new Font("MS UI Gothic", (float)(int)print_add_inf.title_size);
                strsz = e.Graphics.MeasureString(print_add_inf.title_str, title_font);
                // Centred on the full page width, ignoring margins, on the same line as the other
                // extras.
                e.Graphics.DrawString(print_add_inf.title_str, title_font, blkbrush,
                    e.PageSettings.Bounds.Width / 2 - strsz.Width / 2, top);
                title_font.Dispose();
            }

            // If anything sits on the first line, the range moves 1.5 line heights down; otherwise
            // the range takes the first line itself.
            if ((print_add_inf.fname == true) || (print_add_inf.date == true)
                || (print_add_inf.page == true) || (print_add_inf.title == true)) {
                //インクリメント
                print_line_cnt++;
                top += (int)(charwidth*1.5);
            }

            // アラーム情報
            if (print_add_inf.range) { 
                // アラーム表示期間
                str = (from_dst == 0) ? "" : "DT";
                // A nonzero DT flag prefixes DT to its stamp; start and end are 24-hour stamps
                // joined by " - ".
                str += from_date.ToString("yyyy/MM/dd HH:mm:ss");
                str += " - ";
                str += (to_dst == 0) ? "" : "DT";
                str += to_date.ToString("yyyy/MM/dd HH:mm:ss");
                e.Graphics.DrawString(str, print_default_font, blkbrush, left, top);
            }

        }

        // Singleton生成
        private static PrintComment m_Instance = new PrintComment();

        // PrintDialog Class
        public class PrintDialog : CommonDialog {
            /// <summary>
            /// Wraps the Win32 PrintDlgW call as a CommonDialog, so ShowDialog ends in RunDialog;
            /// it caches the document's page and printer settings so that the dialog starts from
            /// them and writes back to them.
            /// </summary>
            private PageSettings pageSettings;                  // Page Settings
            private PrintDocument printDocument;                // Print Dicument
            private PrinterSettings printerSettings;            // Printer Settings

            /// <summary>
            /// PD_PRINTSETUP shows the printer setup dialog instead of the print dialog;
            /// PD_ENABLESETUPHOOK makes it call lpfnSetupHook.
            /// </summary>
            private const int PD_PRINTSETUP       = 0x00000040;
            private const int PD_ENABLESETUPHOOK  = 0x00002000;

            // Structure Definition (PRINT_DLG)
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
            private struct PRINTDLG {
                /// <summary>
                /// Field order and types follow the native PRINTDLG structure, because it is
                /// marshalled by layout; lStructSize is filled from Marshal.SizeOf at run time.
                /// </summary>
                public int lStructSize;
                public IntPtr hwndOwner;
                public IntPtr hDevMode;
                public IntPtr hDevNames;
                public IntPtr hDC;
                public int Flags;
                public short nFromPage;
                public short nToPage;
                public short nMinPage;
                public short nMaxPage;
                public short nCopies;
                public IntPtr hInstance;
                public IntPtr lCustData;
                public WndProc lpfnPrintHook;
                public WndProc lpfnSetupHook;
                public string lpPrintTemplateName;
                public string lpSetupTemplateName;
                public IntPtr hPrintTemplate;
                public IntPtr hSetupTemplate;
            }

            private delegate IntPtr WndProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

            // Importing DLL (COMDLG32.DLL)
            [DllImport("comdlg32.dll", CharSet = CharSet.Unicode, EntryPoint = "PrintDlgW", SetLastError = true)]
            private static extern bool PrintDlg(ref PRINTDLG lpPrintdlg);

            [DllImport("kernel32.dll")]
            private static extern IntPtr GlobalFree(IntPtr hMem);

            // Constructor
            public PrintDialog() {
                // Starts with nothing cached; Document must be set before ShowDialog, since
                // RunDialog reads the cached settings.
                Reset();
            }

            // Print Dicument
            public PrintDocument Document {
                get {return printDocument;}
                // A null value leaves the settings cached from the previous document in place.
                set {
                    printDocument = value;
                    if (printDocument != null) {
                        pageSettings = printDocument.DefaultPageSettings;
                        printerSettings = printDocument.PrinterSettings;
                    }
                }
            }

            // Reset
            public override void Reset() {
                pageSettings = null;
                printDocument = null;
                printerSettings = null;
            }

            // Run Dialog
            protected override bool RunDialog(IntPtr hwndOwner) {
                // Routes the setup dialog's messages to CommonDialog.HookProc; the delegate is
                // held in this local and in the struct for the whole call.
                var wndProcSetup = new WndProc(this.HookProc);
                PRINTDLG printDlg = new PRINTDLG();

                try {
                    printDlg.lStructSize = Marshal.SizeOf(printDlg);
                    printDlg.hwndOwner = hwndOwner;
                    printDlg.lpfnSetupHook = wndProcSetup;

                    // Casts to short wrap values above 32767.
                    printDlg.nFromPage = (short)printerSettings.FromPage;
                    printDlg.nToPage = (short) printerSettings.ToPage;
                    printDlg.nMinPage = (short) printerSettings.MinimumPage;
                    printDlg.nMaxPage = (short) printerSettings.MaximumPage;
                    printDlg.nCopies = printerSettings.Copies;

                    if (printerSettings == null) {
                        printDlg.hDevMode = printerSettings.GetHdevmode();
                    }
                    else {
                        printDlg.hDevMode = printerSettings.GetHdevmode(pageSettings);
                    }

                    // GetHdevmode and GetHdevnames each allocate global memory, which the caller
                    // must release with GlobalFree; the finally block does that.
                    printDlg.hDevNames = printerSettings.GetHdevnames();
                    printDlg.Flags = (PD_PRINTSETUP | PD_ENABLESETUPHOOK);
                    
                    // True when the user confirmed; the chosen printer and page options are copied
                    // from the returned handles into the cached settings, which are the document's
                    // own objects.
                    if (PrintDlg(ref printDlg)) {
                        // Cursor Change.
                        Cursor.Current = Cursors.WaitCursor;
                        printerSettings.SetHdevmode(printDlg.hDevMode);
                        printerSettings.SetHdevnames(printDlg.hDevNames);
                        pageSettings.SetHdevmode(printDlg.hDevMode);
                        return true;
                    }
                    else {
                        return false;
                    }
                }
                finally {
                    // printDlg was passed by ref, so these are the handles the dialog left in the
                    // struct; they are freed whether it was confirmed, cancelled or threw.
                    if (printDlg.hDevMode != IntPtr.Zero) {
                        GlobalFree(printDlg.hDevMode);
                    }
                    if (printDlg.hDevNames != IntPtr.Zero) {
                        GlobalFree(printDlg.hDevNames);
                    }
                }
            }
        }
    }
}
