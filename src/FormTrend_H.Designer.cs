namespace TR30Viewer
{
    partial class FormTrend_H
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel_base = new System.Windows.Forms.Panel();
            this.Scrl_scale = new System.Windows.Forms.VScrollBar();
            this.panel_dummy = new System.Windows.Forms.Panel();
            this.panel_trend = new System.Windows.Forms.Panel();
            this.label_time_compare = new System.Windows.Forms.Label();
            this.label_time = new System.Windows.Forms.Label();
            this.panel_scale = new System.Windows.Forms.Panel();
            this.label_unit2 = new System.Windows.Forms.Label();
            this.label_unit1 = new System.Windows.Forms.Label();
            this.picture_indicator = new System.Windows.Forms.PictureBox();
            this.picture_trend = new System.Windows.Forms.PictureBox();
            this.picture_base = new System.Windows.Forms.PictureBox();
            this.trkBar_trend = new System.Windows.Forms.TrackBar();
            this.panel_graph = new System.Windows.Forms.Panel();
            this.picture_time = new System.Windows.Forms.PictureBox();
            this.Scrl_time = new System.Windows.Forms.HScrollBar();
            this.panel_digital = new System.Windows.Forms.Panel();
            this.grid_digital = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.panel_base.SuspendLayout();
            this.panel_trend.SuspendLayout();
            this.panel_scale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture_indicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture_trend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture_base)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkBar_trend)).BeginInit();
            this.panel_graph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture_time)).BeginInit();
            this.panel_digital.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_digital)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_base
            // 
            this.panel_base.Controls.Add(this.Scrl_scale);
            this.panel_base.Controls.Add(this.panel_dummy);
            this.panel_base.Controls.Add(this.panel_trend);
            this.panel_base.Controls.Add(this.trkBar_trend);
            this.panel_base.Controls.Add(this.panel_graph);
            this.panel_base.Controls.Add(this.panel_digital);
            this.panel_base.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_base.Location = new System.Drawing.Point(0, 0);
            this.panel_base.Name = "panel_base";
            this.panel_base.Size = new System.Drawing.Size(1016, 736);
            this.panel_base.TabIndex = 7;
            // 
            // Scrl_scale
            // 
            this.Scrl_scale.LargeChange = 1;
            this.Scrl_scale.Location = new System.Drawing.Point(834, 84);
            this.Scrl_scale.Maximum = 10;
            this.Scrl_scale.Name = "Scrl_scale";
            this.Scrl_scale.Size = new System.Drawing.Size(16, 453);
            this.Scrl_scale.TabIndex = 11;
            this.Scrl_scale.TabStop = true;
            this.Scrl_scale.Value = 5;
            this.Scrl_scale.ValueChanged += new System.EventHandler(this.Scrl_scale_ValueChanged);
            // 
            // panel_dummy
            // 
            this.panel_dummy.BackColor = System.Drawing.SystemColors.Control;
            this.panel_dummy.Location = new System.Drawing.Point(800, 8);
            this.panel_dummy.Name = "panel_dummy";
            this.panel_dummy.Size = new System.Drawing.Size(40, 42);
            this.panel_dummy.TabIndex = 12;
            // 
            // panel_trend
            // 
            this.panel_trend.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel_trend.Controls.Add(this.label_time_compare);
            this.panel_trend.Controls.Add(this.label_time);
            this.panel_trend.Controls.Add(this.panel_scale);
            this.panel_trend.Controls.Add(this.picture_indicator);
            this.panel_trend.Controls.Add(this.picture_trend);
            this.panel_trend.Controls.Add(this.picture_base);
            this.panel_trend.Location = new System.Drawing.Point(17, 78);
            this.panel_trend.Name = "panel_trend";
            this.panel_trend.Size = new System.Drawing.Size(808, 521);
            this.panel_trend.TabIndex = 10;
            // 
            // label_time_compare
            // 
            this.label_time_compare.AutoSize = true;
            this.label_time_compare.Location = new System.Drawing.Point(608, 40);
            this.label_time_compare.Name = "label_time_compare";
            this.label_time_compare.Size = new System.Drawing.Size(102, 12);
            this.label_time_compare.TabIndex = 6;
            this.label_time_compare.Text = "label_time_compare";
            // 
            // label_time
            // 
            this.label_time.AutoSize = true;
            this.label_time.Location = new System.Drawing.Point(608, 16);
            this.label_time.Name = "label_time";
            this.label_time.Size = new System.Drawing.Size(55, 12);
            this.label_time.TabIndex = 5;
            this.label_time.Text = "label_time";
            // 
            // panel_scale
            // 
            this.panel_scale.Controls.Add(this.label_unit2);
            this.panel_scale.Controls.Add(this.label_unit1);
            this.panel_scale.Location = new System.Drawing.Point(716, 29);
            this.panel_scale.Name = "panel_scale";
            this.panel_scale.Size = new System.Drawing.Size(80, 392);
            this.panel_scale.TabIndex = 4;
            this.panel_scale.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_scale_MouseDown);
            // 
            // label_unit2
            // 
            this.label_unit2.Location = new System.Drawing.Point(11, 202);
            this.label_unit2.Name = "label_unit2";
            this.label_unit2.Size = new System.Drawing.Size(58, 14);
            this.label_unit2.TabIndex = 10;
            this.label_unit2.Text = "label_unit2";
            this.label_unit2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label_unit1
            // 
            this.label_unit1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_unit1.Location = new System.Drawing.Point(11, 178);
            this.label_unit1.Name = "label_unit1";
            this.label_unit1.Size = new System.Drawing.Size(58, 14);
            this.label_unit1.TabIndex = 9;
            this.label_unit1.Text = "label_unit1";
            this.label_unit1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // picture_indicator
            // 
            this.picture_indicator.Location = new System.Drawing.Point(328, 235);
            this.picture_indicator.Name = "picture_indicator";
            this.picture_indicator.Size = new System.Drawing.Size(224, 157);
            this.picture_indicator.TabIndex = 3;
            this.picture_indicator.TabStop = false;
            this.picture_indicator.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picture_indicator_MouseDown);
            this.picture_indicator.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picture_indicator_MouseMove);
            this.picture_indicator.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picture_indicator_MouseUp);
            // 
            // picture_trend
            // 
            this.picture_trend.Location = new System.Drawing.Point(329, 3);
            this.picture_trend.Name = "picture_trend";
            this.picture_trend.Size = new System.Drawing.Size(224, 210);
            this.picture_trend.TabIndex = 2;
            this.picture_trend.TabStop = false;
            // 
            // picture_base
            // 
            this.picture_base.Location = new System.Drawing.Point(3, 3);
            this.picture_base.Name = "picture_base";
            this.picture_base.Size = new System.Drawing.Size(320, 326);
            this.picture_base.TabIndex = 1;
            this.picture_base.TabStop = false;
            // 
            // trkBar_trend
            // 
            this.trkBar_trend.AutoSize = false;
            this.trkBar_trend.BackColor = System.Drawing.SystemColors.Control;
            this.trkBar_trend.Location = new System.Drawing.Point(-5, 0);
            this.trkBar_trend.Name = "trkBar_trend";
            this.trkBar_trend.Size = new System.Drawing.Size(223, 27);
            this.trkBar_trend.TabIndex = 9;
            this.trkBar_trend.ValueChanged += new System.EventHandler(this.trkBar_trend_ValueChanged);
            // 
            // panel_graph
            // 
            this.panel_graph.Controls.Add(this.picture_time);
            this.panel_graph.Controls.Add(this.Scrl_time);
            this.panel_graph.Location = new System.Drawing.Point(0, 690);
            this.panel_graph.Name = "panel_graph";
            this.panel_graph.Size = new System.Drawing.Size(886, 49);
            this.panel_graph.TabIndex = 8;
            // 
            // picture_time
            // 
            this.picture_time.BackColor = System.Drawing.Color.White;
            this.picture_time.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picture_time.Location = new System.Drawing.Point(0, 0);
            this.picture_time.Name = "picture_time";
            this.picture_time.Size = new System.Drawing.Size(800, 30);
            this.picture_time.TabIndex = 3;
            this.picture_time.TabStop = false;
            // 
            // Scrl_time
            // 
            this.Scrl_time.Location = new System.Drawing.Point(0, 30);
            this.Scrl_time.Name = "Scrl_time";
            this.Scrl_time.Size = new System.Drawing.Size(800, 16);
            this.Scrl_time.TabIndex = 2;
            this.Scrl_time.TabStop = true;
            this.Scrl_time.ValueChanged += new System.EventHandler(this.Scrl_time_ValueChanged);
            this.Scrl_time.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Scrl_time_MouseMove);
            // 
            // panel_digital
            // 
            this.panel_digital.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_digital.Controls.Add(this.grid_digital);
            this.panel_digital.Location = new System.Drawing.Point(864, 0);
            this.panel_digital.Name = "panel_digital";
            this.panel_digital.Size = new System.Drawing.Size(150, 664);
            this.panel_digital.TabIndex = 7;
            // 
            // grid_digital
            // 
            this.grid_digital.AllowUserToAddRows = false;
            this.grid_digital.AllowUserToDeleteRows = false;
            this.grid_digital.BackgroundColor = System.Drawing.SystemColors.Control;
            this.grid_digital.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid_digital.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid_digital.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.grid_digital.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid_digital.GridColor = System.Drawing.SystemColors.Control;
            this.grid_digital.Location = new System.Drawing.Point(0, 0);
            this.grid_digital.Name = "grid_digital";
            this.grid_digital.RowTemplate.Height = 21;
            this.grid_digital.Size = new System.Drawing.Size(150, 664);
            this.grid_digital.TabIndex = 0;
            this.grid_digital.TabStop = false;
            this.grid_digital.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_digital_CellClick);
            this.grid_digital.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_digital_CellContentClick);
            this.grid_digital.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.grid_digital_CellPainting);
            this.grid_digital.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.grid_digital_RowPrePaint);
            this.grid_digital.Scroll += new System.Windows.Forms.ScrollEventHandler(this.grid_digital_Scroll);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // toolTip2
            // 
            this.toolTip2.AutoPopDelay = 5000;
            this.toolTip2.InitialDelay = 2000;
            this.toolTip2.ReshowDelay = 100;
            // 
            // FormTrend_H
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1016, 736);
            this.ControlBox = false;
            this.Controls.Add(this.panel_base);
            this.Name = "FormTrend_H";
            this.ShowInTaskbar = false;
            this.Tag = "FormTrend_H";
            this.Text = "FormTrend_H_トレンド";
            this.Load += new System.EventHandler(this.FormTrend_Load);
            this.Resize += new System.EventHandler(this.FormTrend_H_Resize);
            this.panel_base.ResumeLayout(false);
            this.panel_trend.ResumeLayout(false);
            this.panel_trend.PerformLayout();
            this.panel_scale.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picture_indicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture_trend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture_base)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkBar_trend)).EndInit();
            this.panel_graph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picture_time)).EndInit();
            this.panel_digital.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_digital)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel_base;
        private System.Windows.Forms.VScrollBar Scrl_scale;
        private System.Windows.Forms.Panel panel_dummy;
        private System.Windows.Forms.Panel panel_trend;
        private System.Windows.Forms.Label label_time;
        private System.Windows.Forms.Panel panel_scale;
        private System.Windows.Forms.PictureBox picture_indicator;
        private System.Windows.Forms.PictureBox picture_trend;
        private System.Windows.Forms.PictureBox picture_base;
        private System.Windows.Forms.TrackBar trkBar_trend;
        private System.Windows.Forms.Panel panel_graph;
        private System.Windows.Forms.PictureBox picture_time;
        private System.Windows.Forms.HScrollBar Scrl_time;
        private System.Windows.Forms.Panel panel_digital;
        private System.Windows.Forms.DataGridView grid_digital;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label_time_compare;
        private System.Windows.Forms.Label label_unit2;
        private System.Windows.Forms.Label label_unit1;
        private System.Windows.Forms.ToolTip toolTip2;
    }
}
