/*
 * Holds the settings of one pen: channel identity and names, on and off labels, color, thickness
 * flag, unit, and a raw and a display scale range.
 */
using System;
using System.Drawing;

namespace TR30Viewer
{
    public class TrdPenInf
    {
        public Int16 pen_no;
        public CH_TYPE type;
        public Int16 ch_no;
        public CH_DATA_TYPE data_type;
        public string ch_name;
        public string ch_comment;
        public string on_name;
        public string off_name;
        public double scale_100;
        public double scale_0;
        public double scale;
        public Int16 point;
        public double disp_scale_100;
        public double disp_scale_0;
        public Color pen_color;
        public bool pen_thick;
        public string unit;
        public Int16 fnc_exp;
        public Int16 fnc_log;

        public TrdPenInf()
        {
            // Both ranges start as 0 to 100; scale itself is left at 0.0.
            scale_100 = 100.0;
            scale_0 = 0.0;
            disp_scale_100 = 100.0;
            disp_scale_0 = 0.0;
            // Already zero by default; set again explicitly.
            fnc_exp = 0;
            fnc_log = 0;
        }
    };
}
