using System;
using System.Windows.Forms;

namespace TR30Viewer
{
    /// <summary>
    /// Print options of the event list: all rows, the rows of the current page or a time range,
    /// with the header/footer lines. Page setup and printer are those of PrintEvent.
    /// </summary>
    public class FormPrintEvent : FormPrint
    {
        // 値はTrendFileFormat.csのPRINT_TYPEと同じであること（呼び出し側で数値のままキャストする）
        public enum PRINT_TYPE
        {
            PRINT_TYPE_ALL = 0,
            PRINT_TYPE_CURRENT_PAGE = 1,
            PRINT_TYPE_RANGE = 3
        }

        public FormPrintEvent(int first_page, int last_page, DateTime newest, DateTime oldest,
            bool event_comment, PRINT_PATTERN pattern, byte newest_dst, byte oldest_dst)
            : base(first_page, last_page, newest, newest_dst, oldest, oldest_dst, event_comment, pattern)
        {
            HidePageAndSpan();
        }

        public new PRINT_TYPE PrintType
        {
            get { return (PRINT_TYPE)base.PrintType; }
        }

        protected override DialogResult ShowPageSetupDialog()
        {
            return PrintEvent.GetInstance.ShowPageSetupDialog();
        }

        protected override DialogResult ShowPrintDialog()
        {
            return PrintEvent.GetInstance.ShowPrintDialog();
        }
    }
}
