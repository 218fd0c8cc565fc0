/*
 * Checks that TrendFileData reads and writes trend files. The cases are a full sample file with
 * events, comments and the viewer settings block, a file without that block, a file with a bad
 * signature, and a write followed by a re-read. Most values come from the object Helpers.Read
 * returns, but the bad-signature test checks IsRead on GetInstance, so the test treats the two as
 * the same state.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace TR30Viewer.Tests
{
    public class TrendFileDataTests
    {
        [Fact]
        public void ReadsSampleFile()
        {
            TrendFileData trd = Helpers.Read(Helpers.Data("sample.TRD"));

            Assert.True(trd.IsRead);
            Assert.Equal("Line A", trd.head.name1);
            Assert.Equal("Test run", trd.head.name3);
            Assert.Equal(4, trd.head.pen_num);
            Assert.Equal(600, trd.trd.Length);
            Assert.Equal(5, trd.event_lst.Count);
            Assert.Equal(3, trd.comment_lst.Count);
            Assert.Equal(new DateTime(2026, 3, 1, 8, 0, 0), trd.trd[0].time);
            Assert.Equal(new DateTime(2026, 3, 1, 8, 9, 59), trd.trd[599].time);
            Assert.Equal("Press1", trd.pen_inf[1].ch_name);
            // data is indexed by pen, and the trailing comments give each pen's channel type, so
            // the four pens cover integer, unsigned, digital and float values.
            Assert.Equal(516, trd.trd[1].data[0].datai);          // INT
            Assert.Equal(995, trd.trd[599].data[1].datai);        // UINT
            Assert.Equal(1, trd.trd[60].data[2].datai);           // DI
            // The last argument compares to three decimal places, because dataf is a float.
            Assert.Equal(35.3647f, trd.trd[60].data[3].dataf, 3); // float
            Assert.Contains(trd.event_lst, e => e.message == "Pump start");
            Assert.Contains(trd.comment_lst, c => c.comment == "Valve opened");
            // the viewer settings block
            Assert.Equal(Color.FromArgb(255, 255, 255, 224).ToArgb(), trd.trend_conf.back_color.ToArgb());
            Assert.Equal(240, trd.trend_conf.prot_num);
            Assert.True(trd.trend_conf.event_disp);
            Assert.Equal(DIGITAL_MODE.DIGITAL_MODE_ACTUAL, trd.pen_conf[0].digital_mode);
            Assert.Equal(Color.FromArgb(255, 224, 255, 224).ToArgb(), trd.event_conf.odd.ToArgb());
        }

        [Fact]
        public void FileWithoutSettingsBlockGetsDefaults()
        {
            TrendFileData trd = Helpers.Read(Helpers.Data("noconf.TRD"));

            Assert.True(trd.IsRead);
            // This is compared directly with the named colour, so the default has to be assigned
            // from Color.WhiteSmoke itself rather than built from its ARGB value.
            Assert.Equal(Color.WhiteSmoke, trd.trend_conf.back_color);
            Assert.Equal(SPAN.SPAN_4_M, trd.trend_conf.span);
            Assert.Equal(240, trd.trend_conf.prot_num);
        }

        [Fact]
        public void BadSignatureIsRefused()
        {
            Assert.ThrowsAny<Exception>(() => Helpers.Read(Helpers.Data("bad.TRD")));
            // A refused file has to leave the singleton marked as unread.
            Assert.False(TrendFileData.GetInstance.IsRead);
        }

        [Fact]
        public void SaveAndReopenKeepsData()
        {
            TrendFileData trd = Helpers.Read(Helpers.Data("sample.TRD"));
            // Changing both a comment and a setting lets the re-read show that the comment list
            // and the settings block are written back, not only the samples.
            trd.comment_lst[1].comment = "Changed";
            trd.trend_conf.back_color = Color.FromArgb(255, 1, 2, 3);
            string path = Path.Combine(Path.GetTempPath(), "trv_save.TRD");
            // The using blocks close the file before Helpers.Read opens it again.
            using (FileStream fs = new FileStream(path, FileMode.Create))
            using (BinaryWriter bw = new BinaryWriter(fs))
            {
                trd.WriteTrendFile(fs, bw, path);
            }

            trd = Helpers.Read(path);
            Assert.Equal(600, trd.trd.Length);
            Assert.Equal(995, trd.trd[599].data[1].datai);
            Assert.Contains(trd.comment_lst, c => c.comment == "Changed");
            Assert.Equal(Color.FromArgb(255, 1, 2, 3).ToArgb(), trd.trend_conf.back_color.ToArgb());
            Assert.Equal(5, trd.event_lst.Count);
        }
    }
}
