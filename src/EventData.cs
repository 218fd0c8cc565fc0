/*
 * Mutable record for one event: code, time, dst byte, channel type, number, name and comment,
 * message text, color, pos and event_no.
 */
using System;
using System.Drawing;

namespace TR30Viewer
{
    public class EventData
    {
        public Int16 code;
        public DateTime time;
        public byte dst;
        public EVE_CH_TYPE type;
        public Int16 ch_no;
        public string ch_name;
        public string ch_comment;
        public string message;
        public Color eve_color;
        public Int32 pos;

        public Int16 event_no;

        public EventData()
        {
        }
    }
}
