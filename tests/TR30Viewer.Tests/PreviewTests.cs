/*
 * Runs File > Print preview on the trend, event and comment screens and checks the pages the
 * preview window shows, by counting pixels of a pen colour or the lines of a printed table. A
 * further test checks that the page count of the comment list follows the orientation set in its
 * page setup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TR30Viewer.Tests
{
    public class PreviewTests
    {
        /// <summary>Runs File > Print preview on the active screen, answering its options dialog with OK.</summary>
        static List<Bitmap> Preview(FormParent parent, string dialog)
        {
            // Both watches run while printPreview runs: its options dialog is answered with OK,
            // and the preview window it opens gives up its pages.
            return Helpers.PreviewWindowPages(() => Helpers.WithDialogs(dialog,
                f => Helpers.Ctrl<Button>(f, "button_ok").PerformClick(), () => Helpers.Call(parent, "printPreview")));
        }

        /// <summary>
        /// Samples every second row and column, a quarter of the page's pixels, which is enough to
        /// find the drawn pens.
        /// </summary>
        static int Count(Bitmap page, Func<Color, bool> which)
        {
            int n = 0;
            for (int y = 0; y < page.Height; y += 2)
                for (int x = 0; x < page.Width; x += 2)
                    if (which(page.GetPixel(x, y))) n++;
            return n;
        }

        [Fact]
        public void TrendPreviewPagesHoldTheGraph()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("sample.TRD"));
            List<Bitmap> pages = Preview(parent, "FormPrint");
            Assert.Equal(3, pages.Count);                     // 600 samples at 240 plots a page
            foreach (Bitmap page in pages)
            {
                // the pen colours of Temp1 (red) and Press1 (blue) are drawn on each page
                Assert.True(Count(page, c => c.R > 200 && c.G < 60 && c.B < 60) > 50);
                Assert.True(Count(page, c => c.B > 200 && c.R < 60 && c.G < 60) > 50);
            }
        }

        [Fact]
        public void EventAndCommentPreviewsPrintEveryRow()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("many.TRD"));
            Helpers.Call(parent, "ShowEvent");
            List<Bitmap> pages = Preview(parent, "FormPrintEvent");
            // 40 events and 30 comments each take two landscape pages of 20 rows.
            Assert.Equal(2, pages.Count);
            Assert.Equal(40, pages.Sum(p => Helpers.TableRows(p)));

            Helpers.Call(parent, "ShowComment");
            pages = Preview(parent, "FormPrintComment");
            Assert.Equal(2, pages.Count);
            Assert.Equal(30, pages.Sum(p => Helpers.TableRows(p)));
        }

        [Fact]
        public void ListPagesFollowThePageSetupOrientation()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("many.TRD"));
            PrintComment print = PrintComment.GetInstance;
            // Each call reruns PrintSetOption through the dialog with OK and reads the page count
            // PrintComment keeps in page_num.
            Func<int> pages = () =>
            {
                Helpers.WithDialogs("FormPrintComment", f => Helpers.Ctrl<Button>(f, "button_ok").PerformClick(),
                    () => Helpers.Call(parent.formComment, "PrintSetOption", PRINT_PATTERN.PRINT_PATTERN_PREVIEW));
                return (int)Helpers.Field(print, "page_num");
            };
            // The page setup starts landscape; the finally puts landscape back, as the same
            // PrintComment serves later tests.
            Assert.True(print.page_setup_dlg.PageSettings.Landscape);
            Assert.Equal(2, pages());                       // 30 comments, 20 rows a landscape A4 page
            print.page_setup_dlg.PageSettings.Landscape = false;
            try
            {
                Assert.Equal(1, pages());                   // 30 rows a portrait A4 page
            }
            finally
            {
                print.page_setup_dlg.PageSettings.Landscape = true;
            }
        }
    }
}
