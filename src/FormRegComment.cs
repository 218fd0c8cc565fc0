/*
 * Dialog that inserts a hand-entered comment at one trend sample. The caller passes that sample's
 * time and daylight-saving flag, and the user picks a text color and types up to 32 characters. OK
 * then searches the shared trend data for the sample. On a match the comment is added to the
 * comment list, the list is re-sorted, the trend edit event is raised and the comment view gets
 * the new entry. With no match an error box is shown instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TR30Viewer
{
    public partial class FormRegComment : Form
    {
        #region フィールド
        ResourceDB res_db = ResourceDB.GetInstance;
        TrendFileData trend_data = TrendFileData.GetInstance;

        /// <summary>
        /// Starts black; the Load handler pushes this value to the swatch panel and the text box,
        /// so the screen matches what OK will store.
        /// </summary>
        Color comment_color = System.Drawing.Color.Black;
        DateTime reg_date;
        byte reg_dst;
        #endregion

        #region コンストラクタ
        public FormRegComment( DateTime date ,byte dst)
        {
            InitializeComponent();
            this.res_db.SetFormText( this );        // 全フォーム共通テキストセット
            // Replaces the title that SetFormText set with the resource text for key "4" under
            // this form's Tag.
            this.Text = this.res_db.GetText(this.Tag.ToString(), "4");

            this.reg_date = date;
            this.reg_dst = dst;
        }
        #endregion

        #region このクラス内でのみ使用するMethod
        /// <summary>
        /// 表示色情報更新
        /// </summary>
        /// <param name="c">表示色情報</param>
        private void update_current_color( Color c )
        {
            // Keeps the stored color, the swatch panel and the typed text's color in step; the
            // Load handler and every color button go through here.
            this.comment_color = c;
            this.panel_select_color.BackColor = c;
            this.textBox_comment.ForeColor = c;
        }
        #endregion

        #region フォームイベント
        private void FormRegComment_Load(object sender, EventArgs e)
        {
            this.update_current_color( this.comment_color );
        }
        #endregion

        #region ボタンイベント
        private void button_black_Click(object sender, EventArgs e)
        {
            this.update_current_color(Color.Black);
        }

        private void button_red_Click(object sender, EventArgs e)
        {
            this.update_current_color(Color.Red);
        }

        private void button_blue_Click(object sender, EventArgs e)
        {
            this.update_current_color(Color.Blue);
        }

        private void button_green_Click(object sender, EventArgs e)
        {
            this.update_current_color(Color.Green);
        }

        private void button_orange_Click(object sender, EventArgs e)
        {
            this.update_current_color(Color.Orange);
        }

        private void button_gray_Click(object sender, EventArgs e)
        {
            this.update_current_color(Color.Gray);
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            int i;
            bool find = false;

            // Both time and dst must match a sample in the search below, so they are copied
            // unchanged from the constructor arguments.
            CommentData comm = new CommentData();

            // コメント情報作成
            comm.code = 0;      // 手入力コメントの場合は0
            comm.time = this.reg_date;      // 日時修正 2024/06/08
            comm.dst = this.reg_dst;        // 夏時間情報セット 2024/08/05
            comm.comment = this.textBox_comment.Text;
            comm.comment_color = this.comment_color;

            // コメント挿入にはTREND上の時刻であることが必要
            for (i = (int)this.trend_data.head.sample_num - 1; i >= 0; --i)
            {
                // Scans from the last sample down to index 0, so when several samples share the
                // same time and flag the highest index becomes pos; with sample_num 0 the loop
                // body never runs and the error path is taken.
                if ((this.trend_data.trd[i].time == this.reg_date) 
                    && (this.trend_data.trd[i].dst == this.reg_dst))       // 夏時間情報FIX 2024/07/26
                {
                    comm.pos = i;
                    find = true;
                    break;
                }
            }

            if (find)
            {
                // コメントリストに登録
                this.trend_data.comment_lst.Add(comm);

                // 「時刻順」にコメントリストをソート
                this.trend_data.CommentListSortPos();

                // トレンド上コメント修正イベント
                this.trend_data.TrendFileDataEdit();

                //リストビューにもコメント追加
                FormComment.FormInstance.CommentInsert( comm );
            }
            else
            {
                MessageBox.Show(this.res_db.GetCommonMessage("msg5"), this.res_db.GetCommonMessage("msg3"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            // The dialog closes with OK whether or not the comment was stored.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            // Nothing is added to the trend data on cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion
    }
}
