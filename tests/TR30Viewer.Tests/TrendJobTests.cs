/*
 * Runs editing and export jobs by calling private handlers on FormParent and its child forms. The
 * jobs are the toolbar toggles, the trend and pen settings dialogs, the limit of 32 visible pens,
 * comment insertion, saving and CSV export. Every test starts by opening a file and then checks
 * the shared TrendFileData singleton held in trd. Each dialog test passes two actions: one fills
 * the dialog each time it opens, and one triggers it. The fill action runs again after a refused
 * OK, so it uses a flag or a counter to enter different input on each pass.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TR30Viewer.Tests
{
    public class TrendJobTests
    {
        /// <summary>
        /// This holds the singleton itself, so the assertions see the state the forms change.
        /// </summary>
        static TrendFileData trd = TrendFileData.GetInstance;

        [Fact]
        public void ToolbarTogglesEventAndCommentMarks()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("sample.TRD"));
            Assert.True(trd.trend_conf.event_disp);
            // One click on each button turns its marks off and marks the data as edited.
            Helpers.Call(parent, "toolStripButton_event_Click_1", null, EventArgs.Empty);
            Helpers.Call(parent, "toolStripButton_comment_Click_1", null, EventArgs.Empty);
            Assert.False(trd.trend_conf.event_disp);
            Assert.False(trd.trend_conf.comment_disp);
            Assert.True(trd.IsEdit);

            // events stamped at or after the last sample stack at the right edge of the newest view
            foreach (EventData ev in trd.event_lst)
            {
                // Every event is moved to sample_num, which is one past the last index 599, to
                // check that turning events back on copes with marks beyond the last sample.
                ev.pos = (int)trd.head.sample_num;
            }
            Helpers.Call(parent, "toolStripButton_event_Click_1", null, EventArgs.Empty);
            Assert.True(trd.trend_conf.event_disp);
        }

        [Fact]
        public void TrendSettingsApplyAndRefuseBadScale()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("sample.TRD"));
            string msg = "";
            Helpers.WithDialogs("FormConfTrend", f =>
            {
                ComboBox scale = Helpers.Ctrl<ComboBox>(f, "combo_scale");
                // msg is empty only on the first pass, so 30 is tried first; it is below the 50%
                // minimum and is refused with a message. The second pass then enters 150% and the
                // second span.
                if (msg == "")
                {
                    scale.Text = "30";
                    msg = Helpers.AnswerMessageBoxes(() => Helpers.Ctrl<Button>(f, "button_ok").PerformClick());
                    return;
                }
                scale.Text = "150%";
                Helpers.Ctrl<ComboBox>(f, "combo_span").SelectedIndex = 1;
                Helpers.Ctrl<Button>(f, "button_ok").PerformClick();
            }, () => Helpers.Call(parent, "toolStripButton_trend_set_Click", null, EventArgs.Empty));
            Assert.Contains("Enter a scale from 50% to 400%.", msg);
            Assert.Equal(150, trd.trend_conf.scale_size);
            Assert.Equal(SPAN.SPAN_10_M, trd.trend_conf.span);
            // At the file's 1 s sampling rate, 4 minutes gives the 240 points seen before, and the
            // chosen 10 minutes gives 600, so prot_num follows the span.
            Assert.Equal(600, trd.trend_conf.prot_num);

            // a saved span that this speed does not offer: the dialog opens on the first span
            trd.trend_conf.span = SPAN.SPAN_500_MS;
            int shown = -1;
            msg = Helpers.AnswerMessageBoxes(() => Helpers.WithDialogs("FormConfTrend", f =>
            {
                shown = Helpers.Ctrl<ComboBox>(f, "combo_span").SelectedIndex;
                Helpers.Ctrl<Button>(f, "button_cancel").PerformClick();
            }, () => Helpers.Call(parent, "toolStripButton_trend_set_Click", null, EventArgs.Empty)), DialogResult.Cancel);
            // An unoffered saved span opens the dialog without any message.
            Assert.Equal("", msg);
            Assert.Equal(0, shown);
        }

        [Fact]
        public void PenSettingsApplyOffsetsAndComparison()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("sample.TRD"));
            string msg = "";
            int stage = 0;
            Helpers.WithDialogs("FormConfPen", f =>
            {
                DataGridView grid = Helpers.Ctrl<DataGridView>(f, "grid_pen");
                Button ok = Helpers.Ctrl<Button>(f, "button_ok");
                // stage counts how many times the dialog has opened, so each pass corrects the
                // last error and makes the next change.
                switch (stage++)
                {
                    case 0:
                        // Row 2 is pen 3, and 150 lies outside 0 to 100, so the message names Pen
                        // 3.
                        grid["offset_off", 2].Value = "150";     // the DI pen
                        msg += Helpers.AnswerMessageBoxes(() => ok.PerformClick());
                        break;
                    case 1:
                        grid["offset_off", 2].Value = "20";
                        // Setting the upper limit to 0 makes it equal to pen 1's lower limit,
                        // which is refused with the limits message.
                        grid["scale_100", 0].Value = "0";        // upper limit equal to the lower
                        msg += Helpers.AnswerMessageBoxes(() => ok.PerformClick());
                        break;
                    default:
                        grid["scale_100", 0].Value = "50";
                        Helpers.Ctrl<CheckBox>(f, "checkBox_comp_enable").Checked = true;
                        ok.PerformClick();
                        break;
                }
            }, () => Helpers.Call(parent, "toolStripButton_pen_set_Click", null, EventArgs.Empty));
            try
            {
                Assert.Contains("Pen 3:Enter the OFF offset from 0% to 100%.", msg);
                Assert.Contains("Pen 1:The lower and upper limits must differ.", msg);
                // The accepted 20% OFF offset is stored as 2000, a factor of 100.
                Assert.Equal(2000, trd.pen_conf[2].offset_off);
                Assert.Equal(50.0, trd.pen_inf[0].disp_scale_100);
                Assert.True(ConfCompare.GetInstance.Enable);
                Assert.Equal(2, Helpers.Ctrl<DataGridView>(parent.formTrend_H, "grid_digital").RowCount);
            }
            finally
            {
                // ConfCompare is also a singleton, so the comparison turned on above is reset for
                // the later tests.
                ConfCompare.GetInstance.InitConfCompare();
            }

            // the last pen's channel was not found, so it has no row: the dialog still opens
            trd.pen_inf[3].type = CH_TYPE.CH_TYPE_NONE;
            // opened is set only if the dialog is actually shown.
            bool opened = false;
            msg = Helpers.AnswerMessageBoxes(() => Helpers.WithDialogs("FormConfPen", f =>
            {
                opened = true;
                Helpers.Ctrl<Button>(f, "button_cancel").PerformClick();
            }, () => Helpers.Call(parent, "toolStripButton_pen_set_Click", null, EventArgs.Empty)), DialogResult.Cancel);
            Assert.Equal("", msg);
            Assert.True(opened);
        }

        [Fact]
        public void ShowBoxesLockAt32PensWithMessage()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("pens40.TRD"));
            DataGridView grid = Helpers.Ctrl<DataGridView>(parent.formTrend_H, "grid_digital");
            // tick sets a row's check cell and then calls the grid's click handler directly,
            // because assigning Value in code raises no content-click event.
            Action<int, bool> tick = (row, on) =>
            {
                grid[0, row].Value = on;
                Helpers.Call(parent.formTrend_H, "grid_digital_CellContentClick", grid, new DataGridViewCellEventArgs(0, row));
            };
            // unticking while 32 or more stay visible is answered with the message too
            Helpers.AnswerMessageBoxes(() =>
            {
                // Unticking rows 39 down to 31 removes 9 of the 40 pens, and the assertion below
                // expects 31 visible, so all 40 start visible and every untick is applied.
                for (int row = 39; row >= 31; row--)
                {
                    tick(row, false);
                }
            });
            Assert.Equal(31, trd.pen_conf.Count(p => p.visible));
            // With fewer than 32 visible, unticked rows stay editable.
            Assert.False(grid[0, 35].ReadOnly);

            // Ticking row 31 brings the count to 32 without a message and makes unticked rows such
            // as 35 read-only.
            string msg = Helpers.AnswerMessageBoxes(() => tick(31, true));
            Assert.Equal("", msg);
            Assert.True(grid[0, 35].ReadOnly);
            // Row 35 is already unticked and read-only; clicking it at 32 visible shows the limit
            // message and leaves the count at 32.
            msg = Helpers.AnswerMessageBoxes(() => tick(35, false));
            Assert.Contains("No more than 32 pens", msg);
            Assert.Equal(32, trd.pen_conf.Count(p => p.visible));
        }

        [Fact]
        public void InsertCommentAtCursorAndRefusePast1000()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("sample.TRD"));
            Helpers.WithDialogs("FormRegComment", f =>
            {
                // The red button picks the comment colour checked below.
                Helpers.Ctrl<Button>(f, "button_red").PerformClick();
                Helpers.Ctrl<TextBox>(f, "textBox_comment").Text = "Check valve";
                Helpers.Ctrl<Button>(f, "button_ok").PerformClick();
            }, () => Helpers.Call(parent, "RefComment"));
            CommentData c = trd.comment_lst.Single(x => x.comment == "Check valve");
            Assert.Equal(trd.trd[599].time, c.time);      // the cursor stands at the newest sample
            Assert.Equal(599, c.pos);
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), c.comment_color.ToArgb());
            // The comment list form shows the new text in column 2 of its first row.
            Assert.Equal("Check valve", Helpers.Ctrl<DataGridView>(parent.formComment, "dataGridView1")[2, 0].Value);

            // The list is padded with the same object up to the limit; the next insertion is
            // refused and the count stays at 1000.
            while (trd.comment_lst.Count < 1000)
            {
                trd.comment_lst.Add(c);
            }
            string msg = Helpers.AnswerMessageBoxes(() => Helpers.Call(parent, "RefComment"));
            Assert.Contains("No more than 1000 comments", msg);
            Assert.Equal(1000, trd.comment_lst.Count);
        }

        [Fact]
        public void SaveAndReopenKeepsCommentAndSettings()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("noconf.TRD"));
            // These edits are made on a file with no settings block, so reopening shows that the
            // save writes the block and the open reads it back.
            trd.trend_conf.back_color = System.Drawing.Color.FromArgb(255, 10, 20, 30);
            trd.pen_conf[1].visible = false;
            trd.comment_lst[0].comment = "Saved text";
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".TRD");
            // saveProc takes the full path and the bare file name; a successful save clears
            // IsEdit.
            string msg = Helpers.AnswerMessageBoxes(() => Helpers.Call(parent, "saveProc", path, Path.GetFileName(path)));
            Assert.Contains("The file was saved.", msg);
            Assert.False(trd.IsEdit);

            Helpers.Call(parent, "open_sub", path, Path.GetFileName(path));
            Assert.Equal(System.Drawing.Color.FromArgb(255, 10, 20, 30).ToArgb(), trd.trend_conf.back_color.ToArgb());
            Assert.False(trd.pen_conf[1].visible);
            Assert.Contains(trd.comment_lst, x => x.comment == "Saved text");
            Assert.Equal(600, trd.trd.Length);

            // Yes to the save question: a save that fails stops the open or close that asked
            trd.TrendFileDataEdit();
            // The data is marked as edited so that TrendSaveCheck asks about saving; the target
            // file is held with FileShare.None so the write fails.
            string locked = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".TRD");
            bool go_on = true;
            using (File.Open(locked, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                // Yes answers the save question, and the file dialog returns the locked path; the
                // returned bool tells the caller whether to go on.
                msg = Helpers.AnswerMessageBoxes(() => Helpers.AnswerFileDialog(locked,
                    () => go_on = (bool)Helpers.Call(parent, "TrendSaveCheck")), DialogResult.Yes);
            }
            Assert.Contains("An error occurred.", msg);
            Assert.False(go_on);
        }

        [Fact]
        public void TrendCsvHoldsHeaderPensAndRows()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("sample.TRD"));
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            string msg = Helpers.AnswerMessageBoxes(() =>
                Helpers.AnswerFileDialog(path, () => Helpers.Call(parent, "saveCsvProc")));
            Assert.Contains("The file was saved.", msg);
            string[] lines = File.ReadAllLines(path);
            Assert.Equal("Name1,Line A", lines[0]);
            Assert.Equal("Sampling rate,1 s", lines[4]);
            // A DI pen's line carries its ON and OFF labels, and the sample rows use those labels
            // in place of numbers.
            Assert.Equal(",3,0x008000,DI,2,Pump,RUN,STOP,,,,,,", lines[10]);
            Assert.Equal(",Date,Time,ms,Temp1,Press1,Pump,Flow", lines[13]);
            // The last row is sample 599, where the raw unsigned 995 is written as 9.95.
            Assert.Equal(",2026/03/01,08:09:59,000,48.4,9.95,RUN,55.0", lines.Last());
            // In this export the Date row is at 13 and a second names row follows it, so samples
            // start at 15: 15 header lines plus one line per sample.
            Assert.Equal(15 + 600, lines.Length);

            // a name with a comma stays one cell; an unused pen has no column in the names row,
            // as in the sample rows
            trd.pen_inf[0].ch_name = "Temp,1";
            // Marking pen 2 unused drops its pen line, which moves the Date row up from 13 to 12.
            // It also removes pen 2's column from both name rows and from every sample row.
            trd.pen_inf[1].type = CH_TYPE.CH_TYPE_NONE;
            path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            Helpers.AnswerMessageBoxes(() => Helpers.AnswerFileDialog(path, () => Helpers.Call(parent, "saveCsvProc")));
            lines = File.ReadAllLines(path);
            Assert.Equal(",Date,Time,ms,\"Temp,1\",Pump,Flow", lines[12]);
            Assert.Equal(",,,,Boiler temp,Feed pump,Feed flow", lines[13]);
            Assert.Equal(",2026/03/01,08:09:59,000,48.4,RUN,55.0", lines.Last());

            // an error after the file is opened shows its message and leaves the file closed
            trd.head.speed = (SAMPLE_SPEED)99;
            path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            msg = Helpers.AnswerMessageBoxes(() =>
                Helpers.AnswerFileDialog(path, () => Helpers.Call(parent, "saveCsvProc")));
            Assert.Contains("An error occurred.", msg);
            // Opening with FileShare.None succeeds only if the export released its handle, which
            // shows the file was left closed.
            File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
        }
    }
}
