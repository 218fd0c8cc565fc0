/*
 * One sample: a time, dst byte and IntFloatUnion array, initially null.
 */
using System;

namespace TR30Viewer
{
    public class SamplingData
    {
        public DateTime time;
        public byte dst;
        public IntFloatUnion[] data;

        public SamplingData()
        {
        }
    }
}
