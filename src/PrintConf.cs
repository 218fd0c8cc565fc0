namespace TR30Viewer
{
    /// <summary>
    /// The trend screen's view (size, scroll positions, selected pen, comparison pen), copied by
    /// FormTrend_H.GetPrintConf so that a print form can draw the same view.
    /// </summary>
    public class PrintConf
    {
        public int form_w;
        public int form_h;
        public int h_scr_graph_val;
        public int v_scr_graph_val;
        public int select_row;
        public int trk_bar_val;
        public int grid_digital_v_val;
        public int grid_digital_h_val;
        public int comp_start_index;
        public int comp_v_scr_graph_val;
    }
}
