/*
 * Checks the print options of the event and comment lists: a time range with a DT bound must count
 * and print the same rows, an inverted range must be refused, and printing after a current-page
 * preview must repeat the previewed page. Rows on page images are counted by Helpers.TableRows,
 * and the options dialogs are answered through Helpers.WithDialogs while PrintSetOption or
 * printPreview waits on them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TR30Viewer.Tests
{
    public class ListPrintTests
    {
        // 08:08:00 DT (08:07:00 standard) back to 08:02:00 standard
        static readonly DateTime From = new DateTime(2026, 3, 1, 9, 7, 0);
        /// <summary>
        /// From is entered as a DT time and To as standard time, so in standard time the range runs
        /// from From less TsDst back to To.
        /// </summary>
        static readonly DateTime To = new DateTime(2026, 3, 1, 8, 2, 0);

        /// <summary>
        /// Chooses the time-range option and marks only the newer bound, dtp_from, as DT.
        /// </summary>
        static void SetRange(Form f, DateTime from, DateTime to)
        {
            Helpers.Ctrl<RadioButton>(f, "radio_range").Checked = true;
            Helpers.Ctrl<DateTimePicker>(f, "dtp_from").Value = from;
            Helpers.Ctrl<CheckBox>(f, "checkBox_from_dt").Checked = true;
            Helpers.Ctrl<DateTimePicker>(f, "dtp_to").Value = to;
            Helpers.Ctrl<CheckBox>(f, "checkBox_to_dt").Checked = false;
        }

        [Fact]
        public void EventPrintOfDtRangeCountsAndPrintsSameRows()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("many.TRD"));
            TrendFileData trd = TrendFileData.GetInstance;
            // the newer half of the events was recorded in daylight-saving time
            foreach (EventData ev in trd.event_lst.Skip(20))
            {
                ev.dst = 1;
                ev.time += trd.TsDst;
            }
            parent.formEvent.event_init();
            parent.formEvent.event_set_data();
            // The expected count puts each event in standard time (its time less TsDst when dst is
            // 1) and keeps those from To up to From less TsDst, both ends included.
            int expected = trd.event_lst.Count(ev => (ev.dst == 0 ? ev.time : ev.time - trd.TsDst) <= From - trd.TsDst
                && (ev.dst == 0 ? ev.time : ev.time - trd.TsDst) >= To);

            bool ok = false;
            // The test needs PrintSetOption to return true after OK and to leave the row count in
            // print_inf.sample_num.
            Helpers.WithDialogs("FormPrintEvent", f =>
            {
                SetRange(f, From, To);
                Helpers.Ctrl<Button>(f, "button_ok").PerformClick();
            }, () => ok = (bool)Helpers.Call(parent.formEvent, "PrintSetOption", PRINT_PATTERN.PRINT_PATTERN_PREVIEW));
            Assert.True(ok);
            object inf = Helpers.Field(parent.formEvent, "print_inf");
            Assert.Equal(expected, (int)inf.GetType().GetField("sample_num").GetValue(inf));

            // After event_print_init the document is printed into page images; the table rows
            // summed over all pages must equal the count the dialog gave.
            Helpers.Call(parent.formEvent, "event_print_init");
            int printed = Helpers.Preview(PrintEvent.GetInstance.print_document).Sum(p => Helpers.TableRows(p));
            Assert.Equal(expected, printed);
        }

        [Fact]
        public void ListPrintDialogRefusesInvertedRange()
        {
            Helpers.LoadLanguage();
            // The comment dialog is built straight from a file read with Helpers.Read, its bounds
            // being the times of comments 29 and 0.
            TrendFileData trd = Helpers.Read(Helpers.Data("many.TRD"));
            using (FormPrintComment f = new FormPrintComment(1, 1, trd.comment_lst[29].time, trd.comment_lst[0].time,
                true, PRINT_PATTERN.PRINT_PATTERN_PRINT, 0, 0))
            {
                f.Show();
                // With To and From swapped the older time stands in the from field; OK must show
                // the message, leave DialogResult unset and keep the Print text on the button.
                SetRange(f, To, From);
                string msg = Helpers.AnswerMessageBoxes(() => Helpers.Ctrl<Button>(f, "button_ok").PerformClick());
                Assert.Contains("time range is not valid", msg);
                Assert.NotEqual(DialogResult.OK, f.DialogResult);
                Assert.Equal("Print", Helpers.Ctrl<Button>(f, "button_ok").Text);
            }
        }

        /// <summary>
        /// Encodes a page as PNG bytes so that two pages can be compared byte for byte.
        /// </summary>
        static byte[] Png(Bitmap page)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                page.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }

        [Fact]
        public void CurrentPagePrintAfterPreviewRepeatsThePreviewedPage()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("many.TRD"));
            Helpers.Call(parent, "ShowEvent");
            DataGridView grid = Helpers.Ctrl<DataGridView>(parent.formEvent, "dataGridView1");
            grid.Refresh();
            // OnMouseWheel is protected, so the wheel turn is sent through reflection; the Refresh
            // calls let the grid lay out its displayed rows before and after the scroll.
            Helpers.Call(grid, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 10, 100, -120));   // scrolled down
            grid.Refresh();
            // The first displayed row must lie past row 0, or the current page could not be told
            // apart from the first.
            int shown = grid.Rows.GetFirstRow(DataGridViewElementStates.Displayed);
            Assert.True(shown > 0);
            List<Bitmap> preview = null;
            string msg = Helpers.AnswerMessageBoxes(() => preview = Helpers.PreviewWindowPages(() =>
                Helpers.WithDialogs("FormPrintEvent", f =>
                {
                    // radio_current selects the rows of the page the grid shows.
                    Helpers.Ctrl<RadioButton>(f, "radio_current").Checked = true;
                    Helpers.Ctrl<CheckBox>(f, "checkBox_date").Checked = false;     // the clock moves on
                    Helpers.Ctrl<Button>(f, "button_ok").PerformClick();
                }, () => Helpers.Call(parent, "printPreview"))));
            // No message box may appear while the preview runs.
            Assert.Equal("", msg);
            // the preview window's Print button prints the document again as the preview left it:
            // the same rows from the one shown first, and the same page number
            List<Bitmap> print = Helpers.Preview(PrintEvent.GetInstance.print_document);
            // Printing the same document again after the preview must give a first page identical
            // to the previewed one.
            Assert.Equal(Png(preview[0]), Png(print[0]));
            Assert.Equal(shown, (int)Helpers.Field(parent.formEvent, "iRow"));     // where the next print starts
        }
    }
}
