namespace TR30Viewer
{
	partial class FormConfPen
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
			this.button_ok = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label_name1 = new System.Windows.Forms.Label();
			this.label_name2 = new System.Windows.Forms.Label();
			this.label_name3 = new System.Windows.Forms.Label();
			this.grid_pen = new System.Windows.Forms.DataGridView();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button_comp_color = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.combo_comp_pen = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.checkBox_comp_enable = new System.Windows.Forms.CheckBox();
			this.index = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.pen_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.on_off = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.offset_off = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.offset_on = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.color = new System.Windows.Forms.DataGridViewButtonColumn();
			this.pen_thick = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.ch_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ch_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.pen_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.on_str = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.off_str = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.scale_0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.scale_100 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.scale_ai_0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.scale_ai_100 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.rate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.point = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.log = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.grid_pen)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_ok
			// 
			this.button_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_ok.AutoEllipsis = true;
			this.button_ok.Location = new System.Drawing.Point(16, 486);
			this.button_ok.Name = "button_ok";
			this.button_ok.Size = new System.Drawing.Size(104, 32);
			this.button_ok.TabIndex = 8;
			this.button_ok.Tag = "8";
			this.button_ok.Text = "8_OK";
			this.button_ok.UseVisualStyleBackColor = true;
			this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
			// 
			// button_cancel
			// 
			this.button_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_cancel.AutoEllipsis = true;
			this.button_cancel.Location = new System.Drawing.Point(827, 486);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(104, 32);
			this.button_cancel.TabIndex = 7;
			this.button_cancel.Tag = "9";
			this.button_cancel.Text = "9_キャンセル";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			// 
			// label1
			// 
			this.label1.AutoEllipsis = true;
			this.label1.Location = new System.Drawing.Point(24, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 14);
			this.label1.TabIndex = 9;
			this.label1.Tag = "1";
			this.label1.Text = "1_名称1";
			// 
			// label2
			// 
			this.label2.AutoEllipsis = true;
			this.label2.Location = new System.Drawing.Point(24, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 14);
			this.label2.TabIndex = 10;
			this.label2.Tag = "2";
			this.label2.Text = "2_名称2";
			// 
			// label3
			// 
			this.label3.AutoEllipsis = true;
			this.label3.Location = new System.Drawing.Point(24, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(50, 14);
			this.label3.TabIndex = 11;
			this.label3.Tag = "3";
			this.label3.Text = "3_名称3";
			// 
			// label_name1
			// 
			this.label_name1.Location = new System.Drawing.Point(82, 16);
			this.label_name1.Name = "label_name1";
			this.label_name1.Size = new System.Drawing.Size(500, 14);
			this.label_name1.TabIndex = 12;
			this.label_name1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_name2
			// 
			this.label_name2.Location = new System.Drawing.Point(82, 40);
			this.label_name2.Name = "label_name2";
			this.label_name2.Size = new System.Drawing.Size(500, 14);
			this.label_name2.TabIndex = 13;
			this.label_name2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_name3
			// 
			this.label_name3.Location = new System.Drawing.Point(82, 64);
			this.label_name3.Name = "label_name3";
			this.label_name3.Size = new System.Drawing.Size(500, 14);
			this.label_name3.TabIndex = 14;
			this.label_name3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grid_pen
			// 
			this.grid_pen.AllowUserToAddRows = false;
			this.grid_pen.AllowUserToDeleteRows = false;
			this.grid_pen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grid_pen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid_pen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.index,
            this.pen_no,
            this.on_off,
            this.offset_off,
            this.offset_on,
            this.color,
            this.pen_thick,
            this.ch_type,
            this.ch_no,
            this.pen_name,
            this.on_str,
            this.off_str,
            this.scale_0,
            this.scale_100,
            this.scale_ai_0,
            this.scale_ai_100,
            this.rate,
            this.point,
            this.unit,
            this.log});
			this.grid_pen.Location = new System.Drawing.Point(16, 112);
			this.grid_pen.Name = "grid_pen";
			this.grid_pen.RowTemplate.Height = 21;
			this.grid_pen.Size = new System.Drawing.Size(915, 280);
			this.grid_pen.TabIndex = 15;
			this.grid_pen.Tag = "grid_pen";
			this.grid_pen.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_pen_CellContentClick);
			this.grid_pen.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grid_pen_Scroll);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.button_comp_color);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.combo_comp_pen);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.checkBox_comp_enable);
			this.groupBox1.Location = new System.Drawing.Point(16, 400);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(914, 64);
			this.groupBox1.TabIndex = 16;
			this.groupBox1.TabStop = false;
			this.groupBox1.Tag = "4";
			this.groupBox1.Text = "4_ペンの比較";
			// 
			// button_comp_color
			// 
			this.button_comp_color.Location = new System.Drawing.Point(432, 20);
			this.button_comp_color.Name = "button_comp_color";
			this.button_comp_color.Size = new System.Drawing.Size(60, 26);
			this.button_comp_color.TabIndex = 15;
			this.button_comp_color.UseVisualStyleBackColor = true;
			this.button_comp_color.Click += new System.EventHandler(this.button_comp_color_Click);
			// 
			// label7
			// 
			this.label7.AutoEllipsis = true;
			this.label7.Location = new System.Drawing.Point(336, 28);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(95, 14);
			this.label7.TabIndex = 14;
			this.label7.Tag = "7";
			this.label7.Text = "7_固定するペンの色";
			// 
			// combo_comp_pen
			// 
			this.combo_comp_pen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_comp_pen.FormattingEnabled = true;
			this.combo_comp_pen.Location = new System.Drawing.Point(128, 24);
			this.combo_comp_pen.Name = "combo_comp_pen";
			this.combo_comp_pen.Size = new System.Drawing.Size(184, 20);
			this.combo_comp_pen.TabIndex = 13;
			// 
			// label6
			// 
			this.label6.AutoEllipsis = true;
			this.label6.Location = new System.Drawing.Point(88, 28);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 14);
			this.label6.TabIndex = 12;
			this.label6.Tag = "6";
			this.label6.Text = "6_ペン";
			// 
			// checkBox_comp_enable
			// 
			this.checkBox_comp_enable.AutoEllipsis = true;
			this.checkBox_comp_enable.Location = new System.Drawing.Point(16, 27);
			this.checkBox_comp_enable.Name = "checkBox_comp_enable";
			this.checkBox_comp_enable.Size = new System.Drawing.Size(70, 16);
			this.checkBox_comp_enable.TabIndex = 11;
			this.checkBox_comp_enable.Tag = "5";
			this.checkBox_comp_enable.Text = "5_有効";
			this.checkBox_comp_enable.UseVisualStyleBackColor = true;
			this.checkBox_comp_enable.CheckedChanged += new System.EventHandler(this.checkBox_comp_enable_CheckedChanged);
			// 
			// index
			// 
			this.index.HeaderText = "index";
			this.index.Name = "index";
			this.index.ReadOnly = true;
			this.index.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.index.Visible = false;
			// 
			// pen_no
			// 
			this.pen_no.HeaderText = "0_PEN";
			this.pen_no.Name = "pen_no";
			this.pen_no.ReadOnly = true;
			this.pen_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.pen_no.Width = 38;
			// 
			// on_off
			// 
			this.on_off.HeaderText = "1_表示";
			this.on_off.Name = "on_off";
			this.on_off.Width = 32;
			// 
			// offset_off
			// 
			this.offset_off.HeaderText = "2_OFF表示オフセット";
			this.offset_off.Name = "offset_off";
			this.offset_off.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.offset_off.Width = 60;
			// 
			// offset_on
			// 
			this.offset_on.HeaderText = "3_ON表示オフセット";
			this.offset_on.Name = "offset_on";
			this.offset_on.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.offset_on.Width = 54;
			// 
			// color
			// 
			this.color.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.color.HeaderText = "4_表示色";
			this.color.Name = "color";
			this.color.ReadOnly = true;
			this.color.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.color.Width = 38;
			// 
			// pen_thick
			// 
			this.pen_thick.HeaderText = "5_太線";
			this.pen_thick.Name = "pen_thick";
			this.pen_thick.Width = 38;
			// 
			// ch_type
			// 
			this.ch_type.HeaderText = "6_I/O種別";
			this.ch_type.Name = "ch_type";
			this.ch_type.ReadOnly = true;
			this.ch_type.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ch_type.Width = 35;
			// 
			// ch_no
			// 
			this.ch_no.HeaderText = "7_CH";
			this.ch_no.Name = "ch_no";
			this.ch_no.ReadOnly = true;
			this.ch_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ch_no.Width = 35;
			// 
			// pen_name
			// 
			this.pen_name.HeaderText = "8_CH名称";
			this.pen_name.Name = "pen_name";
			this.pen_name.ReadOnly = true;
			this.pen_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.pen_name.Width = 32;
			// 
			// on_str
			// 
			this.on_str.HeaderText = "9_ON表示文字列";
			this.on_str.Name = "on_str";
			this.on_str.ReadOnly = true;
			this.on_str.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.on_str.Width = 46;
			// 
			// off_str
			// 
			this.off_str.HeaderText = "10_OFF表示文字列";
			this.off_str.Name = "off_str";
			this.off_str.ReadOnly = true;
			this.off_str.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.off_str.Width = 51;
			// 
			// scale_0
			// 
			this.scale_0.HeaderText = "11_下限値";
			this.scale_0.Name = "scale_0";
			this.scale_0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.scale_0.Width = 50;
			// 
			// scale_100
			// 
			this.scale_100.HeaderText = "12_上限値";
			this.scale_100.Name = "scale_100";
			this.scale_100.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.scale_100.Width = 73;
			// 
			// scale_ai_0
			// 
			this.scale_ai_0.HeaderText = "13_スケール(0%)";
			this.scale_ai_0.Name = "scale_ai_0";
			this.scale_ai_0.ReadOnly = true;
			this.scale_ai_0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.scale_ai_0.Width = 50;
			// 
			// scale_ai_100
			// 
			this.scale_ai_100.HeaderText = "14_スケール(100%)";
			this.scale_ai_100.Name = "scale_ai_100";
			this.scale_ai_100.ReadOnly = true;
			this.scale_ai_100.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.scale_ai_100.Width = 73;
			// 
			// rate
			// 
			this.rate.HeaderText = "15_スケール(Int)";
			this.rate.Name = "rate";
			this.rate.ReadOnly = true;
			this.rate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.rate.Width = 50;
			// 
			// point
			// 
			this.point.HeaderText = "16_数値表示時の小数点以下桁数";
			this.point.Name = "point";
			this.point.ReadOnly = true;
			this.point.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.point.Width = 64;
			// 
			// unit
			// 
			this.unit.HeaderText = "17_工業単位";
			this.unit.Name = "unit";
			this.unit.ReadOnly = true;
			this.unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.unit.Width = 42;
			// 
			// log
			// 
			this.log.HeaderText = "18_対数";
			this.log.Name = "log";
			this.log.ReadOnly = true;
			this.log.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.log.Width = 42;
			// 
			// FormConfPen
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(960, 561);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.grid_pen);
			this.Controls.Add(this.label_name3);
			this.Controls.Add(this.label_name2);
			this.Controls.Add(this.label_name1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_ok);
			this.Controls.Add(this.button_cancel);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(862, 577);
			this.Name = "FormConfPen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "FormConfPen";
			this.Text = "FormConfPen_ペン設定";
			this.Load += new System.EventHandler(this.FormConfPen_Load);
			((System.ComponentModel.ISupportInitialize)(this.grid_pen)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Button button_ok;
		private System.Windows.Forms.Button button_cancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label_name1;
		private System.Windows.Forms.Label label_name2;
		private System.Windows.Forms.Label label_name3;
		private System.Windows.Forms.DataGridView grid_pen;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button button_comp_color;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox combo_comp_pen;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox checkBox_comp_enable;
		private System.Windows.Forms.DataGridViewTextBoxColumn index;
		private System.Windows.Forms.DataGridViewTextBoxColumn pen_no;
		private System.Windows.Forms.DataGridViewCheckBoxColumn on_off;
		private System.Windows.Forms.DataGridViewTextBoxColumn offset_off;
		private System.Windows.Forms.DataGridViewTextBoxColumn offset_on;
		private System.Windows.Forms.DataGridViewButtonColumn color;
		private System.Windows.Forms.DataGridViewCheckBoxColumn pen_thick;
		private System.Windows.Forms.DataGridViewTextBoxColumn ch_type;
		private System.Windows.Forms.DataGridViewTextBoxColumn ch_no;
		private System.Windows.Forms.DataGridViewTextBoxColumn pen_name;
		private System.Windows.Forms.DataGridViewTextBoxColumn on_str;
		private System.Windows.Forms.DataGridViewTextBoxColumn off_str;
		private System.Windows.Forms.DataGridViewTextBoxColumn scale_0;
		private System.Windows.Forms.DataGridViewTextBoxColumn scale_100;
		private System.Windows.Forms.DataGridViewTextBoxColumn scale_ai_0;
		private System.Windows.Forms.DataGridViewTextBoxColumn scale_ai_100;
		private System.Windows.Forms.DataGridViewTextBoxColumn rate;
		private System.Windows.Forms.DataGridViewTextBoxColumn point;
		private System.Windows.Forms.DataGridViewTextBoxColumn unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn log;
	}
}
