/*
 * Modal dialog for entering a comment of at most 32 characters and picking its colour from six
 * swatch buttons. The caller sets Comment_Color and Comment_Str before showing it, and Load copies
 * them into the controls. Each swatch click goes through update_current_color. OK writes the text
 * and colour back and closes with DialogResult.OK.
 */
namespace TR30Viewer {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormEditComment : Form {
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private Button button_gray;
        private Button button_orange;
        private Button button_green;
        private Button button_blue;
        private Button button_red;
        private Button button_black;
        private TextBox textBox_comment;
        private Panel panel_select_color;
        private Button button_ok;
        private Button button_cancel;

        public Color Comment_Color { get; set; }
        public string Comment_Str { get; set; }

        ResourceDB res_db = ResourceDB.GetInstance;
        // コンストラクタ
        public FormEditComment() {
            // Must run first: it creates the controls and sets this.Tag, which the caption lookup
            // below reads with Tag.ToString().
            InitializeComponent();
            res_db.SetFormText(this);
            //------------------------------------------------------
            // ウインドウキャプション
            this.Text = res_db.GetText(this.Tag.ToString(), "5");
        }

        /// <summary>
        /// Keeps the property, the preview panel and the text colour in step. Every swatch click
        /// lands here, so Comment_Color changes before OK is pressed; callers should check
        /// DialogResult before using it.
        /// </summary>
        private void update_current_color(Color c) {
            Comment_Color = c;
            panel_select_color.BackColor = c;
            textBox_comment.ForeColor = c;
        }

        // フォームロード
        private void FormEditComment_Load(object sender, EventArgs e) {
            update_current_color(Comment_Color);
            textBox_comment.Text = Comment_Str;
            // Puts the caret after the existing text so that typing appends to it.
            textBox_comment.SelectionStart = textBox_comment.Text.Length;
        }

        // 黒
        private void button_black_Click(object sender, EventArgs e) {
            update_current_color(Color.Black);
        }

        // 赤
        private void button_red_Click(object sender, EventArgs e) {
            update_current_color(Color.Red);
        }

        // 青
        private void button_blue_Click(object sender, EventArgs e) {
            update_current_color(Color.Blue);
        }

        // 緑
        private void button_green_Click(object sender, EventArgs e) {
            update_current_color(Color.Green);
        }

        // 橙
        private void button_orange_Click(object sender, EventArgs e) {
            update_current_color(Color.Orange);
        }

        // グレー
        private void button_gray_Click(object sender, EventArgs e) {
            update_current_color(Color.Gray);
        }

        // ＯＫボタン
        private void button_ok_Click(object sender, EventArgs e) {
            // Reads the colour from the panel, which update_current_color keeps equal to
            // Comment_Color.
            Comment_Color = panel_select_color.BackColor;
            Comment_Str = textBox_comment.Text;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        // キャンセルボタン
        private void button_cancel_Click(object sender, EventArgs e) {
            // Comment_Str keeps the value the caller set.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control texts carry a prefix matching each Tag; the constructor passes the form to
        /// ResourceDB only after this has run.
        /// </summary>
        private void InitializeComponent() {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel_select_color = new System.Windows.Forms.Panel();
            this.button_gray = new System.Windows.Forms.Button();
            this.button_orange = new System.Windows.Forms.Button();
            this.button_green = new System.Windows.Forms.Button();
            this.button_blue = new System.Windows.Forms.Button();
            this.button_red = new System.Windows.Forms.Button();
            this.button_black = new System.Windows.Forms.Button();
            this.textBox_comment = new System.Windows.Forms.TextBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel_select_color);
            this.groupBox1.Controls.Add(this.button_gray);
            this.groupBox1.Controls.Add(this.button_orange);
            this.groupBox1.Controls.Add(this.button_green);
            this.groupBox1.Controls.Add(this.button_blue);
            this.groupBox1.Controls.Add(this.button_red);
            this.groupBox1.Controls.Add(this.button_black);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(409, 59);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "1";
            this.groupBox1.Text = "1_文字色";
            // 
            // panel_select_color
            // 
            this.panel_select_color.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_select_color.Location = new System.Drawing.Point(250, 18);
            this.panel_select_color.Name = "panel_select_color";
            this.panel_select_color.Size = new System.Drawing.Size(140, 31);
            this.panel_select_color.TabIndex = 7;
            // 
            // button_gray
            // 
            this.button_gray.BackColor = System.Drawing.Color.Gray;
            this.button_gray.Location = new System.Drawing.Point(196, 18);
            this.button_gray.Name = "button_gray";
            this.button_gray.Size = new System.Drawing.Size(32, 32);
            this.button_gray.TabIndex = 6;
            this.button_gray.UseVisualStyleBackColor = false;
            this.button_gray.Click += new System.EventHandler(this.button_gray_Click);
            // 
            // button_orange
            // 
            this.button_orange.BackColor = System.Drawing.Color.Orange;
            this.button_orange.Location = new System.Drawing.Point(158, 18);
            this.button_orange.Name = "button_orange";
            this.button_orange.Size = new System.Drawing.Size(32, 32);
            this.button_orange.TabIndex = 5;
            this.button_orange.UseVisualStyleBackColor = false;
            this.button_orange.Click += new System.EventHandler(this.button_orange_Click);
            // 
            // button_green
            // 
            this.button_green.BackColor = System.Drawing.Color.Green;
            this.button_green.Location = new System.Drawing.Point(120, 18);
            this.button_green.Name = "button_green";
            this.button_green.Size = new System.Drawing.Size(32, 32);
            this.button_green.TabIndex = 4;
            this.button_green.UseVisualStyleBackColor = false;
            this.button_green.Click += new System.EventHandler(this.button_green_Click);
            // 
            // button_blue
            // 
            this.button_blue.BackColor = System.Drawing.Color.Blue;
            this.button_blue.Location = new System.Drawing.Point(82, 18);
            this.button_blue.Name = "button_blue";
            this.button_blue.Size = new System.Drawing.Size(32, 32);
            this.button_blue.TabIndex = 3;
            this.button_blue.UseVisualStyleBackColor = false;
            this.button_blue.Click += new System.EventHandler(this.button_blue_Click);
            // 
            // button_red
            // 
            this.button_red.BackColor = System.Drawing.Color.Red;
            this.button_red.Location = new System.Drawing.Point(44, 18);
            this.button_red.Name = "button_red";
            this.button_red.Size = new System.Drawing.Size(32, 32);
            this.button_red.TabIndex = 2;
            this.button_red.UseVisualStyleBackColor = false;
            this.button_red.Click += new System.EventHandler(this.button_red_Click);
            // 
            // button_black
            // 
            this.button_black.BackColor = System.Drawing.Color.Black;
            this.button_black.Location = new System.Drawing.Point(6, 18);
            this.button_black.Name = "button_black";
            this.button_black.Size = new System.Drawing.Size(32, 32);
            this.button_black.TabIndex = 1;
            this.button_black.UseVisualStyleBackColor = false;
            this.button_black.Click += new System.EventHandler(this.button_black_Click);
            // 
            // textBox_comment
            // 
            this.textBox_comment.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox_comment.Location = new System.Drawing.Point(12, 88);
            this.textBox_comment.MaxLength = 32;
            this.textBox_comment.Name = "textBox_comment";
            this.textBox_comment.Size = new System.Drawing.Size(409, 23);
            this.textBox_comment.TabIndex = 1;
            // 
            // button_ok
            // 
            this.button_ok.AutoEllipsis = true;
            this.button_ok.Location = new System.Drawing.Point(12, 135);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(104, 32);
            this.button_ok.TabIndex = 8;
            this.button_ok.Tag = "2";
            this.button_ok.Text = "2_OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.AutoEllipsis = true;
            this.button_cancel.Location = new System.Drawing.Point(317, 135);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(104, 32);
            this.button_cancel.TabIndex = 7;
            this.button_cancel.Tag = "3";
            this.button_cancel.Text = "3_キャンセル";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // FormEditComment
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(436, 181);
            this.ControlBox = false;
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.textBox_comment);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormEditComment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "FormEditComment";
            this.Text = "FormEditComment_コメント挿入";
            this.Load += new System.EventHandler(this.FormEditComment_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
