/*
 * Checks the event and comment lists that FormParent builds from many.TRD: their rows, order and
 * colours, the two colour settings dialogs, editing and deleting a comment, jumping to the trend
 * screen, CSV export and the Date-column sort. Each test first opens a fresh copy of the file
 * through Helpers.StartWith, then reads or changes the one TrendFileData that trd holds. Dialogs
 * the program waits on are answered by Helpers.WithDialogs and AnswerMessageBoxes while the action
 * runs, and private handlers are called through reflection as their menus would call them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TR30Viewer.Tests
{
    public class ListJobTests
    {
        /// <summary>
        /// The process keeps one TrendFileData, so this is the object FormParent fills each time a
        /// test opens the file.
        /// </summary>
        static TrendFileData trd = TrendFileData.GetInstance;

        /// <summary>
        /// Both list screens, formEvent and formComment, keep their rows in a grid named
        /// dataGridView1.
        /// </summary>
        static DataGridView Grid(Form f)
        {
            return Helpers.Ctrl<DataGridView>(f, "dataGridView1");
        }

        [Fact]
        public void EventListShowsFileNewestFirstInItsColours()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("many.TRD"));
            DataGridView grid = Grid(parent.formEvent);
            Assert.Equal(40, grid.RowCount);
            // Column 1 is read by its index; the other cells are read by column name.
            Assert.Equal("08:09:45", grid[1, 0].Value);
            Assert.Equal("Temp1", grid["ch_name", 0].Value);
            Assert.Equal("Alarm reset #8", grid["message", 0].Value);
            Assert.Equal("40", grid["no", 0].Value.ToString());
            Assert.Equal(Color.FromArgb(255, 0, 0, 255).ToArgb(), grid["color", 0].Style.ForeColor.ToArgb());
            // The alternating rows take the odd colour of the event settings, so the grid follows
            // event_conf and not a colour of its own.
            Assert.Equal(trd.event_conf.odd.ToArgb(), grid.AlternatingRowsDefaultCellStyle.BackColor.ToArgb());
        }

        [Fact]
        public void EventAndCommentSettingsColourTheRows()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("many.TRD"));
            // Both settings dialogs are driven the same way: set the two colour buttons and press
            // OK while setEvent or setComment waits on the dialog.
            foreach (string name in new[] { "FormConfEvent", "FormConfComment" })
            {
                Helpers.WithDialogs(name, f =>
                {
                    // as the colour dialogs leave them
                    Helpers.Ctrl<Button>(f, "button_color1").BackColor = Color.Yellow;
                    Helpers.Ctrl<Button>(f, "button_color2").BackColor = Color.Cyan;
                    Helpers.Ctrl<Button>(f, "button_ok").PerformClick();
                }, () => Helpers.Call(parent, name == "FormConfEvent" ? "setEvent" : "setComment"));
            }
            // button_color1 sets the even rows (RowsDefaultCellStyle, comment_conf.even) and
            // button_color2 the odd rows (AlternatingRowsDefaultCellStyle, event_conf.odd); the
            // change also marks the file as edited.
            Assert.Equal(Color.Yellow, Grid(parent.formEvent).RowsDefaultCellStyle.BackColor);
            Assert.Equal(Color.Cyan, Grid(parent.formComment).AlternatingRowsDefaultCellStyle.BackColor);
            Assert.Equal(Color.Cyan, trd.event_conf.odd);
            Assert.Equal(Color.Yellow, trd.comment_conf.even);
            Assert.True(trd.IsEdit);
        }

        [Fact]
        public void EditAndDeleteComment()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("many.TRD"));
            DataGridView grid = Grid(parent.formComment);
            // With 30 comments newest first, row 0 holds the last one, "End".
            Assert.Equal(30, grid.RowCount);
            Assert.Equal("End", grid["message", 0].Value);

            // CommentEdit is called with row 1 current; the dialog then presses the green button,
            // replaces the text and presses OK.
            grid.CurrentCell = grid[0, 1];
            Helpers.WithDialogs("FormEditComment", f =>
            {
                Helpers.Ctrl<Button>(f, "button_green").PerformClick();
                Helpers.Ctrl<TextBox>(f, "textBox_comment").Text = "Edited note";
                Helpers.Ctrl<Button>(f, "button_ok").PerformClick();
            }, () => parent.formComment.CommentEdit());
            // The edited comment is found in comment_lst by its new text, and its colour must be
            // the green the button chose.
            CommentData edited = trd.comment_lst.Single(c => c.comment == "Edited note");
            Assert.Equal(Color.Green.ToArgb(), edited.comment_color.ToArgb());

            // Counting from row 0 ("End", the 30th comment), row 2 holds "Note 28"; it is deleted
            // once the confirmation is answered Yes.
            grid.CurrentCell = grid[0, 2];
            string msg = Helpers.AnswerMessageBoxes(() => parent.formComment.CommentDel(), DialogResult.Yes);
            Assert.Contains("Delete the selected comment?", msg);
            Assert.Equal(29, grid.RowCount);
            // Entries are counted by a non-empty text, the form a deleted comment takes in
            // comment_lst (the CSV test blanks one the same way); 29 remain.
            Assert.Equal(29, trd.comment_lst.Count(c => c.comment != ""));
            Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["message"].Value == "Note 28");
        }

        [Fact]
        public void TrendJumpCentresTheSelectedTimeOrAsksForARow()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("many.TRD"));
            DataGridView grid = Grid(parent.formEvent);
            // With no current cell, TrendJump must only show the "Please select a row." message.
            grid.CurrentCell = null;
            string msg = Helpers.AnswerMessageBoxes(() => parent.formEvent.TrendJump());
            Assert.Contains("Please select a row.", msg);

            grid.CurrentCell = grid[0, 30];       // No. 10, 08:02:26
            parent.formEvent.TrendJump();
            DateTime at = new DateTime();
            byte dst = 0;
            // GetPosDate reports the trend cursor's time through its ref arguments; the cursor
            // must stand exactly on that event's time.
            Assert.True(parent.formTrend_H.GetPosDate(ref at, ref dst));
            Assert.Equal(new DateTime(2026, 3, 1, 8, 2, 26), at);
            // the cursor stands in the middle of the 240 plots shown
            Assert.Equal(120, Helpers.Ctrl<TrackBar>(parent.formTrend_H, "trkBar_trend").Value);
        }

        [Fact]
        public void EventAndCommentCsvWriteTheirRows()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("many.TRD"));
            // The blanked comment must be left out of the file, which is why "Note 4" must be
            // absent below.
            trd.comment_lst[3].comment = "";          // a deleted comment
            // Texts holding a comma and double quotes must come out quoted, each inner quote
            // doubled, as lines[7] of each file shows.
            trd.comment_lst[1].comment = "Valve \"B\", closed";
            trd.event_lst[1].message = "Pump start, \"auto\"";
            string events = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            string comments = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            // ShowEvent makes the event list the active screen so saveCsvProc writes events; the
            // outer AnswerMessageBoxes answers any message shown after the file dialog.
            Helpers.Call(parent, "ShowEvent");
            Helpers.AnswerMessageBoxes(() => Helpers.AnswerFileDialog(events, () => Helpers.Call(parent, "saveCsvProc")));
            Helpers.Call(parent, "ShowComment");
            Helpers.AnswerMessageBoxes(() => Helpers.AnswerFileDialog(comments, () => Helpers.Call(parent, "saveCsvProc")));

            // lines[3] holds the count and lines[5] the header; rows run oldest first from
            // lines[6] (No. 1) and lines[7] (No. 2, event_lst[1]), so 40 rows give 6 + 40 = 46
            // lines.
            string[] lines = File.ReadAllLines(events);
            Assert.Equal("Events,40", lines[3]);
            Assert.Equal(",Date,Time,ms,CH name,CH comment,Event,No.,Status", lines[5]);
            Assert.Equal(",2026/03/01,08:00:14,000,Temp1,Boiler temp,High alarm,1,0xFF0000", lines[6]);
            Assert.EndsWith(",\"Pump start, \"\"auto\"\"\",2,0x008000", lines[7]);
            Assert.Equal(46, lines.Length);
            lines = File.ReadAllLines(comments);
            // Blanking one of the 30 comments leaves 29, and 6 + 29 = 35 lines.
            Assert.Equal("Comments,29", lines[3]);
            Assert.Equal(",2026/03/01,08:00:00,000,Start of test,0x000080", lines[6]);
            Assert.EndsWith(",\"Valve \"\"B\"\", closed\",0x000080", lines[7]);
            Assert.DoesNotContain(lines, l => l.Contains("Note 4"));
            Assert.Equal(35, lines.Length);
        }

        [Fact]
        public void DateSortComparesDaylightSavingRowsByStandardTime()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("many.TRD"));
            // the older half was recorded in daylight-saving time: its clock reads an hour later
            foreach (EventData ev in trd.event_lst.Take(20))
            {
                // Each of the 20 oldest events gets dst = 1 and its time moved on by TsDst, as a
                // daylight-saving clock would read it.
                ev.dst = 1;
                ev.time += trd.TsDst;
            }
            // event_init and event_set_data rebuild the grid from the changed list before it is
            // read.
            parent.formEvent.event_init();
            parent.formEvent.event_set_data();
            DataGridView grid = Grid(parent.formEvent);
            int dt_row = 20, newer_row = 19;                  // No. 20 (DT 09:04:52) and No. 21 (08:05:07)
            // A daylight-saving row shows its date with the DT prefix.
            Assert.Equal("DT2026/03/01", grid["date", dt_row].Value);
            // the grid's Date-column sort asks this handler, as a header click does on .NET
            foreach (var pair in new[] { Tuple.Create(dt_row, newer_row, -1), Tuple.Create(newer_row, dt_row, 1) })
            {
                // The same pair is compared in both orders: No. 20 reads 09:04:52 but is 08:04:52
                // in standard time, older than No. 21 at 08:05:07, so it must compare as smaller
                // (-1) although its clock reads later, and the reverse order must give +1.
                DataGridViewSortCompareEventArgs e = new DataGridViewSortCompareEventArgs(grid.Columns["date"],
                    grid["date", pair.Item1].Value, grid["date", pair.Item2].Value, pair.Item1, pair.Item2);
                Helpers.Call(parent.formEvent, "dataGridView1_SortCompare", grid, e);
                // Handled must be set, or the grid would fall back to its own comparison of the
                // cell values.
                Assert.True(e.Handled);
                Assert.Equal(pair.Item3, Math.Sign(e.SortResult));
            }
        }
    }
}
