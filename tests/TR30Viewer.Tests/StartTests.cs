/*
 * Checks how the viewer starts: opening a trend file given at start, refusing a file that fails to
 * read, switching the menu language, and the version dialog. Each test drives the main form and
 * then reads state back from the shared TrendFileData and ResourceDB singletons, so what it sees
 * is what the last load left there. The language test switches the language back in a finally
 * block so that later tests find English labels.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TR30Viewer.Tests
{
    public class StartTests
    {
        [Fact]
        public void OpensFileGivenOnCommandLine()
        {
            // The title carries the opened file name in brackets, the trend form is shown, and the
            // singleton reports a finished read of 600 samples.
            FormParent parent = Helpers.StartWith(Helpers.Data("sample.TRD"));
            Assert.StartsWith("TRViewer[sample.TRD]", parent.Text);
            Assert.True(parent.formTrend_H.Visible);
            Assert.True(TrendFileData.GetInstance.IsRead);
            Assert.Equal(600u, TrendFileData.GetInstance.head.sample_num);
        }

        [Fact]
        public void BadFileIsRefusedWithMessage()
        {
            FormParent parent = null;
            // parent is assigned inside the lambda so the form created while the message boxes are
            // answered can still be checked afterwards; msg gets the text of those boxes.
            string msg = Helpers.AnswerMessageBoxes(() => parent = Helpers.StartWith(Helpers.Data("bad.TRD")));
            Assert.Contains("An error occurred.", msg);
            // After a failed read the trend form stays hidden and the title names no file.
            Assert.False(parent.formTrend_H.Visible);
            Assert.StartsWith("TRViewer", parent.Text);
            Assert.DoesNotContain("bad.TRD", parent.Text);
        }

        [Fact]
        public void LanguageSwitchRelabelsMenus()
        {
            FormParent parent = Helpers.StartWith(Helpers.Data("sample.TRD"));
            MenuStrip menu = Helpers.Ctrl<MenuStrip>(parent, "menuStrip1");
            Assert.Equal("&File", menu.Items["fileMenu"].Text);
            try
            {
                // The first action fills the FormLanguage dialog when it opens, choosing Japanese
                // and confirming; the second action is the menu click that opens the dialog.
                Helpers.WithDialogs("FormLanguage", f =>
                {
                    Helpers.Ctrl<ComboBox>(f, "combo_lang").SelectedItem = "Japanese";
                    Helpers.Ctrl<Button>(f, "button_ok").PerformClick();
                }, () => Helpers.Call(parent, "langToolStripMenuItem_Click", null, EventArgs.Empty));
                Assert.Equal("ファイル(&F)", menu.Items["fileMenu"].Text);
                Assert.Equal("Japanese", ResourceDB.GetInstance.GetCurrentLang());
                Assert.StartsWith("TRViewer[sample.TRD]", parent.Text);
            }
            finally
            {
                // ResourceDB is shared with the other tests, so the language is reloaded in
                // finally even when an assertion above fails.
                Helpers.LoadLanguage();
            }
        }

        [Fact]
        public void VersionInfoShowsVersionAndCopyright()
        {
            Helpers.LoadLanguage();
            using (FormVersionInfo f = new FormVersionInfo())
            {
                f.Show();
                string text = Helpers.Ctrl<Label>(f, "label_version").Text;
                // The label is checked against the version of the assembly holding FormParent, so
                // the expected text follows whatever version that assembly is built with.
                Assert.Contains(typeof(FormParent).Assembly.GetName().Version.ToString(), text);
                Assert.Contains("Copyright", text);
                f.Close();
            }
        }
    }
}
