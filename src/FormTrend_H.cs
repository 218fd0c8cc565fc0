#define TRACE
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace TR30Viewer
{
    public partial class FormTrend_H : Form
    {
        /// <summary>
        /// Imported GDI block copy; CaptureControl uses it to copy the pixels a control currently
        /// shows on screen into a bitmap, rather than asking the control to paint itself.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool BitBlt(IntPtr hdcDest,
        int nXDest, int nYDest, int nWidth, int nHeight,
        IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

        /// <summary>
        /// Raster operation code for BitBlt that copies the source pixels unchanged onto the
        /// destination.
        /// </summary>
        private const int SRCCOPY = 0x00CC0020;
        /// <summary>
        /// The plot height is split into 14 equal bands. The display range from 0 to 100 percent
        /// covers the middle 10 bands, with two bands of margin above and two below; GetYPos,
        /// UpdateScale, DrawScaleLabel and TrendPanelResize all rely on this 2 + 10 + 2 split.
        /// </summary>
        private const int H_GRID_NUM = 14;

        /// <summary>
        /// Backing bitmaps for the time strip, grid layer, curve layer and indicator layer. The
        /// method that redraws a layer disposes the old bitmap before it creates the new one.
        /// </summary>
        private Bitmap m_bitmap_time = null;
        private Bitmap m_bitmap_base = null;
        private Bitmap m_bitmap_trend = null;
        private Bitmap m_bitmap_indicator = null;
        /// <summary>
        /// Page image captured from panel_base; pd_PrintPage replaces it on every printed page.
        /// </summary>
        private Bitmap m_bitmap_print = null;
        /// <summary>
        /// Shared singletons for the loaded trend file, the compare settings, the print document
        /// wrapper and the resource texts; every instance of this form reads and writes these same
        /// objects.
        /// </summary>
        private TrendFileData trend_data = TrendFileData.GetInstance;
        private ConfCompare conf_compare = ConfCompare.GetInstance;
        private Print print_cs = Print.GetInstance;
        private ResourceDB res_db = ResourceDB.GetInstance;

        /// <summary>
        /// Screen or print mode, fixed at construction. Many layout and drawing branches depend on
        /// it, and so does the source of the plot step count: trend settings on screen, print_inf
        /// when printing.
        /// </summary>
        private TREND_H_MODE my_mode;
        /// <summary>
        /// False until InitControls finishes, and also while InitTrend changes the scroll ranges.
        /// The resize handler, ControlReDraw and Scrl_time_ValueChanged do nothing while it is
        /// false.
        /// </summary>
        private bool is_init = false;
        /// <summary>
        /// Grid row whose scale panel_scale shows, or -1 for none. Outside compare mode the value
        /// is used directly as the pen index; in compare mode 0 means the live trace and 1 the
        /// fixed trace.
        /// </summary>
        private int select_row = -1;
        /// <summary>
        /// Fifteen scale labels that InitTrend creates, one for each band boundary; index 0 is the
        /// bottom line and index 14 the top.
        /// </summary>
        private Label[] label_scale;
        private string font_ms_ui_gothic = "MS UI Gothic";
        private float fnt_size_default = 8;     //81項5
        private float fnt_size_eve_com = 10;    //81項10
        private float fnt_size_digital = 10;    //81項20
        /// <summary>
        /// Per-row font sizes for the pen-number column, where a zero entry means not yet fitted.
        /// InitDigitalDisp sets the array back to null so the sizes are fitted again for the new
        /// rows.
        /// </summary>
        private float[] fnt_size_digital_no = null;
        /// <summary>
        /// Per-row font sizes for the value column while printing; once a row has a size, later
        /// calls reuse it.
        /// </summary>
        private float[] fnt_size_digital_print_name = null;
        /// <summary>
        /// Font size fitted to the unit labels, where zero means not yet fitted.
        /// print_unit_scale_down fills it on its first call and reuses it afterwards.
        /// </summary>
        private float fnt_size_unit_print = 0;
        /// <summary>
        /// Background color of the value cell in the selected row.
        /// </summary>
        private Color digital_back_color = Color.Gainsboro;
        /// <summary>
        /// Drag state for picture_indicator. bDrag is set between mouse down and mouse up, posDrag
        /// is the mouse position at the last scroll step, and dMod carries the part of a plot step
        /// not yet applied to Scrl_time.
        /// </summary>
        private bool bDrag;
        private Point posDrag;
        private double dMod;
        private PrintInf print_inf;
        /// <summary>
        /// Result of the previous PenDispNumCheck. The limit message appears only when the limit is
        /// reached and this flag was already true.
        /// </summary>
        private bool latest_read_only;
        /// <summary>
        /// Last mouse X for which the time scrollbar tooltip was set; moves that keep the same X
        /// skip the lookup.
        /// </summary>
        private int latestX;

        /// <summary>
        /// State of the fixed trace in compare mode. StartIndex is the sample index at the plot's
        /// right edge and VScrVal the Scrl_scale value, both captured when ShowTrend runs; the two
        /// flags show or hide the live and fixed traces.
        /// </summary>
        class CompareData
        {
            private bool state;
            private int start_index;
            private int v_scr_val;
            private bool pen_normal = true;
            private bool pen_fixed = true;
            public bool State
            {
                get { return state; }
                set { state = value; }
            }
            public int StartIndex
            {
                get { return start_index; }
                set { start_index = value; }
            }
            public int VScrVal
            {
                get { return v_scr_val; }
                set { v_scr_val = value; }
            }
            public bool PenNormalVisible
            {
                get { return pen_normal; }
                set { pen_normal = value; }
            }
            public bool PenFixedVisible
            {
                get { return pen_fixed; }
                set { pen_fixed = value; }
            }

            /// <summary>
            /// Captures a new fixed-trace position and shows both traces again.
            /// </summary>
            public void Init(int index, int y)
            {
                start_index = index;
                v_scr_val = y;
                pen_normal = true;
                pen_fixed = true;
            }
        }

        /// <summary>
        /// Compare state for the one pen that compare mode draws twice.
        /// </summary>
        private CompareData comp_data = new CompareData();

        /// <summary>
        /// Print parameters plus a snapshot of the screen state. SetPrintConf copies the screen
        /// values in, PrintSetOption adds the page range, and pd_PrintPage advances current_page
        /// and current_index as it prints.
        /// </summary>
        private struct PrintInf			//印刷パラメータ
        {
            public bool printing;		//印刷処理フラグ
            /// <summary>
            /// form_resize is true when ResizeForm fitted the form to the page, so pages go out at
            /// 1:1; when it is false, the captured image is scaled to the page instead.
            /// </summary>
            public bool form_resize;
            public bool opt_event;
            public bool opt_comment;
            public PRINT_TYPE type;
            public SPAN span;
            public ushort prot_num;
            /// <summary>
            /// current_page is 0 before the first page of a job. current_index is the sample index
            /// at the right edge of the page being printed and drops by prot_num for each page.
            /// </summary>
            public int current_page;
            /// <summary>
            /// start is the right-edge sample index of the first printed page, and sample_num is
            /// the number of samples the job covers, counted towards older samples.
            /// </summary>
            public int start;
            public int sample_num;
            public int current_index;
            public int form_w;
            public int form_h;
            public int h_scr_graph_val;
            public int v_scr_graph_val;
            public int select_row;
            public int trk_bar_val;
            public int grid_digital_v_val;
            public int grid_digital_h_val;
            /// <summary>
            /// Fixed-trace position saved from the screen for printing; in print mode ShowTrend
            /// passes these two values to comp_data.Init.
            /// </summary>
            public int comp_start_index;
            public int comp_offset_y;
        };

        /// <summary>
        /// Formats per-channel readings for the grid and writes CSV files.
        /// </summary>
        private CsvTrend csv_trend = new CsvTrend();

        /// <summary>
        /// Builds the controls, applies resource texts, stores the mode and then subscribes to the
        /// shared print document. Every instance subscribes, and pd_PrintPage returns at once
        /// unless its own instance has set print_inf.printing.
        /// </summary>
        public FormTrend_H(TREND_H_MODE mode)
        {
            InitializeComponent();
            res_db.SetFormText(this);
            my_mode = mode;
            InitData();
        }

        private void InitData() {
            print_cs.print_document.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
        }

        /// <summary>
        /// Shows the time of the sample under the mouse as a tooltip. The track between the two
        /// arrow buttons maps linearly onto sample indices; over the left arrow the first sample's
        /// time is shown, over the right arrow the last. Example: width 800, arrow width 16 and
        /// 1001 samples give a track of 768, and X = 400 gives (400 - 16) * 1000 / 768 = 500.
        /// </summary>
        private void Scrl_time_MouseMove(object sender, MouseEventArgs e)
        {
            // An empty file has nothing to show, and a move that changes only the Y position needs
            // no new lookup.
            if (trend_data.head.sample_num > 0 && latestX != (e.X))
            {
                int tmp1 = SystemInformation.HorizontalScrollBarArrowWidth;
                int width = Scrl_time.Width - tmp1 * 2;
                if (e.X < tmp1)
                {
                    toolTip2.SetToolTip(Scrl_time, trend_data.trd[0].time.ToString("yyyy/MM/dd\n  HH:mm:ss"));
                }
                else if (Scrl_time.Width - tmp1 < e.X)
                {
                    toolTip2.SetToolTip(Scrl_time, trend_data.trd[(int)trend_data.head.sample_num - 1].time.ToString("yyyy/MM/dd\n  HH:mm:ss"));
                }
                else
                {
                    // Scales the X position within the track onto indices 0 to sample_num - 1.
                    int value = (int)((e.X - tmp1) * ((double)(trend_data.head.sample_num - 1) / (double)width));
                    toolTip2.SetToolTip(Scrl_time, trend_data.trd[value].time.ToString("yyyy/MM/dd\n  HH:mm:ss"));
                }
                latestX = e.X;
            }
        }

        /// <summary>
        /// Main mode fills the screen. Print mode gets a minimum size, which ResizeForm respects
        /// when it fits the form to a page.
        /// </summary>
        private void FormTrend_Load(object sender, EventArgs e)
        {
            this.ControlBox = false;
            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN)
            {
                this.WindowState = FormWindowState.Maximized;
                InitControls();
                ControlReDraw();
            }
            else
            {
                this.MinimumSize = new Size(932, 699);
                InitControls();
                ControlReDraw();
            }
        }

        /// <summary>
        /// Finishes the layout that the designer leaves open: grid columns, track bar, scrollbars,
        /// the stacking of the three picture layers and the placement of the labels. is_init is set
        /// at the end, which lets the resize and redraw handlers run.
        /// </summary>
        private void InitControls()
        {
            DoubleBuffered = true;
            this.panel_base.Controls.Add(this.panel_graph);
            this.panel_base.Controls.Add(this.panel_trend);
            this.panel_base.Controls.Add(this.panel_digital);
            this.panel_base.Controls.Add(this.trkBar_trend);
            this.panel_base.Controls.Add(this.panel_dummy);
            this.panel_base.Controls.Add(this.Scrl_scale);

            // Main mode lets the grid scroll. Print mode has no grid scrollbars, and
            // UpdateDigitalDisp sets the row heights so the rows fit the panel instead.
            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN)
            {
                grid_digital.ScrollBars = ScrollBars.Both;
            }
            else
            {
                grid_digital.ScrollBars = ScrollBars.None;
            }
            grid_digital.ColumnHeadersVisible = false;
            grid_digital.RowHeadersVisible = false;
            grid_digital.AllowUserToResizeRows = false;
            grid_digital.MultiSelect = false;
            // Column 2 wraps, so a cell shows the channel name on one line and its reading on the
            // next, as UpdateDigitalDispSub builds it.
            grid_digital.Columns[2].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            grid_digital.Columns[0].Width = 20;
            grid_digital.Columns[0].Resizable = DataGridViewTriState.False;
            grid_digital.Columns[1].Width = 25;
            grid_digital.Columns[1].Resizable = DataGridViewTriState.False;
            grid_digital.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid_digital.Columns[2].Width = 200;
            grid_digital.Columns[2].Resizable = DataGridViewTriState.False;
            grid_digital.GridColor = Color.Black;
            grid_digital.Font = new Font(grid_digital.Font.Name, fnt_size_digital);

            // The track bar strip is trk_bar_margin + 1 = 27 pixels high and starts 10 pixels left
            // of the panel. Its value counts plot steps leftwards from the plot's right edge,
            // which is how DrawIndicator places the line.
            trkBar_trend.AutoSize = false;
            this.trkBar_trend.Height = trk_bar_margin + 1;
            this.trkBar_trend.Left = -10;
            this.trkBar_trend.TickStyle = TickStyle.None;
            this.trkBar_trend.RightToLeft = RightToLeft.Yes;

            // panel_scale is docked right inside panel_trend, so it scrolls vertically with the
            // plot and its labels stay level with the grid lines.
            panel_scale.Width = 80;
            panel_scale.Dock = DockStyle.Right;
            this.panel_scale.BackColor = Color.LightGray;

            this.panel_graph.Controls.Add(this.Scrl_time);
            Scrl_time.Height = 16;
            Scrl_time.Left = 0;
            Scrl_time.Top = panel_graph.Height - Scrl_time.Height;
            // The width comes from the sizes set in the designer; the Right anchor then keeps the
            // scrollbar stretched with panel_graph.
            Scrl_time.Width = panel_graph.Width - panel_scale.Width -
                Scrl_scale.Width - panel_digital.Width;
            Scrl_time.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // With Maximum 109 and LargeChange 10, the user can reach values 0 to 100 (Maximum -
            // LargeChange + 1), and PanelTrendMove spreads panel_trend's overflow over those 100
            // steps. The start value (109 + 1 - 10) / 2 = 50 puts the view in the middle.
            Scrl_scale.Width = 16;
            Scrl_scale.Maximum = 109;
            Scrl_scale.LargeChange = 10;        //81項1
            Scrl_scale.Value = (Scrl_scale.Maximum + 1 - Scrl_scale.LargeChange) / 2;
            Scrl_scale.Top = trk_bar_margin + 1;

            // Three stacked layers: picture_base shows the grid bitmap, picture_trend inside it
            // the curves, events and comments, and picture_indicator inside that the red line.
            // Transparent backgrounds let the lower layers show through, and picture_indicator
            // receives the mouse input because it is on top.
            this.picture_base.Dock = DockStyle.Left;
            picture_trend.BackColor = Color.Transparent;
            picture_base.Controls.Add(picture_trend);
            picture_trend.Dock = DockStyle.Fill;
            picture_indicator.BackColor = Color.Transparent;
            picture_trend.Controls.Add(picture_indicator);
            picture_indicator.Dock = DockStyle.Fill;

            // panel_dummy fills the strip beside the track bar above panel_scale and Scrl_scale:
            // 80 + 16 - 26 - (-10) = 80 pixels wide and 27 high, anchored to the top right.
            this.panel_dummy.Visible = true;
            this.panel_dummy.Width = panel_scale.Width + Scrl_scale.Width - trk_bar_margin - trkBar_trend.Left;
            this.panel_dummy.Height = trk_bar_margin + 1;
            this.panel_dummy.Top = 0;
            this.panel_dummy.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            grid_digital.DefaultCellStyle.SelectionBackColor = Color.Gray;

            // The time labels are placed on picture_base, so DrawIndicator can position them over
            // the plot next to the indicator line.
            label_time.BackColor = Color.Transparent;
            label_time.ForeColor = Color.Black;
            picture_base.Controls.Add(this.label_time);

            // The unit labels stay hidden on screen; UpdateScale fills them for printing.
            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN) {
                label_unit1.Visible = false;
                label_unit2.Visible = false;
            }
            panel_scale.Controls.Add(label_unit1);
            panel_scale.Controls.Add(label_unit2);

            this.label_time_compare.BackColor = Color.Transparent;
            picture_base.Controls.Add(this.label_time_compare);
            this.label_time_compare.Text = "";

            picture_time.Top = 0;
            picture_time.Left = 0;
            picture_time.Width = panel_graph.Width;
            picture_time.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN) {
                panel_graph.BringToFront();
                panel_dummy.BringToFront();
                trkBar_trend.BringToFront();
                label_time.BringToFront();
                label_time_compare.BringToFront();
            } else {
                panel_graph.SendToBack();
                panel_dummy.SendToBack();
                trkBar_trend.SendToBack();
                label_time.SendToBack();
                label_time_compare.SendToBack();
            }

            is_init = true;
        }

        /// <summary>
        /// Height in pixels of one of the 14 bands. One pixel is taken off so the bottom grid line
        /// stays inside the bitmap. Example: a height of 421 gives 420 / 14 = 30.0.
        /// </summary>
        private double PictureBaseHeightPitch()
        {
            return (double)(picture_base.Height - 1) / H_GRID_NUM;
        }

        /// <summary>
        /// X of the rightmost pixel column. The right-edge sample is drawn in this column, and
        /// every trace, tick and indicator is measured leftwards from it.
        /// </summary>
        private int PictureBaseWidthDraw()
        {
            return picture_base.Width - 1;
        }

        /// <summary>
        /// Rebuilds every layer after a size change, in an order the steps depend on.
        /// TrendPanelResize sets panel_trend's height before ControlReDraw sizes picture_base from
        /// it and makes blank bitmaps. The grid and time lines are then drawn on those bitmaps, and
        /// DrawGraph makes the curve bitmap that DrawEvent and DrawComment write on. PanelTrendMove
        /// uses the new heights before DrawIndicator places the time labels.
        /// </summary>
        private void FormTrend_H_Resize(object sender, EventArgs e)
        {
            if (!is_init)
            {
                return;
            }
            // In main mode a parent of zero width leaves nothing to lay out, so the resize is
            // ignored.
            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN && Parent.Width == 0)
            {
                return;
            }
            if (trend_data.IsRead)
            {
                SuspendLayout();
                TrendPanelResize();
                ControlReDraw();
                DrawScaleLine();
                DrawScaleLabel();
                DrawTimeLine();
                DrawGraph();
                DrawEvent();
                DrawComment();
                UpdateDigitalDisp();
                PanelTrendMove();
                DrawIndicator();
                ResumeLayout();
                Refresh();
            }
        }

        /// <summary>
        /// Lays out the panels from the client size and replaces the grid and time bitmaps with
        /// blank ones, so every caller must redraw the scale lines and the time line afterwards.
        /// Example: client width 1016, panel_digital 150 and Scrl_scale 16 make panel_trend 1016 -
        /// 150 - 18 - 3 = 845 wide and picture_base 845 - 80 = 765.
        /// </summary>
        private void ControlReDraw()
        {
            if (!is_init)
            {
                return;
            }
            panel_digital.Top = 0;
            panel_digital.Height = ClientRectangle.Height - panel_graph.Height;
            panel_trend.Left = 3;
            panel_trend.Width = ClientSize.Width - panel_digital.Width - (Scrl_scale.Width + 2) - panel_trend.Left;
            panel_graph.Left = 0;
            panel_graph.Top = ClientSize.Height - panel_graph.Height;
            panel_graph.Width = ClientSize.Width;
            picture_base.Width = panel_trend.Width - panel_scale.Width;
            picture_base.Height = panel_trend.Height;
            picture_base.Top = 0;
            // Before any file is read the background uses the default color; a file shown on
            // screen uses the configured color, and print mode uses white.
            if (!trend_data.IsRead)
            {
                picture_base.BackColor = trend_data.TRD_DEF_BACK_COLOR;
            }
            else if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN)
            {
                picture_base.BackColor = trend_data.trend_conf.back_color;
            }
            else
            {
                this.picture_base.BackColor = Color.White;
                // For multi-page printing the value column stretches to three pixels short of
                // panel_base's right edge.
                if (print_inf.printing && print_inf.type != PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE) {
                    grid_digital.Columns[2].Width = panel_base.Width - (panel_digital.Left +
                        grid_digital.Columns[0].Width + grid_digital.Columns[1].Width) - 3;
                }
            }
            if (m_bitmap_base != null)
            {
                m_bitmap_base.Dispose();
            }
            m_bitmap_base = new Bitmap(picture_base.Width, picture_base.Height);
            picture_base.Image = m_bitmap_base;

            trkBar_trend.Width = picture_base.Width + trk_bar_margin;

            Scrl_scale.Left = ClientSize.Width - panel_digital.Width - Scrl_scale.Width - 2;
            Scrl_scale.Height = ClientSize.Height - trkBar_trend.Height - panel_graph.Height;

            panel_dummy.Left = panel_digital.Left - panel_dummy.Width - 4;

            if (m_bitmap_time != null)
            {
                m_bitmap_time.Dispose();
            }
            m_bitmap_time = new Bitmap(picture_time.Width, picture_time.Height);
            picture_time.Image = m_bitmap_time;
        }

        /// <summary>
        /// Draws the red indicator line and the time labels for the sample it marks. When the line
        /// would fall left of the plot it returns false with a blank indicator layer, and
        /// trkBar_trend_ValueChanged then steps the track bar back. Multi-page printing and an
        /// empty file only clear the labels.
        /// </summary>
        private bool DrawIndicator()
        {
            if ((my_mode == TREND_H_MODE.TREND_H_MODE_PRINT && print_inf.type != PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE) ||
                trend_data.head.sample_num == 0)
            {
                label_time.Text = "";
                label_time_compare.Text = "";
                return true;
            }
            if (m_bitmap_indicator != null)
            {
                m_bitmap_indicator.Dispose();
            }
            m_bitmap_indicator = new Bitmap(picture_base.Width, picture_base.Height);
            Pen pen_indicator = new Pen(Color.White);
            Graphics g = Graphics.FromImage(m_bitmap_indicator);
            // The line sits trkBar_trend.Value plot steps left of the right edge. Example: width
            // 765 and Maximum 300 give a step of 2.55 pixels, so Value 100 puts the line at X =
            // 764 - 255 = 509.
            double pitch_prot = (double)picture_base.Width / trkBar_trend.Maximum;
            pen_indicator.Color = Color.Red;
            int point_x = PictureBaseWidthDraw() - (int)(pitch_prot * trkBar_trend.Value);
            if (point_x < 0)
            {
                picture_indicator.Image = m_bitmap_indicator;   // the old bitmap is disposed above
                g.Dispose();
                pen_indicator.Dispose();
                return false;
            }
            g.DrawLine(pen_indicator, point_x, 0, point_x, picture_base.Height);
            picture_indicator.Image = m_bitmap_indicator;
            g.Dispose();
            pen_indicator.Dispose();
            // Sample under the indicator. The index is negative when the indicator lies left of
            // the first sample, and the label is then cleared.
            int index = Scrl_time.Value - trkBar_trend.Value;
            if (index >= 0)
            {
                string tmp1, tmp2;
                // A nonzero dst flag puts DT before the date and indents the time line by two
                // spaces, so the two lines stay aligned.
                if (trend_data.trd[index].dst == 0)
                {
                    tmp1 = "";
                    tmp2 = "";
                }
                else
                {
                    tmp1 = "DT";
                    tmp2 = "  ";
                }

                label_time.Text = tmp1 + trend_data.trd[index].time.ToString("yyyy/MM/dd\n")
                    + tmp2 + trend_data.trd[index].time.ToString("HH:mm:ss fff");
                // Centres the label on the line, then keeps it inside the plot. Example: width
                // 765, a label 80 wide and a line at 750 give nn = 710 and mm = 750 + 40 - 765 =
                // 25, so Left = 685 and the label's right edge lands on 765.
                int nn = point_x - (label_time.Width / 2);
                int mm = point_x + (label_time.Width / 2) - picture_base.Width;
                if (nn < 0)
                {
                    label_time.Left = 0;
                }
                else if (mm > 0)
                {
                    label_time.Left = nn - mm;
                }
                else
                {
                    label_time.Left = nn;
                }
            }
            else
            {
                label_time.Text = "";
            }
            // panel_trend's Top goes negative as the plot scrolls up, so negating it keeps the
            // label at the top of the visible area, just under the track bar. Example: Top -123
            // and a track bar 27 high give 150 inside picture_base, which appears 27 pixels down
            // in panel_base.
            label_time.Top = panel_trend.Top * (-1) + trkBar_trend.Height;

            // In compare mode each label takes its trace's color. The second label shows the time
            // at the same indicator offset, counted from the fixed trace's start index.
            if (conf_compare.Enable)
            {
                int pen_index = trend_data.GetPenInfIndex(conf_compare.PenNo);
                label_time.ForeColor = trend_data.pen_inf[pen_index].pen_color;
                label_time_compare.ForeColor = conf_compare.PenColor;
                int n1 = comp_data.StartIndex - trkBar_trend.Value;
                if (n1 >= 0)
                {
                    string tmp1, tmp2;
                    if (trend_data.trd[n1].dst == 0)
                    {
                        tmp1 = "";
                        tmp2 = "";
                    }
                    else
                    {
                        tmp1 = "DT";
                        tmp2 = "  ";
                    }

                    label_time_compare.Text = tmp1 + trend_data.trd[n1].time.ToString("yyyy/MM/dd\n")
                        + tmp2 + trend_data.trd[n1].time.ToString("HH:mm:ss fff");
                    int nn = point_x - (label_time_compare.Width / 2);
                    int mm = point_x + (label_time_compare.Width / 2) - picture_base.Width;
                    if (nn < 0)
                    {
                        label_time_compare.Left = 0;
                    }
                    else if (mm > 0)
                    {
                        label_time_compare.Left = nn - mm;
                    }
                    else
                    {
                        label_time_compare.Left = nn;
                    }
                }
                else
                {
                    label_time_compare.Text = "";
                }
                // Label stacking: with the live trace hidden, its label is cleared and the compare
                // label takes its place; with no live time to show, the compare label sits at the
                // top; otherwise it goes just below the live label.
                if (!comp_data.PenNormalVisible)
                {
                    label_time.Text = "";
                    label_time_compare.Top = label_time.Top;
                }
                else if (label_time.Text == "")
                {
                    label_time_compare.Top = panel_trend.Top * (-1) + trkBar_trend.Height;
                }
                else
                {
                    label_time_compare.Top = label_time.Top + label_time.Height;
                }
            }
            else
            {
                if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN)
                {
                    label_time.ForeColor = Color.Black;
                }
                else
                {
                    label_time.ForeColor = Color.Black;
                }
                label_time_compare.Text = "";
            }
            return true;
        }

        /// <summary>
        /// Moves the plot vertically. Only compare mode redraws the curves, events and comments,
        /// because the fixed trace's offset depends on the difference between this value and the
        /// captured VScrVal.
        /// </summary>
        private void Scrl_scale_ValueChanged(object sender, EventArgs e)
		{
			GC.Collect();
            if (trend_data.IsRead)
            {
                PanelTrendMove();
                if (conf_compare.Enable)
                {
                    DrawGraph();
                    DrawEvent();        //Dispose対策
                    DrawComment();
                }
                DrawIndicator();
                Refresh();
            }
		}

        /// <summary>
        /// h is the visible height between the track bar and the time strip; pitch is how far
        /// panel_trend moves per Scrl_scale step, with its overflow spread over 100 steps. Example:
        /// client height 736, track bar 27 and graph panel 49 give h = 660, and a panel_trend 924
        /// high gives pitch = 2.64.
        /// </summary>
        private void GetGraphPitchH(ref int h, ref double pitch)
        {
            h = ClientSize.Height - trkBar_trend.Height - panel_graph.Height;
            pitch = (double)(panel_trend.Height - h) / 100.0;
        }

        /// <summary>
        /// Places panel_trend for the current Scrl_scale value. Example: pitch 2.64 and value 50
        /// give Top = 27 - 132 = -105.
        /// </summary>
        private void PanelTrendMove()
        {
            double pitch = 0;
            int h = 0;
            GetGraphPitchH(ref h, ref pitch);

            // A plot no taller than the view needs no scrolling. Setting Value to 0 fires
            // ValueChanged, which calls back here once when a file is read; that second pass
            // leaves Value unchanged, so the calls go no deeper.
            if (panel_trend.Height < h)
            {
                Scrl_scale.Value = 0;
                Scrl_scale.Enabled = false;
                panel_trend.Top = trkBar_trend.Height;
            }
            else
            {
                Scrl_scale.Enabled = true;
                panel_trend.Top = trkBar_trend.Height - (int)(pitch * (Scrl_scale.Value));
            }
        }

        /// <summary>
        /// Rebuilds the grid rows. Outside compare mode each pen whose type is not NONE gets a row,
        /// and multi-page printing keeps only the visible pens. In compare mode there are exactly
        /// two rows: 0 for the live trace in the pen's color and 1 for the fixed trace in the
        /// compare color. Column 0 holds the visibility check box.
        /// </summary>
        private void InitDigitalDisp()
        {
            int i;
            int row_count = 0;
            grid_digital.Rows.Clear();

            if (!conf_compare.Enable)
            {
                for (i = 0; i < trend_data.head.pen_num; i++)
                {
                    if (my_mode == TREND_H_MODE.TREND_H_MODE_PRINT && print_inf.type != PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE)
                    {
                        if (trend_data.pen_inf[i].type != CH_TYPE.CH_TYPE_NONE && trend_data.pen_conf[i].visible)
                        {
                            grid_digital.Rows.Add(trend_data.pen_conf[i].visible,
                                trend_data.pen_inf[i].pen_no.ToString(), "");
                            grid_digital[1, row_count].Style.BackColor = trend_data.pen_inf[i].pen_color;
                            row_count++;
                        }
                    }
                    else
                    {
                        if ((CH_TYPE)trend_data.pen_inf[i].type != CH_TYPE.CH_TYPE_NONE) {
                            grid_digital.Rows.Add(trend_data.pen_conf[i].visible,
                                trend_data.pen_inf[i].pen_no.ToString(), "");
                            grid_digital[1, i].Style.BackColor = trend_data.pen_inf[i].pen_color;
                        }
                    }
                }
            }
            else
            {
                grid_digital.Rows.Add(comp_data.PenNormalVisible, conf_compare.PenNo.ToString(), "");
                grid_digital[1, 0].Style.BackColor =
                    trend_data.pen_inf[trend_data.GetPenInfIndex(conf_compare.PenNo)].pen_color;
                grid_digital.Rows.Add(comp_data.PenFixedVisible, conf_compare.PenNo.ToString(), "");
                grid_digital[1, 1].Style.BackColor = conf_compare.PenColor;
            }
            // Transparent selection colors keep the grid's selection highlight from covering the
            // pen colors and the selected-row background.
            for (i = 0; i < grid_digital.Rows.Count; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    grid_digital[j, i].Style.SelectionForeColor = Color.Transparent;
                    grid_digital[j, i].Style.SelectionBackColor = Color.Transparent;
                }
            }
            // Makes the pen-number font sizes fit again for the new rows.
            fnt_size_digital_no = null;
            for (i = 0; i < grid_digital.RowCount; i++) {
                UpdateDigitalDispPrint(1, i, ref fnt_size_digital_no);
            }
            GridDigitalClearSelection();
        }

        /// <summary>
        /// Fills the value column for the sample under the indicator. Row height is the panel
        /// height over 16 rows on screen and for current-page printing, and over 32 rows for
        /// multi-page printing. Example: a 664 pixel panel less a 16 pixel scrollbar gives 648 / 16
        /// = 40 pixels per row, or 20 with 32 rows.
        /// </summary>
        private void UpdateDigitalDisp()
        {
            int i, row_h;
            int row_count = 0;
            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN ||
                my_mode == TREND_H_MODE.TREND_H_MODE_PRINT && print_inf.type ==
                PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE) {
                row_h = (panel_digital.Height - Scrl_time.Height) / 16;
            } else {
                row_h = (panel_digital.Height - Scrl_time.Height) / 32;
            }
            if (!conf_compare.Enable)
            {
                for (i = 0; i < trend_data.head.pen_num; i++)
                {
                    // Multi-page printing lists only visible pens; row_count counts the rows
                    // written, so they follow one another without gaps.
                    if (my_mode != TREND_H_MODE.TREND_H_MODE_PRINT || trend_data.pen_conf[i].visible
                        || print_inf.type == PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE)
                    {
                        UpdateDigitalDispSub(i, Scrl_time.Value - trkBar_trend.Value, row_count,
                            trend_data.pen_conf[i].visible, row_h);
                        // The value text is shrunk to fit only while a multi-page print is
                        // actually running.
                        if (my_mode == TREND_H_MODE.TREND_H_MODE_PRINT && print_inf.type != PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE
                            && print_inf.printing) {
                            UpdateDigitalDispPrint(2, row_count, ref fnt_size_digital_print_name);
                        }
                        row_count++;
                    }
                }
            }
            else
            {
                // Both compare rows read the same pen at the same indicator offset, one from the
                // live right-edge index and one from the fixed start index.
                int index = trend_data.GetPenInfIndex(conf_compare.PenNo);
                UpdateDigitalDispSub(index, Scrl_time.Value - trkBar_trend.Value, 0,
                    comp_data.PenNormalVisible, row_h);
                UpdateDigitalDispSub(index, comp_data.StartIndex - trkBar_trend.Value, 1,
                    comp_data.PenFixedVisible, row_h);
            }
        }

        /// <summary>
        /// Sets one row's value cell to the channel name, a line break and the formatted reading.
        /// The reading is added only for a valid index, on screen or in current-page printing, and
        /// when the row is visible, so multi-page print rows show just the name. A NONE channel
        /// returns without touching the row.
        /// </summary>
        private void UpdateDigitalDispSub(int pen_inf_index, int index, int row_index, bool visible, int row_h)
        {
            string str = trend_data.pen_inf[pen_inf_index].ch_name + "\n";
            if (index >= 0 && trend_data.head.sample_num > 0)
            {
                if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN ||
                    (my_mode == TREND_H_MODE.TREND_H_MODE_PRINT && print_inf.type == PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE))
                {
                    if (visible)
                    {
                        switch (trend_data.pen_inf[pen_inf_index].type)
                        {
                            case CH_TYPE.CH_TYPE_NONE:
                                return;
                            case CH_TYPE.CH_TYPE_AI:
                                // Non-integer analog readings follow the row's digital mode: the
                                // actual value with the unit in brackets, or a percent marked <%>.
                                // Integer analog readings are always actual, with the unit
                                // appended without brackets.
                                if (trend_data.pen_inf[pen_inf_index].data_type != CH_DATA_TYPE.CH_DATA_TYPE_AI_INT
                                    && trend_data.pen_inf[pen_inf_index].data_type != CH_DATA_TYPE.CH_DATA_TYPE_AI_UINT)
                                {
                                    if (trend_data.pen_conf[pen_inf_index].digital_mode == DIGITAL_MODE.DIGITAL_MODE_ACTUAL)
                                    {
                                        str += csv_trend.GetAiString(pen_inf_index, index, CsvTrend.DATA_TYPE.DATA_TYPE_ACTUAL)
                                            + "[" + trend_data.pen_inf[pen_inf_index].unit + "]";
                                    }
                                    else
                                    {
                                        str += csv_trend.GetAiString(pen_inf_index, index, CsvTrend.DATA_TYPE.DATA_TYPE_DEFAULT) + "<%>";
                                    }
                                }
                                else
                                {
                                    str += csv_trend.GetAiString(pen_inf_index, index, CsvTrend.DATA_TYPE.DATA_TYPE_ACTUAL)
                                            + trend_data.pen_inf[pen_inf_index].unit;
                                }
                                break;
                            case CH_TYPE.CH_TYPE_DO:
                            case CH_TYPE.CH_TYPE_DI:
                                str += csv_trend.GetDiDoString(pen_inf_index, index);
                                break;
                            case CH_TYPE.CH_TYPE_PI:
                                str += csv_trend.GetPiString(pen_inf_index, index)
                                    + "[" + trend_data.pen_inf[pen_inf_index].unit + "]";
                                break;
                            case CH_TYPE.CH_TYPE_OI:
                                str += csv_trend.GetOiString(pen_inf_index, index)
                                    + "[" + trend_data.pen_inf[pen_inf_index].unit + "]";
                                break;
                        }
                    }
                }
            }
            // The cell is written only when the row exists, so a row index past the grid's last
            // row changes nothing.
            if (grid_digital.RowCount > row_index) {
                grid_digital[2, row_index].Value = str;
                grid_digital[2, row_index].ToolTipText = str;
                grid_digital.Rows[row_index].Height = row_h;
            }
        }

        /// <summary>
        /// Fits the font of one cell and caches the size for its row. Starting at fnt_size_digital,
        /// the size drops by 0.5 until the text is narrower than the column less 5 pixels, and it
        /// stops at 2. Example: 10 point text 230 pixels wide in a 200 pixel column tries 9.5, then
        /// 9.0 and so on until it fits. The cache is sized to the row count on first use, and a
        /// zero entry means not yet fitted.
        /// </summary>
        private void UpdateDigitalDispPrint(int col_index, int row_index, ref float[] fnt_size) {
            if (fnt_size == null) {
                fnt_size = new float[grid_digital.RowCount];
                for (int i = 0; i < grid_digital.RowCount; i++) {
                    fnt_size[i] = 0;
                }
            }
            if (fnt_size[row_index] == 0) {
                fnt_size[row_index] = fnt_size_digital;
                while (fnt_size[row_index] > 2) {
                    if (grid_digital.Columns[col_index].Width - 5 >
                        MeasureTextWidth(grid_digital[col_index, row_index].Value.ToString(),
                        fnt_size[row_index])) {
                        break;
                    }
                    fnt_size[row_index] -= 0.5f;
                }
            }
            // A new Font is set on every call, even when the size comes from the cache.
            grid_digital[col_index, row_index].Style.Font = new Font(grid_digital.Font.Name,
                fnt_size[row_index]);
        }

        /// <summary>
        /// Paints the pen-number column itself, so the text is centred both ways over the
        /// pen-colored background; Handled stops the grid from painting that cell again.
        /// </summary>
        private void grid_digital_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == 1 && e.RowIndex >= 0) {
                //文字は後で中央に描くので前景を除いて渡す
                DataGridViewPaintParts parts
                    = e.PaintParts & ~DataGridViewPaintParts.ContentForeground;
                //セルを描く
                e.Paint(e.ClipBounds, parts);
                TextRenderer.DrawText(e.Graphics, e.Value.ToString(),
                    e.CellStyle.Font, e.CellBounds,
                    e.CellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Width in pixels of a string at the given size in the grid's font, measured with no
        /// padding inside a 1000 by 1000 area. The scratch bitmap only supplies a Graphics and is
        /// thrown away.
        /// </summary>
        private int MeasureTextWidth(string str, float fnt_size) {
            Bitmap bmp = new Bitmap(100, 50);
            Graphics g = Graphics.FromImage(bmp);
            System.Drawing.Font fnt = new Font(grid_digital.Font.Name, fnt_size);
            TextRenderer.DrawText(g, str, fnt, new Point(0, 0), Color.Black, TextFormatFlags.NoPadding);
            Size sz = System.Windows.Forms.TextRenderer.MeasureText(g, str, fnt, new System.Drawing.Size(1000, 1000),
                System.Windows.Forms.TextFormatFlags.NoPadding);

            fnt.Dispose();
            g.Dispose();
            bmp.Dispose();
            return (sz.Width);
        }

        /// <summary>
        /// Moves the indicator. If DrawIndicator reports the line left of the plot, the value steps
        /// back by one, which fires this handler again until the line fits.
        /// </summary>
        private void trkBar_trend_ValueChanged(object sender, EventArgs e)
        {
            if (trend_data.IsRead)
            {
                if (DrawIndicator())
                {
                    UpdateDigitalDisp();
                }
                else
                {
                    trkBar_trend.Value = trkBar_trend.Value - 1;
                }
            }
        }

        /// <summary>
        /// A click on the selected row switches its pen between percent and actual readings; in
        /// compare mode either row switches the compared pen. A click on another row moves the
        /// highlight there and makes it the scale row. Clearing the grid selection is posted with
        /// BeginInvoke, so it runs after the grid has finished handling the click.
        /// </summary>
        private void grid_digital_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (select_row == e.RowIndex)
            {
                int index;
                if (!conf_compare.Enable)
                {
                    index = select_row;
                }
                else
                {
                    index = trend_data.GetPenInfIndex(conf_compare.PenNo);
                }
                if (trend_data.pen_conf[index].digital_mode == DIGITAL_MODE.DIGITAL_MODE_PER)
                {
                    trend_data.pen_conf[index].digital_mode = DIGITAL_MODE.DIGITAL_MODE_ACTUAL;
                }
                else
                {
                    trend_data.pen_conf[index].digital_mode = DIGITAL_MODE.DIGITAL_MODE_PER;
                }
                BeginInvoke(new MethodInvoker(GridDigitalClearSelection));
            }
            else
            {
                if (select_row >= 0)
                {
                    grid_digital[2, select_row].Style.BackColor = Color.White;
                }
                select_row = grid_digital.CurrentRow.Index;
                grid_digital[2, e.RowIndex].Style.BackColor = digital_back_color;
                BeginInvoke(new MethodInvoker(GridDigitalClearSelection));
            }
            // Both paths then refresh the readings, the scale label positions and the scale texts
            // for the new state.
            SuspendLayout();
            UpdateDigitalDisp();
            DrawScaleLabel();
            UpdateScale();
            ResumeLayout();
        }

        /// <summary>
        /// Enforces the limit on shown pens. Once Constants.PEN_DISP_MAX pens are visible, the
        /// check boxes of hidden pens become read-only; below the limit they become editable again.
        /// Returns whether the limit is reached; compare mode skips the check and returns false.
        /// </summary>
        private bool PenDispNumCheck(bool is_msg)
        {
            int i;
            int active_num = 0;
            bool read_only = false;
            if (conf_compare.Enable)
            {
                return read_only;
            }
            for (i = 0; i < trend_data.head.pen_num; i++)
            {
                if (trend_data.pen_conf[i].visible)
                {
                    active_num++;
                    if (active_num >= Constants.PEN_DISP_MAX)
                    {
                        if (is_msg && this.latest_read_only)
                        {
                            MessageBox.Show(res_db.GetMessage(this.Tag.ToString(), "msg3"), res_db.GetCommonMessage("msg6"),
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        read_only = true;
                        break;
                    }
                }
            }
            // Grid rows are addressed here by pen index, and pens past the grid's row count are
            // skipped.
            for (i = 0; i < trend_data.head.pen_num; i++)
            {
                if (!trend_data.pen_conf[i].visible && grid_digital.RowCount > i)
                {
                    grid_digital[0, i].ReadOnly = read_only;
                }
            }
            this.latest_read_only = read_only;
            return read_only;
        }

        private void grid_digital_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            //フォーカス枠を描かない
            e.PaintParts &= ~DataGridViewPaintParts.Focus;
        }

        /// <summary>
        /// Handles the check box column. EditedFormattedValue holds the state the click has just
        /// set, before the cell commits it. Checking shows the pen or trace and selects its row;
        /// unchecking hides it and clears the selection. After a content click in any column, every
        /// layer is redrawn.
        /// </summary>
        private void grid_digital_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                Trace.WriteLine("CellContentClick");
                if (grid_digital[0, e.RowIndex].EditedFormattedValue.Equals(true))
                {
                    if (!conf_compare.Enable)
                    {
                        trend_data.pen_conf[e.RowIndex].visible = true;
                        // Checks the limit again right after the change, so the remaining check
                        // boxes lock or unlock.
                        PenDispNumCheck(true);
                    }
                    else if (e.RowIndex == 0)
                    {
                        comp_data.PenNormalVisible = true;
                    }
                    else if (e.RowIndex == 1)
                    {
                        comp_data.PenFixedVisible = true;
                    }
                    // The checked row becomes the selected row, so the scale shows its pen.
                    grid_digital[2, e.RowIndex].Style.BackColor = digital_back_color;
                    select_row = e.RowIndex;
                    GridDigitalClearSelection();
                }
                else
                {
                    if (!conf_compare.Enable)
                    {
                        trend_data.pen_conf[e.RowIndex].visible = false;
                        PenDispNumCheck(true);
                    }
                    else if (e.RowIndex == 0)
                    {
                        comp_data.PenNormalVisible = false;
                    }
                    else if (e.RowIndex == 1)
                    {
                        comp_data.PenFixedVisible = false;
                    }
                    if (select_row >= 0)
                    {
                        grid_digital[2, select_row].Style.BackColor = Color.White;
                    }
                    select_row = -1;
                    GridDigitalClearSelection();
                }
                // Stores the changed pen settings in the shared file data.
                trend_data.TrendFileDataEdit();
            }
            SuspendLayout();
            ControlReDraw();
            DrawScaleLine();
            DrawScaleLabel();
            UpdateScale();
            DrawTimeLine();
            DrawGraph();
            DrawEvent();
            DrawComment();
            DrawIndicator();
            UpdateDigitalDisp();
            ResumeLayout();
        }

        /// <summary>
        /// Formats a scale value with point decimals; point must be 0 to 3 because it indexes both
        /// tables. With fnc_log set, data is a base-10 exponent and is turned back into the value
        /// first. Fixed-point text of 12 or more characters falls back to six significant digits.
        /// Example: 1234567890.12 with two decimals is 13 characters long, so it becomes
        /// 1.23457e+09.
        /// </summary>
        private string ConvExponent(double data, int point,
            short fnc_exp, short fnc_log) {
            string[] dig = { "0", "0.0", "0.00", "0.000" };
            string[] ext = { "e0", "e1", "e2", "e3" };

            if (fnc_log == 1) {
                data = Math.Pow(10, data);
            }

            if (fnc_exp == 1) {
                return (data.ToString(ext[point]));
            } else {
                string tmp = data.ToString(dig[point]);
                if (tmp.Length < 12) {
                    return (tmp);
                } else {
                    return (data.ToString("g6"));
                }
            }

        }

        /// <summary>
        /// Writes the scale texts for the selected pen. Analog, pulse and other-input channels get
        /// 15 values, from two bands below disp_scale_0 to two bands above disp_scale_100. Example:
        /// display 0 to 100 gives a step of 100 / 10 = 10 and labels -20, -10 and so on up to 120.
        /// With no selected, visible pen, the default texts run from -20.0 to 120.0.
        /// </summary>
        private void UpdateScale() {
            int i;
            double val, min, scale;
            bool is_disp = false;
            int pen_index = 0;
            if (!conf_compare.Enable) {
                if (select_row >= 0) {
                    pen_index = select_row;
                    is_disp = trend_data.pen_conf[pen_index].visible;
                }
            } else {
                pen_index = trend_data.GetPenInfIndex(conf_compare.PenNo);
                if (select_row == 0) {
                    is_disp = comp_data.PenNormalVisible;
                } else if (select_row == 1) {
                    is_disp = comp_data.PenFixedVisible;
                }
            }
            label_unit1.Text = "";
            label_unit2.Text = "";
            if (is_disp) {
                switch (trend_data.pen_inf[pen_index].type) {
                    case CH_TYPE.CH_TYPE_NONE:
                        break;
                    case CH_TYPE.CH_TYPE_AI:
                        // Actual-value mode, and integer analog data in either mode, label the
                        // scale in engineering units.
                        if (trend_data.pen_conf[pen_index].digital_mode ==
                            DIGITAL_MODE.DIGITAL_MODE_ACTUAL ||
                            trend_data.pen_inf[pen_index].data_type == CH_DATA_TYPE.CH_DATA_TYPE_AI_INT
                            || trend_data.pen_inf[pen_index].data_type == CH_DATA_TYPE.CH_DATA_TYPE_AI_UINT) {
                            scale = ((double)trend_data.pen_inf[pen_index].disp_scale_100 - trend_data.pen_inf[pen_index].disp_scale_0)
                                / (H_GRID_NUM - 4d);
                            val = (double)trend_data.pen_inf[pen_index].disp_scale_0 - scale * 2;
                            for (i = 0; i < label_scale.Length; i++) {
                                label_scale[i].Text = ConvExponent(val, trend_data.pen_inf[pen_index].point,
                                    trend_data.pen_inf[pen_index].fnc_exp, trend_data.pen_inf[pen_index].fnc_log);
                                val += scale;
                                toolTip1.SetToolTip(label_scale[i], label_scale[i].Text);
                            }
                            label_unit1.Text = "[" + trend_data.pen_inf[pen_index].unit + "]";
                            label_unit2.Text = label_unit1.Text;
                        } else {
                            // Percent mode turns each engineering value into a percent of scale_0
                            // to scale_100. Example: scale 0 to 200 with display 0 to 100: -20
                            // becomes -10, 0 becomes 0 and 120 becomes 60.
                            scale = ((double)trend_data.pen_inf[pen_index].disp_scale_100 -
                                trend_data.pen_inf[pen_index].disp_scale_0) / (H_GRID_NUM - 4d);
                            val = (double)trend_data.pen_inf[pen_index].disp_scale_0 - scale * 2;
                            double scale_per = (double)trend_data.pen_inf[pen_index].scale_100 -
                                trend_data.pen_inf[pen_index].scale_0;
                            for (i = 0; i < label_scale.Length; i++) {
                                label_scale[i].Text = ConvExponent((val - trend_data.pen_inf[pen_index].scale_0)
                                    / scale_per * 100, 2, 0, trend_data.pen_inf[pen_index].fnc_log);
                                val += scale;
                                toolTip1.SetToolTip(label_scale[i], label_scale[i].Text);
                            }
                            label_unit1.Text = "<%>";
                            label_unit2.Text = label_unit1.Text;
                        }
                        break;
                    case CH_TYPE.CH_TYPE_PI:
                    case CH_TYPE.CH_TYPE_OI:
                        scale = ((double)trend_data.pen_inf[pen_index].disp_scale_100 -
                            trend_data.pen_inf[pen_index].disp_scale_0) / (H_GRID_NUM - 4d);
                        val = (double)trend_data.pen_inf[pen_index].disp_scale_0 - scale * 2;
                        for (i = 0; i < label_scale.Length; i++) {
                            label_scale[i].Text = ConvExponent(val, trend_data.pen_inf[pen_index].point,
                                trend_data.pen_inf[pen_index].fnc_exp, trend_data.pen_inf[pen_index].fnc_log);
                            val += scale;
                            toolTip1.SetToolTip(label_scale[i], label_scale[i].Text);
                        }
                        label_unit1.Text = "[" + trend_data.pen_inf[pen_index].unit + "]";
                        label_unit2.Text = label_unit1.Text;
                        break;
                    // Digital channels use only the first two labels, the off name and the on
                    // name; DrawScaleLabel hides the rest.
                    case CH_TYPE.CH_TYPE_DI:
                    case CH_TYPE.CH_TYPE_DO:
                        label_scale[0].Text = trend_data.pen_inf[pen_index].off_name;
                        toolTip1.SetToolTip(label_scale[0], label_scale[0].Text);
                        label_scale[1].Text = trend_data.pen_inf[pen_index].on_name;
                        toolTip1.SetToolTip(label_scale[1], label_scale[1].Text);
                        break;
                }
                // Fits the unit label font after the unit texts change.
                print_unit_scale_down();
            } else {
                min = -20;
                val = 10;
                for (i = 0; i < label_scale.Length; i++) {
                    label_scale[i].Text = min.ToString("0.0");
                    min += val;
                    toolTip1.SetToolTip(label_scale[i], label_scale[i].Text);
                }
            }
        }

        /// <summary>
        /// Shrinks the unit label font by 0.5 until the text fits within the label width less one
        /// pixel, stopping at 2. The size is fitted once, for the unit text current at that time,
        /// and later units reuse it.
        /// </summary>
        private void print_unit_scale_down() {
            if (fnt_size_unit_print == 0) {
                fnt_size_unit_print = label_unit1.Font.Size;
                while (fnt_size_unit_print > 2) {
                    if (label_unit1.Width - 1 >
                        MeasureTextWidth(label_unit1.Text, fnt_size_unit_print)) {
                        break;
                    }
                    fnt_size_unit_print -= 0.5f;
                }
            }
            label_unit1.Font = new Font(label_unit1.Font.FontFamily, fnt_size_unit_print);
            label_unit2.Font = new Font(label_unit2.Font.FontFamily, fnt_size_unit_print);
        }

        /// <summary>
        /// Track bar strip height less one pixel; the track bar, panel_dummy and Scrl_scale offsets
        /// all use it.
        /// </summary>
        private const int trk_bar_margin = 26;

        /// <summary>
        /// Sets the time scrollbar and track bar ranges for the loaded file, and creates the scale
        /// labels on first use. is_init stays false meanwhile, so Scrl_time_ValueChanged does not
        /// redraw while the values are only half set.
        /// </summary>
        public void InitTrend()
        {
            is_init = false;
            TrendPanelResize();
            // With LargeChange set to prot_num, a Maximum of sample_num - 1 + prot_num - 1 makes
            // the last reachable Value sample_num - 1. Example: 1000 samples and 300 plot steps
            // give Maximum 1298 and a highest Value of 1298 - 300 + 1 = 999.
            Scrl_time.LargeChange = trend_data.trend_conf.prot_num;
            Scrl_time.Maximum = (int)trend_data.head.sample_num - 1 + (trend_data.trend_conf.prot_num - 1);
            if (trend_data.head.sample_num == 0)
            {
                Scrl_time.Value = 0;
            }
            else
            {
                // Starts with the newest sample at the right edge.
                Scrl_time.Value = (int)trend_data.head.sample_num - 1;
            }
            // The track bar range is one screen of plot steps, taken from the trend settings on
            // screen or from the print settings when printing; Value 0 puts the indicator at the
            // right edge.
            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN)
            {
                trkBar_trend.Maximum = trend_data.trend_conf.prot_num;
            }
            else
            {
                trkBar_trend.Maximum = print_inf.prot_num;
            }
            // Example: 300 steps give a LargeChange of 30.
            trkBar_trend.LargeChange = trkBar_trend.Maximum / 10;
            trkBar_trend.Value = 0;
            // Centres the vertical scroll the same way InitControls does, then places the plot for
            // it.
            Scrl_scale.Value = (Scrl_scale.Maximum + 1 - Scrl_scale.LargeChange) / 2;
            PanelTrendMove();
            SuspendLayout();
            // The labels are created only once; later calls reuse them.
            if (label_scale == null)
            {
                label_scale = new Label[15];
                for (int i = 0; i < label_scale.Length; i++)
                {
                    label_scale[i] = new Label();
                    label_scale[i].Name = "label_scal" + i;
                    label_scale[i].Font = new System.Drawing.Font(
                        label_scale[i].Font.Name, 8);
                    label_scale[i].AutoSize = true;
                    label_scale[i].Left = 0;
                    panel_scale.Controls.Add(label_scale[i]);
                }
            }
            ResumeLayout();
            is_init = true;
        }

        /// <summary>
        /// Rebuilds everything for the loaded file. In compare mode the fixed trace is captured
        /// from the current scroll positions on screen, or from the saved screen state when
        /// printing. CommentListSortPos runs before drawing, and DrawCommentSub scans comment_lst
        /// from its end, expecting positions in ascending order. PenDispNumCheck runs last, without
        /// a message, to lock the check boxes if the pen limit is already reached.
        /// </summary>
        public void ShowTrend()
        {
            select_row = -1;
            if (trend_data.IsRead)
            {
                SuspendLayout();
                if (conf_compare.Enable)
                {
                    if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN)
                    {
                        comp_data.Init(Scrl_time.Value, Scrl_scale.Value);
                    }
                    else
                    {
                        comp_data.Init(print_inf.comp_start_index, print_inf.comp_offset_y);
                    }
                }
                trend_data.CommentListSortPos();
                InitDigitalDisp();
                ControlReDraw();

                DrawScaleLine();
                DrawScaleLabel();
                UpdateScale();
                DrawTimeLine();
                DrawGraph();
                DrawEvent();
                DrawComment();
                UpdateDigitalDisp();
                DrawIndicator();
                PenDispNumCheck(false);
                ResumeLayout();
            }
        }

        /// <summary>
        /// Sets panel_trend's height so that, at a scale_size of 100, the 10 central bands of the
        /// 14 fill the visible area; larger sizes make the plot taller than the view and turn on
        /// vertical scrolling. Example: a visible height of 660 gives 66 * 14 = 924, and scale_size
        /// 150 gives 1386. Multi-page printing uses exactly the visible height.
        /// </summary>
        private void TrendPanelResize()
        {
            int h = (int)(((ClientSize.Height - trkBar_trend.Height - panel_graph.Height)
                    / 10.0) * H_GRID_NUM);
            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN)
            {
                panel_trend.Height = (int)(h * (trend_data.trend_conf.scale_size / 100.0));
            }
            else
            {
                if (print_inf.type == PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE)
                {
                    panel_trend.Height = (int)(h * (trend_data.trend_conf.scale_size / 100.0));
                }
                else
                {
                    panel_trend.Height = ClientSize.Height - trkBar_trend.Height - panel_graph.Height;

                }
            }
        }

        /// <summary>
        /// Draws the 13 inner band boundaries in green on the grid bitmap. Example: pitch 30 puts
        /// lines at y = 30, 60 and so on up to 390.
        /// </summary>
        private void DrawScaleLine()
        {
            int i;
            double pitch = PictureBaseHeightPitch();
            Graphics g = Graphics.FromImage(picture_base.Image);
            Pen pen_scale = new Pen(Color.Green, 1);
            for (i = 1; i < H_GRID_NUM; i++) {
                g.DrawLine(pen_scale, 0,
                    (int)(pitch * i),
                    picture_base.Width,
                    (int)(pitch * i));
            }
            pen_scale.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Positions the scale labels for the selected pen. Numeric channels, and the case with no
        /// selection, put label 0 at the bottom, label 14 at the top and label i centred on the
        /// line i bands above the bottom; the unit labels sit just inside the top and bottom
        /// labels. Digital channels place only labels 0 and 1, at the off and on levels, and hide
        /// labels 2 and up.
        /// </summary>
        private void DrawScaleLabel()
        {
            int i;
            double pitch = PictureBaseHeightPitch();
            bool is_show = false;
            bool is_disp = false;
            int pen_index = 0;
            if (!conf_compare.Enable) {
                if (select_row >= 0) {
                    pen_index = select_row;
                    is_disp = trend_data.pen_conf[pen_index].visible;
                }
            } else {
                pen_index = trend_data.GetPenInfIndex(conf_compare.PenNo);
                if (select_row == 0) {
                    is_disp = comp_data.PenNormalVisible;
                } else if (select_row == 1) {
                    is_disp = comp_data.PenFixedVisible;
                }
            }
            if ((select_row>=0) & is_disp) {
                switch (trend_data.pen_inf[pen_index].type) {
                    case CH_TYPE.CH_TYPE_NONE:
                        break;
                    case CH_TYPE.CH_TYPE_AI:
                    case CH_TYPE.CH_TYPE_PI:
                    case CH_TYPE.CH_TYPE_OI:
                        is_show = true;
                        label_scale[0].Top = panel_scale.Height - label_scale[0].Height;
                        label_scale[label_scale.Length - 1].Top = 0;
                        label_unit1.Left = 0;
                        label_unit1.Top = label_scale[label_scale.Length - 1].Top +
                            label_scale[label_scale.Length - 1].Height;
                        label_unit1.Width = panel_scale.Width;
                        label_unit2.Left = 0;
                        label_unit2.Top = label_scale[0].Top - label_scale[0].Height;
                        label_unit2.Width = panel_scale.Width;
                        for (i = 1; i < label_scale.Length - 1; i++) {
                            // Example: pitch 30, label height 12 and i = 3 give (14 - 3) * 30 - 6
                            // = 324.
                            label_scale[i].Top = (int)(pitch * (H_GRID_NUM - i) - (double)label_scale[i].Height / 2);
                        }
                        break;
                    case CH_TYPE.CH_TYPE_DI:
                    case CH_TYPE.CH_TYPE_DO:
                        is_show = false;
                        // Same vertical mapping as GetYPos: an offset v sits (12000 - v) * 0.001
                        // bands from the top, so each label is centred on its trace level.
                        label_scale[0].Top = (int)(pitch * ((12000 - trend_data.pen_conf[pen_index].offset_off) * 0.001)
                            - (double)label_scale[0].Height / 2);
                        label_scale[1].Top = (int)(pitch * ((12000 - trend_data.pen_conf[pen_index].offset_on) * 0.001)
                            - (double)label_scale[1].Height / 2);
                        break;
                }
            } else {
                is_show = true;
                label_scale[0].Top = panel_scale.Height - label_scale[0].Height;
                label_scale[label_scale.Length - 1].Top = 0;
                for (i = 1; i < label_scale.Length - 1; i++) {
                    label_scale[i].Top = (int)(pitch * (H_GRID_NUM - i) - (double)label_scale[i].Height / 2);
                }
            }
            for (i = 2; i < label_scale.Length; i++) {
                label_scale[i].Visible = is_show;
            }
        }

        /// <summary>
        /// Draws dashed vertical lines at whole time-interval boundaries on the grid bitmap, and
        /// the date and time of each boundary on the time strip. Tick i lies start + i * prot plot
        /// steps left of the right edge, at sample Scrl_time.Value minus that count. It draws over
        /// the existing images, so ControlReDraw must provide blank ones first.
        /// </summary>
        private void DrawTimeLine()
        {
            int i;
            int start = 0, prot = 0, max = 0;

            if (trend_data.head.sample_num == 0)
            {
                return;
            }
            Graphics g_time = Graphics.FromImage(picture_time.Image);
            double inf_pitch;
            int base_up_side;
            string str;
            if (Scrl_time.Value < 0)
            {
                return;
            }
            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN)
            {
                // Pixels per plot step, from the screen or the print step count.
                inf_pitch = (double)picture_base.Width / trend_data.trend_conf.prot_num;
            }
            else
            {
                inf_pitch = (double)picture_base.Width / print_inf.prot_num;
            }
            GetTimeLineParam(ref start, ref prot, ref max);
            Graphics g = Graphics.FromImage(picture_base.Image);
            Font fnt = new System.Drawing.Font(font_ms_ui_gothic, fnt_size_default);
            Pen pen_scale = new Pen(Color.Green, 1);
            pen_scale.DashStyle = DashStyle.Dash;
            for (i = 0; i < max; i++)
            {
                // Ticks that fall before the first sample are skipped, and a tick left of the plot
                // ends the loop.
                if ((Scrl_time.Value - start - (i * prot)) >= 0)
                {
                    base_up_side = PictureBaseWidthDraw() - (int)((start + (i * prot)) * inf_pitch);
                    if (base_up_side < 0)
                    {
                        break;
                    }
                    g.DrawLine(pen_scale, base_up_side, 0,
                        base_up_side, picture_base.Height);
                    string tmp;
                    if (trend_data.trd[Scrl_time.Value - start - (i * prot)].dst == 0)
                    {
                        tmp = "";
                    }
                    else
                    {
                        tmp = "DT";
                    }
                    str = tmp + trend_data.trd[Scrl_time.Value - start - (i * prot)].time.
                        ToString("yyyy/MM/dd");
                    // The text is centred on its line using the width of the date line alone.
                    SizeF tmp_size = g_time.MeasureString(str, fnt);
                    base_up_side -= (int)(tmp_size.Width / 2);
                    str = tmp + trend_data.trd[Scrl_time.Value - start - (i * prot)].time.
                        ToString("yyyy/MM/dd\n  HH:mm:ss");
                    g_time.DrawString(str, fnt, Brushes.Black, base_up_side, 1);
                }
            }
 
            pen_scale.Dispose();
            g.Dispose();
            fnt.Dispose();
            g_time.Dispose();
        }

        /// <summary>
        /// Works out where the time ticks fall. start is the number of samples from the right-edge
        /// sample back to the previous interval boundary, prot is the number of samples per
        /// interval, and max is the number of intervals across the plot. The span setting picks the
        /// interval and the file's speed picks the sampling step, each indexing one of the two
        /// tables below.
        /// </summary>
        private void GetTimeLineParam(ref int start, ref int prot, ref int max)
        {
            uint[] trend_intervals_ms = { 10000,   // 10 sec
              60000,   // 1 min
             120000,   // 2 min
             600000,   // 10 min
             600000,   // 1 hour  (W50 only)
            1800000,   // 30 min
            3600000,   // 1 hour
            7200000,   // 2 hour
           14400000,   // 4 hour
          172800000,   // 2 day
          432000000,   // 5 day
                 100,   // 0.1 sec  (W30 only)
                 200,   // 0.2 sec
                 500,   // 0.5 sec
                1000,   // 1.0 sec
                2000,   // 2.0 sec
               10000,   // 10 sec
              86400000, // 1day  (W30 only)
            };

            uint[] decimation_ms = { 100,   // 0.1 sec
                  500,   // 0.5 sec    (W30 only)
                 1000,    // 1.0 sec
                 2000,   // 2.0 sec
                 5000,    // 5.0 sec   (W30 only)
                10000,   // 10 sec
                60000,   // 1 min
               120000,   // 2 min
               300000,   // 5 min      (W30 only)
               600000,   // 10 min
              1800000,   // 30 min
              3600000,   // 1 hour
                    5,   // 5 ms        (W50 only)
                   10,   // 10 ms       (W50 only)
                   50,   // 50 ms       (W50 only)
               900000,   // 15 min     (W30 only)
            };

            // Time within the month of the right-edge sample, from the day of the month down to
            // milliseconds. At most 31 days is about 2.7e9 ms, which fits the uint cast below.
            TimeSpan tmp = new TimeSpan(trend_data.trd[Scrl_time.Value].time.Day,
                trend_data.trd[Scrl_time.Value].time.Hour,
                trend_data.trd[Scrl_time.Value].time.Minute,
                trend_data.trd[Scrl_time.Value].time.Second,
                trend_data.trd[Scrl_time.Value].time.Millisecond);

            // Example: a 1 minute interval at a 1 second step gives prot = 60. A right-edge time
            // of 12:34:25 is 25000 ms past the minute, so start = 25 and the first tick, for
            // 12:34:00, lies 25 steps left; with 300 plot steps, max = 5.
            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN)
            {
                // start time
                start = (int)((uint)tmp.TotalMilliseconds % (trend_intervals_ms[(int)trend_data.trend_conf.span])
                    / decimation_ms[(int)trend_data.head.speed]);
                // prot time
                prot = (int)(trend_intervals_ms[(int)trend_data.trend_conf.span]
                    / decimation_ms[(int)trend_data.head.speed]);
                // max counter
                max = trend_data.trend_conf.prot_num / prot;
                // A start equal to prot would put the first tick a full interval back, so the
                // ticks start at the right edge instead.
                if (start == prot)
                {
                    start = 0;
                }
            }
            else
            {
                // start time
                start = (int)((uint)tmp.TotalMilliseconds % (trend_intervals_ms[(int)print_inf.span])
                    / decimation_ms[(int)trend_data.head.speed]);
                // prot time
                prot = (int)(trend_intervals_ms[(int)print_inf.span]
                    / decimation_ms[(int)(trend_data.head.speed)]);
                // max counter
                max = print_inf.prot_num / prot;
                if (start == prot)
                {
                    start = 0;
                }
            }
        }

        /// <summary>
        /// Rebuilds the curve layer. Each visible pen goes to the routine for its type: integer
        /// analog and integer pulse data to DrawPI_AIint (AI_UINT, and pulse types other than INT
        /// and FLOAT, with is_sum set), other analog data to DrawAi, digital channels to DrawDI_DO,
        /// and float pulse and other-input data to DrawPI_OIfloat. In compare mode only the
        /// compared pen is drawn, once at the live position and once at the fixed one.
        /// </summary>
        private void DrawGraph()
        {
            int i;
            double pitch_scale;
            double pitch_prot;
            int prot_num;
            if (m_bitmap_trend != null)
            {
                m_bitmap_trend.Dispose();
            }
            m_bitmap_trend = new Bitmap(picture_trend.Width, picture_trend.Height);
            // An empty file still gets a blank curve layer.
            if (trend_data.head.sample_num == 0)
            {
                picture_trend.Image = m_bitmap_trend;
                return;
            }
            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN)
            {
                prot_num = trend_data.trend_conf.prot_num;
            }
            else
            {
                prot_num = print_inf.prot_num;
            }
            Graphics g = Graphics.FromImage(m_bitmap_trend);
            pitch_scale = PictureBaseHeightPitch();
            // Both the vertical and the horizontal step come from picture_base, which
            // picture_trend fills.
            pitch_prot = (double)picture_base.Width / prot_num;
            for (i = 0; i < trend_data.head.pen_num; i++)
            {
                if (!conf_compare.Enable)
                {
                    if (!trend_data.pen_conf[i].visible)
                    {
                        continue;
                    }
                    switch (trend_data.pen_inf[i].type)
                    {
                        case CH_TYPE.CH_TYPE_NONE:
                            break;
                        case CH_TYPE.CH_TYPE_AI:
                            if (trend_data.pen_inf[i].data_type == CH_DATA_TYPE.CH_DATA_TYPE_AI_INT)
                            {
                                DrawPI_AIint(i, g, pitch_scale, pitch_prot,
                                    Scrl_time.Value, 0, trend_data.pen_inf[i].pen_color, false);
                            }
                            else if (trend_data.pen_inf[i].data_type == CH_DATA_TYPE.CH_DATA_TYPE_AI_UINT)
                            {
                                DrawPI_AIint(i, g, pitch_scale, pitch_prot,
                                    Scrl_time.Value, 0, trend_data.pen_inf[i].pen_color, true);
                            }
                            else
                            {
                                DrawAi(i, g, pitch_scale, pitch_prot,
                                    Scrl_time.Value, 0, trend_data.pen_inf[i].pen_color);
                            }
                            break;
                        case CH_TYPE.CH_TYPE_DO:
                        case CH_TYPE.CH_TYPE_DI:
                            DrawDI_DO(i, g, pitch_scale, pitch_prot,
                                Scrl_time.Value, 0, trend_data.pen_inf[i].pen_color);
                            break;
                        case CH_TYPE.CH_TYPE_PI:
                            if (trend_data.pen_inf[i].data_type == CH_DATA_TYPE.CH_DATA_TYPE_PI_INT)
                            {
                                DrawPI_AIint(i, g, pitch_scale, pitch_prot,
                                    Scrl_time.Value, 0, trend_data.pen_inf[i].pen_color, false);
                            }
                            else if (trend_data.pen_inf[i].data_type == CH_DATA_TYPE.CH_DATA_TYPE_PI_FLOAT)
                            {
                                DrawPI_OIfloat(i, g, pitch_scale, pitch_prot,
                                    Scrl_time.Value, 0, trend_data.pen_inf[i].pen_color,
                                    trend_data.pen_inf[i].type);
                            }
                            else
                            {
                                DrawPI_AIint(i, g, pitch_scale, pitch_prot,
                                    Scrl_time.Value, 0, trend_data.pen_inf[i].pen_color, true);
                            }
                            break;
                        case CH_TYPE.CH_TYPE_OI:
                            DrawPI_OIfloat(i, g, pitch_scale, pitch_prot,
                                    Scrl_time.Value, 0, trend_data.pen_inf[i].pen_color,
                                    trend_data.pen_inf[i].type);
                            break;
                    }
                }
                else if (conf_compare.PenNo == trend_data.pen_inf[i].pen_no)
                {
                    if (comp_data.PenNormalVisible)
                    {
                        switch (trend_data.pen_inf[i].type)
                        {
                            case CH_TYPE.CH_TYPE_NONE:
                                break;
                            case CH_TYPE.CH_TYPE_AI:
                                if (trend_data.pen_inf[i].data_type == CH_DATA_TYPE.CH_DATA_TYPE_AI_INT)
                                {
                                    DrawPI_AIint(i, g, pitch_scale, pitch_prot,
                                        Scrl_time.Value, 0, trend_data.pen_inf[i].pen_color,
                                        false);
                                }
                                else if (trend_data.pen_inf[i].data_type == CH_DATA_TYPE.CH_DATA_TYPE_AI_UINT)
                                {
                                    DrawPI_AIint(i, g, pitch_scale, pitch_prot,
                                        Scrl_time.Value, 0, trend_data.pen_inf[i].pen_color,
                                        true);
                                }
                                else
                                {
                                    DrawAi(i, g, pitch_scale, pitch_prot,
                                        Scrl_time.Value, 0, trend_data.pen_inf[i].pen_color);
                                }
                                break;
                            case CH_TYPE.CH_TYPE_DO:
                            case CH_TYPE.CH_TYPE_DI:
                                DrawDI_DO(i, g, pitch_scale, pitch_prot,
                                    Scrl_time.Value, 0, trend_data.pen_inf[i].pen_color);
                                break;
                            case CH_TYPE.CH_TYPE_PI:
                                if (trend_data.pen_inf[i].data_type == CH_DATA_TYPE.CH_DATA_TYPE_PI_INT)
                                {
                                    DrawPI_AIint(i, g, pitch_scale, pitch_prot,
                                        Scrl_time.Value, 0, trend_data.pen_inf[i].pen_color, false);
                                }
                                else if (trend_data.pen_inf[i].data_type == CH_DATA_TYPE.CH_DATA_TYPE_PI_FLOAT)
                                {
                                    DrawPI_OIfloat(i, g, pitch_scale, pitch_prot,
                                        Scrl_time.Value, 0, trend_data.pen_inf[i].pen_color,
                                        trend_data.pen_inf[i].type);
                                }
                                else
                                {
                                    DrawPI_AIint(i, g, pitch_scale, pitch_prot,
                                        Scrl_time.Value, 0, trend_data.pen_inf[i].pen_color, true);
                                }
                                break;
                            case CH_TYPE.CH_TYPE_OI:
                                DrawPI_OIfloat(i, g, pitch_scale, pitch_prot,
                                    Scrl_time.Value, 0, trend_data.pen_inf[i].pen_color,
                                    trend_data.pen_inf[i].type);
                                break;
                        }
                    }
                    // The fixed trace is shifted down by the distance the plot has scrolled since
                    // the capture, pitch * (Scrl_scale.Value - VScrVal), so it stays where it was
                    // on screen. Example: pitch 2.64, captured at 50 and now at 60: the plot moved
                    // up 26 pixels and the trace is shifted 26 down.
                    if (comp_data.PenFixedVisible)
                    {
                        double scr_pitch = 0;
                        int h = 0;
                        GetGraphPitchH(ref h, ref scr_pitch);
                        int scr_offset = (int)(scr_pitch * (Scrl_scale.Value - comp_data.VScrVal));

                        switch (trend_data.pen_inf[i].type)
                        {
                            case CH_TYPE.CH_TYPE_NONE:
                                break;
                            case CH_TYPE.CH_TYPE_AI:
                                if (trend_data.pen_inf[i].data_type == CH_DATA_TYPE.CH_DATA_TYPE_AI_INT)
                                {
                                    DrawPI_AIint(i, g, pitch_scale, pitch_prot,
                                        comp_data.StartIndex, scr_offset, conf_compare.PenColor, false);
                                }
                                else if (trend_data.pen_inf[i].data_type == CH_DATA_TYPE.CH_DATA_TYPE_AI_UINT)
                                {
                                    DrawPI_AIint(i, g, pitch_scale, pitch_prot,
                                        comp_data.StartIndex, scr_offset, conf_compare.PenColor, true);
                                }
                                else
                                {
                                    DrawAi(i, g, pitch_scale, pitch_prot,
                                        comp_data.StartIndex, scr_offset, conf_compare.PenColor);
                                }
                                break;
                            case CH_TYPE.CH_TYPE_DO:
                            case CH_TYPE.CH_TYPE_DI:
                                DrawDI_DO(i, g, pitch_scale, pitch_prot,
                                    comp_data.StartIndex, scr_offset, conf_compare.PenColor);
                                break;
                            case CH_TYPE.CH_TYPE_PI:
                                if (trend_data.pen_inf[i].data_type == CH_DATA_TYPE.CH_DATA_TYPE_PI_INT)
                                {
                                    DrawPI_AIint(i, g, pitch_scale, pitch_prot,
                                        comp_data.StartIndex, scr_offset, conf_compare.PenColor, false);
                                }
                                else if (trend_data.pen_inf[i].data_type == CH_DATA_TYPE.CH_DATA_TYPE_PI_FLOAT)
                                {
                                    DrawPI_OIfloat(i, g, pitch_scale, pitch_prot,
                                        comp_data.StartIndex, scr_offset, conf_compare.PenColor,
                                        trend_data.pen_inf[i].type);
                                }
                                else
                                {
                                    DrawPI_AIint(i, g, pitch_scale, pitch_prot,
                                        comp_data.StartIndex, scr_offset, conf_compare.PenColor, true);
                                }
                                break;
                            case CH_TYPE.CH_TYPE_OI:
                                DrawPI_OIfloat(i, g, pitch_scale, pitch_prot,
                                    comp_data.StartIndex, scr_offset, conf_compare.PenColor,
                                    trend_data.pen_inf[i].type);
                                break;
                        }
                    }
                    // The loop stops at the first pen whose number matches PenNo.
                    break;
                }
            }
            // DrawEvent and DrawComment then draw onto this image, so they must run after
            // DrawGraph.
            picture_trend.Image = m_bitmap_trend;
            g.Dispose();
        }

        /// <summary>
        /// Pen width in pixels for the thick flag.
        /// </summary>
        private int CnvPenThick(bool thick)
        {
            if (thick)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Turns a raw analog value into hundredths of a percent of the display range. data / 10000
        /// is the fraction of scale_0 to scale_100, which gives an engineering value clamped to
        /// plus or minus 1e10; with fnc_log set, the display range is in log10 units and values of
        /// zero or less map to -1e10. The percent is clamped to -130 to 130, NaN becomes -130, and
        /// the result is multiplied by 100. Example: data 5000, scale 0 to 200 and display 0 to 100
        /// give 100, which is 100 percent, and return 10000.
        /// </summary>
        private double ConvDispScaleBin(int data, double scale0, double scale100,
            double disp_scale0, double disp_scale100, short fnc_log)
        {
            double ret;
            ret = (data / 10000.0) * (scale100 - scale0) + scale0;
            if (ret > 1e+10) {
                ret = 1e+10;
            } else if (ret < -1e+10) {
                ret = -1e+10;
            }
            if (fnc_log == 1) {
                if (ret <= 0) {
                    ret = -1e+10;
                } else {
                    ret = Math.Log10(ret);
                }
            }
            ret = (ret - disp_scale0) / (disp_scale100 - disp_scale0) * 100.0;
            if (double.IsNaN(ret)) {
                ret = -130.0;
            } else if (ret > 130) {
                ret = 130;
            } else if (ret < -130) {
                ret = -130;
            }
            return ret * 100;
        }

        /// <summary>
        /// Maps hundredths of a percent to a Y pixel: 0 lands 12 bands down and 10000 lands 2 bands
        /// down, matching the 2 + 10 + 2 split. Example: at pitch 30, 0 gives 360 and 10000 gives
        /// 60.
        /// </summary>
        private int GetYPos(double data_bin, double pitch)
        {
            int ret;
            ret = (int)((14000 - (data_bin + 2000.0)) * pitch * 0.001);
            return ret;
        }

        /// <summary>
        /// Draws a float analog trace leftwards from sample cnt at the right edge. Each segment
        /// joins sample cnt to cnt - 1, one per plot step, for up to prot_num steps or until the
        /// first sample. A cnt of 0 draws a single pixel, and offset shifts the trace down for
        /// compare mode. Example: at a step of 2.55 the first segment runs from X 764 to 762.
        /// </summary>
        private void DrawAi(int pen_index, Graphics g,
            double pitch_scale, double pitch_prot, int cnt, int offset, Color pen_color)
        {
            int j;
            int x0, x1, y0, y1;
            int last_time;
            ushort prot_num;
            double data;
            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN)
            {
                last_time = (int)trend_data.head.sample_num;
                prot_num = trend_data.trend_conf.prot_num;
            }
            else
            {
                // When printing, the count is capped at the end of the file; in this method it
                // only feeds the empty check below.
                last_time = print_inf.start + print_inf.sample_num;
                if (last_time >= trend_data.head.sample_num)
                {
                    last_time = (int)trend_data.head.sample_num;
                }
                prot_num = print_inf.prot_num;
            }
            if (last_time == 0)
            {
                return;
            }
            Pen pen_ai = new Pen(pen_color, CnvPenThick(trend_data.pen_inf[pen_index].pen_thick));
            if (cnt == 0)
            {
                data = ConvDispScaleBin(trend_data.trd[cnt].data[pen_index].datai,
                    trend_data.pen_inf[pen_index].scale_0,
                    trend_data.pen_inf[pen_index].scale_100,
                    trend_data.pen_inf[pen_index].disp_scale_0,
                    trend_data.pen_inf[pen_index].disp_scale_100,
                    trend_data.pen_inf[pen_index].fnc_log);
                x0 = PictureBaseWidthDraw();
                y0 = GetYPos(data, pitch_scale);
                SolidBrush brush = new SolidBrush(pen_color);
                g.FillRectangle(brush, x0, y0 + offset, 1, 1);
                brush.Dispose();
            }
            else if (cnt > 0)
            {
                j = 0;
                while (j < prot_num)
                {
                    if ((cnt - 1) < 0)
                    {
                        break;
                    }
                    data = ConvDispScaleBin(trend_data.trd[cnt].data[pen_index].datai,
                        trend_data.pen_inf[pen_index].scale_0,
                        trend_data.pen_inf[pen_index].scale_100,
                        trend_data.pen_inf[pen_index].disp_scale_0,
                        trend_data.pen_inf[pen_index].disp_scale_100,
                        trend_data.pen_inf[pen_index].fnc_log);
                    x0 = PictureBaseWidthDraw() - (int)(j * pitch_prot);
                    y0 = GetYPos(data, pitch_scale) + offset;
                    data = ConvDispScaleBin(trend_data.trd[cnt - 1].data[pen_index].datai,
                        trend_data.pen_inf[pen_index].scale_0,
                        trend_data.pen_inf[pen_index].scale_100,
                        trend_data.pen_inf[pen_index].disp_scale_0,
                        trend_data.pen_inf[pen_index].disp_scale_100,
                        trend_data.pen_inf[pen_index].fnc_log);
                    x1 = PictureBaseWidthDraw() - (int)((j + 1) * pitch_prot);
                    y1 = GetYPos(data, pitch_scale) + offset;
                    g.DrawLine(pen_ai, x0, y0, x1, y1);
                    j++;
                    cnt--;
                }
            }
            pen_ai.Dispose();
        }

        /// <summary>
        /// Draws a digital trace between the two levels given by offset_on and offset_off; any
        /// nonzero value counts as on.
        /// </summary>
        private void DrawDI_DO(int pen_index, Graphics g,
            double pitch_scale, double pitch_prot, int cnt, int offset, Color pen_color)
        {
            int j;
            int x0, x1;
            int y_on = GetYPos(trend_data.pen_conf[pen_index].offset_on, pitch_scale) + offset;
            int y_off = GetYPos(trend_data.pen_conf[pen_index].offset_off, pitch_scale) + offset;
            int last_time;
            ushort prot_num;
            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN)
            {
                last_time = (int)trend_data.head.sample_num;
                prot_num = trend_data.trend_conf.prot_num;
            }
            else
            {
                last_time = print_inf.start + print_inf.sample_num;
                if (last_time >= trend_data.head.sample_num)
                {
                    last_time = (int)trend_data.head.sample_num;
                }
                prot_num = print_inf.prot_num;
            }
            if (last_time == 0)
            {
                return;
            }
            Pen pen_do = new Pen(pen_color, CnvPenThick(trend_data.pen_inf[pen_index].pen_thick));
            if (cnt == 0)
            {
                x0 = PictureBaseWidthDraw();
                if (trend_data.trd[cnt].data[pen_index].datai != 0)
                {
                    SolidBrush brush = new SolidBrush(pen_color);
                    g.FillRectangle(brush, x0, y_on, 1, 1);
                    brush.Dispose();
                }
                else
                {
                    SolidBrush brush = new SolidBrush(pen_color);
                    g.FillRectangle(brush, x0, y_off, 1, 1);
                    brush.Dispose();
                }
            }
            else if (cnt > 0)
            {
                j = 0;
                while (j < prot_num)
                {
                    if ((cnt - 1) < 0)
                    {
                        break;
                    }
                    x0 = PictureBaseWidthDraw() - (int)(j * pitch_prot);
                    x1 = PictureBaseWidthDraw() - (int)((j + 1) * pitch_prot);
                    // Equal neighbours draw a flat line at their shared level. On a change, the
                    // line slopes from the current sample's level in this column to the other
                    // level one step left, where the older sample is.
                    if (trend_data.trd[cnt].data[pen_index].datai ==
                        trend_data.trd[cnt - 1].data[pen_index].datai)
                    {
                        if (trend_data.trd[cnt].data[pen_index].datai != 0)
                        {
                            g.DrawLine(pen_do, x0, y_on, x1, y_on);
                        }
                        else
                        {
                            g.DrawLine(pen_do, x0, y_off, x1, y_off);
                        }
                    }
                    else
                    {
                        if (trend_data.trd[cnt].data[pen_index].datai != 0)
                        {
                            g.DrawLine(pen_do, x0, y_on, x1, y_off);
                        }
                        else
                        {
                            g.DrawLine(pen_do, x0, y_off, x1, y_on);
                        }
                    }
                    j++;
                    cnt--;
                }
            }
            pen_do.Dispose();
        }

        /// <summary>
        /// Limits f so that f * scale stays within plus or minus 1e10. Example: scale 0.001 and f =
        /// 2e13 give 1e13.
        /// </summary>
        private double real_limit(double f, double scale)
        {
            double pad = f * scale;
            if (pad > 1e+10)
            {
                return (1e+10 / scale);
            }
            else if (pad < -1e+10)
            {
                return (-1e+10 / scale);
            }
            else
            {
                return f;
            }
        }

        /// <summary>
        /// Turns an integer raw value into hundredths of a percent, working in raw units: callers
        /// pass disp0 and range already divided by scale. The result is clamped to -4000 to 14000,
        /// with NaN at -4000, and GetYPos puts those limits two bands beyond the bottom and the top
        /// of the plot.
        /// </summary>
        private double GetPerBin(double range, long data,
            double scale0, short fnc_log, double scale)
        {
            double ret, f_data;
            // Large raw values are first limited so the engineering value stays within plus or
            // minus 1e10, and are then truncated to a whole number.
            data = (long)real_limit(data, scale);
            if (fnc_log == 1)
            {
                if (data <= 0)
                {
                    f_data = -1e+10;
                }
                else
                {
                    // In log mode the log10 of the engineering value is divided by scale, so it
                    // stays comparable with disp0, which was divided by scale as well.
                    f_data = Math.Log10((double)data * scale);
                    f_data /= scale;
                }
            }
            else
            {
                f_data = (double)data;
            }
            // Example: display 0 to 1000 with scale 0.1 gives disp0 0 and a range of 10000, so a
            // raw value of 2500 gives 2500, which is 25 percent.
            ret = ((double)f_data - scale0) / range * 10000;
            if (double.IsNaN(ret))
            {
                ret = -4000;
            }
            else
            {
                // Adding 0.05 before Floor rounds up only when the fraction is 0.95 or more.
                // Example: 123.96 becomes 124 and 123.5 becomes 123.
                ret = Math.Floor(ret + 0.05);
                if (ret > 14000)
                {
                    ret = 14000;
                }
                if (ret < -4000)
                {
                    ret = -4000;
                }
            }
            return ret;
        }

        /// <summary>
        /// Draws an integer pulse or analog trace with the same walk as DrawAi. disp0 and disp100
        /// are divided by scale so that GetPerBin can compare them with raw values. With is_sum the
        /// stored value is read as an unsigned 32-bit number, so -1 is taken as 4294967295.
        /// </summary>
        private void DrawPI_AIint(int pen_index, Graphics g,
            double pitch_scale, double pitch_prot, int cnt, int offset, Color pen_color, bool is_sum)
        {
            int j;
            int x0, x1, y0, y1;
            int last_time;
            ushort prot_num;
            double data0, data1;
            double range;
            double disp0 = (double)trend_data.pen_inf[pen_index].disp_scale_0 /
                trend_data.pen_inf[pen_index].scale;
            double disp100 = (double)trend_data.pen_inf[pen_index].disp_scale_100 /
                trend_data.pen_inf[pen_index].scale;
            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN)
            {
                last_time = (int)trend_data.head.sample_num;
                prot_num = trend_data.trend_conf.prot_num;
            }
            else
            {
                last_time = print_inf.start + print_inf.sample_num;
                if (last_time >= trend_data.head.sample_num)
                {
                    last_time = (int)trend_data.head.sample_num;
                }
                prot_num = print_inf.prot_num;
            }
            if (last_time == 0)
            {
                return;
            }
            Pen pen_pi_ai = new Pen(pen_color, CnvPenThick(trend_data.pen_inf[pen_index].pen_thick));
            range = disp100 - disp0;
            if (cnt == 0)
            {
                x0 = PictureBaseWidthDraw();
                if (is_sum)
                {
                    data0 = GetPerBin(range, (uint)trend_data.trd[cnt].data[pen_index].datai,
                        disp0,
                        trend_data.pen_inf[pen_index].fnc_log, trend_data.pen_inf[pen_index].scale);
                }
                else
                {
                    data0 = GetPerBin(range, trend_data.trd[cnt].data[pen_index].datai,
                        disp0,
                        trend_data.pen_inf[pen_index].fnc_log, trend_data.pen_inf[pen_index].scale);
                }
                y0 = GetYPos(data0, pitch_scale) + offset;
                SolidBrush brush = new SolidBrush(pen_color);
                g.FillRectangle(brush, x0, y0, 1, 1);
                brush.Dispose();
            }
            else if (cnt > 0)
            {
                j = 0;
                while (j < prot_num)
                {
                    if ((cnt - 1) < 0)
                    {
                        break;
                    }
                    x0 = PictureBaseWidthDraw() - (int)(j * pitch_prot);
                    if (is_sum)
                    {
                        data0 = GetPerBin(range,
                            (uint)trend_data.trd[cnt].data[pen_index].datai,
                            disp0,
                            trend_data.pen_inf[pen_index].fnc_log, trend_data.pen_inf[pen_index].scale);
                    }
                    else
                    {
                        data0 = GetPerBin(range,
                            trend_data.trd[cnt].data[pen_index].datai,
                            disp0,
                            trend_data.pen_inf[pen_index].fnc_log, trend_data.pen_inf[pen_index].scale);
                    }
                    y0 = GetYPos(data0, pitch_scale) + offset;
                    x1 = PictureBaseWidthDraw() - (int)((j + 1) * pitch_prot);
                    if (is_sum)
                    {
                        data1 = GetPerBin(range,
                            (uint)trend_data.trd[cnt - 1].data[pen_index].datai,
                            disp0,
                            trend_data.pen_inf[pen_index].fnc_log,
                            trend_data.pen_inf[pen_index].scale);
                    }
                    else
                    {
                        data1 = GetPerBin(range,
                            trend_data.trd[cnt - 1].data[pen_index].datai,
                            disp0,
                            trend_data.pen_inf[pen_index].fnc_log,
                            trend_data.pen_inf[pen_index].scale);
                    }
                    y1 = GetYPos(data1, pitch_scale) + offset;
                    g.DrawLine(pen_pi_ai, x0, y0, x1, y1);
                    j++;
                    cnt--;
                }
            }
            pen_pi_ai.Dispose();
        }

        /// <summary>
        /// Float counterpart of GetPerBin, with the same units, limits, rounding and NaN rule.
        /// </summary>
        private double GetPerBinf(double range, double data, double scale0,
            short fnc_log, double scale)
        {
            double ret, f_data;
            data = real_limit(data, scale);

            if (fnc_log == 1)
            {
                if (data <= 0)
                {
                    f_data = -1e+10;
                }
                else
                {
                    f_data = Math.Log10((double)data * scale);
                    f_data /= scale;
                }
            }
            else
            {
                f_data = (double)data;
            }
            ret = (f_data - scale0) / range * 10000;
            if (double.IsNaN(ret))
            {
                ret = -4000;
            }
            else
            {
                ret = Math.Floor(ret + 0.05);
                if (ret > 14000)
                {
                    ret = 14000;
                }
                if (ret < -4000)
                {
                    ret = -4000;
                }
            }
            return ret;
        }

        /// <summary>
        /// Draws a float pulse or other-input trace with the same walk as DrawAi. Pulse channels
        /// work in raw units, with the display range and the log step divided by scale; other-input
        /// channels use the display range directly, with a scale of 1.
        /// </summary>
        private void DrawPI_OIfloat(int pen_index, Graphics g,
            double pitch_scale, double pitch_prot, int cnt, int offset, Color pen_color, CH_TYPE ch_type)
        {
            int j;
            int x0, x1, y0, y1;
            int last_time;
            ushort prot_num;
            double data0, data1;
            double range;
            double _disp0, _disp100, _scale;
            if (ch_type == CH_TYPE.CH_TYPE_PI)
            {
                _disp0 = (double)trend_data.pen_inf[pen_index].disp_scale_0 /
                    trend_data.pen_inf[pen_index].scale;
                _disp100 = (double)trend_data.pen_inf[pen_index].disp_scale_100 /
                    trend_data.pen_inf[pen_index].scale;
                _scale = trend_data.pen_inf[pen_index].scale;
            }
            else
            {
                _disp0 = (double)trend_data.pen_inf[pen_index].disp_scale_0;
                _disp100 = (double)trend_data.pen_inf[pen_index].disp_scale_100;
                _scale = 1;
            }
            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN)
            {
                last_time = (int)trend_data.head.sample_num;
                prot_num = trend_data.trend_conf.prot_num;
            }
            else
            {
                last_time = print_inf.start + print_inf.sample_num;
                if (last_time >= trend_data.head.sample_num)
                {
                    last_time = (int)trend_data.head.sample_num;
                }
                prot_num = print_inf.prot_num;
            }
            if (last_time == 0)
            {
                return;
            }
            Pen pen_pi_oi = new Pen(pen_color, CnvPenThick(trend_data.pen_inf[pen_index].pen_thick));
            // Other-input example: display 0 to 50 and a value of 12.5 give 12.5 / 50 * 10000 =
            // 2500, a quarter of the way up.
            range = _disp100 - _disp0;
            if (cnt == 0)
            {
                x0 = PictureBaseWidthDraw();
                data0 = GetPerBinf(range, trend_data.trd[cnt].data[pen_index].dataf,
                    _disp0,
                    trend_data.pen_inf[pen_index].fnc_log,
                    _scale);
                y0 = GetYPos(data0, pitch_scale) + offset;
                SolidBrush brush = new SolidBrush(pen_color);
                g.FillRectangle(brush, x0, y0, 1, 1);
                brush.Dispose();
            }
            else if (cnt > 0)
            {
                j = 0;
                while (j < prot_num)
                {
                    if ((cnt - 1) < 0)
                    {
                        break;
                    }
                    x0 = PictureBaseWidthDraw() - (int)(j * pitch_prot);
                    data0 = GetPerBinf(range,
                        trend_data.trd[cnt].data[pen_index].dataf,
                        _disp0,
                        trend_data.pen_inf[pen_index].fnc_log,
                        _scale);
                    y0 = GetYPos(data0, pitch_scale) + offset;
                    x1 = PictureBaseWidthDraw() - (int)((j + 1) * pitch_prot);
                    data1 = GetPerBinf(range,
                        trend_data.trd[cnt - 1].data[pen_index].dataf,
                        _disp0,
                        trend_data.pen_inf[pen_index].fnc_log,
                        _scale);
                    y1 = GetYPos(data1, pitch_scale) + offset;
                    g.DrawLine(pen_pi_oi, x0, y0, x1, y1);
                    j++;
                    cnt--;
                }
            }
            pen_pi_oi.Dispose();
        }

		/// <summary>
		/// Redraws every layer for the new right-edge sample. The scale texts and the vertical
		/// position are left alone, since neither depends on the time position. Nothing happens
		/// until is_init is set.
		/// </summary>
		private void Scrl_time_ValueChanged(object sender, EventArgs e)
		{
			GC.Collect();
			if (!is_init){
                return;
            }
            if (trend_data.IsRead)
            {
                SuspendLayout();
                ControlReDraw();
                DrawScaleLine();
                DrawScaleLabel();
                DrawTimeLine();
                DrawGraph();
                DrawEvent();
                DrawComment();
                DrawIndicator();
                UpdateDigitalDisp();
                ResumeLayout();
                Refresh();
            }
		}

        /// <summary>
        /// Draws event messages on the curve layer. Events are switched on by the trend settings on
        /// screen and by the print option when printing. The live pass runs whenever events are on
        /// and samples exist; compare mode adds a pass for the fixed trace.
        /// </summary>
        private void DrawEvent()
        {
            if (trend_data.event_lst.Count == 0)
            {
                return;
            }
            ushort prot_num;
            int last_time;
            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN)
            {
                if (!trend_data.trend_conf.event_disp)
                {
                    return;
                }
                last_time = (int)trend_data.head.sample_num;
                prot_num = trend_data.trend_conf.prot_num;
            }
            else
            {
                if (!print_inf.opt_event)
                {
                    return;
                }
                last_time = print_inf.start + print_inf.sample_num;
                if (last_time >= trend_data.head.sample_num)
                {
                    last_time = (int)trend_data.head.sample_num;
                }
                prot_num = print_inf.prot_num;
            }
            if (last_time == 0)
            {
                return;
            }
            // Events hang from the 100 percent line, two bands below the top.
            DrawEventSub(last_time, prot_num, Scrl_time.Value,
                (int)(PictureBaseHeightPitch() * 2));
            if (conf_compare.Enable)
            {
                double pitch = 0;
                int h = 0;
                GetGraphPitchH(ref h, ref pitch);

                // The fixed pass adds the same scroll-difference shift that DrawGraph applies to
                // the fixed curve.
                int offset = (int)(PictureBaseHeightPitch() * 2 +
                    pitch * (Scrl_scale.Value - comp_data.VScrVal));
                DrawEventSub(last_time, prot_num, comp_data.StartIndex, offset);
            }
        }

        /// <summary>
        /// Draws the events that fall in the plot window ending at sample trd_cnt, as text turned
        /// 90 degrees in each event's column. The list is scanned from its end and must be in
        /// ascending pos order. Example: trd_cnt 500, 300 steps and events at 120, 450 and 450: the
        /// scan starts at the last 450, both 450 events are drawn at step 50, and 120 is older than
        /// 500 - 300, so the loop ends.
        /// </summary>
        private void DrawEventSub(int sample_num, ushort prot_num, int trd_cnt, int y)
        {
            if (trd_cnt < 0)
            {
                return;
            }
            int j, event_counter, base_up_side;
            double inf_pitch;
            string str;
            Graphics g = System.Drawing.Graphics.FromImage(picture_trend.Image);
            Font fnt = new System.Drawing.Font(font_ms_ui_gothic, fnt_size_eve_com);
            inf_pitch = (double)picture_base.Width / prot_num;
            // At the newest sample, events whose pos is at or beyond the sample count have no
            // column of their own, so they are drawn at the right edge.
            if (trd_cnt == (trend_data.head.sample_num - 1))
            {
                event_counter = trend_data.event_lst.Count - 1;
                base_up_side = PictureBaseWidthDraw();
                while (event_counter >= 0 && trend_data.event_lst[event_counter].pos >= trend_data.head.sample_num)
                {
                    str = trend_data.event_lst[event_counter].message;
                    SolidBrush brush = new SolidBrush(trend_data.event_lst[event_counter].eve_color);
                    DrawStrTurn90(str, fnt, brush, base_up_side, y, g);
                    brush.Dispose();
                    event_counter--;
                }
            }
            // Skips events newer than the right-edge sample; the counter ends at -1 if every event
            // is newer.
            event_counter = trend_data.event_lst.Count -1;
            while (trend_data.event_lst[event_counter].pos > trd_cnt) {
                event_counter--;
                if (event_counter < 0) {
                    break;
                }
            }

            for (j = 0; j < prot_num; j++) {
                if (event_counter >= 0)
                {
                    // An event older than the window's left edge ends the walk.
                    if (trend_data.event_lst[event_counter].pos < trd_cnt - prot_num)
                    {
                        break;
                    }
                    if (trend_data.event_lst[event_counter].pos == trd_cnt - j)
                    {
                        base_up_side = PictureBaseWidthDraw() - (int)(j * inf_pitch);
                        str = trend_data.event_lst[event_counter].message;
                        SolidBrush brush = new SolidBrush(trend_data.event_lst[event_counter].eve_color);
                        DrawStrTurn90(str, fnt, brush, base_up_side, y, g);
                        brush.Dispose();
                        event_counter--;
                        if (event_counter < 0) {
                            break;
                        }
                        // Further events at the same sample are drawn in the same column, one over
                        // another.
                        while (trend_data.event_lst[event_counter].pos == trd_cnt - j) {
                            base_up_side = PictureBaseWidthDraw() - (int)(j * inf_pitch);
                            str = trend_data.event_lst[event_counter].message;
                            brush = new SolidBrush(trend_data.event_lst[event_counter].eve_color);
                            DrawStrTurn90(str, fnt, brush, base_up_side, y, g);
                            brush.Dispose();
                            event_counter--;
                            if (event_counter < 0) {
                                break;
                            }
                        }
                    }
                }
            }
            g.Dispose();
            fnt.Dispose();
        }

        /// <summary>
        /// Sampling interval for the file's speed setting; a speed not listed gives zero.
        /// </summary>
        private TimeSpan GetSamplingSpan()
        {
            TimeSpan ret;
            switch (trend_data.head.speed)
            {
                case SAMPLE_SPEED.RATE_5MS:
                    ret = new TimeSpan(0, 0, 0, 0, 5);
                    break;
                case SAMPLE_SPEED.RATE_10MS:
                    ret = new TimeSpan(0, 0, 0, 0, 10);
                    break;
                case SAMPLE_SPEED.RATE_50MS:
                    ret = new TimeSpan(0, 0, 0, 0, 50);
                    break;
                case SAMPLE_SPEED.RATE_100MS:
                    ret = new TimeSpan(0, 0, 0, 0, 100);
                    break;
                case SAMPLE_SPEED.RATE_500MS:
                    ret = new TimeSpan(0, 0, 0, 0, 500);
                    break;
                case SAMPLE_SPEED.RATE_1S:
                    ret = new TimeSpan(0, 0, 0, 1, 0);
                    break;
                case SAMPLE_SPEED.RATE_2S:
                    ret = new TimeSpan(0, 0, 0, 2, 0);
                    break;
                case SAMPLE_SPEED.RATE_5S:
                    ret = new TimeSpan(0, 0, 0, 5, 0);
                    break;
                case SAMPLE_SPEED.RATE_10S:
                    ret = new TimeSpan(0, 0, 0, 10, 0);
                    break;
                case SAMPLE_SPEED.RATE_1M:
                    ret = new TimeSpan(0, 0, 1, 0, 0);
                    break;
                case SAMPLE_SPEED.RATE_2M:
                    ret = new TimeSpan(0, 0, 2, 0, 0);
                    break;
                case SAMPLE_SPEED.RATE_5M:
                    ret = new TimeSpan(0, 0, 5, 0, 0);
                    break;
                case SAMPLE_SPEED.RATE_10M:
                    ret = new TimeSpan(0, 0, 10, 0, 0);
                    break;
                case SAMPLE_SPEED.RATE_30M:
                    ret = new TimeSpan(0, 0, 30, 0, 0);
                    break;
                case SAMPLE_SPEED.RATE_1H:
                    ret = new TimeSpan(0, 1, 0, 0, 0);
                    break;
                default:
                    ret = new TimeSpan(0, 0, 0, 0, 0);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Draws comments the same way DrawEvent draws events, but in compare mode each pass runs
        /// only while its trace is shown.
        /// </summary>
        private void DrawComment()
        {
            if (trend_data.comment_lst.Count == 0)
            {
                return;
            }
            int stdt;
            ushort prot_num;
            if (my_mode == TREND_H_MODE.TREND_H_MODE_MAIN)
            {
                if (!trend_data.trend_conf.comment_disp)
                {
                    return;
                }
                stdt = (int)trend_data.head.sample_num;
                prot_num = trend_data.trend_conf.prot_num;
            }
            else
            {
                if (!print_inf.opt_comment)
                {
                    return;
                }
                stdt = print_inf.start + print_inf.sample_num;
                if (stdt >= trend_data.head.sample_num)
                {
                    stdt = (int)trend_data.head.sample_num;
                }
                prot_num = print_inf.prot_num;
            }
            if (stdt == 0)
            {
                return;
            }
            if (!conf_compare.Enable)
            {
                DrawCommentSub(stdt, prot_num, Scrl_time.Value,
                    (int)(PictureBaseHeightPitch() * 2));
            }
            else
            {
                if (comp_data.PenNormalVisible)
                {
                    DrawCommentSub(stdt, prot_num, Scrl_time.Value,
                        (int)(PictureBaseHeightPitch() * 2));
                }
                if (comp_data.PenFixedVisible)
                {
                    double pitch = 0;
                    int h = 0;
                    GetGraphPitchH(ref h, ref pitch);

                    int offset = (int)(PictureBaseHeightPitch() * 2 +
                        pitch * (Scrl_scale.Value - comp_data.VScrVal));
                    DrawCommentSub(stdt, prot_num, comp_data.StartIndex, offset);
                }
            }
        }

        /// <summary>
        /// Uses the same window walk as DrawEventSub. Empty comments are passed over without
        /// drawing but still move the counter on.
        /// </summary>
        private void DrawCommentSub(int sample_num, ushort prot_num, int trd_cnt, int y)
        {
            if (trd_cnt <0) {
                return;
            }
            int j, comment_counter, base_up_side;
            double inf_pitch;
            string str;
            Graphics g = System.Drawing.Graphics.FromImage(picture_trend.Image);
            Font fnt = new System.Drawing.Font(font_ms_ui_gothic, fnt_size_eve_com);
            inf_pitch = (double)picture_base.Width / prot_num;
            comment_counter = trend_data.comment_lst.Count - 1;
            while (trend_data.comment_lst[comment_counter].pos > trd_cnt) {
                comment_counter--;
                if (comment_counter < 0) {
                    break;
                }
            }
            // Walks the window from the right edge, one sample per step.
            for (j = 0; j < prot_num && comment_counter >= 0; j++) {
                    if (trend_data.comment_lst[comment_counter].pos < trd_cnt - prot_num)
                    {
                        break;
                    }
                    if (trend_data.comment_lst[comment_counter].pos == trd_cnt - j)
                    {
                        base_up_side = PictureBaseWidthDraw() - (int)(j * inf_pitch);
                        str = trend_data.comment_lst[comment_counter].comment;
                        if (str.Length > 0) {
                        SolidBrush color =
                            new SolidBrush(trend_data.comment_lst[comment_counter].comment_color);
                            DrawStrTurn90(str, fnt, color, base_up_side, y, g);
                        color.Dispose();
                        }
                        comment_counter--;
                        if (comment_counter < 0) {
                            break;
                        }
                    while (trend_data.comment_lst[comment_counter].pos == trd_cnt - j) {
                        base_up_side = PictureBaseWidthDraw() - (int)(j * inf_pitch);
                        str = trend_data.comment_lst[comment_counter].comment;
                        if (str.Length > 0) {
                        SolidBrush color =
                            new SolidBrush(trend_data.comment_lst[comment_counter].comment_color);
                            DrawStrTurn90(str, fnt, color, base_up_side, y, g);
                        color.Dispose();
                        }
                        comment_counter--;
                        if (comment_counter < 0) {
                            break;
                        }
                    }
                }
            }
            g.Dispose();
            fnt.Dispose();
        }

        /// <summary>
        /// Draws text turned 90 degrees clockwise, so it reads downwards from (x, y) and lies just
        /// left of x. The text is first drawn on its own bitmap; DrawImage then maps that bitmap's
        /// top-left, top-right and bottom-left corners to (x, y), (x, y + width) and (x - height,
        /// y).
        /// </summary>
        private void DrawStrTurn90(string str, Font fnt, SolidBrush color, int x, int y, Graphics g)
        {
            if (str.Length == 0) {
                return;
            }
            Bitmap bmp = new Bitmap(1, 1);
            Graphics _g = Graphics.FromImage(bmp);

            // Measures the text on a 1 by 1 scratch bitmap to size the bitmap that holds it.
            int bmp_x = (int)_g.MeasureString(str, fnt).Width;
            int bmp_y = (int)fnt.GetHeight(_g);
            Bitmap tmp_bmp = new Bitmap(bmp_x, bmp_y);
            Graphics tmp_g = Graphics.FromImage(tmp_bmp);
            tmp_g.DrawString(str, fnt, color, 0, 0);
            double rad = Math.PI / 180 * 90;
            float x1 = x + tmp_bmp.Width * (float)Math.Cos(rad);
            float y1 = y + tmp_bmp.Width * (float)Math.Sin(rad);
            float x2 = x - tmp_bmp.Height * (float)Math.Sin(rad);
            float y2 = y + tmp_bmp.Height * (float)Math.Cos(rad);
            PointF[] point = {
                new PointF(x, y),
                new PointF(x1, y1),
                new PointF(x2, y2)
            };
            g.DrawImage(tmp_bmp, point);

            _g.Dispose();
            bmp.Dispose();
            tmp_bmp.Dispose();
            tmp_g.Dispose();
        }

        /// <summary>
        /// Clears the grid's selection. grid_digital_CellClick posts it through BeginInvoke, and
        /// other handlers call it directly.
        /// </summary>
        public void GridDigitalClearSelection()
        {
            grid_digital.ClearSelection();
        }

        /// <summary>
        /// Gives the time and dst flag of the sample under the indicator, or returns false when the
        /// indicator lies before the first sample or the file is empty.
        /// </summary>
        public bool GetPosDate(ref DateTime d, ref byte dst)
        {
            int i = Scrl_time.Value - trkBar_trend.Value;
            if (i < 0)
            {
                return false;
            }
            if (trend_data.head.sample_num == 0)
            {
                return false;
            }
            d = trend_data.trd[i].time;
            dst = trend_data.trd[i].dst;
            return true;
        }

        /// <summary>
        /// Turns the print dialog choices into a sample range and a page count, passes them to the
        /// print wrapper and stores them in print_inf. Pages count backwards from the newest data:
        /// start is the right-edge sample of the first page, and the job covers sample_num samples
        /// towards older ones.
        /// </summary>
        public bool PrintSetOption(FormPrint form_print)
        {
            int minimum_page = 1, maximum_page = 0;
            int start, sample_num;
            int page;

            switch (form_print.PrintType)
            {
                // Example: 1000 samples, 300 per page and pages 2 to 4 give start = 999 - 300 =
                // 699 and sample_num = 900. That is cut to 700, because only samples 0 to 699
                // remain, which makes 2 full pages plus 100 samples, so 3 pages.
                case PRINT_TYPE.PRINT_TYPE_ALL:
                case PRINT_TYPE.PRINT_TYPE_PAGE:
                    minimum_page = form_print.FromPage;
                    maximum_page = form_print.ToPage;
                    start = (int)(trend_data.head.sample_num - 1 -
                        ((minimum_page - 1) * form_print.PrintProt));
                    sample_num = (maximum_page - minimum_page + 1) * form_print.PrintProt;
                    // When fewer samples remain than the pages ask for, the count runs down to
                    // sample 0 inclusive, which is start + 1 samples.
                    if ((start - sample_num) < 0) {
                        sample_num = start;    //表示誤差対策
                        sample_num += 1;       //初項が表示されない
                    }
                    page = sample_num / form_print.PrintProt;
                    if (sample_num % form_print.PrintProt > 0) {
                        page += 1;
                    }
                    break;
                case PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE:
                    // A current-page print prints the saved screen position as a single page.
                    start = print_inf.h_scr_graph_val;
                    sample_num = form_print.PrintProt;
                    if ((start - sample_num) < 0) {
                        sample_num = start;    //表示誤差対策
                        sample_num += 1;       //初項が表示されない
                    }
                    page = 1;
                    minimum_page = 1;
                    maximum_page = 1;
                    break;
                // Searches back from the newest sample for the first one at or before FromDateSt,
                // then on from there for the first at or before ToDateSt, and counts both ends.
                // Example: indices 800 and 500 give 301 samples, which is 2 pages at 300 per page.
                case PRINT_TYPE.PRINT_TYPE_RANGE:
                    int i = (int)trend_data.head.sample_num - 1;
                    while (true) {
                        if (trend_data.GetTrdTimeSt(i) <= form_print.FromDateSt) {
                            start = i;
                            break;
                        }
                        i--;
                    }
                    i = start;
                    while (true) {
                        if (trend_data.GetTrdTimeSt(i) <= form_print.ToDateSt) {
                            sample_num = i;
                            break;
                        }
                        i--;
                    }
                    sample_num = start - sample_num;
                    sample_num += 1;    //表示誤差対策と begin != end時の始終端比較で sample_num-1
                    page = sample_num / form_print.PrintProt;
                    if (sample_num % form_print.PrintProt > 0) {
                        page += 1;
                    }
                    minimum_page = 1;
                    maximum_page = page;
                    break;
                default:
                    start = (int)trend_data.head.sample_num - 1;
                    sample_num = (int)trend_data.head.sample_num;
                    page = sample_num / form_print.PrintProt;
                    if (sample_num % form_print.PrintProt > 0) {
                        page += 1;
                    }
                    break;
            }
            // Passes the times of the first and last printed samples, the page count and the
            // sample range.
            print_cs.SetPrintAddInf(form_print.PrintAddInf, trend_data.FileName,
                    trend_data.trd[start].time, trend_data.trd[start].dst,
                    trend_data.trd[start - (sample_num - 1)].time, trend_data.trd[start - (sample_num - 1)].dst,
                    page,
                    (uint)start, (uint)sample_num);
            // Limits printing to the computed pages and preselects all of them.
            print_cs.print_document.PrinterSettings.PrintRange = PrintRange.SomePages;
            print_cs.print_document.PrinterSettings.MinimumPage = minimum_page;
            print_cs.print_document.PrinterSettings.MaximumPage = maximum_page;
            print_cs.print_document.PrinterSettings.FromPage =
                print_cs.print_document.PrinterSettings.MinimumPage;
            print_cs.print_document.PrinterSettings.ToPage =
                print_cs.print_document.PrinterSettings.MaximumPage;
            // A current-page print reuses the screen's span, step count and event and comment
            // switches; the other types take them from the dialog.
            if (form_print.PrintType == PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE) {
                print_inf.span = trend_data.trend_conf.span;
                print_inf.prot_num = trend_data.trend_conf.prot_num;
                print_inf.opt_event = trend_data.trend_conf.event_disp;
                print_inf.opt_comment = trend_data.trend_conf.comment_disp;
            } else {
                print_inf.span = form_print.PrintSpan;
                print_inf.prot_num = (ushort)form_print.PrintProt;
                print_inf.opt_event = form_print.Event;
                print_inf.opt_comment = form_print.Comment;
            }
            print_inf.type = form_print.PrintType;
            print_inf.start = start;
            print_inf.sample_num = sample_num;
            print_inf.current_index = 0;
            // Printed grids list only visible pens, so the selected screen row, which is a pen
            // index, becomes its position among the visible pens, or -1 if that pen is hidden.
            // Example: visible pens 0, 2 and 5 with pen 5 selected give row 2.
            int z = 0;
            if (print_inf.type != PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE) {
                int screen_row = print_inf.select_row;
                print_inf.select_row = -1;
                for (int j = 0; j < trend_data.head.pen_num; j++) {
                    if (trend_data.pen_conf[j].visible) {
                        if (j == screen_row) {
                            print_inf.select_row = z;
                        break;
                        }
                        z++;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Scales the form to the printable area of the default page, keeping its aspect ratio.
        /// Example: a page area of 1000 by 700 and a form of 1016 by 736: 0.7 &lt;= 0.72, so ratio
        /// = 700 / 736 and the form becomes 966 by 700. Returns false without resizing when the
        /// result would be below MinimumSize; pd_PrintPage then scales the captured image instead.
        /// </summary>
        private bool ResizeForm()
        {
            double ratio;
            GC.Collect();
            double page_w = print_cs.print_document.DefaultPageSettings.Bounds.Width -
                (print_cs.print_document.DefaultPageSettings.Margins.Left +
                print_cs.print_document.DefaultPageSettings.Margins.Right);
            double page_h = print_cs.print_document.DefaultPageSettings.Bounds.Height -
                (print_cs.print_document.DefaultPageSettings.Margins.Top +
                print_cs.print_document.DefaultPageSettings.Margins.Bottom);
            CreateGraphics().Dispose();
            double form_h = Height;
            double form_w = Width;
            if (page_h / page_w <= form_h / form_w) {
                ratio = page_h / form_h;
            } else {
                ratio = page_w / form_w;
            }
            int _w = (int)(form_w * ratio);
            int _h = (int)(form_h * ratio);
            if (MinimumSize.Width > _w || MinimumSize.Height > _h) {
                return false;
            }
            this.Width = _w;
            this.Height = _h;
            Refresh();
            TrendPanelResize();
            return true;
        }

        /// <summary>
        /// Prints the trend. A current-page print restores the saved screen size. The other types
        /// hide the scrollbars and panel_dummy by giving them zero size, widen the grid over the
        /// scale bar's space and flatten the track bar to 2 pixels. The form is then fitted to the
        /// page, and InitTrend resets the ranges before printing. printing is set just around
        /// PrintStart, so pd_PrintPage acts only then.
        /// </summary>
        public void PrintTrend()
        {
            select_row = print_inf.select_row;
            if (print_inf.type == PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE) {
                this.Width = print_inf.form_w;
                this.Height = print_inf.form_h;
                TrendPanelResize();
            } else {
                // The grid takes over the space of the hidden vertical scrollbar.
                this.panel_digital.Width = panel_digital.Width + Scrl_scale.Width;
                this.panel_digital.Left = panel_digital.Left - Scrl_scale.Width;
                this.trkBar_trend.Height = 2;
                Scrl_time.Visible = false;
                Scrl_time.Height = 0;
                Scrl_scale.Visible = false;
                Scrl_scale.Width = 0;
                panel_dummy.Visible = false;
                panel_dummy.Height = 0;
                panel_graph.Height = picture_time.Height;
            }
            print_inf.form_resize = false;
            if (ResizeForm()) {
                print_inf.form_resize = true;
            }
            // In print mode InitTrend takes the track bar range from print_inf.prot_num, and it
            // ends with is_init set.
            InitTrend();
            print_inf.printing = true;
            print_inf.current_page = 0;
            print_cs.PrintStart();
            print_inf.printing = false;
        }

        /// <summary>
        /// Same setup as PrintTrend, but shows the print preview instead of printing.
        /// </summary>
        public void PrintTrendPreview()
        {
            select_row = print_inf.select_row;
            if (print_inf.type == PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE) {
                this.Width = print_inf.form_w;
                this.Height = print_inf.form_h;
                TrendPanelResize();
            } else {
                this.panel_digital.Width = panel_digital.Width + Scrl_scale.Width;
                this.panel_digital.Left = panel_digital.Left - Scrl_scale.Width;
                this.trkBar_trend.Height = 2;
                Scrl_time.Visible = false;
                Scrl_time.Height = 0;
                Scrl_scale.Visible = false;
                Scrl_scale.Width = 0;
                panel_dummy.Visible = false;
                panel_dummy.Height = 0;
                panel_graph.Height = picture_time.Height;
            }
            print_inf.form_resize = false;
            if (ResizeForm()) {
                print_inf.form_resize = true;
            }
            InitTrend();
            print_inf.printing = true;
            print_inf.current_page = 0;
            print_cs.PrintPreview();
            print_inf.printing = false;
        }

        /// <summary>
        /// Copies what the control currently shows on screen into a new bitmap of its client size
        /// with BitBlt. Both device contexts are released before their Graphics objects are
        /// disposed, and the caller owns the returned bitmap.
        /// </summary>
        public Bitmap CaptureControl(Control ctrl)
        {
            Graphics g1 = ctrl.CreateGraphics();
            Bitmap Img = new Bitmap(ctrl.ClientRectangle.Width, ctrl.ClientRectangle.Height, g1);
            Graphics g2 = Graphics.FromImage(Img);
            IntPtr dc1 = g1.GetHdc();
            IntPtr dc2 = g2.GetHdc();
            BitBlt(dc2, 0, 0, Img.Width, Img.Height, dc1, 0, 0, SRCCOPY);
            g1.ReleaseHdc(dc1);
            g2.ReleaseHdc(dc2);
            g2.Dispose();
            g1.Dispose();
            return Img;
        }

        /// <summary>
        /// Sets the scroll positions for the page and redraws every layer. A current-page print
        /// restores the saved screen positions; the other types put current_index at the right edge
        /// with the indicator at 0. Setting Scrl_time.Value may already redraw through its handler;
        /// the explicit chain also covers an unchanged value and adds the scale texts.
        /// </summary>
        private void PrintPageDisp()
        {
            SuspendLayout();
            if (print_inf.type == PRINT_TYPE.PRINT_TYPE_CURRENT_PAGE) {
                trkBar_trend.Value = print_inf.trk_bar_val;
                Scrl_time.Value = print_inf.h_scr_graph_val;
                Scrl_scale.Value = print_inf.v_scr_graph_val;
                grid_digital.FirstDisplayedScrollingRowIndex = print_inf.grid_digital_v_val;
                grid_digital.HorizontalScrollingOffset = print_inf.grid_digital_h_val;
            } else {
                trkBar_trend.Value = 0;
                Scrl_time.Value = print_inf.current_index;
            }
            if (select_row >= 0) {
                grid_digital[2, select_row].Style.BackColor = digital_back_color;
            }

            ControlReDraw();
            DrawScaleLine();
            DrawScaleLabel();
            UpdateScale();
            DrawTimeLine();
            DrawGraph();
            DrawEvent();
            DrawComment();
            UpdateDigitalDisp();
            DrawIndicator();
            ResumeLayout();
            Refresh();
        }

        /// <summary>
        /// Prints one page each time the shared print document asks. The first call of a job takes
        /// the first page from FromPage and the right-edge sample from start. Each page is redrawn,
        /// captured from panel_base with its children, and drawn at the top-left margin: at 1:1
        /// when the form was fitted to the page, and scaled to the printable area otherwise.
        /// </summary>
        void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (!print_inf.printing) {
                return;
            }
            if (print_inf.current_page == 0) {
                // current_page counts pages of the whole document starting at FromPage; the
                // ordinal passed below is 1 for the first printed page.
                print_inf.current_page = e.PageSettings.PrinterSettings.FromPage;
                print_inf.current_index = print_inf.start;
            }
            //ページインデックスが最大値以上なら印刷終了
            //最後の印刷ページを管理する
            print_cs.PrintAddInf(sender, e,
                print_inf.current_page - e.PageSettings.PrinterSettings.FromPage + 1);

            PrintPageDisp();

            if (m_bitmap_print != null) {
                m_bitmap_print.Dispose();
            }
            // The page image has panel_base's size, and the capture paints the children over it.
            m_bitmap_print = new Bitmap(this.panel_base.Width, this.panel_base.Height);
            DrawToBitmapWithChildren(panel_base, m_bitmap_print, new Point(0, 0));
            if (print_inf.form_resize) {
                e.Graphics.DrawImage(m_bitmap_print, e.PageSettings.Margins.Left, e.PageSettings.Margins.Top);
            } else {
                int width = e.PageBounds.Width -
                    (e.PageSettings.Margins.Left + e.PageSettings.Margins.Right);
                int height = e.PageBounds.Height -
                    (e.PageSettings.Margins.Top + e.PageSettings.Margins.Bottom);
                Graphics g = System.Drawing.Graphics.FromImage(m_bitmap_print);
                // Page sizes are in hundredths of an inch, so multiplying by DPI / 100 gives
                // pixels. Example: 750 at 96 DPI gives 720 pixels.
                double page_w = width * (g.DpiX / 100);
                double page_h = height * (g.DpiY / 100);
                g.Dispose();
                Bitmap large_img = ResizeImage(m_bitmap_print, page_w, page_h);
                e.Graphics.DrawImage(large_img, e.PageSettings.Margins.Left, e.PageSettings.Margins.Top);
                large_img.Dispose();
            }

            // After the last page, current_page goes back to 0 for the next job; otherwise the
            // next page shows the prot_num samples before this one. Example: start 999 and 300 per
            // page give pages ending at samples 999, 699 and 399.
            if (print_inf.current_page >= e.PageSettings.PrinterSettings.ToPage) {
                e.HasMorePages = false;
                print_inf.current_page = 0;
            } else {
                e.HasMorePages = true;
                print_inf.current_page++;
                print_inf.current_index = print_inf.current_index - print_inf.prot_num;
            }
        }

        /// <summary>
        /// Control.DrawToBitmap as .NET does it: the control and, over it, its children, back to
        /// front. Mono's DrawToBitmap paints the control alone, at the bitmap's origin. The print
        /// form is hidden while it prints, so Visible is false for every child; the controls that
        /// printing hides are the ones it sizes to zero.
        /// </summary>
        private static void DrawToBitmapWithChildren(Control ctrl, Bitmap bitmap, Point at)
        {
            using (Bitmap own = new Bitmap(ctrl.Width, ctrl.Height))
            using (Graphics g = Graphics.FromImage(bitmap)) {
                ctrl.DrawToBitmap(own, new Rectangle(0, 0, ctrl.Width, ctrl.Height));
                g.DrawImage(own, at.X, at.Y, ctrl.Width, ctrl.Height);
            }
            // Controls[0] is the frontmost child, so walking from the last index paints back to
            // front.
            for (int i = ctrl.Controls.Count - 1; i >= 0; i--) {
                Control child = ctrl.Controls[i];
                if (child.Width > 0 && child.Height > 0) {
                    // Child offsets add up, so each descendant lands at its own position within
                    // the top-level bitmap.
                    DrawToBitmapWithChildren(child, bitmap, new Point(at.X + child.Left, at.Y + child.Top));
                }
            }
        }

        /// <summary>
        /// Returns a new bitmap that fits inside dw by dh with the source's aspect ratio, scaled
        /// with high-quality bicubic sampling. Example: 1016 by 736 into 720 by 1000: 1.39 &gt;
        /// 0.72, so ratio = 720 / 1016 and the result is 720 by 521. The caller disposes the
        /// result.
        /// </summary>
        public static Bitmap ResizeImage(Bitmap image, double dw, double dh)
        {
            double ratio;
            double bmp_w = image.Width;
            double bmp_h = image.Height;
            if (dh / dw <= bmp_h / bmp_w) {
                ratio = dh / bmp_h;
            } else {
                ratio = dw / bmp_w;
            }
            int _w = (int)(bmp_w * ratio);
            int _h = (int)(bmp_h * ratio);
            Bitmap large_img = new Bitmap(_w, _h);
            Graphics g = Graphics.FromImage(large_img);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(image, 0, 0, large_img.Width, large_img.Height);
            g.Dispose();
            return large_img;
        }

        /// <summary>
        /// Asks for a file name, defaulting to one built from the first sample's time, and writes
        /// the CSV; the success message appears only when make_csv reports success.
        /// </summary>
        public void MakeCsv()
        {
            saveFileDialog1.FileName = "Trend_" + trend_data.trd[0].time.ToString("yyyyMMddHHmmssfff.CSV");
            saveFileDialog1.Filter = res_db.GetMessage(this.Tag.ToString(), "msg1");
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (csv_trend.make_csv(saveFileDialog1.FileName))
                {
                    MessageBox.Show(res_db.GetCommonMessage("msg1"), res_db.GetCommonMessage("msg2"),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Saves the screen state that a current-page print restores.
        /// </summary>
        public void GetPrintConf(PrintConf conf)
        {
            conf.form_w = Width;
            conf.form_h = Height;
            conf.h_scr_graph_val = Scrl_time.Value;
            conf.v_scr_graph_val = Scrl_scale.Value;
            conf.select_row = select_row;
            conf.trk_bar_val = trkBar_trend.Value;
            conf.grid_digital_v_val = grid_digital.FirstDisplayedScrollingRowIndex;
            conf.grid_digital_h_val = grid_digital.HorizontalScrollingOffset;
            conf.comp_start_index = comp_data.StartIndex;
            conf.comp_v_scr_graph_val = comp_data.VScrVal;
        }

        /// <summary>
        /// Loads a saved screen state into print_inf. The compare vertical scroll value becomes
        /// comp_offset_y, which ShowTrend uses as VScrVal in print mode.
        /// </summary>
        public void SetPrintConf(PrintConf conf)
        {
            print_inf.form_w = conf.form_w;
            print_inf.form_h = conf.form_h;
            print_inf.h_scr_graph_val = conf.h_scr_graph_val;
            print_inf.v_scr_graph_val = conf.v_scr_graph_val;
            print_inf.select_row = conf.select_row;
            print_inf.trk_bar_val = conf.trk_bar_val;
            print_inf.grid_digital_v_val = conf.grid_digital_v_val;
            print_inf.grid_digital_h_val = conf.grid_digital_h_val;
            print_inf.comp_start_index = conf.comp_start_index;
            print_inf.comp_offset_y = conf.comp_v_scr_graph_val;
            print_inf.span = trend_data.trend_conf.span;
            print_inf.prot_num = trend_data.trend_conf.prot_num;
        }

        /// <summary>
        /// Scrolls so the indicator marks the first sample at or after dt. A nonzero dst subtracts
        /// TsDst from dt before it is compared with GetTrdTimeSt. Times before the file map to
        /// sample 0, and times after it map to the last sample.
        /// </summary>
        public void DispDemandTime(DateTime dt, byte dst)
        {
            int set_index, set_scr_val, set_trkbar_val;
            DateTime set_dt = dt;
            if (dst != 0){
                set_dt -= trend_data.TsDst;
            }
            // A target before the first sample goes to sample 0.
            if(trend_data.GetTrdTimeSt(0) > set_dt) {
                set_index = 0;
            } else {
                set_index = 0;
                // Linear search for the first sample whose time is at or after the target; if none
                // is found, the last sample is used.
                for (; set_index < trend_data.head.sample_num; set_index++) {
                    if (trend_data.GetTrdTimeSt(set_index) >= set_dt) {
                        break;
                    }
                }
                if (set_index >= trend_data.head.sample_num) {
                    set_index = (int)trend_data.head.sample_num - 1;
                }
            }
            // With more than half a screen of samples after the target, the target is put
            // mid-screen; otherwise the newest sample goes to the right edge and the indicator
            // moves back to the target. Example: with 1000 samples and 300 steps, target 400 gives
            // scroll 550 and track bar 150, and target 900 gives scroll 999 and track bar 99.
            if ((trend_data.head.sample_num - set_index) > (trend_data.trend_conf.prot_num / 2)) {
                set_scr_val = set_index + (trend_data.trend_conf.prot_num / 2);
                set_trkbar_val = trend_data.trend_conf.prot_num / 2;
            } else {
                set_scr_val = (int)trend_data.head.sample_num - 1;
                set_trkbar_val = (int)trend_data.head.sample_num - set_index -1;
            }
            Scrl_time.Value = set_scr_val;
            trkBar_trend.Value = set_trkbar_val;
        }

        private void picture_indicator_MouseDown(object sender, MouseEventArgs e)
        {
            bDrag = true;
            posDrag = e.Location;
        }

        private void picture_indicator_MouseUp(object sender, MouseEventArgs e)
        {
            bDrag = false;
        }

        /// <summary>
        /// Scrolls through time while dragging on the plot. Moving the mouse left moves Scrl_time
        /// towards newer samples in whole plot steps, and the leftover fraction is kept in dMod.
        /// Example: a step of 2.55 and a 6 pixel move left give 2.35, so the scroll moves by 2 and
        /// 0.35 carries over. A move that would leave the sample range is ignored.
        /// </summary>
        private void picture_indicator_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Location.X < 0 || e.Location.X > picture_base.Width)
            {
                return;
            }
            if (bDrag)
            {
                // Pixels per plot step, taken from the screen settings.
                double trendPitch = (double)picture_base.Width / trend_data.trend_conf.prot_num;
                double value = ((posDrag.X - e.Location.X) / trendPitch) + dMod;
                if (Math.Abs(value) >= 1.0)
                {
                    dMod = value % 1;
                    if ((Scrl_time.Value + (int)value) >= trend_data.head.sample_num ||
                        (Scrl_time.Value + (int)value) < 0)
                    {
                        return;
                    }
                    Scrl_time.Value += (int)value;
                    posDrag = e.Location;
                }
            }
        }

        /// <summary>
        /// A click on the scale panel clears the row selection, and the scale returns to the
        /// default texts, -20.0 to 120.0.
        /// </summary>
        private void panel_scale_MouseDown(object sender, MouseEventArgs e)
        {
            if (select_row >= 0)
            {
                grid_digital[2, select_row].Style.BackColor = Color.White;
            }
            GridDigitalClearSelection();
            select_row = -1;
            SuspendLayout();
            DrawScaleLabel();
            UpdateScale();
            ResumeLayout();
        }

        /// <summary>
        /// Repaints the whole grid after a scroll, so every visible cell goes through CellPainting
        /// again.
        /// </summary>
        private void grid_digital_Scroll(object sender, ScrollEventArgs e)
        {
            ((DataGridView)sender).Invalidate();
        }
    }
}
