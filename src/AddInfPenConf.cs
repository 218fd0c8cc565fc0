/*
 * Groups a visibility flag, two 16-bit offsets and a digital mode.
 */
using System;

namespace TR30Viewer
{
    public class AddInfPenConf
    {
        public bool visible;
        public Int16 offset_on;
        public Int16 offset_off;
        public DIGITAL_MODE digital_mode;
    }
}
