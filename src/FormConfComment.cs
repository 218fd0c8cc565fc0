/*
 * Dialog that edits the two alternating row background colors of the grid on the shared
 * FormComment. On load, the two color buttons show the grid's current colors. Each button opens a
 * ColorDialog, and the choice is kept only on the button. OK copies the button colors into the
 * grid's row styles and into trend_data.comment_conf, then calls TrendFileDataEdit. Cancel writes
 * nothing back.
 */
using System;
using System.Windows.Forms;

namespace TR30Viewer
{
	public class FormConfComment : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button button_ok;
		private System.Windows.Forms.Button button_cancel;
		private System.Windows.Forms.Button button_color2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button_color1;
		private System.Windows.Forms.Label label1;

		FormComment comment_form = FormComment.FormInstance;
		ResourceDB res_db = ResourceDB.GetInstance;

		// ****************************************************************
		//! コンストラクタ
		// ****************************************************************
		public FormConfComment()
		{
			InitializeComponent();

			// The form is passed to ResourceDB only after InitializeComponent has created its
			// controls.
			res_db.SetFormText(this);
		}

		// ****************************************************************
		//! フォームのロード時の処理
		// ****************************************************************
		void FormConfComment_Load(object sender, System.EventArgs e)
		{
			button_color1.BackColor = comment_form.dataGridView1.RowsDefaultCellStyle.BackColor;
			button_color2.BackColor = comment_form.dataGridView1.AlternatingRowsDefaultCellStyle.BackColor;
		}

		// **************************************************
		//! 色1ボタン押下
		// **************************************************
		void button_color1_Click(object sender, System.EventArgs e)
		{
			ColorDialog cd = new ColorDialog();
			// The dialog opens on the grid's current color, not on a color already picked on the
			// button.
			cd.Color = comment_form.dataGridView1.RowsDefaultCellStyle.BackColor;
			if (cd.ShowDialog() == DialogResult.OK) {
				button_color1.BackColor = cd.Color;
			}
		}

		// **************************************************
		//! 色2ボタン押下
		// **************************************************
		void button_color2_Click(object sender, System.EventArgs e)
		{
			ColorDialog cd = new ColorDialog();
			cd.Color = comment_form.dataGridView1.AlternatingRowsDefaultCellStyle.BackColor;
			if (cd.ShowDialog() == DialogResult.OK) {
				button_color2.BackColor = cd.Color;
			}
		}

		// **************************************************
		//! OKボタン押下
		// **************************************************
		void button_ok_Click(object sender, System.EventArgs e)
		{
			TrendFileData trend_data = TrendFileData.GetInstance;
			// Plain rows take color 1 and alternating rows take color 2. The same pair is stored
			// as even and odd below.
			comment_form.dataGridView1.RowsDefaultCellStyle.BackColor = button_color1.BackColor;
			comment_form.dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = button_color2.BackColor;

			trend_data.comment_conf.even = button_color1.BackColor;
			trend_data.comment_conf.odd = button_color2.BackColor;
			// Runs only after even and odd are set, so it sees the new colors.
			trend_data.TrendFileDataEdit();

			this.DialogResult = DialogResult.OK;
		}

		// **************************************************
		//! キャンセルボタン押下
		// **************************************************
		void button_cancel_Click(object sender, System.EventArgs e)
		{
			// Nothing else is needed here, because chosen colors were held only on the buttons.
			this.DialogResult = DialogResult.Cancel;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// ControlBox is off, so the dialog closes only through OK or Cancel. The numeric Tags
		/// match the number prefixes in each control's Text.
		/// </summary>
		private void InitializeComponent()
		{
			this.button_ok = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.button_color2 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.button_color1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			// button_ok
			//
			this.button_ok.AutoEllipsis = true;
			this.button_ok.Location = new System.Drawing.Point(16, 158);
			this.button_ok.Name = "button_ok";
			this.button_ok.Size = new System.Drawing.Size(104, 32);
			this.button_ok.TabIndex = 15;
			this.button_ok.Tag = "3";
			this.button_ok.Text = "3_OK";
			this.button_ok.UseVisualStyleBackColor = true;
			this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
			//
			// button_cancel
			//
			this.button_cancel.AutoEllipsis = true;
			this.button_cancel.Location = new System.Drawing.Point(168, 158);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(104, 32);
			this.button_cancel.TabIndex = 14;
			this.button_cancel.Tag = "4";
			this.button_cancel.Text = "4_キャンセル";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			//
			// button_color2
			//
			this.button_color2.Location = new System.Drawing.Point(125, 67);
			this.button_color2.Name = "button_color2";
			this.button_color2.Size = new System.Drawing.Size(60, 26);
			this.button_color2.TabIndex = 13;
			this.button_color2.UseVisualStyleBackColor = true;
			this.button_color2.Click += new System.EventHandler(this.button_color2_Click);
			//
			// label2
			//
			this.label2.AutoEllipsis = true;
			this.label2.Location = new System.Drawing.Point(15, 75);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 14);
			this.label2.TabIndex = 12;
			this.label2.Tag = "2";
			this.label2.Text = "2_背景色2";
			//
			// button_color1
			//
			this.button_color1.Location = new System.Drawing.Point(125, 23);
			this.button_color1.Name = "button_color1";
			this.button_color1.Size = new System.Drawing.Size(60, 26);
			this.button_color1.TabIndex = 11;
			this.button_color1.UseVisualStyleBackColor = true;
			this.button_color1.Click += new System.EventHandler(this.button_color1_Click);
			//
			// label1
			//
			this.label1.AutoEllipsis = true;
			this.label1.Location = new System.Drawing.Point(15, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 14);
			this.label1.TabIndex = 10;
			this.label1.Tag = "1";
			this.label1.Text = "1_背景色1";
			//
			// FormConfComment
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(284, 202);
			this.ControlBox = false;
			this.Controls.Add(this.button_ok);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.button_color2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.button_color1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfComment";
			this.Tag = "FormConfComment";
			this.Text = "FormConfComment_コメント設定";
			this.Load += new System.EventHandler(this.FormConfComment_Load);
			this.ResumeLayout(false);
		}
	}
}
