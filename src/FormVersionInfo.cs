using System;
using System.Windows.Forms;
using System.Reflection;


namespace TR30Viewer
{
    public partial class FormVersionInfo : Form
    {
        #region プライベート定数
        private const string StrName = "TRViewer";
        #endregion

        #region プライベートメンバ変数
        private string StrVersion;
        private string StrCopyright;
        #endregion

        #region フィールド
        ResourceDB res_db = ResourceDB.GetInstance;
        #endregion

        #region コンストラクタ
        public FormVersionInfo()
        {
            InitializeComponent();
            this.res_db.SetFormText(this);        // 全フォーム共通テキストセット
        }
        #endregion

        #region フォーム イベント
        private void FormVersionInfo_Load(object sender, EventArgs e)
        {
            // Version情報の取得
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            // Version.ToString gives every defined part, e.g. 1.0.0.0.
            StrVersion = ver.ToString();  

            // Copyrightの取得
            AssemblyCopyrightAttribute copyRight =
                Attribute.GetCustomAttribute(
                   Assembly.GetExecutingAssembly(),
                   typeof(AssemblyCopyrightAttribute)) as AssemblyCopyrightAttribute;
            // Read from the AssemblyCopyrightAttribute applied to the executing assembly.
            StrCopyright = copyRight.Copyright.ToString();

            this.label_version.Text = "TRViewer " + StrVersion + "\r\n\r\n" + StrCopyright;
        }
        #endregion

        #region コントロール イベント

        private void button_ok_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
