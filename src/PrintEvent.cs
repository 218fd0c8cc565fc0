/*
 * Keeps a single print setup shared across the program. One PrintDocument is connected to a page
 * setup dialog, a preview dialog and a nested printer setup dialog, so settings changed in any of
 * them reach the others. SetPrintAddInf records which extras to draw and their values.
 * PrintAddInf, called with a page's PrintPageEventArgs and page number, draws them as a header or
 * footer line plus an optional date range line. Printing and preview both run on that one
 * document; a failed print shows an error box instead of throwing.
 */
namespace TR30Viewer {
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal class PrintEvent {
        // Print Document (印刷する文書)
        public PrintDocument print_document;

        // Print Dialog
        public PrintDialog pdlg;

        // PageStteupDialog
        public PageSetupDialog page_setup_dlg;

        // PrintPreviewDialog
        public PrintPreviewDialog print_preview_dlg;

        // 印刷付加情報
        private PrintAddInf print_add_inf;
        /// <summary>
        /// Set only through SetPrintAddInf; PrintAddInf uses f_name, page_num, both dates and both
        /// DT flags.
        /// </summary>
        private uint from_print_index;
        private uint to_print_num;
        private string f_name;
        private int page_num;
        private DateTime from_date;
        private DateTime to_date;
        private byte from_dst;
        private byte to_dst;

        // Singleton(これのみがインスタンスの参照を取得できる)
        public static PrintEvent GetInstance {
            // Returns the one instance built by the static initializer near the end of the class;
            // the private constructor prevents others.
            get { return m_Instance; }
        }

        // 印刷共通コンストラクタ
        private PrintEvent() {
            // This document is shared by every dialog below, so orientation, margins and the
            // printer stay consistent between setup, preview and printing.
            print_document = new PrintDocument();

            page_setup_dlg = new PageSetupDialog();
            // This is the nested PrintDialog class declared below, which hides the Windows Forms
            // class of the same name inside this type.
            pdlg = new PrintDialog();
            // Shows margins in millimetres where the system measurement is metric.
            page_setup_dlg.EnableMetric = true;

            print_preview_dlg = new PrintPreviewDialog();

            page_setup_dlg.Document = print_document;
            print_preview_dlg.Document = print_document;
            pdlg.Document = print_document;

            // Placed after Document is assigned, because that assignment makes the dialog's
            // PageSettings the document's DefaultPageSettings; the document therefore defaults to
            // landscape.
            page_setup_dlg.PageSettings.Landscape = true;           // 初期設定は横印刷
        }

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
                // Print raises the document's page events; any exception ends in the common error
                // box, and nothing reports failure to the caller.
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
            // Resets the preview to 800 by 600 at the top-left of the screen each time it opens.
            print_preview_dlg.SetBounds(0, 0, 800, 600);            // プレビュー画面のサイズを変更する。
            print_preview_dlg.ShowDialog();
        }
        //***********************************************
        // 印刷付加情報設定
        //***********************************************
        public void SetPrintAddInf(PrintAddInf inf, string name, DateTime from_d, byte from_dt, DateTime to_d,
            byte to_dt, int p_num, uint from_index, uint to_num) {
            // Must run before pages are drawn; while print_add_inf is null, PrintAddInf draws
            // nothing.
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
            // Actually the height of one line of the 9-point default font on the printer Graphics;
            // it sets the header position, the footer position and the gap before the range line.
            int charwidth = (int)charsz.Height;

            left = e.PageSettings.Margins.Left;

            // 印刷位置設定
            if ((int)print_add_inf.pos == 0) {
                // pos 0 means header: 1.5 line heights below the page top, so a line height of 14
                // gives y = 21.
                top = (int)(charwidth * 1.5);
            }
            else {
                // Otherwise footer, one line below the bottom margin: a page height of 1100 with a
                // bottom margin of 100 and a line height of 14 gives 14 + 1000 = 1014, in
                // hundredths of an inch.
                top = charwidth + (e.PageSettings.Bounds.Height - e.PageSettings.Margins.Bottom);
            }

            // ＣＳＶファイル名＋アラーム情報
            if (print_add_inf.fname) {
                // The file name is drawn at the left margin.
                e.Graphics.DrawString(f_name, print_default_font, blkbrush, left, top);
            }

            // 日時とページ番号
            if (print_add_inf.date && print_add_inf.page) {
                DateTime now = DateTime.Now;
                // Current-culture default DateTime text, then the page as current/total, such as "
                // 2/5" for page 2 of 5.
                str =now.ToString() + string.Format(" {0}/{1}", current_page, page_num);

                strsz = e.Graphics.MeasureString(str, print_default_font);
                // Right-aligned so the text ends at the page width minus the left margin: width
                // 850, left margin 50 and text 200 wide put it at x = 600.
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
                // title_size is cast to int before becoming the point size, so any fraction is
                // lost; the font is made and disposed for each page.
                var title_font = new Font("MS UI Gothic", (float)(int)print_add_inf.title_size);
                strsz = e.Graphics.MeasureString(print_add_inf.title_str, title_font);
                // Horizontally centred on the whole page width, not the area inside the margins,
                // on the same line as the other extras.
                e.Graphics.DrawString(print_add_inf.title_str, title_font, blkbrush,
                    e.PageSettings.Bounds.Width / 2 - strsz.Width / 2, top);
                title_font.Dispose();
            }

            // When any first-line item is enabled, the range line goes 1.5 line heights lower;
            // with none enabled it uses the first line.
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
                // A nonzero DT flag puts DT before the stamp; the output is start and end as
                // 24-hour stamps separated by " - ".
                str += from_date.ToString("yyyy/MM/dd HH:mm:ss");
                str += " - ";
                str += (to_dst == 0) ? "" : "DT";
                str += to_date.ToString("yyyy/MM/dd HH:mm:ss");
                e.Graphics.DrawString(str, print_default_font, blkbrush, left, top);
            }

        }

        // Singleton生成
        private  static PrintEvent m_Instance = new PrintEvent();
        // リソースDB取得
        private ResourceDB res_db = ResourceDB.GetInstance;
        // Printer Default Setting Font
        private Font  print_default_font = new Font("MS UI Gothic", 9.0f);

        // PrintDialog Class
        public class PrintDialog : CommonDialog {
            /// <summary>
            /// Cached from Document; RunDialog seeds the native dialog from them and writes the
            /// user's choices back into them.
            /// </summary>
            private PageSettings pageSettings;                  // Page Settings
            private PrintDocument printDocument;                // Print Dicument
            private PrinterSettings printerSettings;            // Printer Settings

            /// <summary>
            /// PD_PRINTSETUP opens printer setup rather than the print dialog; PD_ENABLESETUPHOOK
            /// activates lpfnSetupHook.
            /// </summary>
            private const int PD_PRINTSETUP       = 0x00000040;
            private const int PD_ENABLESETUPHOOK  = 0x00002000;

            // Structure Definition (PRINT_DLG)
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
            private struct PRINTDLG {
                /// <summary>
                /// Marshalled by layout, so field order and sizes must match the native PRINTDLG;
                /// lStructSize tells the native side which size was passed.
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
                // Clears the cache; assign Document before calling ShowDialog, because RunDialog
                // reads these settings.
                Reset();
            }

            // Print Dicument
            public PrintDocument Document {
                get {return printDocument;}
                set {
                    // Assigning null keeps the settings cached from the previous document.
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
                // Sends setup dialog messages to CommonDialog.HookProc; the delegate stays
                // referenced by this local and the struct during the native call.
                var wndProcSetup = new WndProc(this.HookProc);
                PRINTDLG printDlg = new PRINTDLG();

                try {
                    printDlg.lStructSize = Marshal.SizeOf(printDlg);
                    printDlg.hwndOwner = hwndOwner;
                    printDlg.lpfnSetupHook = wndProcSetup;

                    // Values above 32767 wrap when cast to short.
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

                    // Both handles are global memory owned by this method; the finally block
                    // releases them with GlobalFree.
                    printDlg.hDevNames = printerSettings.GetHdevnames();
                    printDlg.Flags = (PD_PRINTSETUP | PD_ENABLESETUPHOOK);
                    
                    // On confirmation the selected printer and page options are copied from the
                    // returned handles into the cached settings, which belong to the shared
                    // document.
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
                    // Because printDlg went by ref, these are the handles present after the call;
                    // they are released on confirm, cancel or exception alike.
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
