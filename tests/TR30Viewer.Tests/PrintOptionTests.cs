/*
 * Checks how the trend print options become a page count, a start sample and a sample count for
 * all pages, a page range and a time range with a DT bound, and that the dialog refuses an
 * inverted time range or page range. The dialog is built from a file read with Helpers.Read and
 * shown without FormParent; PrintSetOption of a print-mode FormTrend_H reads it and leaves its
 * results in page_num of Print and in its own print_inf.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace TR30Viewer.Tests
{
    public class PrintOptionTests
    {
        static FormPrint NewFormPrint(TrendFileData trd)
        {
            // as FormParent.printPreview builds it: 600 samples at 240 plots give 3 pages
            return new FormPrint(1, 3, trd.trd[599].time, trd.trd[599].dst, trd.trd[0].time, trd.trd[0].dst,
                true, PRINT_PATTERN.PRINT_PATTERN_PREVIEW);
        }

        /// <summary>Clicks OK on the shown dialog and runs PrintSetOption on a print form; returns (pages, start, samples).</summary>
        static Tuple<int, int, int> Apply(FormPrint pform)
        {
            // The form must be shown so that its OK handler runs and sets DialogResult.
            pform.Show();
            Helpers.Ctrl<Button>(pform, "button_ok").PerformClick();
            Assert.Equal(DialogResult.OK, pform.DialogResult);
            using (FormTrend_H printform = new FormTrend_H(TREND_H_MODE.TREND_H_MODE_PRINT))
            {
                // A PrintConf with every field zero is given before PrintSetOption runs.
                printform.SetPrintConf(new PrintConf());
                Assert.True(printform.PrintSetOption(pform));
                object inf = Helpers.Field(printform, "print_inf");
                return Tuple.Create((int)Helpers.Field(Print.GetInstance, "page_num"),
                    (int)inf.GetType().GetField("start").GetValue(inf), (int)inf.GetType().GetField("sample_num").GetValue(inf));
            }
        }

        [Fact]
        public void TrendPrintComputesPagesAndSamples()
        {
            Helpers.LoadLanguage();
            TrendFileData trd = Helpers.Read(Helpers.Data("sample.TRD"));

            // all pages at the chosen span (4 min = 240 plots): 600 samples, 3 pages
            using (FormPrint pform = NewFormPrint(trd))
            {
                // All pages: start at the newest sample, 599, and take all 600 samples, 3 pages of
                // 240.
                Assert.Equal(Tuple.Create(3, 599, 600), Apply(pform));
                Assert.Equal(3, pform.ToPage);
            }

            // pages 2..3: from sample 599 - 240 back to the oldest
            using (FormPrint pform = NewFormPrint(trd))
            {
                Helpers.Ctrl<RadioButton>(pform, "radio_page").Checked = true;
                Helpers.Ctrl<NumericUpDown>(pform, "numeric_from_page").Value = 2;
                // From page 2: start is 599 - 240 = 359 and 360 samples remain, filling 2 pages
                // (240 + 120).
                Assert.Equal(Tuple.Create(2, 359, 360), Apply(pform));
            }

            // 08:05:00 back to 08:01:00 where the newer bound is given in DT (09:05:00 DT)
            using (FormPrint pform = NewFormPrint(trd))
            {
                Helpers.Ctrl<RadioButton>(pform, "radio_range").Checked = true;
                Helpers.Ctrl<DateTimePicker>(pform, "dtp_from").Value = new DateTime(2026, 3, 1, 9, 5, 0);
                Helpers.Ctrl<CheckBox>(pform, "checkBox_from_dt").Checked = true;
                Helpers.Ctrl<DateTimePicker>(pform, "dtp_to").Value = new DateTime(2026, 3, 1, 8, 1, 0);
                // 09:05:00 DT is 08:05:00 in standard time; at 240 plots in 4 minutes, the 241
                // samples from there back to 08:01:00, both ends included, start at sample 300 and
                // take 2 pages.
                Assert.Equal(Tuple.Create(2, 300, 241), Apply(pform));
            }
        }

        [Fact]
        public void TrendPrintDialogRefusesBadRanges()
        {
            Helpers.LoadLanguage();
            TrendFileData trd = Helpers.Read(Helpers.Data("sample.TRD"));
            using (FormPrint pform = NewFormPrint(trd))
            {
                pform.Show();
                Helpers.Ctrl<RadioButton>(pform, "radio_range").Checked = true;
                // dtp_from holds the newer bound, so 08:01:00 as from and 08:05:00 as to make an
                // inverted range.
                Helpers.Ctrl<DateTimePicker>(pform, "dtp_from").Value = new DateTime(2026, 3, 1, 8, 1, 0);
                Helpers.Ctrl<DateTimePicker>(pform, "dtp_to").Value = new DateTime(2026, 3, 1, 8, 5, 0);
                string msg = Helpers.AnswerMessageBoxes(() => Helpers.Ctrl<Button>(pform, "button_ok").PerformClick());
                Assert.Contains("time range is not valid", msg);
                Assert.NotEqual(DialogResult.OK, pform.DialogResult);

                Helpers.Ctrl<RadioButton>(pform, "radio_page").Checked = true;
                // Pages 3 to 2 are refused, and the message gives the allowed span, 1 up to 3.
                Helpers.Ctrl<NumericUpDown>(pform, "numeric_from_page").Value = 3;
                Helpers.Ctrl<NumericUpDown>(pform, "numeric_to_page").Value = 2;
                msg = Helpers.AnswerMessageBoxes(() => Helpers.Ctrl<Button>(pform, "button_ok").PerformClick());
                Assert.Contains("Enter pages from 1 up to 3", msg);
                Assert.NotEqual(DialogResult.OK, pform.DialogResult);
            }
        }
    }
}
