/*
 * Serves as the MDI parent window of the trend viewer. The constructor loads the resource database
 * and creates the trend, event and comment child forms once; FormParent_Load attaches them hidden
 * and opens a file named on the command line. Opening and saving go through one FileStream with a
 * BinaryReader and BinaryWriter kept in fields, held with FileShare.None while a file is loaded.
 * After every view or data change, UpdateMenuStrip and UpdateToolBar recompute which commands are
 * enabled from trend_data.IsRead, the Name of ActiveMdiChild and conf_compare.Enable.
 * TrendSaveCheck guards opening and closing while trend_data.IsEdit is set.
 */
using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TR30Viewer
{
    /// <summary>
    /// TR30Viewer MDIFormの親Form
    /// </summary>
    public partial class FormParent : Form
    {
        /// <summary>
        /// trendデータ解析のためのクラスを取得するためのプロパティ
        /// </summary>
        private TrendFileData trend_data = TrendFileData.GetInstance;
        /// <summary>
        /// Conf情報の比較のためのクラスを取得するためのプロパティ
        /// </summary>
        private ConfCompare conf_compare = ConfCompare.GetInstance;
        /// <summary>
        /// 表示リソース情報解析のためのクラスを取得するためのプロパティ
        /// </summary>
        private ResourceDB res_db = ResourceDB.GetInstance;
        /// <summary>
        /// トレンド画面の子Formを保持する。
        /// </summary>
        public FormTrend_H formTrend_H;
        /// <summary>
        /// イベント画面の子Formを保持する。
        /// </summary>
        public FormEvent formEvent;
        /// <summary>
        /// コメント画面の子Formを保持する。
        /// </summary>
        public FormComment formComment;

        /// <summary>
        /// Stream of the loaded file, opened by trend_file_open with ReadWrite access and
        /// FileShare.None. Other processes cannot open the file until trd_file_close, or the next
        /// open or save, releases it.
        /// </summary>
        private System.IO.FileStream file_stream;
        /// <summary>
        /// The reader and the writer below both wrap file_stream, so they share its position.
        /// trd_file_close closes all three and sets each to null, so a later close finds nothing
        /// left to close.
        /// </summary>
        private System.IO.BinaryReader binary_reader;
        private System.IO.BinaryWriter binary_writer;
        /// <summary>
        /// ベース解像度（幅）
        /// </summary>
        private readonly int base_w = 1024;
        /// <summary>
        /// ベース解像度（高さ）
        /// </summary>
        private readonly int base_h = 768;
        /// <summary>
        /// 開いたファイル全パスを保持
        /// </summary>
        private string file_path = "";
        /// <summary>
        /// 開いたファイルファイル名を保持
        /// </summary>
        private string safe_file_name = "";
        /// <summary>
        /// TR30Viewer親Formのインスタンスを保持する。
        /// </summary>
        private static FormParent _formInstance;
        /// <summary>
        /// TR30Viewer親Formのインスタンスを返すプロパティ
        /// </summary>
        public static FormParent FormInstance { get => _formInstance; set => _formInstance = value; }
        /// <summary>
        /// 親フォームコンストラクター
        /// </summary>
        public FormParent()
        {
            // Runs first so the menu and tool strip items exist before res_db.SetFormText(this)
            // below applies texts to this form.
            InitializeComponent();
            // A load error is only reported here and the constructor goes on. FormParent_Load then
            // checks res_db.IsLoadResult and closes the window when it is false.
            try
            {
                //リソースファイルの登録内容をロードします
                res_db.Load("");
            }
            catch (Exception e)
            {
                // Uses literal title and prefix strings instead of res_db lookups like the other
                // message boxes in this class, because this is the path where the resource load
                // itself threw.
                MessageBox.Show("Load Error" + "\r\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            res_db.SetFormText(this);
            // Must be true before FormParent_Load sets MdiParent = this on the children; WinForms
            // rejects an MdiParent that is not an MDI container.
            this.IsMdiContainer = true;  // MDI親Formにする
            this.Width = base_w;
            this.Height = base_h;
            // The 1024x768 base size is both the starting size and the minimum, so the window can
            // grow but never shrink below it.
            this.MinimumSize = new Size(base_w, base_h);
            // The three child forms are built once and reused for every file; open_sub and
            // langToolStripMenuItem_Click reinitialize them instead of creating new ones.
            formTrend_H = new FormTrend_H(TREND_H_MODE.TREND_H_MODE_MAIN);
            formEvent = new FormEvent();
            formComment = new FormComment();
        }
        /// <summary>
        /// FormParentクラス ロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormParent_Load(object sender, EventArgs e)
        {
            // When the resource database did not load, the form closes during Load. The return
            // skips attaching the children and reading the command line.
            if (!res_db.IsLoadResult)
            {
                Close();
                return;
            }

            // Set only after the resource check passes, so FormInstance stays null if the window
            // closes early.
            _formInstance = this;

            // Each child is attached and shown once so that it joins MdiChildren and can later be
            // activated; all three are hidden again just below, so the parent stays empty until a
            // file is read.
            this.formTrend_H.MdiParent = this;
            this.formTrend_H.Show();
            this.formEvent.MdiParent = this;
            this.formEvent.Show();
            this.formComment.MdiParent = this;
            this.formComment.Show();

            this.viewTrendToolStripMenuItem.Checked = true;
            this.formTrend_H.Visible = false;
            this.formEvent.Visible = false;
            this.formComment.Visible = false;
            // With no file read, trend_data.IsRead is false and UpdateMenuStrip and UpdateToolBar
            // take their branches that disable commands without reading ActiveMdiChild.
            UpdateMenuStrip();

            // With CheckOnClick each click flips the button's Checked state. UpdateToolBar then
            // overwrites Checked from trend_conf, which keeps the buttons in step with the display
            // flags.
            toolStripButton_event.CheckOnClick = true;
            toolStripButton_comment.CheckOnClick = true;
            UpdateToolBar();

            //==================================
            //コマンド引数をチェックして、ファイルを指定されていた場合はそのファイルを開く
            string[] cmd = Environment.GetCommandLineArgs();
            // GetCommandLineArgs puts the program path at index 0, so a count above 1 means at
            // least one real argument.
            if (cmd.Count() > 1)
            {
                string file = "";
                // Arguments from index 1 on are joined with single spaces and the trailing space
                // is trimmed, which rebuilds an unquoted path that was split at its spaces.
                // Example: arguments "C:\My" and "Data\a.TRD" give "C:\My Data\a.TRD". Runs of
                // several spaces in the path come back as one.
                for (int i=1; i<cmd.Count(); i++)
                {
                    file += cmd[i] + " ";
                }
                file = file.Trim();

                // Goes straight to open_sub, bypassing the open dialog and TrendSaveCheck; the
                // file name shown in the title comes from Path.GetFileName of the joined path.
                open_sub(file, Path.GetFileName(file));
            }
            //==================================
        }
        /// <summary>
        /// Trendを開く
        /// </summary>
        private void ShowTrend()
        {
            // Activate comes first so this child becomes ActiveMdiChild before UpdateMenuStrip and
            // UpdateToolBar read its Name to choose their branch. Calling them earlier would apply
            // the command set of the previously active child.
            this.formTrend_H.Activate();
            this.formTrend_H.BringToFront();
            this.formTrend_H.Visible = true;

            UpdateMenuStrip();
            UpdateToolBar();
        }
        /// <summary>
        /// "viewTrendToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void viewTrendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowTrend();
        }
        
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Eventを開く
        /// </summary>
        private void ShowEvent()
        {
            // Same order as ShowTrend: the child is activated before the menus and tool bar are
            // recomputed from ActiveMdiChild.
            this.formEvent.Activate();
            this.formEvent.BringToFront();
            this.formEvent.Visible = true;

            UpdateMenuStrip();
            UpdateToolBar();
        }
        /// <summary>
        /// "viewEventToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void viewEventToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowEvent();
        }
        /// <summary>
        /// Commentを開く
        /// </summary>
        private void ShowComment()
        {
            // Same order as ShowTrend, so the comment view's command set is applied after
            // activation.
            this.formComment.Activate();
            this.formComment.BringToFront();
            this.formComment.Visible = true;

            UpdateMenuStrip();
            UpdateToolBar();
        }
        /// <summary>
        /// "viewCommentToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void viewCommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowComment();
        }
        /// <summary>
        /// メニューのチェック状態を変更する。
        /// </summary>
        /// <param name="name">チェックするメニュー名</param>
        private void SelectCheckedItem(string name)
        {
            // Loops over the view menu's drop-down items as ToolStripMenuItem, which works because
            // that menu holds only the three view items and no separator. Exactly the item whose
            // Name matches is checked. Example: "viewEventToolStripMenuItem" checks the event item
            // and unchecks trend and comment; a name matching nothing unchecks all three.
            foreach (ToolStripMenuItem set_item in this.viewMenu.DropDownItems)
            {
                if (set_item.Name == name)
                {
                    set_item.Checked = true;
                }
                else
                {
                    set_item.Checked = false;
                }
            }
        }
        /// <summary>
        /// TrendFileクローズ処理
        /// </summary>
        private bool trd_file_close()
        {
            // Path and name are cleared before anything is closed, so even when a Close throws,
            // the form no longer records a file. The result is false only when one of the Close
            // calls throws.
            bool result = true;
            file_path = "";
            safe_file_name = "";

            try
            {
                // Reader, then writer, then stream are closed, and each field is set to null after
                // its Close, so calling this again with nothing open just returns true.
                if (this.binary_reader != null)
                {
                    this.binary_reader.Close();
                    this.binary_reader = null;
                }

                if (this.binary_writer != null)
                {
                    this.binary_writer.Close();
                    this.binary_writer = null;
                }

                if (this.file_stream != null)
                {
                    this.file_stream.Close();
                    this.file_stream = null;
                }
            }
            catch (Exception e)
            {
                // The error text is the resource message followed by the exception message on a
                // new line; callers stop their operation when this returns false.
                MessageBox.Show(res_db.GetCommonMessage("msg5") + "\r\n" + e.Message, res_db.GetCommonMessage("msg3"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// TrendFileオープン処理
        /// </summary>
        private bool trend_file_open(string path, FileMode fmode)
        {
            bool result = true;

            try
            {
                // FileShare.None holds an exclusive lock while the file is open. open_sub passes
                // OpenOrCreate and saveProc passes Create, which truncates an existing file before
                // writing.
                this.file_stream = new System.IO.FileStream(path, fmode, FileAccess.ReadWrite, FileShare.None);
                this.binary_reader = new System.IO.BinaryReader(this.file_stream);
                this.binary_writer = new System.IO.BinaryWriter(this.file_stream);
            }
            catch (Exception e)
            {
                // When the FileStream constructor throws, the three fields keep the nulls left by
                // the preceding trd_file_close, so later closes are no-ops.
                MessageBox.Show(res_db.GetCommonMessage("msg5") + "\r\n" + e.Message, res_db.GetCommonMessage("msg3"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Openコマンド
        /// </summary>
        private void open()
        {
            // Title and filter are looked up by this form's Tag, "FormParent"; saveAs uses the
            // same "msg9" filter, so open and save offer the same file types.
            this.openFileDialog1.Title = res_db.GetMessage(this.Tag.ToString(), "msg8");
            // Clearing FileName keeps the designer's default value "openFileDialog1" from showing
            // as the suggested name.
            this.openFileDialog1.FileName = "";
            this.openFileDialog1.Filter = res_db.GetMessage(this.Tag.ToString(), "msg9");
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // FileName is the full path and SafeFileName only the name with extension;
                // open_sub stores them separately as file_path and safe_file_name.
                open_sub(openFileDialog1.FileName, openFileDialog1.SafeFileName);
            }
        }
        /// <summary>
        /// Openコマンド
        /// (指定されたファイルを開く）
        /// </summary>
        /// <param name="trd_path">開くファイルのフルパス</param>
        /// <param name="trf_name">開くファイルのファイル名</param>
        private void open_sub(string trd_path, string trf_name)
        {
            // The current file is released first; if that fails, open_sub stops and leaves the
            // loaded data and the children as they are.
            if (!trd_file_close())
            {
                return;
            }

            // Stored before the open attempt because trend_file_open is given file_path, and the
            // title at the end is built from safe_file_name.
            this.file_path = trd_path;
            this.safe_file_name = trf_name;
            // With OpenOrCreate a missing path creates a new empty file instead of an open error;
            // what ReadTrendFile makes of that decides trend_data.IsRead below.
            if (!trend_file_open(this.file_path, FileMode.OpenOrCreate))
            {
                return;
            }

            try
            {
                // The whole file is parsed through binary_reader; the stream itself stays open
                // afterwards, keeping the exclusive lock until the next close.
                this.trend_data.ReadTrendFile(file_stream, binary_reader, this.safe_file_name);
                // Runs only when ReadTrendFile returned without throwing; conf_compare.Enable,
                // which it may set, later gates the trend settings and comment insertion commands.
                this.conf_compare.InitConfCompare();
            }
            catch (Exception e)
            {
                // On a read error the file is released and all three children are hidden; the
                // IsRead check below then decides whether the children are rebuilt or the path is
                // cleared.
                MessageBox.Show(res_db.GetCommonMessage("msg5") + "\r\n" + e.Message, res_db.GetCommonMessage("msg3"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                trd_file_close();
                //すでに開いている画面があれば全部非表示とする。
                this.formTrend_H.Visible = false;
                this.formEvent.Visible = false;
                this.formComment.Visible = false;
            }

            if (this.trend_data.IsRead)
            {
                // The trend window is maximized unless it is already the active one. Reopening a
                // file while the trend is in front keeps the user's window state. (Behind a
                // maximized event or comment screen that is hidden below, Windows maximizes the
                // trend by itself; Mono leaves it restored.)
                if (!this.formTrend_H.Visible || this.ActiveMdiChild != this.formTrend_H)
                {
                    this.formTrend_H.Activate();
                    this.formTrend_H.WindowState = FormWindowState.Maximized;
                    this.formTrend_H.BringToFront();
                }
                // The view menu check is set directly here; UpdateMenuStrip below also selects the
                // trend item when the trend child is active.
                this.viewTrendToolStripMenuItem.Checked = true;
                // InitTrend followed by ShowTrend, the same pair used after the trend settings
                // dialog; the pen settings dialog calls only ShowTrend.
                this.formTrend_H.InitTrend();
                this.formTrend_H.ShowTrend();
                this.formTrend_H.Visible = true;
                this.formTrend_H.GridDigitalClearSelection();
                // The event and comment children are hidden but their data is rebuilt with init
                // followed by set_data, so each is already up to date when the user switches to
                // it.
                this.formEvent.Visible = false;
                this.formEvent.event_init();
                this.formEvent.event_set_data();
                this.formComment.Visible = false;
                this.formComment.comment_init();
                this.formComment.comment_set_data();
            }
            else
            {
                // After a failed read, path and name are cleared, so the next Save goes through
                // saveAs and the title returns to the bare program name.
                file_path = "";
                safe_file_name = "";
            }

            // Recomputed only after the children's visibility and activation are settled, because
            // both methods read ActiveMdiChild when data is loaded.
            UpdateMenuStrip();
            UpdateToolBar();

            // The title carries the file name only while safe_file_name is set; a failed read
            // leaves just "TRViewer".
            if (safe_file_name == "")
            {
                this.Text = "TRViewer";
            }
            else
            {
                this.Text = "TRViewer[" + safe_file_name + "]";
            }
        }
        /// <summary>
        /// "openToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opening goes ahead only when TrendSaveCheck returns true, that is, no unsaved edits,
            // the user declined saving, or the save succeeded.
            if (TrendSaveCheck())
            {
                open();
            }
        }
        /// <summary>
        /// "setTrendToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void setTrendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally; on OK the menus and tool bar are recomputed and the trend is
            // reinitialized and redrawn. Any other result changes nothing here.
            FormConfTrend frm = new FormConfTrend();
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                UpdateMenuStrip();
                UpdateToolBar();
                this.formTrend_H.InitTrend();
                this.formTrend_H.ShowTrend();
            }
        }
        /// <summary>
        /// "setPenToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void setPenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On OK the trend is only redrawn with ShowTrend, without the InitTrend that the trend
            // settings dialog triggers.
            FormConfPen frm = new FormConfPen();
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                UpdateMenuStrip();
                UpdateToolBar();
                this.formTrend_H.ShowTrend();
            }
        }
        /// <summary>
        /// 左上端のX座標を獲得する(画像印刷プレビュー）
        /// </summary>
        /// <returns>左上端のX座標</returns>
        private int getDisplayLeft()
        {
            // Starts at 0, so the result is the smaller of 0 and every screen's Bounds.X. Example:
            // screens at X = -1920 and X = 0 give -1920; a single screen at 0 gives 0.
            int dleft = 0;
            foreach (Screen s in Screen.AllScreens)
            {
                //最も左にある値を左上端とする
                if (s.Bounds.X < dleft)
                    dleft = s.Bounds.X;
            }
            return dleft;
        }
        /// <summary>
        /// 印刷プレビュー表示
        /// </summary>
        private void printPreview()
        {
            // Chooses the branch by comparing the active child's Name to literal strings, so
            // renaming a child form's Name changes which branch runs; any other name does nothing.
            if (this.ActiveMdiChild.Name == "FormTrend_H")
            {
                // With no samples a notice is shown and no print dialog opens; this also
                // guarantees that the trd indexes used below are at least 0.
                if (this.trend_data.head.sample_num == 0)
                {
                    MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg3"), res_db.GetCommonMessage("msg6"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                int s_page = 1;  //表示開始ページ
                // The page count is sample_num divided by prot_num, rounded up by the remainder
                // test below. Example: 250 samples with prot_num 100 give 2 with remainder 50, so
                // e_page becomes 3.
                int e_page = (int)this.trend_data.head.sample_num / this.trend_data.trend_conf.prot_num;
                if ((int)this.trend_data.head.sample_num % this.trend_data.trend_conf.prot_num > 0)
                {
                    //割っても余りがある場合は＋1
                    e_page++;
                }

                // FormPrint gets the full page range, then time and dst of the last sample, then
                // of the first sample, followed by true and the preview pattern.
                FormPrint pform = new FormPrint(s_page,
                                                e_page,
                                                this.trend_data.trd[(int)this.trend_data.head.sample_num-1].time,
                                                this.trend_data.trd[(int)this.trend_data.head.sample_num-1].dst,
                                                this.trend_data.trd[0].time,
                                                this.trend_data.trd[0].dst,
                                                true,
                                                PRINT_PATTERN.PRINT_PATTERN_PREVIEW
                                                );
                if (pform.ShowDialog() == DialogResult.OK)
                {
                    // Printing uses a separate FormTrend_H in print mode, so the main trend
                    // window's view and selection are left as they are.
                    FormTrend_H printform = new FormTrend_H(TREND_H_MODE.TREND_H_MODE_PRINT);
                    PrintConf print_conf = new PrintConf();
                    // Shown first, then moved entirely to the left of the leftmost screen.
                    // Example: leftmost X = 0 and width 800 put Left at -800, so it stays out of
                    // sight while it lays out.
                    printform.Show();
                    printform.Left = getDisplayLeft() - printform.Width; // 仮想Windowｽ印刷をサブモニタへ表示ｽる場合，
                    printform.Top = 0;                                   // 画面中央に表示される。
                    // Print settings are copied from the main trend form into a fresh PrintConf
                    // and applied to the print form, followed by the options chosen in FormPrint.
                    formTrend_H.GetPrintConf(print_conf);
                    printform.SetPrintConf(print_conf);
                    printform.PrintSetOption(pform);
                    printform.InitTrend();                               // Gridの印刷範囲設定を初期化する。
                    printform.ShowTrend();
                    printform.GridDigitalClearSelection();
                    printform.Visible = false;
                    printform.PrintTrendPreview();
                    printform.Close();                     // 印刷プレビュー表示が完了したらTrend画像のプレビューのwindowは閉ｼる 
                }
                // The option dialog is closed and disposed whatever its result, including after
                // the print form has finished.
                pform.Close();
                pform.Dispose();
            }
            else if (this.ActiveMdiChild.Name == "FormEvent")
            {
                // The event view is only checked for an event count; the preview itself is left to
                // FormEvent.
                if (this.trend_data.head.event_num == 0)
                {
                    MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg4"), res_db.GetCommonMessage("msg6"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                this.formEvent.DoPrintPreview();
            }
            else if (this.ActiveMdiChild.Name == "FormComment")
            {
                if (this.trend_data.comment_lst.Count == 0)
                {
                    MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5"), res_db.GetCommonMessage("msg6"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Entries with empty comment text are not counted, so a list whose entries are all
                // empty gets the same notice as an empty list. Example: three entries all with ""
                // give cnt 0.
                int cnt = 0;
                for (int lp = 0; lp < this.trend_data.comment_lst.Count; lp++)
                {
                    if (this.trend_data.comment_lst[lp].comment == "")
                    {
                        continue;
                    }
                    cnt++;
                }
                if (cnt == 0)
                {
                    MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5"), res_db.GetCommonMessage("msg6"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                this.formComment.DoPrintPreview();
            }
        }
        /// <summary>
        /// "printPreviewToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            printPreview();
        }
        /// <summary>
        /// 印刷実行
        /// </summary>
        private void print()
        {
            // Mirrors printPreview step by step except for PRINT_PATTERN_PRINT, PrintTrend,
            // DoPrint and the missing empty check on trend_data.comment_lst; a change to one of
            // the two usually belongs in the other as well.
            if (this.ActiveMdiChild.Name == "FormTrend_H")
            {
                if (this.trend_data.head.sample_num == 0)
                {
                    MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg3"), res_db.GetCommonMessage("msg6"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                int s_page = 1;
                // Same rounded-up page count as in printPreview: e.g. 200 samples with prot_num
                // 100 give exactly 2 pages, since the remainder is 0.
                int e_page = (int)this.trend_data.head.sample_num / this.trend_data.trend_conf.prot_num;
                if ((int)this.trend_data.head.sample_num % this.trend_data.trend_conf.prot_num > 0)
                {
                    e_page++;
                }
                FormPrint pform = new FormPrint(s_page, 
                                                e_page,
                                                this.trend_data.trd[(int)this.trend_data.head.sample_num - 1].time,
                                                this.trend_data.trd[(int)this.trend_data.head.sample_num - 1].dst,
                                                this.trend_data.trd[0].time,
                                                this.trend_data.trd[0].dst,
                                                true,
                                                PRINT_PATTERN.PRINT_PATTERN_PRINT);
                if (pform.ShowDialog() == DialogResult.OK)
                {
                    FormTrend_H printform = new FormTrend_H(TREND_H_MODE.TREND_H_MODE_PRINT);
                    PrintConf print_conf = new PrintConf();
                    printform.Show();
                    printform.Left = getDisplayLeft() - printform.Width; // 仮想Windowｽ印刷をサブモニタへ表示ｽる場合，
                    printform.Top = 0;                                   // 画面中央に表示される。
                    formTrend_H.GetPrintConf(print_conf);
                    printform.SetPrintConf(print_conf);
                    printform.PrintSetOption(pform);
                    printform.InitTrend();                               // Gridの印刷範囲設定を初期化する。
                    printform.ShowTrend();
                    printform.GridDigitalClearSelection();
                    printform.Visible = false;
                    printform.PrintTrend();
                    printform.Close();
                }
                pform.Close();
                pform.Dispose();
            }
            else if (this.ActiveMdiChild.Name == "FormEvent")
            {
                if (this.trend_data.head.event_num == 0)
                {
                    MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg4"), res_db.GetCommonMessage("msg6"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                this.formEvent.DoPrint();
            }
            else if (this.ActiveMdiChild.Name == "FormComment")
            {
                if (this.trend_data.comment_lst.Count == 0)
                {
                    MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5"), res_db.GetCommonMessage("msg6"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                int cnt = 0;
                for (int lp = 0; lp < this.trend_data.comment_lst.Count; lp++)
                {
                    if (this.trend_data.comment_lst[lp].comment == "")
                    {
                        continue;
                    }
                    cnt++;
                }
                if (cnt == 0)
                {
                    MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5"), res_db.GetCommonMessage("msg6"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                this.formComment.DoPrint();
            }
        }
        /// <summary>
        /// "printToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            print();
        }
        /// <summary>
        /// CSV作成実行
        /// </summary>
        private void saveCsvProc()
        {
            // Uses the same per-view guards as print and preview, then hands CSV creation to
            // whichever child is active.
            if (this.ActiveMdiChild.Name == "FormTrend_H")
            {
                if (this.trend_data.head.sample_num == 0)
                {
                    MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg3"), res_db.GetCommonMessage("msg6"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                this.formTrend_H.MakeCsv();
            }
            else if (this.ActiveMdiChild.Name == "FormEvent")
            {
                if (this.trend_data.head.event_num == 0)
                {
                    MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg4"), res_db.GetCommonMessage("msg6"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                this.formEvent.MakeCsv();
            }
            else if (this.ActiveMdiChild.Name == "FormComment")
            {
                if (this.trend_data.comment_lst.Count == 0)
                {
                    MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5"), res_db.GetCommonMessage("msg6"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // As in printPreview, only comments with non-empty text count toward the check
                // before MakeCsv is called.
                int cnt = 0;
                for (int lp = 0; lp < this.trend_data.comment_lst.Count; lp++)
                {
                    if (this.trend_data.comment_lst[lp].comment == "")
                    {
                        continue;
                    }
                    cnt++;
                }
                if (cnt == 0)
                {
                    MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg5"), res_db.GetCommonMessage("msg6"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                this.formComment.MakeCsv();
            }
        }
        /// <summary>
        /// "saveCsvToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveCsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveCsvProc();
        }
        /// <summary>
        /// TRDファイル保存処理
        /// </summary>
        /// <param name="path">保存先パス</param>
        /// <param name="name">保存ファイル名</param>
        /// <returns>true when the file was written</returns>
        private bool saveProc(string path, string name)
        {
            // The open file is released before the target is opened, so with FileShare.None saving
            // over the currently loaded file still succeeds; if closing fails, nothing is written.
            if (!trd_file_close())
            {
                return false;
            }

            // FileMode.Create truncates an existing file, so from here on the old contents of the
            // target are gone even if the write below fails.
            if (!trend_file_open(path, FileMode.Create))
            {
                return false;
            }

            // Path, name and title are updated before writing, so after a failed write the form
            // already points at the new target.
            file_path = path;
            safe_file_name = name;
            this.Text = "TRViewer[" + safe_file_name + "]";

            try
            {
                this.trend_data.WriteTrendFile(file_stream, binary_writer, saveFileDialog1.FileName);
                // The success message appears only when WriteTrendFile returned without throwing.
                MessageBox.Show(res_db.GetCommonMessage("msg1"), res_db.GetCommonMessage("msg2"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception e)
            {
                MessageBox.Show(res_db.GetCommonMessage("msg5") + "\r\n" + e.Message, res_db.GetCommonMessage("msg3"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 名前を付けて保存コマンド
        /// </summary>
        /// <returns>保存結果　OK/Cancel</returns>
        private System.Windows.Forms.DialogResult saveAs()
        {
            // Suggests the current file's name, or "trend.TRD" when no file is recorded, such as
            // after a failed read.
            if (safe_file_name != "")
            {
                saveFileDialog1.FileName = safe_file_name;
            }
            else
            {
                saveFileDialog1.FileName = "trend.TRD";
            }
            saveFileDialog1.Title = res_db.GetMessage(this.Tag.ToString(), "msg1");
            saveFileDialog1.Filter = res_db.GetMessage(this.Tag.ToString(), "msg9");
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The full path is passed as the display name, so after saveAs the title bar shows
                // the whole path rather than just the file name. A failed save reports Cancel.
                return saveProc(saveFileDialog1.FileName, saveFileDialog1.FileName) ? DialogResult.OK : DialogResult.Cancel;
            }
            // Reached when the dialog was dismissed without OK; nothing is closed or written in
            // that case.
            return DialogResult.Cancel;
        }
        /// <summary>
        /// "saveToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With a recorded path, Save rewrites that file in place through saveProc; with none
            // it falls back to saveAs.
            if (file_path != "")
            {
                saveProc(file_path, safe_file_name);
            }
            else
            {
                saveAs();
            }
        }
        /// <summary>
        /// "setMenu"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void setMenu_Click(object sender, EventArgs e)
        {
            // Clicking the top-level menu recomputes item states before the drop-down is shown;
            // fileMenu_Click below does the same.
            UpdateMenuStrip();
        }
        /// <summary>
        /// "fileMenu"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fileMenu_Click(object sender, EventArgs e)
        {
            UpdateMenuStrip();
        }
        /// <summary>
        /// "exitToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormParent_FormClosing, which runs TrendSaveCheck and can cancel the
            // exit.
            Close();
        }
        /// <summary>
        /// "toolStripButton_open"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_open_Click(object sender, EventArgs e)
        {
            if (TrendSaveCheck())
            {
                open();
            }
        }
        /// <summary>
        /// "toolStripButton_save"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_save_Click(object sender, EventArgs e)
        {
            if (file_path != "")
            {
                saveProc(file_path, safe_file_name);
            }
            else
            {
                saveAs();
            }
        }
        /// <summary>
        /// "toolStripButton_save_as"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_save_as_Click(object sender, EventArgs e)
        {
            saveAs();
        }
        /// <summary>
        /// "toolStripButton_csv"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_csv_Click(object sender, EventArgs e)
        {
            saveCsvProc();
        }
        /// <summary>
        /// "toolStripButton_preview"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_preview_Click(object sender, EventArgs e)
        {
            printPreview();
        }
        /// <summary>
        /// "toolStripButton_print"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_print_Click(object sender, EventArgs e)
        {
            print();
        }
        /// <summary>
        /// "saveAsToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveAs();
        }
        /// <summary>
        /// 保存確認を行う
        /// </summary>
        /// <returns>true:処理を続行する false:処理を中止する</returns>
        private bool TrendSaveCheck()
        {

            //表示内容が保存していない場合は、保存確認メッセージを表示
            if (this.trend_data.IsEdit)
            {
                // Asks Yes, No or Cancel only while trend_data.IsEdit is set. Yes always goes
                // through saveAs, even when a path is recorded, so the user chooses the target.
                DialogResult result = MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg6"), res_db.GetCommonMessage("msg6"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
                if (result == DialogResult.Yes)
                {
                    // Choosing Yes lets the pending action, such as an open or the closing of the
                    // window, continue only if the file was saved. Cancelling the save dialog or a
                    // failed save aborts the action.
                    if (saveAs() == DialogResult.OK)
                        return true;
                    else
                        return false;
                }
                else if (result == DialogResult.No)
                {
                    // No continues without saving, leaving the edits to be dropped by whatever
                    // action follows.
                    return true;
                }
                else
                {
                    // Cancel, or closing the message box, stops the pending action.
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// メニューのチェック状態等を更新する。
        /// </summary>
        public void UpdateMenuStrip()
        {
            // The Enabled states depend on IsRead, then on the active child's Name; ActiveMdiChild
            // is read only when data is loaded.
            if (this.trend_data.IsRead)
            {
                this.saveToolStripMenuItem.Enabled = true;
                this.saveAsToolStripMenuItem.Enabled = true;
                this.saveCsvToolStripMenuItem.Enabled = true;
                this.printPreviewToolStripMenuItem.Enabled = true;
                this.printToolStripMenuItem.Enabled = true;
                if(this.ActiveMdiChild.Name == "FormTrend_H")
                {
                    this.viewMenu.Enabled = true;
                    this.viewTrendToolStripMenuItem.Enabled = false;
                    this.viewEventToolStripMenuItem.Enabled = true;
                    this.viewCommentToolStripMenuItem.Enabled = true;
                    this.setMenu.Enabled = true;
                    this.setPenToolStripMenuItem.Enabled = true;
                    // While conf_compare.Enable is set, the trend settings command is off in the
                    // trend view; the comment insertion rule below uses the same flag.
                    if (this.conf_compare.Enable)
                    {
                        this.setTrendToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        this.setTrendToolStripMenuItem.Enabled = true;
                    }
                    this.setPenToolStripMenuItem.Enabled = true;
                    this.setEventToolStripMenuItem.Enabled = false;
                    this.setCommentToolStripMenuItem.Enabled = false;
                    this.CtrlMenu.Enabled = true;
                    // Comment insertion needs at least one sample and conf_compare.Enable off.
                    // Example: sample_num 0 disables it whatever the flag says.
                    if (this.trend_data.head.sample_num > 0)
                    {
                        if (!this.conf_compare.Enable)
                        {
                            this.CtrlRegCommentTrendToolStripMenuItem.Enabled = true;
                        }
                        else
                        {
                            this.CtrlRegCommentTrendToolStripMenuItem.Enabled = false;
                        }
                    }
                    else
                    {
                        this.CtrlRegCommentTrendToolStripMenuItem.Enabled = false;
                    }
                    this.ctrlCommentEditToolStripMenuItem.Enabled = false;
                    this.ctrlCommentDelToolStripMenuItem.Enabled = false;
                    this.ctrlTrendJumpToolStripMenuItem.Enabled = false;
                    SelectCheckedItem("viewTrendToolStripMenuItem");
                }
                else if (this.ActiveMdiChild.Name == "FormEvent")
                {
                    // Event view: only event settings and trend jump are on among the settings and
                    // control commands.
                    this.viewMenu.Enabled = true;
                    this.viewTrendToolStripMenuItem.Enabled = true;
                    this.viewEventToolStripMenuItem.Enabled = false;
                    this.viewCommentToolStripMenuItem.Enabled = true;
                    this.setMenu.Enabled = true;
                    this.setTrendToolStripMenuItem.Enabled = false;
                    this.setPenToolStripMenuItem.Enabled = false;
                    this.setEventToolStripMenuItem.Enabled = true;
                    this.setCommentToolStripMenuItem.Enabled = false;
                    this.CtrlMenu.Enabled = true;
                    this.CtrlRegCommentTrendToolStripMenuItem.Enabled = false;
                    this.ctrlCommentEditToolStripMenuItem.Enabled = false;
                    this.ctrlCommentDelToolStripMenuItem.Enabled = false;
                    this.ctrlTrendJumpToolStripMenuItem.Enabled = true;
                    SelectCheckedItem("viewEventToolStripMenuItem");
                }
                else
                {
                    // Any active child other than trend or event lands here and gets the comment
                    // command set: comment settings, edit, delete and trend jump.
                    this.viewMenu.Enabled = true;
                    this.viewTrendToolStripMenuItem.Enabled = true;
                    this.viewEventToolStripMenuItem.Enabled = true;
                    this.viewCommentToolStripMenuItem.Enabled = false;
                    this.setMenu.Enabled = true;
                    this.setTrendToolStripMenuItem.Enabled = false;
                    this.setPenToolStripMenuItem.Enabled = false;
                    this.setEventToolStripMenuItem.Enabled = false;
                    this.setCommentToolStripMenuItem.Enabled = true;
                    this.CtrlMenu.Enabled = true;
                    this.CtrlRegCommentTrendToolStripMenuItem.Enabled = false;
                    this.ctrlCommentEditToolStripMenuItem.Enabled = true;
                    this.ctrlCommentDelToolStripMenuItem.Enabled = true;
                    this.ctrlTrendJumpToolStripMenuItem.Enabled = true;
                    SelectCheckedItem("viewCommentToolStripMenuItem");
                }
            }
            else
            {
                // Without data the view, set and control menus are disabled as a whole, so the
                // Enabled state left on their items does not matter until data is read.
                this.saveToolStripMenuItem.Enabled = false;
                this.saveAsToolStripMenuItem.Enabled = false;
                this.saveCsvToolStripMenuItem.Enabled = false;
                this.printPreviewToolStripMenuItem.Enabled = false;
                this.printToolStripMenuItem.Enabled = false;
                this.viewMenu.Enabled = false;
                this.setMenu.Enabled = false;
                this.CtrlMenu.Enabled = false;
            }
        }
        /// <summary>
        /// ツールーバーの状態を更新する。
        /// </summary>
        public void UpdateToolBar()
        {
            // Open is the one button always available, with or without data.
            toolStripButton_open.Enabled = true;
            if (!this.trend_data.IsRead)
            {
                toolStripButton_save.Enabled = false;
                toolStripButton_save_as.Enabled = false;
                toolStripButton_csv.Enabled = false;
                toolStripButton_preview.Enabled = false;
                toolStripButton_print.Enabled = false;
                toolStripButton_trend_dsp.Enabled = false;
                toolStripButton_event_dsp.Enabled = false;
                toolStripButton_comment_dsp.Enabled = false;
                toolStripButton_trend_set.Enabled = false;
                toolStripButton_pen_set.Enabled = false;
                toolStripButton_event_set.Enabled = false;
                toolStripButton_comment_set.Enabled = false;
                toolStripButton_event.Enabled = false;
                toolStripButton_comment.Enabled = false;
                // Without data both display toggles are unchecked as well as disabled.
                toolStripButton_event.Checked = false;
                toolStripButton_comment.Checked = false;
                toolStripButton_reg_comment.Enabled = false;
                toolStripButton_comment_edit.Enabled = false;
                toolStripButton_comment_del.Enabled = false;
                toolStripButton_trend_jump.Enabled = false;
            }
            else
            {
                toolStripButton_save.Enabled = true;
                toolStripButton_save_as.Enabled = true;
                toolStripButton_csv.Enabled = true;
                toolStripButton_preview.Enabled = true;
                toolStripButton_print.Enabled = true;
                // Button rules follow UpdateMenuStrip per view, plus the event and comment display
                // toggles, which exist only on the tool bar.
                if (this.ActiveMdiChild.Name == "FormTrend_H")
                {
                    toolStripButton_trend_dsp.Enabled = false;
                    toolStripButton_event_dsp.Enabled = true;
                    toolStripButton_comment_dsp.Enabled = true;
                    toolStripButton_trend_set.Enabled = true;
                    toolStripButton_pen_set.Enabled = true;
                    toolStripButton_event_set.Enabled = false;
                    toolStripButton_comment_set.Enabled = false;
                    toolStripButton_comment_edit.Enabled = false;
                    toolStripButton_comment_del.Enabled = false;
                    toolStripButton_trend_jump.Enabled = false;
                    // conf_compare.Enable turns off both display toggles and the comment insertion
                    // button in the trend view.
                    if (!this.conf_compare.Enable)
                    {
                        toolStripButton_event.Enabled = true;
                        toolStripButton_comment.Enabled = true;
                        if(this.trend_data.head.sample_num > 0)
                        {
                            toolStripButton_reg_comment.Enabled = true;
                        }
                        else
                        {
                            toolStripButton_reg_comment.Enabled = false;
                        }
                    }
                    else
                    {
                        toolStripButton_event.Enabled = false;
                        toolStripButton_comment.Enabled = false;
                        toolStripButton_reg_comment.Enabled = false;
                    }
                }
                else if (this.ActiveMdiChild.Name == "FormEvent")
                {
                    toolStripButton_trend_dsp.Enabled = true;
                    toolStripButton_event_dsp.Enabled = false;
                    toolStripButton_comment_dsp.Enabled = true;
                    toolStripButton_event.Enabled = false;
                    toolStripButton_comment.Enabled = false;
                    toolStripButton_reg_comment.Enabled = false;
                    toolStripButton_trend_set.Enabled = false;
                    toolStripButton_pen_set.Enabled = false;
                    toolStripButton_event_set.Enabled = true;
                    toolStripButton_comment_set.Enabled = false;
                    toolStripButton_comment_edit.Enabled = false;
                    toolStripButton_comment_del.Enabled = false;
                    toolStripButton_trend_jump.Enabled = true;
                }
                else
                {
                    toolStripButton_trend_dsp.Enabled = true;
                    toolStripButton_event_dsp.Enabled = true;
                    toolStripButton_comment_dsp.Enabled = false;
                    toolStripButton_event.Enabled = false;
                    toolStripButton_comment.Enabled = false;
                    toolStripButton_reg_comment.Enabled = false;
                    toolStripButton_trend_set.Enabled = false;
                    toolStripButton_pen_set.Enabled = false;
                    toolStripButton_event_set.Enabled = false;
                    toolStripButton_comment_set.Enabled = true;
                    toolStripButton_comment_edit.Enabled = true;
                    toolStripButton_comment_del.Enabled = true;
                    toolStripButton_trend_jump.Enabled = true;
                }
                // Checked is synced from trend_conf whichever child is active, overriding the
                // state CheckOnClick left after a click.
                if (trend_data.trend_conf.event_disp)
                {
                    toolStripButton_event.Checked = true;
                }
                else
                {
                    toolStripButton_event.Checked = false;
                }
                if (trend_data.trend_conf.comment_disp)
                {
                    toolStripButton_comment.Checked = true;
                }
                else
                {
                    toolStripButton_comment.Checked = false;
                }
            }
        }
        /// <summary>
        /// "toolStripButton_trend_dsp"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_trend_dsp_Click(object sender, EventArgs e)
        {
            ShowTrend();
        }
        /// <summary>
        /// "toolStripButton_event_dsp"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_event_dsp_Click(object sender, EventArgs e)
        {
            ShowEvent();
        }
        /// <summary>
        /// "toolStripButton_comment_dsp"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_comment_dsp_Click(object sender, EventArgs e)
        {
            ShowComment();
        }
        /// <summary>
        /// "toolStripButton_event"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_event_Click(object sender, EventArgs e)
        {
            if (trend_data.trend_conf.event_disp)
            {
                trend_data.trend_conf.event_disp = false;
            }
            else
            {
                trend_data.trend_conf.event_disp = true;
            }
            this.formTrend_H.ShowTrend();
        }
        /// <summary>
        /// "toolStripButton_comment"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_comment_Click(object sender, EventArgs e)
        {
            if (trend_data.trend_conf.comment_disp)
            {
                trend_data.trend_conf.comment_disp = false;
            }
            else
            {
                trend_data.trend_conf.comment_disp = true;
            }
            this.formTrend_H.ShowTrend();
        }
        /// <summary>
        /// 表示されているトレンド上にコメントを挿入する
        /// </summary>
        private void RefComment()
        {
            System.DateTime dtime;
            dtime = new DateTime();
            byte n_dst = 0;
            // At or above Constants.TRD_COMMENT_MAX entries an error is shown and no dialog opens.
            if (this.trend_data.comment_lst.Count >= Constants.TRD_COMMENT_MAX)
            {
                MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg7"), res_db.GetCommonMessage("msg3"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // GetPosDate fills dtime and n_dst by reference from the trend view; when it
                // returns false an error is shown and no comment dialog opens.
                if (!this.formTrend_H.GetPosDate(ref dtime, ref n_dst))
                {
                    MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg2"), res_db.GetCommonMessage("msg3"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The dialog gets the position's time and dst value.
                FormRegComment frm = new FormRegComment(dtime, n_dst);
                frm.ShowDialog();
            
                if (frm.DialogResult == DialogResult.OK)
                {
                    // After a comment is added, comment display is switched on so the new comment
                    // shows; UpdateToolBar then checks the toggle button before the trend is
                    // redrawn.
                    if (!trend_data.trend_conf.comment_disp)
                    {
                        trend_data.trend_conf.comment_disp = true;
                    }
                    UpdateToolBar();
                    this.formTrend_H.ShowTrend();
                }
            }
        }
        /// <summary>
        /// "CtrlRegCommentTrendToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CtrlRegCommentTrendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefComment();
        }
        /// <summary>
        /// "toolStripButton_reg_comment"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_reg_comment_Click(object sender, EventArgs e)
        {
            RefComment();
        }
        /// <summary>
        /// イベント設定画面を表示する
        /// </summary>
        private void setEvent()
        {
            // Shown modally, centered on this window and disposed afterwards; nothing is refreshed
            // here, whatever the dialog returns.
            FormConfEvent ev_form = new FormConfEvent();
            ev_form.StartPosition = FormStartPosition.CenterParent;
            ev_form.ShowDialog();
            ev_form.Dispose();
        }
        /// <summary>
        /// "setEventToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void setEventToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setEvent();
        }
        /// <summary>
        /// コメント設定画面を表示する
        /// </summary>
        private void setComment()
        {
            // Same pattern as setEvent: modal, centered, disposed, with no refresh afterwards.
            FormConfComment cf_form = new FormConfComment();
            cf_form.StartPosition = FormStartPosition.CenterParent;
            cf_form.ShowDialog();
            cf_form.Dispose();
        }
        /// <summary>
        /// "setCommentToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void setCommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setComment();
        }
        /// <summary>
        /// "aboutToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal dialog disposed right after it closes.
            FormVersionInfo frm = new FormVersionInfo();
            frm.ShowDialog();
            frm.Dispose();
        }
        /// <summary>
        /// "ctrlTrendJumpToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctrlTrendJumpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The event view jumps through formEvent; any other active child goes to formComment.
            // The menu enables this command only in those two views.
            if (this.ActiveMdiChild.Name == "FormEvent")
            {
                this.formEvent.TrendJump();
            }
            else
            {
                this.formComment.TrendJump();
            }
        }
        /// <summary>
        /// "ctrlCommentEditToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctrlCommentEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Editing is delegated to the comment form, which works on its own current selection.
            this.formComment.CommentEdit();
        }
        /// <summary>
        /// "ctrlCommentDelToolStripMenuItem"選択時ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctrlCommentDelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.formComment.CommentDel();
        }

        /// <summary>
        /// The designer wires the tool bar's Click events to these _1 handlers; each repeats its
        /// menu counterpart, so changes to one path need the same change in the other.
        /// </summary>
        private void toolStripButton_open_Click_1(object sender, EventArgs e)
        {
            if (TrendSaveCheck())
            {
                open();
            }
        }

        /// <summary>
        /// Same rule as the Save menu: rewrite the recorded path or fall back to saveAs.
        /// </summary>
        private void toolStripButton_save_Click_1(object sender, EventArgs e)
        {
            if (file_path != "")
            {
                saveProc(file_path, safe_file_name);
            }
            else
            {
                saveAs();
            }
        }

        private void toolStripButton_save_as_Click_1(object sender, EventArgs e)
        {
            saveAs();
        }
        
        private void toolStripButton_preview_Click_1(object sender, EventArgs e)
        {
            printPreview();
        }

        private void toolStripButton_print_Click_1(object sender, EventArgs e)
        {
            print();
        }

        private void toolStripButton_trend_dsp_Click_1(object sender, EventArgs e)
        {
            ShowTrend();
        }

        private void toolStripButton_event_dsp_Click_1(object sender, EventArgs e)
        {
            ShowEvent();
        }

        private void toolStripButton_comment_dsp_Click_1(object sender, EventArgs e)
        {
            ShowComment();
        }

        /// <summary>
        /// Flips the event display flag, then calls trend_data.TrendFileDataEdit before the redraw,
        /// a step the RefComment path does not take when it sets comment_disp.
        /// </summary>
        private void toolStripButton_event_Click_1(object sender, EventArgs e)
        {
            if (trend_data.trend_conf.event_disp)
            {
                trend_data.trend_conf.event_disp = false;
            }
            else
            {
                trend_data.trend_conf.event_disp = true;
            }
            trend_data.TrendFileDataEdit();
            this.formTrend_H.ShowTrend();
        }
        
        /// <summary>
        /// Same as the event toggle, but for the comment display flag.
        /// </summary>
        private void toolStripButton_comment_Click_1(object sender, EventArgs e)
        {
            if (trend_data.trend_conf.comment_disp)
            {
                trend_data.trend_conf.comment_disp = false;
            }
            else
            {
                trend_data.trend_conf.comment_disp = true;
            }
            trend_data.TrendFileDataEdit();
            this.formTrend_H.ShowTrend();
        }

        /// <summary>
        /// Same as the trend settings menu handler: on OK the menus are recomputed and the trend is
        /// reinitialized and redrawn.
        /// </summary>
        private void toolStripButton_trend_set_Click(object sender, EventArgs e)
        {
            FormConfTrend frm = new FormConfTrend();
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                UpdateMenuStrip();
                UpdateToolBar();
                this.formTrend_H.InitTrend();
                this.formTrend_H.ShowTrend();
            }
        }

        /// <summary>
        /// Same as the pen settings menu handler: on OK the trend is redrawn without InitTrend.
        /// </summary>
        private void toolStripButton_pen_set_Click(object sender, EventArgs e)
        {
            FormConfPen frm = new FormConfPen();
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                UpdateMenuStrip();
                UpdateToolBar();
                this.formTrend_H.ShowTrend();
            }
        }

        private void toolStripButton_event_set_Click(object sender, EventArgs e)
        {
            setEvent();
        }

        private void toolStripButton_comment_set_Click(object sender, EventArgs e)
        {
            setComment();
        }

        private void toolStripButton_comment_edit_Click(object sender, EventArgs e)
        {
            this.formComment.CommentEdit();
        }

        private void toolStripButton_comment_del_Click(object sender, EventArgs e)
        {
            this.formComment.CommentDel();
        }

        private void toolStripButton_trend_jump_Click(object sender, EventArgs e)
        {
            // Same dispatch as the menu: the event view goes to formEvent, anything else to
            // formComment.
            if (this.ActiveMdiChild.Name == "FormEvent")
            {
                this.formEvent.TrendJump();
            }
            else
            {
                this.formComment.TrendJump();
            }
        }

        private void FormParent_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close when TrendSaveCheck returns false covers the Exit menu, the
            // window's close button and other Close calls on this form alike.
            if (!TrendSaveCheck())
            {
                e.Cancel = true;
            }
        }

        private void langToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On OK every form's texts are reapplied from the resource database in the newly
            // chosen language.
            FormLanguage frm = new FormLanguage();
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                this.res_db.SetFormText(this);
                // SetFormText sets this window's text again, so the loaded file's name is appended
                // afterwards; with no file recorded the text stays as SetFormText left it.
                if (safe_file_name != "")
                    this.Text = "TRViewer[" + safe_file_name + "]";
                this.res_db.SetFormText(this.formTrend_H);
                this.res_db.SetFormText(this.formEvent);
                // The event and comment lists are rebuilt with init followed by set_data so that
                // their contents take the new language; the trend child only gets SetFormText.
                this.formEvent.event_init();
                this.formEvent.event_set_data();
                this.res_db.SetFormText(this.formComment);
                this.formComment.comment_init();
                this.formComment.comment_set_data();
            }
        }
    }
}
