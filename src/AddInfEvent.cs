/*
 * Holds two public colors, named odd and even, as plain fields.
 */
using System.Drawing;

namespace TR30Viewer
{
    public class AddInfEvent
    {
        public Color odd;
        public Color even;
    }
}
