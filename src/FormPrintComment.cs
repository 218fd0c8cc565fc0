using System;
using System.Windows.Forms;

namespace TR30Viewer
{
    /// <summary>
    /// Print options of the comment list, as FormPrintEvent; page setup and printer are those of
    /// PrintComment.
    /// </summary>
    public class FormPrintComment : FormPrintEvent
    {
        public FormPrintComment(int first_page, int last_page, DateTime newest, DateTime oldest,
            bool event_comment, PRINT_PATTERN pattern, byte newest_dst, byte oldest_dst)
            : base(first_page, last_page, newest, oldest, event_comment, pattern, newest_dst, oldest_dst)
        {
        }

        protected override DialogResult ShowPageSetupDialog()
        {
            return PrintComment.GetInstance.ShowPageSetupDialog();
        }

        protected override DialogResult ShowPrintDialog()
        {
            return PrintComment.GetInstance.ShowPrintDialog();
        }
    }
}
