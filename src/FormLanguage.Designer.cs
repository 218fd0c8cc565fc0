namespace TR30Viewer
{
	partial class FormLanguage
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
			this.combo_lang = new System.Windows.Forms.ComboBox();
			this.button_ok = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 0;
			this.label1.Tag = "1";
			this.label1.Text = "1_言語";
			// 
			// combo_lang
			// 
			this.combo_lang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_lang.Location = new System.Drawing.Point(100, 20);
			this.combo_lang.Name = "combo_lang";
			this.combo_lang.Size = new System.Drawing.Size(140, 20);
			this.combo_lang.TabIndex = 1;
			// 
			// button_ok
			// 
			this.button_ok.Location = new System.Drawing.Point(60, 60);
			this.button_ok.Name = "button_ok";
			this.button_ok.Size = new System.Drawing.Size(86, 26);
			this.button_ok.TabIndex = 2;
			this.button_ok.Tag = "2";
			this.button_ok.Text = "2_OK";
			this.button_ok.UseVisualStyleBackColor = true;
			this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
			// 
			// button_cancel
			// 
			this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_cancel.Location = new System.Drawing.Point(154, 60);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(86, 26);
			this.button_cancel.TabIndex = 3;
			this.button_cancel.Tag = "3";
			this.button_cancel.Text = "3_キャンセル";
			this.button_cancel.UseVisualStyleBackColor = true;
			// 
			// FormLanguage
			// 
			this.AcceptButton = this.button_ok;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.button_cancel;
			this.ClientSize = new System.Drawing.Size(256, 100);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.button_ok);
			this.Controls.Add(this.combo_lang);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLanguage";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "FormLanguage";
			this.Text = "FormLanguage_言語";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox combo_lang;
		private System.Windows.Forms.Button button_ok;
		private System.Windows.Forms.Button button_cancel;
	}
}
