/*
 * Loads the Japanese and English language files and checks the texts they give a settings form,
 * then checks that a file whose header names another application or another file type is refused.
 * Each finally reloads English, as ResourceDB is one object for the whole process and the other
 * tests expect English texts.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace TR30Viewer.Tests
{
    public class ResourceDBTests
    {
        [Fact]
        public void LanguageFilesLoadAndLabelAForm()
        {
            ResourceDB res_db = ResourceDB.GetInstance;
            try
            {
                // LoadLanguage copies both built language files beside the executable before
                // loading the Japanese one.
                Helpers.LoadLanguage("Japanese.lng");
                Assert.True(res_db.IsLoadResult);
                Assert.Equal("Japanese", res_db.GetCurrentLang());
                using (FormConfTrend f = new FormConfTrend())
                {
                    Assert.Equal("トレンド設定", f.Text);
                }

                res_db.Load("English.lng");
                Assert.True(res_db.IsLoadResult);
                using (FormConfTrend f = new FormConfTrend())
                {
                    Assert.Equal("Trend settings", f.Text);
                    // Control texts, as well as the form's title and its combo box items, come
                    // from the loaded file.
                    Assert.Contains(f.Controls.Find("label3", true), c => c.Text == "Time span");
                    ComboBox scale = (ComboBox)f.Controls.Find("combo_scale", true)[0];
                    Assert.Equal("50%", scale.Items[0]);
                }
            }
            finally
            {
                res_db.Load("English.lng");
            }
        }

        [Theory]
        [InlineData("<root><application>Other</application><filetype>language</filetype></root>")]
        [InlineData("<root><application>TRViewer</application><filetype>settings</filetype></root>")]
        public void WrongHeaderIsRefused(string xml)
        {
            ResourceDB res_db = ResourceDB.GetInstance;
            Helpers.LoadLanguage();
            string path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Bad.lng");
            File.WriteAllText(path, xml);
            try
            {
                // Load must throw on the wrong header, clear IsLoadResult and leave no text
                // loaded.
                Assert.ThrowsAny<Exception>(() => res_db.Load("Bad.lng"));
                Assert.False(res_db.IsLoadResult);
                Assert.Equal("", res_db.GetText("FormConfTrend", "FormConfTrend"));
            }
            finally
            {
                // The bad file is removed and English reloaded even when an assertion fails.
                File.Delete(path);
                res_db.Load("English.lng");
            }
        }
    }
}
