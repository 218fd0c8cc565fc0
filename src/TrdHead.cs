/*
 * Holds three names, the pen count, unsigned sample, event and comment counts, a sample speed and
 * page names.
 */
using System;

namespace TR30Viewer
{
    public class TrdHead
    {
        public string name1;
        public string name2;
        public string name3;
        public Int16 pen_num;
        public UInt32 sample_num;
        public UInt32 event_num;
        public UInt32 comment_num;
        public SAMPLE_SPEED speed;
        public string[] page_name;

        public TrdHead()
        {
            // Default used until a caller assigns one.
            speed = SAMPLE_SPEED.RATE_1S;
        }
    };
}
