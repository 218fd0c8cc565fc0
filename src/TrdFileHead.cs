/*
 * Header record with a 32-bit signature, a file version, Int16 section sizes and a yob array left
 * null.
 */
using System;

namespace TR30Viewer
{
    public class TrdFileHead
    {
        public UInt32 signature;
        public Int16 file_ver;
        public Int16 sz_head;
        public Int16 sz_pen_inf;
        public Int16 sz_trend_data;
        public Int16 sz_event_data;
        public Int16 sz_comment_data;
        public Int16 sz_pen_inf2;
        public Int16[] yob;

        public TrdFileHead()
        {
        }
    };
}
