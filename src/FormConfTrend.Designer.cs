namespace TR30Viewer
{
	partial class FormConfTrend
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.button_color = new System.Windows.Forms.Button();
			this.combo_scale = new System.Windows.Forms.ComboBox();
			this.button_cancel = new System.Windows.Forms.Button();
			this.button_ok = new System.Windows.Forms.Button();
			this.combo_span = new System.Windows.Forms.ComboBox();
			this.checkBox_event = new System.Windows.Forms.CheckBox();
			this.checkBox_comment = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoEllipsis = true;
			this.label1.Location = new System.Drawing.Point(17, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(95, 14);
			this.label1.TabIndex = 0;
			this.label1.Tag = "1";
			this.label1.Text = "1_背景色";
			// 
			// label2
			// 
			this.label2.AutoEllipsis = true;
			this.label2.Location = new System.Drawing.Point(16, 67);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 14);
			this.label2.TabIndex = 1;
			this.label2.Tag = "2";
			this.label2.Text = "2_スケール";
			// 
			// label3
			// 
			this.label3.AutoEllipsis = true;
			this.label3.Location = new System.Drawing.Point(16, 99);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 14);
			this.label3.TabIndex = 2;
			this.label3.Tag = "3";
			this.label3.Text = "3_時間スパン";
			// 
			// button_color
			// 
			this.button_color.Location = new System.Drawing.Point(116, 24);
			this.button_color.Name = "button_color";
			this.button_color.Size = new System.Drawing.Size(60, 26);
			this.button_color.TabIndex = 3;
			this.button_color.UseVisualStyleBackColor = true;
			this.button_color.Click += new System.EventHandler(this.button_color_Click);
			// 
			// combo_scale
			// 
			this.combo_scale.FormattingEnabled = true;
			this.combo_scale.Location = new System.Drawing.Point(116, 64);
			this.combo_scale.Name = "combo_scale";
			this.combo_scale.Size = new System.Drawing.Size(150, 20);
			this.combo_scale.TabIndex = 4;
			this.combo_scale.Tag = "combo_scale";
			// 
			// button_cancel
			// 
			this.button_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_cancel.AutoEllipsis = true;
			this.button_cancel.Location = new System.Drawing.Point(170, 202);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(104, 32);
			this.button_cancel.TabIndex = 5;
			this.button_cancel.Tag = "7";
			this.button_cancel.Text = "7_キャンセル";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			// 
			// button_ok
			// 
			this.button_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_ok.AutoEllipsis = true;
			this.button_ok.Location = new System.Drawing.Point(18, 202);
			this.button_ok.Name = "button_ok";
			this.button_ok.Size = new System.Drawing.Size(104, 32);
			this.button_ok.TabIndex = 6;
			this.button_ok.Tag = "6";
			this.button_ok.Text = "6_OK";
			this.button_ok.UseVisualStyleBackColor = true;
			this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
			// 
			// combo_span
			// 
			this.combo_span.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_span.FormattingEnabled = true;
			this.combo_span.Location = new System.Drawing.Point(116, 96);
			this.combo_span.Name = "combo_span";
			this.combo_span.Size = new System.Drawing.Size(150, 20);
			this.combo_span.TabIndex = 7;
			// 
			// checkBox_event
			// 
			this.checkBox_event.AutoEllipsis = true;
			this.checkBox_event.Location = new System.Drawing.Point(19, 128);
			this.checkBox_event.Name = "checkBox_event";
			this.checkBox_event.Size = new System.Drawing.Size(250, 16);
			this.checkBox_event.TabIndex = 8;
			this.checkBox_event.Tag = "4";
			this.checkBox_event.Text = "4_イベント表示";
			this.checkBox_event.UseVisualStyleBackColor = true;
			// 
			// checkBox_comment
			// 
			this.checkBox_comment.AutoEllipsis = true;
			this.checkBox_comment.Location = new System.Drawing.Point(19, 158);
			this.checkBox_comment.Name = "checkBox_comment";
			this.checkBox_comment.Size = new System.Drawing.Size(250, 16);
			this.checkBox_comment.TabIndex = 10;
			this.checkBox_comment.Tag = "5";
			this.checkBox_comment.Text = "5_コメント表示";
			this.checkBox_comment.UseVisualStyleBackColor = true;
			// 
			// FormConfTrend
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(292, 246);
			this.ControlBox = false;
			this.Controls.Add(this.checkBox_comment);
			this.Controls.Add(this.checkBox_event);
			this.Controls.Add(this.combo_span);
			this.Controls.Add(this.button_ok);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.combo_scale);
			this.Controls.Add(this.button_color);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfTrend";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "FormConfTrend";
			this.Text = "FormConfTrend_トレンド設定";
			this.Load += new System.EventHandler(this.FormConfTrend_Load);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button_color;
		private System.Windows.Forms.ComboBox combo_scale;
		private System.Windows.Forms.Button button_cancel;
		private System.Windows.Forms.Button button_ok;
		private System.Windows.Forms.ComboBox combo_span;
		private System.Windows.Forms.CheckBox checkBox_event;
		private System.Windows.Forms.CheckBox checkBox_comment;
	}
}
