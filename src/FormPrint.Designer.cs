namespace TR30Viewer
{
	partial class FormPrint
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox_type = new System.Windows.Forms.GroupBox();
			this.radio_all = new System.Windows.Forms.RadioButton();
			this.radio_current = new System.Windows.Forms.RadioButton();
			this.radio_page = new System.Windows.Forms.RadioButton();
			this.numeric_from_page = new System.Windows.Forms.NumericUpDown();
			this.label_page_to = new System.Windows.Forms.Label();
			this.numeric_to_page = new System.Windows.Forms.NumericUpDown();
			this.radio_range = new System.Windows.Forms.RadioButton();
			this.dtp_from = new System.Windows.Forms.DateTimePicker();
			this.checkBox_from_dt = new System.Windows.Forms.CheckBox();
			this.label_range_to = new System.Windows.Forms.Label();
			this.dtp_to = new System.Windows.Forms.DateTimePicker();
			this.checkBox_to_dt = new System.Windows.Forms.CheckBox();
			this.label_span = new System.Windows.Forms.Label();
			this.combo_span = new System.Windows.Forms.ComboBox();
			this.checkBox_event = new System.Windows.Forms.CheckBox();
			this.checkBox_comment = new System.Windows.Forms.CheckBox();
			this.groupBox_add = new System.Windows.Forms.GroupBox();
			this.checkBox_fname = new System.Windows.Forms.CheckBox();
			this.checkBox_page_no = new System.Windows.Forms.CheckBox();
			this.checkBox_range = new System.Windows.Forms.CheckBox();
			this.checkBox_date = new System.Windows.Forms.CheckBox();
			this.checkBox_title = new System.Windows.Forms.CheckBox();
			this.textBox_title = new System.Windows.Forms.TextBox();
			this.label_title_size = new System.Windows.Forms.Label();
			this.combo_title_size = new System.Windows.Forms.ComboBox();
			this.label_pos = new System.Windows.Forms.Label();
			this.radio_upper = new System.Windows.Forms.RadioButton();
			this.radio_lower = new System.Windows.Forms.RadioButton();
			this.button_page_setup = new System.Windows.Forms.Button();
			this.button_printer = new System.Windows.Forms.Button();
			this.button_ok = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.groupBox_type.SuspendLayout();
			this.groupBox_add.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_type
			// 
			this.groupBox_type.Controls.Add(this.radio_all);
			this.groupBox_type.Controls.Add(this.radio_current);
			this.groupBox_type.Controls.Add(this.radio_page);
			this.groupBox_type.Controls.Add(this.numeric_from_page);
			this.groupBox_type.Controls.Add(this.label_page_to);
			this.groupBox_type.Controls.Add(this.numeric_to_page);
			this.groupBox_type.Controls.Add(this.radio_range);
			this.groupBox_type.Controls.Add(this.dtp_from);
			this.groupBox_type.Controls.Add(this.checkBox_from_dt);
			this.groupBox_type.Controls.Add(this.label_range_to);
			this.groupBox_type.Controls.Add(this.dtp_to);
			this.groupBox_type.Controls.Add(this.checkBox_to_dt);
			this.groupBox_type.Location = new System.Drawing.Point(12, 8);
			this.groupBox_type.Name = "groupBox_type";
			this.groupBox_type.Size = new System.Drawing.Size(436, 132);
			this.groupBox_type.TabIndex = 0;
			this.groupBox_type.Tag = "1";
			this.groupBox_type.Text = "1_印刷範囲";
			// 
			// radio_all
			// 
			this.radio_all.AutoSize = false;
			this.radio_all.Checked = true;
			this.radio_all.Location = new System.Drawing.Point(14, 20);
			this.radio_all.Name = "radio_all";
			this.radio_all.Size = new System.Drawing.Size(130, 18);
			this.radio_all.TabIndex = 1;
			this.radio_all.Tag = "2";
			this.radio_all.Text = "2_全ページ";
			// 
			// radio_current
			// 
			this.radio_current.AutoSize = false;
			this.radio_current.Location = new System.Drawing.Point(150, 20);
			this.radio_current.Name = "radio_current";
			this.radio_current.Size = new System.Drawing.Size(150, 18);
			this.radio_current.TabIndex = 2;
			this.radio_current.Tag = "3";
			this.radio_current.Text = "3_現在のページ";
			// 
			// radio_page
			// 
			this.radio_page.AutoSize = false;
			this.radio_page.Location = new System.Drawing.Point(14, 48);
			this.radio_page.Name = "radio_page";
			this.radio_page.Size = new System.Drawing.Size(130, 18);
			this.radio_page.TabIndex = 3;
			this.radio_page.Tag = "4";
			this.radio_page.Text = "4_ページ指定";
			// 
			// numeric_from_page
			// 
			this.numeric_from_page.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numeric_from_page.Location = new System.Drawing.Point(150, 46);
			this.numeric_from_page.Name = "numeric_from_page";
			this.numeric_from_page.Size = new System.Drawing.Size(60, 19);
			this.numeric_from_page.TabIndex = 4;
			// 
			// label_page_to
			// 
			this.label_page_to.Location = new System.Drawing.Point(214, 50);
			this.label_page_to.Name = "label_page_to";
			this.label_page_to.Size = new System.Drawing.Size(20, 16);
			this.label_page_to.TabIndex = 5;
			this.label_page_to.Tag = "5";
			this.label_page_to.Text = "5_～";
			// 
			// numeric_to_page
			// 
			this.numeric_to_page.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numeric_to_page.Location = new System.Drawing.Point(236, 46);
			this.numeric_to_page.Name = "numeric_to_page";
			this.numeric_to_page.Size = new System.Drawing.Size(60, 19);
			this.numeric_to_page.TabIndex = 6;
			// 
			// radio_range
			// 
			this.radio_range.AutoSize = false;
			this.radio_range.Location = new System.Drawing.Point(14, 76);
			this.radio_range.Name = "radio_range";
			this.radio_range.Size = new System.Drawing.Size(130, 18);
			this.radio_range.TabIndex = 7;
			this.radio_range.Tag = "6";
			this.radio_range.Text = "6_時間指定";
			// 
			// dtp_from
			// 
			this.dtp_from.CustomFormat = "yyyy/MM/dd HH:mm:ss";
			this.dtp_from.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtp_from.Location = new System.Drawing.Point(150, 74);
			this.dtp_from.Name = "dtp_from";
			this.dtp_from.Size = new System.Drawing.Size(150, 19);
			this.dtp_from.TabIndex = 8;
			// 
			// checkBox_from_dt
			// 
			this.checkBox_from_dt.AutoSize = false;
			this.checkBox_from_dt.Location = new System.Drawing.Point(306, 76);
			this.checkBox_from_dt.Name = "checkBox_from_dt";
			this.checkBox_from_dt.Size = new System.Drawing.Size(50, 18);
			this.checkBox_from_dt.TabIndex = 9;
			this.checkBox_from_dt.Tag = "7";
			this.checkBox_from_dt.Text = "7_DT";
			// 
			// label_range_to
			// 
			this.label_range_to.Location = new System.Drawing.Point(130, 104);
			this.label_range_to.Name = "label_range_to";
			this.label_range_to.Size = new System.Drawing.Size(20, 16);
			this.label_range_to.TabIndex = 10;
			this.label_range_to.Tag = "5";
			this.label_range_to.Text = "5_～";
			// 
			// dtp_to
			// 
			this.dtp_to.CustomFormat = "yyyy/MM/dd HH:mm:ss";
			this.dtp_to.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtp_to.Location = new System.Drawing.Point(150, 100);
			this.dtp_to.Name = "dtp_to";
			this.dtp_to.Size = new System.Drawing.Size(150, 19);
			this.dtp_to.TabIndex = 11;
			// 
			// checkBox_to_dt
			// 
			this.checkBox_to_dt.AutoSize = false;
			this.checkBox_to_dt.Location = new System.Drawing.Point(306, 102);
			this.checkBox_to_dt.Name = "checkBox_to_dt";
			this.checkBox_to_dt.Size = new System.Drawing.Size(50, 18);
			this.checkBox_to_dt.TabIndex = 12;
			this.checkBox_to_dt.Tag = "7";
			this.checkBox_to_dt.Text = "7_DT";
			// 
			// label_span
			// 
			this.label_span.Location = new System.Drawing.Point(24, 152);
			this.label_span.Name = "label_span";
			this.label_span.Size = new System.Drawing.Size(110, 16);
			this.label_span.TabIndex = 13;
			this.label_span.Tag = "8";
			this.label_span.Text = "8_時間スパン";
			// 
			// combo_span
			// 
			this.combo_span.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_span.Location = new System.Drawing.Point(140, 148);
			this.combo_span.Name = "combo_span";
			this.combo_span.Size = new System.Drawing.Size(120, 20);
			this.combo_span.TabIndex = 14;
			// 
			// checkBox_event
			// 
			this.checkBox_event.AutoSize = false;
			this.checkBox_event.Location = new System.Drawing.Point(24, 176);
			this.checkBox_event.Name = "checkBox_event";
			this.checkBox_event.Size = new System.Drawing.Size(140, 18);
			this.checkBox_event.TabIndex = 15;
			this.checkBox_event.Tag = "9";
			this.checkBox_event.Text = "9_イベント表示";
			// 
			// checkBox_comment
			// 
			this.checkBox_comment.AutoSize = false;
			this.checkBox_comment.Location = new System.Drawing.Point(170, 176);
			this.checkBox_comment.Name = "checkBox_comment";
			this.checkBox_comment.Size = new System.Drawing.Size(140, 18);
			this.checkBox_comment.TabIndex = 16;
			this.checkBox_comment.Tag = "10";
			this.checkBox_comment.Text = "10_コメント表示";
			// 
			// groupBox_add
			// 
			this.groupBox_add.Controls.Add(this.checkBox_fname);
			this.groupBox_add.Controls.Add(this.checkBox_page_no);
			this.groupBox_add.Controls.Add(this.checkBox_range);
			this.groupBox_add.Controls.Add(this.checkBox_date);
			this.groupBox_add.Controls.Add(this.checkBox_title);
			this.groupBox_add.Controls.Add(this.textBox_title);
			this.groupBox_add.Controls.Add(this.label_title_size);
			this.groupBox_add.Controls.Add(this.combo_title_size);
			this.groupBox_add.Controls.Add(this.label_pos);
			this.groupBox_add.Controls.Add(this.radio_upper);
			this.groupBox_add.Controls.Add(this.radio_lower);
			this.groupBox_add.Location = new System.Drawing.Point(12, 202);
			this.groupBox_add.Name = "groupBox_add";
			this.groupBox_add.Size = new System.Drawing.Size(436, 128);
			this.groupBox_add.TabIndex = 17;
			this.groupBox_add.Tag = "11";
			this.groupBox_add.Text = "11_付加情報";
			// 
			// checkBox_fname
			// 
			this.checkBox_fname.AutoSize = false;
			this.checkBox_fname.Checked = true;
			this.checkBox_fname.Location = new System.Drawing.Point(14, 20);
			this.checkBox_fname.Name = "checkBox_fname";
			this.checkBox_fname.Size = new System.Drawing.Size(130, 18);
			this.checkBox_fname.TabIndex = 18;
			this.checkBox_fname.Tag = "12";
			this.checkBox_fname.Text = "12_ファイル名";
			// 
			// checkBox_page_no
			// 
			this.checkBox_page_no.AutoSize = false;
			this.checkBox_page_no.Checked = true;
			this.checkBox_page_no.Location = new System.Drawing.Point(150, 20);
			this.checkBox_page_no.Name = "checkBox_page_no";
			this.checkBox_page_no.Size = new System.Drawing.Size(130, 18);
			this.checkBox_page_no.TabIndex = 19;
			this.checkBox_page_no.Tag = "13";
			this.checkBox_page_no.Text = "13_ページ番号";
			// 
			// checkBox_range
			// 
			this.checkBox_range.AutoSize = false;
			this.checkBox_range.Checked = true;
			this.checkBox_range.Location = new System.Drawing.Point(286, 20);
			this.checkBox_range.Name = "checkBox_range";
			this.checkBox_range.Size = new System.Drawing.Size(140, 18);
			this.checkBox_range.TabIndex = 20;
			this.checkBox_range.Tag = "14";
			this.checkBox_range.Text = "14_印刷範囲";
			// 
			// checkBox_date
			// 
			this.checkBox_date.AutoSize = false;
			this.checkBox_date.Checked = true;
			this.checkBox_date.Location = new System.Drawing.Point(14, 44);
			this.checkBox_date.Name = "checkBox_date";
			this.checkBox_date.Size = new System.Drawing.Size(130, 18);
			this.checkBox_date.TabIndex = 21;
			this.checkBox_date.Tag = "15";
			this.checkBox_date.Text = "15_日時";
			// 
			// checkBox_title
			// 
			this.checkBox_title.AutoSize = false;
			this.checkBox_title.Checked = true;
			this.checkBox_title.Location = new System.Drawing.Point(14, 70);
			this.checkBox_title.Name = "checkBox_title";
			this.checkBox_title.Size = new System.Drawing.Size(130, 18);
			this.checkBox_title.TabIndex = 22;
			this.checkBox_title.Tag = "16";
			this.checkBox_title.Text = "16_タイトル";
			// 
			// textBox_title
			// 
			this.textBox_title.MaxLength = 96;
			this.textBox_title.Location = new System.Drawing.Point(150, 68);
			this.textBox_title.Name = "textBox_title";
			this.textBox_title.Size = new System.Drawing.Size(276, 19);
			this.textBox_title.TabIndex = 23;
			// 
			// label_title_size
			// 
			this.label_title_size.Location = new System.Drawing.Point(14, 100);
			this.label_title_size.Name = "label_title_size";
			this.label_title_size.Size = new System.Drawing.Size(90, 16);
			this.label_title_size.TabIndex = 24;
			this.label_title_size.Tag = "17";
			this.label_title_size.Text = "17_文字サイズ";
			// 
			// combo_title_size
			// 
			this.combo_title_size.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_title_size.Location = new System.Drawing.Point(108, 96);
			this.combo_title_size.Name = "combo_title_size";
			this.combo_title_size.Size = new System.Drawing.Size(100, 20);
			this.combo_title_size.TabIndex = 25;
			this.combo_title_size.Tag = "combo_title_size";
			// 
			// label_pos
			// 
			this.label_pos.Location = new System.Drawing.Point(222, 100);
			this.label_pos.Name = "label_pos";
			this.label_pos.Size = new System.Drawing.Size(60, 16);
			this.label_pos.TabIndex = 26;
			this.label_pos.Tag = "18";
			this.label_pos.Text = "18_位置";
			// 
			// radio_upper
			// 
			this.radio_upper.AutoSize = false;
			this.radio_upper.Checked = true;
			this.radio_upper.Location = new System.Drawing.Point(286, 98);
			this.radio_upper.Name = "radio_upper";
			this.radio_upper.Size = new System.Drawing.Size(60, 18);
			this.radio_upper.TabIndex = 27;
			this.radio_upper.Tag = "19";
			this.radio_upper.Text = "19_上";
			// 
			// radio_lower
			// 
			this.radio_lower.AutoSize = false;
			this.radio_lower.Location = new System.Drawing.Point(350, 98);
			this.radio_lower.Name = "radio_lower";
			this.radio_lower.Size = new System.Drawing.Size(60, 18);
			this.radio_lower.TabIndex = 28;
			this.radio_lower.Tag = "20";
			this.radio_lower.Text = "20_下";
			// 
			// button_page_setup
			// 
			this.button_page_setup.Click += new System.EventHandler(this.button_page_setup_Click);
			this.button_page_setup.Location = new System.Drawing.Point(12, 342);
			this.button_page_setup.Name = "button_page_setup";
			this.button_page_setup.Size = new System.Drawing.Size(110, 26);
			this.button_page_setup.TabIndex = 29;
			this.button_page_setup.Tag = "21";
			this.button_page_setup.Text = "21_ページ設定";
			this.button_page_setup.UseVisualStyleBackColor = true;
			// 
			// button_printer
			// 
			this.button_printer.Click += new System.EventHandler(this.button_printer_Click);
			this.button_printer.Location = new System.Drawing.Point(128, 342);
			this.button_printer.Name = "button_printer";
			this.button_printer.Size = new System.Drawing.Size(110, 26);
			this.button_printer.TabIndex = 30;
			this.button_printer.Tag = "22";
			this.button_printer.Text = "22_プリンタ";
			this.button_printer.UseVisualStyleBackColor = true;
			// 
			// button_ok
			// 
			this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
			this.button_ok.Location = new System.Drawing.Point(262, 342);
			this.button_ok.Name = "button_ok";
			this.button_ok.Size = new System.Drawing.Size(90, 26);
			this.button_ok.TabIndex = 31;
			this.button_ok.Tag = "24";
			this.button_ok.Text = "24_プレビュー";
			this.button_ok.UseVisualStyleBackColor = true;
			// 
			// button_cancel
			// 
			this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_cancel.Location = new System.Drawing.Point(358, 342);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(90, 26);
			this.button_cancel.TabIndex = 32;
			this.button_cancel.Tag = "23";
			this.button_cancel.Text = "23_キャンセル";
			this.button_cancel.UseVisualStyleBackColor = true;
			// 
			// FormPrint
			// 
			this.AcceptButton = this.button_ok;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.button_cancel;
			this.ClientSize = new System.Drawing.Size(460, 380);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.button_ok);
			this.Controls.Add(this.button_printer);
			this.Controls.Add(this.button_page_setup);
			this.Controls.Add(this.groupBox_add);
			this.Controls.Add(this.checkBox_comment);
			this.Controls.Add(this.checkBox_event);
			this.Controls.Add(this.combo_span);
			this.Controls.Add(this.label_span);
			this.Controls.Add(this.groupBox_type);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPrint";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "FormPrint";
			this.Text = "FormPrint_印刷";
			this.groupBox_type.ResumeLayout(false);
			this.groupBox_add.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox_type;
		private System.Windows.Forms.RadioButton radio_all;
		private System.Windows.Forms.RadioButton radio_current;
		private System.Windows.Forms.RadioButton radio_page;
		private System.Windows.Forms.NumericUpDown numeric_from_page;
		private System.Windows.Forms.Label label_page_to;
		private System.Windows.Forms.NumericUpDown numeric_to_page;
		private System.Windows.Forms.RadioButton radio_range;
		private System.Windows.Forms.DateTimePicker dtp_from;
		private System.Windows.Forms.CheckBox checkBox_from_dt;
		private System.Windows.Forms.Label label_range_to;
		private System.Windows.Forms.DateTimePicker dtp_to;
		private System.Windows.Forms.CheckBox checkBox_to_dt;
		private System.Windows.Forms.Label label_span;
		private System.Windows.Forms.ComboBox combo_span;
		private System.Windows.Forms.CheckBox checkBox_event;
		private System.Windows.Forms.CheckBox checkBox_comment;
		private System.Windows.Forms.GroupBox groupBox_add;
		private System.Windows.Forms.CheckBox checkBox_fname;
		private System.Windows.Forms.CheckBox checkBox_page_no;
		private System.Windows.Forms.CheckBox checkBox_range;
		private System.Windows.Forms.CheckBox checkBox_date;
		private System.Windows.Forms.CheckBox checkBox_title;
		private System.Windows.Forms.TextBox textBox_title;
		private System.Windows.Forms.Label label_title_size;
		private System.Windows.Forms.ComboBox combo_title_size;
		private System.Windows.Forms.Label label_pos;
		private System.Windows.Forms.RadioButton radio_upper;
		private System.Windows.Forms.RadioButton radio_lower;
		private System.Windows.Forms.Button button_page_setup;
		private System.Windows.Forms.Button button_printer;
		private System.Windows.Forms.Button button_ok;
		private System.Windows.Forms.Button button_cancel;
	}
}
