namespace TR30Viewer
{
    partial class FormParent
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormParent));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCsvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.viewTrendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewCommentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.setTrendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setPenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setCommentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CtrlMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.CtrlRegCommentTrendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctrlCommentEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctrlCommentDelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctrlTrendJumpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.langToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_open = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_save = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_save_as = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_csv = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_preview = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_print = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_trend_dsp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_event_dsp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_comment_dsp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_event = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_comment = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_trend_set = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_pen_set = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_event_set = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_comment_set = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_reg_comment = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_comment_edit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_comment_del = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_trend_jump = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.viewMenu,
            this.setMenu,
            this.CtrlMenu,
            this.helpMenu});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1016, 26);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Tag = "1";
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripSeparator1,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.saveCsvToolStripMenuItem,
            this.toolStripSeparator2,
            this.printPreviewToolStripMenuItem,
            this.printToolStripMenuItem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Size = new System.Drawing.Size(99, 22);
            this.fileMenu.Tag = "0";
            this.fileMenu.Text = "0_ファイル(&F)";
            this.fileMenu.Click += new System.EventHandler(this.fileMenu_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.openToolStripMenuItem.Tag = "1";
            this.openToolStripMenuItem.Text = "1_開く(&O)";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(212, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.saveToolStripMenuItem.Tag = "2";
            this.saveToolStripMenuItem.Text = "2_上書き保存(&S)";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.saveAsToolStripMenuItem.Tag = "3";
            this.saveAsToolStripMenuItem.Text = "3_名前を付けて保存(&A)";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // saveCsvToolStripMenuItem
            // 
            this.saveCsvToolStripMenuItem.Name = "saveCsvToolStripMenuItem";
            this.saveCsvToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.saveCsvToolStripMenuItem.Tag = "4";
            this.saveCsvToolStripMenuItem.Text = "4_CSV保存(&C)";
            this.saveCsvToolStripMenuItem.Click += new System.EventHandler(this.saveCsvToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(212, 6);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.printPreviewToolStripMenuItem.Tag = "5";
            this.printPreviewToolStripMenuItem.Text = "5_印刷プレビュー(&V)";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.printToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.printToolStripMenuItem.Tag = "6";
            this.printToolStripMenuItem.Text = "6_印刷(&P)";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(212, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.exitToolStripMenuItem.Tag = "7";
            this.exitToolStripMenuItem.Text = "7_終了(X)";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewMenu
            // 
            this.viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewTrendToolStripMenuItem,
            this.viewEventToolStripMenuItem,
            this.viewCommentToolStripMenuItem});
            this.viewMenu.Name = "viewMenu";
            this.viewMenu.Size = new System.Drawing.Size(84, 22);
            this.viewMenu.Tag = "10";
            this.viewMenu.Text = "10_画面(&G)";
            // 
            // viewTrendToolStripMenuItem
            // 
            this.viewTrendToolStripMenuItem.Name = "viewTrendToolStripMenuItem";
            this.viewTrendToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.viewTrendToolStripMenuItem.Tag = "11";
            this.viewTrendToolStripMenuItem.Text = "11_トレンド画面 (&T)";
            this.viewTrendToolStripMenuItem.Click += new System.EventHandler(this.viewTrendToolStripMenuItem_Click);
            // 
            // viewEventToolStripMenuItem
            // 
            this.viewEventToolStripMenuItem.Name = "viewEventToolStripMenuItem";
            this.viewEventToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.viewEventToolStripMenuItem.Tag = "12";
            this.viewEventToolStripMenuItem.Text = "12_イベント画面(&E)";
            this.viewEventToolStripMenuItem.Click += new System.EventHandler(this.viewEventToolStripMenuItem_Click);
            // 
            // viewCommentToolStripMenuItem
            // 
            this.viewCommentToolStripMenuItem.Name = "viewCommentToolStripMenuItem";
            this.viewCommentToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.viewCommentToolStripMenuItem.Tag = "13";
            this.viewCommentToolStripMenuItem.Text = "13_コメント画面(&C)";
            this.viewCommentToolStripMenuItem.Click += new System.EventHandler(this.viewCommentToolStripMenuItem_Click);
            // 
            // setMenu
            // 
            this.setMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setTrendToolStripMenuItem,
            this.setPenToolStripMenuItem,
            this.setEventToolStripMenuItem,
            this.setCommentToolStripMenuItem});
            this.setMenu.Name = "setMenu";
            this.setMenu.Size = new System.Drawing.Size(83, 22);
            this.setMenu.Tag = "20";
            this.setMenu.Text = "20_設定(&S)";
            this.setMenu.Click += new System.EventHandler(this.setMenu_Click);
            // 
            // setTrendToolStripMenuItem
            // 
            this.setTrendToolStripMenuItem.Name = "setTrendToolStripMenuItem";
            this.setTrendToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.setTrendToolStripMenuItem.Tag = "21";
            this.setTrendToolStripMenuItem.Text = "21_トレンド設定(&T)";
            this.setTrendToolStripMenuItem.Click += new System.EventHandler(this.setTrendToolStripMenuItem_Click);
            // 
            // setPenToolStripMenuItem
            // 
            this.setPenToolStripMenuItem.Name = "setPenToolStripMenuItem";
            this.setPenToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.setPenToolStripMenuItem.Tag = "22";
            this.setPenToolStripMenuItem.Text = "22_ペン設定(&P)";
            this.setPenToolStripMenuItem.Click += new System.EventHandler(this.setPenToolStripMenuItem_Click);
            // 
            // setEventToolStripMenuItem
            // 
            this.setEventToolStripMenuItem.Name = "setEventToolStripMenuItem";
            this.setEventToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.setEventToolStripMenuItem.Tag = "23";
            this.setEventToolStripMenuItem.Text = "23_イベント設定(&E)";
            this.setEventToolStripMenuItem.Click += new System.EventHandler(this.setEventToolStripMenuItem_Click);
            // 
            // setCommentToolStripMenuItem
            // 
            this.setCommentToolStripMenuItem.Name = "setCommentToolStripMenuItem";
            this.setCommentToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.setCommentToolStripMenuItem.Tag = "24";
            this.setCommentToolStripMenuItem.Text = "24_コメント設定(&C)";
            this.setCommentToolStripMenuItem.Click += new System.EventHandler(this.setCommentToolStripMenuItem_Click);
            // 
            // CtrlMenu
            // 
            this.CtrlMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CtrlRegCommentTrendToolStripMenuItem,
            this.ctrlCommentEditToolStripMenuItem,
            this.ctrlCommentDelToolStripMenuItem,
            this.ctrlTrendJumpToolStripMenuItem});
            this.CtrlMenu.Name = "CtrlMenu";
            this.CtrlMenu.Size = new System.Drawing.Size(83, 22);
            this.CtrlMenu.Tag = "30";
            this.CtrlMenu.Text = "30_操作(&C)";
            // 
            // CtrlRegCommentTrendToolStripMenuItem
            // 
            this.CtrlRegCommentTrendToolStripMenuItem.Name = "CtrlRegCommentTrendToolStripMenuItem";
            this.CtrlRegCommentTrendToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.CtrlRegCommentTrendToolStripMenuItem.Tag = "31";
            this.CtrlRegCommentTrendToolStripMenuItem.Text = "31_コメント挿入(&I)";
            this.CtrlRegCommentTrendToolStripMenuItem.Click += new System.EventHandler(this.CtrlRegCommentTrendToolStripMenuItem_Click);
            // 
            // ctrlCommentEditToolStripMenuItem
            // 
            this.ctrlCommentEditToolStripMenuItem.Name = "ctrlCommentEditToolStripMenuItem";
            this.ctrlCommentEditToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.ctrlCommentEditToolStripMenuItem.Tag = "32";
            this.ctrlCommentEditToolStripMenuItem.Text = "32_コメント編集(&E)";
            this.ctrlCommentEditToolStripMenuItem.Click += new System.EventHandler(this.ctrlCommentEditToolStripMenuItem_Click);
            // 
            // ctrlCommentDelToolStripMenuItem
            // 
            this.ctrlCommentDelToolStripMenuItem.Name = "ctrlCommentDelToolStripMenuItem";
            this.ctrlCommentDelToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.ctrlCommentDelToolStripMenuItem.Tag = "33";
            this.ctrlCommentDelToolStripMenuItem.Text = "33_コメント削除(&D)";
            this.ctrlCommentDelToolStripMenuItem.Click += new System.EventHandler(this.ctrlCommentDelToolStripMenuItem_Click);
            // 
            // ctrlTrendJumpToolStripMenuItem
            // 
            this.ctrlTrendJumpToolStripMenuItem.Name = "ctrlTrendJumpToolStripMenuItem";
            this.ctrlTrendJumpToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.ctrlTrendJumpToolStripMenuItem.Tag = "34";
            this.ctrlTrendJumpToolStripMenuItem.Text = "34_トレンドジャンプ(&J)";
            this.ctrlTrendJumpToolStripMenuItem.Click += new System.EventHandler(this.ctrlTrendJumpToolStripMenuItem_Click);
            // 
            // helpMenu
            // 
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.langToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Size = new System.Drawing.Size(96, 22);
            this.helpMenu.Tag = "40";
            this.helpMenu.Text = "40_ヘルプ(&H)";
            // 
            // langToolStripMenuItem
            // 
            this.langToolStripMenuItem.Name = "langToolStripMenuItem";
            this.langToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.langToolStripMenuItem.Tag = "41";
            this.langToolStripMenuItem.Text = "41_言語";
            this.langToolStripMenuItem.Click += new System.EventHandler(this.langToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.aboutToolStripMenuItem.Tag = "42";
            this.aboutToolStripMenuItem.Text = "42_バージョン情報(&A)...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_open,
            this.toolStripButton_save,
            this.toolStripButton_save_as,
            this.toolStripButton_csv,
            this.toolStripSeparator4,
            this.toolStripButton_preview,
            this.toolStripButton_print,
            this.toolStripSeparator5,
            this.toolStripButton_trend_dsp,
            this.toolStripButton_event_dsp,
            this.toolStripButton_comment_dsp,
            this.toolStripSeparator6,
            this.toolStripButton_event,
            this.toolStripButton_comment,
            this.toolStripSeparator7,
            this.toolStripButton_trend_set,
            this.toolStripButton_pen_set,
            this.toolStripButton_event_set,
            this.toolStripButton_comment_set,
            this.toolStripSeparator8,
            this.toolStripButton_reg_comment,
            this.toolStripButton_comment_edit,
            this.toolStripButton_comment_del,
            this.toolStripSeparator9,
            this.toolStripButton_trend_jump});
            this.toolStrip1.Location = new System.Drawing.Point(0, 26);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1016, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Tag = "1";
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton_open
            // 
            this.toolStripButton_open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_open.Image = global::TR30Viewer.Properties.Resources.file_open;
            this.toolStripButton_open.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_open.Name = "toolStripButton_open";
            this.toolStripButton_open.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_open.Tag = "0";
            this.toolStripButton_open.Text = "toolStripButton1";
            this.toolStripButton_open.ToolTipText = "0_開く";
            this.toolStripButton_open.Click += new System.EventHandler(this.toolStripButton_open_Click_1);
            // 
            // toolStripButton_save
            // 
            this.toolStripButton_save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_save.Image = global::TR30Viewer.Properties.Resources.file_save;
            this.toolStripButton_save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_save.Name = "toolStripButton_save";
            this.toolStripButton_save.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_save.Tag = "1";
            this.toolStripButton_save.Text = "toolStripButton1";
            this.toolStripButton_save.ToolTipText = "1_上書き保存";
            this.toolStripButton_save.Click += new System.EventHandler(this.toolStripButton_save_Click_1);
            // 
            // toolStripButton_save_as
            // 
            this.toolStripButton_save_as.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_save_as.Image = global::TR30Viewer.Properties.Resources.file_name_save;
            this.toolStripButton_save_as.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_save_as.Name = "toolStripButton_save_as";
            this.toolStripButton_save_as.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_save_as.Tag = "2";
            this.toolStripButton_save_as.Text = "toolStripButton1";
            this.toolStripButton_save_as.ToolTipText = "2_名前を付けて保存";
            this.toolStripButton_save_as.Click += new System.EventHandler(this.toolStripButton_save_as_Click_1);
            // 
            // toolStripButton_csv
            // 
            this.toolStripButton_csv.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_csv.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_csv.Image")));
            this.toolStripButton_csv.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_csv.Name = "toolStripButton_csv";
            this.toolStripButton_csv.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_csv.Tag = "3";
            this.toolStripButton_csv.Text = "toolStripButton1";
            this.toolStripButton_csv.ToolTipText = "3_CSV保存";
            this.toolStripButton_csv.Click += new System.EventHandler(this.toolStripButton_csv_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_preview
            // 
            this.toolStripButton_preview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_preview.Image = global::TR30Viewer.Properties.Resources.print_preview;
            this.toolStripButton_preview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_preview.Name = "toolStripButton_preview";
            this.toolStripButton_preview.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_preview.Tag = "4";
            this.toolStripButton_preview.Text = "toolStripButton1";
            this.toolStripButton_preview.ToolTipText = "4_印刷プレビュー";
            this.toolStripButton_preview.Click += new System.EventHandler(this.toolStripButton_preview_Click_1);
            // 
            // toolStripButton_print
            // 
            this.toolStripButton_print.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_print.Image = global::TR30Viewer.Properties.Resources.print;
            this.toolStripButton_print.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_print.Name = "toolStripButton_print";
            this.toolStripButton_print.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_print.Tag = "5";
            this.toolStripButton_print.Text = "toolStripButton1";
            this.toolStripButton_print.ToolTipText = "5_印刷";
            this.toolStripButton_print.Click += new System.EventHandler(this.toolStripButton_print_Click_1);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_trend_dsp
            // 
            this.toolStripButton_trend_dsp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_trend_dsp.Image = global::TR30Viewer.Properties.Resources.trend_view;
            this.toolStripButton_trend_dsp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_trend_dsp.Name = "toolStripButton_trend_dsp";
            this.toolStripButton_trend_dsp.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_trend_dsp.Tag = "6";
            this.toolStripButton_trend_dsp.Text = "toolStripButton1";
            this.toolStripButton_trend_dsp.ToolTipText = "6_トレンド画面";
            this.toolStripButton_trend_dsp.Click += new System.EventHandler(this.toolStripButton_trend_dsp_Click_1);
            // 
            // toolStripButton_event_dsp
            // 
            this.toolStripButton_event_dsp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_event_dsp.Image = global::TR30Viewer.Properties.Resources.event_view;
            this.toolStripButton_event_dsp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_event_dsp.Name = "toolStripButton_event_dsp";
            this.toolStripButton_event_dsp.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_event_dsp.Tag = "7";
            this.toolStripButton_event_dsp.Text = "toolStripButton2";
            this.toolStripButton_event_dsp.ToolTipText = "7_イベント画面";
            this.toolStripButton_event_dsp.Click += new System.EventHandler(this.toolStripButton_event_dsp_Click_1);
            // 
            // toolStripButton_comment_dsp
            // 
            this.toolStripButton_comment_dsp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_comment_dsp.Image = global::TR30Viewer.Properties.Resources.comment_view;
            this.toolStripButton_comment_dsp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_comment_dsp.Name = "toolStripButton_comment_dsp";
            this.toolStripButton_comment_dsp.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_comment_dsp.Tag = "8";
            this.toolStripButton_comment_dsp.Text = "toolStripButton3";
            this.toolStripButton_comment_dsp.ToolTipText = "8_コメント画面";
            this.toolStripButton_comment_dsp.Click += new System.EventHandler(this.toolStripButton_comment_dsp_Click_1);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_event
            // 
            this.toolStripButton_event.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_event.Image = global::TR30Viewer.Properties.Resources.event_visible;
            this.toolStripButton_event.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_event.Name = "toolStripButton_event";
            this.toolStripButton_event.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_event.Tag = "9";
            this.toolStripButton_event.Text = "toolStripButton4";
            this.toolStripButton_event.ToolTipText = "9_イベント表示";
            this.toolStripButton_event.Click += new System.EventHandler(this.toolStripButton_event_Click_1);
            // 
            // toolStripButton_comment
            // 
            this.toolStripButton_comment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_comment.Image = global::TR30Viewer.Properties.Resources.comment_visible;
            this.toolStripButton_comment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_comment.Name = "toolStripButton_comment";
            this.toolStripButton_comment.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_comment.Tag = "10";
            this.toolStripButton_comment.Text = "toolStripButton5";
            this.toolStripButton_comment.ToolTipText = "10_コメント表示";
            this.toolStripButton_comment.Click += new System.EventHandler(this.toolStripButton_comment_Click_1);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_trend_set
            // 
            this.toolStripButton_trend_set.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_trend_set.Image = global::TR30Viewer.Properties.Resources.trend_set;
            this.toolStripButton_trend_set.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_trend_set.Name = "toolStripButton_trend_set";
            this.toolStripButton_trend_set.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_trend_set.Tag = "11";
            this.toolStripButton_trend_set.Text = "toolStripButton1";
            this.toolStripButton_trend_set.ToolTipText = "11_トレンド設定";
            this.toolStripButton_trend_set.Click += new System.EventHandler(this.toolStripButton_trend_set_Click);
            // 
            // toolStripButton_pen_set
            // 
            this.toolStripButton_pen_set.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_pen_set.Image = global::TR30Viewer.Properties.Resources.pen_set;
            this.toolStripButton_pen_set.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_pen_set.Name = "toolStripButton_pen_set";
            this.toolStripButton_pen_set.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_pen_set.Tag = "12";
            this.toolStripButton_pen_set.Text = "toolStripButton4";
            this.toolStripButton_pen_set.ToolTipText = "12_ペン設定";
            this.toolStripButton_pen_set.Click += new System.EventHandler(this.toolStripButton_pen_set_Click);
            // 
            // toolStripButton_event_set
            // 
            this.toolStripButton_event_set.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_event_set.Image = global::TR30Viewer.Properties.Resources.event_set;
            this.toolStripButton_event_set.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_event_set.Name = "toolStripButton_event_set";
            this.toolStripButton_event_set.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_event_set.Tag = "13";
            this.toolStripButton_event_set.Text = "イベント設定";
            this.toolStripButton_event_set.ToolTipText = "13_イベント設定";
            this.toolStripButton_event_set.Click += new System.EventHandler(this.toolStripButton_event_set_Click);
            // 
            // toolStripButton_comment_set
            // 
            this.toolStripButton_comment_set.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_comment_set.Image = global::TR30Viewer.Properties.Resources.comment_set;
            this.toolStripButton_comment_set.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_comment_set.Name = "toolStripButton_comment_set";
            this.toolStripButton_comment_set.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_comment_set.Tag = "14";
            this.toolStripButton_comment_set.Text = "コメント設定";
            this.toolStripButton_comment_set.ToolTipText = "14_コメント設定";
            this.toolStripButton_comment_set.Click += new System.EventHandler(this.toolStripButton_comment_set_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_reg_comment
            // 
            this.toolStripButton_reg_comment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_reg_comment.Image = global::TR30Viewer.Properties.Resources.comment_add;
            this.toolStripButton_reg_comment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_reg_comment.Name = "toolStripButton_reg_comment";
            this.toolStripButton_reg_comment.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_reg_comment.Tag = "15";
            this.toolStripButton_reg_comment.Text = "コメント挿入";
            this.toolStripButton_reg_comment.ToolTipText = "15_コメント挿入";
            this.toolStripButton_reg_comment.Click += new System.EventHandler(this.toolStripButton_reg_comment_Click);
            // 
            // toolStripButton_comment_edit
            // 
            this.toolStripButton_comment_edit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_comment_edit.Image = global::TR30Viewer.Properties.Resources.comment_edit;
            this.toolStripButton_comment_edit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_comment_edit.Name = "toolStripButton_comment_edit";
            this.toolStripButton_comment_edit.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_comment_edit.Tag = "16";
            this.toolStripButton_comment_edit.Text = "コメント編集";
            this.toolStripButton_comment_edit.ToolTipText = "16_コメント編集";
            this.toolStripButton_comment_edit.Click += new System.EventHandler(this.toolStripButton_comment_edit_Click);
            // 
            // toolStripButton_comment_del
            // 
            this.toolStripButton_comment_del.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_comment_del.Image = global::TR30Viewer.Properties.Resources.comment_del;
            this.toolStripButton_comment_del.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_comment_del.Name = "toolStripButton_comment_del";
            this.toolStripButton_comment_del.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_comment_del.Tag = "17";
            this.toolStripButton_comment_del.Text = "コメント削除";
            this.toolStripButton_comment_del.ToolTipText = "17_コメント削除";
            this.toolStripButton_comment_del.Click += new System.EventHandler(this.toolStripButton_comment_del_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_trend_jump
            // 
            this.toolStripButton_trend_jump.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_trend_jump.Image = global::TR30Viewer.Properties.Resources.trend_jump;
            this.toolStripButton_trend_jump.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_trend_jump.Name = "toolStripButton_trend_jump";
            this.toolStripButton_trend_jump.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_trend_jump.Tag = "18";
            this.toolStripButton_trend_jump.Text = "トレンドジャンプ";
            this.toolStripButton_trend_jump.ToolTipText = "18_トレンドジャンプ";
            this.toolStripButton_trend_jump.Click += new System.EventHandler(this.toolStripButton_trend_jump_Click);
            // 
            // FormParent
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1016, 741);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormParent";
            this.Tag = "FormParent";
            this.Text = "FormParent_TRViewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormParent_FormClosing);
            this.Load += new System.EventHandler(this.FormParent_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem viewMenu;
        private System.Windows.Forms.ToolStripMenuItem setMenu;
        private System.Windows.Forms.ToolStripMenuItem helpMenu;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveCsvToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewTrendToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewEventToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewCommentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setTrendToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setPenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setEventToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setCommentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem CtrlMenu;
        private System.Windows.Forms.ToolStripMenuItem CtrlRegCommentTrendToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ctrlCommentEditToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ctrlCommentDelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ctrlTrendJumpToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_open;
        private System.Windows.Forms.ToolStripButton toolStripButton_save;
        private System.Windows.Forms.ToolStripButton toolStripButton_save_as;
        private System.Windows.Forms.ToolStripButton toolStripButton_csv;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton_preview;
        private System.Windows.Forms.ToolStripButton toolStripButton_print;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButton_trend_dsp;
        private System.Windows.Forms.ToolStripButton toolStripButton_event_dsp;
        private System.Windows.Forms.ToolStripButton toolStripButton_comment_dsp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolStripButton_event;
        private System.Windows.Forms.ToolStripButton toolStripButton_comment;
        private System.Windows.Forms.ToolStripButton toolStripButton_reg_comment;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton toolStripButton_trend_set;
        private System.Windows.Forms.ToolStripButton toolStripButton_event_set;
        private System.Windows.Forms.ToolStripButton toolStripButton_comment_set;
        private System.Windows.Forms.ToolStripButton toolStripButton_pen_set;
        private System.Windows.Forms.ToolStripButton toolStripButton_comment_edit;
        private System.Windows.Forms.ToolStripButton toolStripButton_comment_del;
        private System.Windows.Forms.ToolStripButton toolStripButton_trend_jump;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem langToolStripMenuItem;
    }
}
