/*
 * Plain holder for a back color, scale size, span, prot_num and two display flags.
 */
using System;
using System.Drawing;

namespace TR30Viewer
{
    public class AddInfTrendConf
    {
        public Color back_color;
        public UInt16 scale_size;
        public SPAN span;
        public UInt16 prot_num;
        public bool event_disp;
        public bool comment_disp;
    }
}
