using System;
using System.IO;
using System.Windows.Forms;

namespace TR30Viewer
{
    /// <summary>
    /// Chooses the language of the texts among the language files beside the executable; OK loads
    /// the chosen file, and the caller relabels its windows.
    /// </summary>
    public partial class FormLanguage : Form
    {
        private ResourceDB res_db = ResourceDB.GetInstance;
        private readonly string[] languages = { "English", "Japanese" };

        public FormLanguage()
        {
            InitializeComponent();
            res_db.SetFormText(this);

            string dir = Path.GetDirectoryName(Application.ExecutablePath);
            foreach (string lang in languages)
            {
                if (File.Exists(Path.Combine(dir, lang + ".lng")))
                {
                    combo_lang.Items.Add(lang);
                }
            }
            combo_lang.SelectedItem = res_db.GetCurrentLang();
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            if (combo_lang.SelectedItem != null)
            {
                res_db.Load(combo_lang.SelectedItem.ToString() + ".lng");
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
