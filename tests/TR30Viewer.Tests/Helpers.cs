using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TR30Viewer;
using Xunit;

// The program keeps one TrendFileData and one ResourceDB for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TR30Viewer.Tests
{
    static class Helpers
    {
        /// <summary>
        /// ResourceDB reads the language files from the executable's folder, which under the test
        /// runner is the test host's: put the built files there and load English.
        /// </summary>
        public static void LoadLanguage(string name = "English.lng")
        {
            string exe_dir = Path.GetDirectoryName(Application.ExecutablePath);
            foreach (string lng in new[] { "English.lng", "Japanese.lng" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, lng), Path.Combine(exe_dir, lng), true);
            }
            ResourceDB.GetInstance.Load(name);
        }

        /// <summary>Sets a control of a form as a user would set it, found by its name.</summary>
        public static T Ctrl<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>A private field of the program's object, for results the program keeps to itself.</summary>
        public static object Field(object obj, string name)
        {
            return obj.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(obj);
        }

        /// <summary>
        /// Runs the action; each time a window of the given class opens meanwhile (a modal dialog
        /// the action waits on), drive is called with it.
        /// </summary>
        public static void WithDialogs(string form_class, Action<Form> drive, Action action)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name == form_class && f.Visible)
                    {
                        drive(f);
                        return;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>Runs the action and answers its message boxes; returns their texts, one line each.</summary>
        public static string AnswerMessageBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            string texts = "";
            WithDialogs("MessageBoxForm", f =>
            {
                texts += (string)Field(f, "msgbox_text") + "\n";
                f.DialogResult = answer;
                f.Close();
            }, action);
            return texts;
        }

        /// <summary>Answers Mono's open or save file dialog with the path, as a user types it.</summary>
        public static void AnswerFileDialog(string path, Action action)
        {
            WithDialogs("DialogForm", f =>
            {
                f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            }, action);
        }

        /// <summary>Calls a private method of the program's object, as its own menu handler would.</summary>
        public static object Call(object obj, string name, params object[] args)
        {
            return obj.GetType().GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(obj, args);
        }

        private static FormParent parent;

        /// <summary>
        /// Every test runs inside the started program, as its files are only ever read after
        /// FormParent has loaded: FormParent starts as Program.Main starts it. The test host's own
        /// arguments reach FormParent_Load as a file path: the file that creates is removed and
        /// its message answered.
        /// </summary>
        static Helpers()
        {
            LoadLanguage();
            parent = new FormParent();
            AnswerMessageBoxes(() => parent.Show());
            string host_args = string.Join(" ", Environment.GetCommandLineArgs(), 1, Environment.GetCommandLineArgs().Length - 1).Trim();
            if (host_args != "" && File.Exists(host_args))
            {
                File.Delete(host_args);
            }
        }

        /// <summary>
        /// Opens a copy of a sample file in FormParent as FormParent_Load opens a path given on the
        /// command line (FormParent keeps the file it opened locked).
        /// </summary>
        public static FormParent StartWith(string path)
        {
            LoadLanguage();
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(copy);
            copy = Path.Combine(copy, Path.GetFileName(path));
            File.Copy(path, copy);
            Call(parent, "open_sub", copy, Path.GetFileName(copy));
            return parent;
        }

        /// <summary>Runs the document's print into page images, as a print preview does.</summary>
        public static List<Bitmap> Preview(PrintDocument doc)
        {
            PreviewPrintController preview = new PreviewPrintController();
            doc.PrintController = preview;
            try
            {
                doc.Print();
            }
            finally
            {
                doc.PrintController = null;
            }
            return preview.GetPreviewPageInfo().Select(p => new Bitmap(p.Image)).ToList();
        }

        /// <summary>Runs the action and returns the pages of the print preview window it opens, closing it.</summary>
        public static List<Bitmap> PreviewWindowPages(Action action)
        {
            List<Bitmap> pages = null;
            WithDialogs("PrintPreviewDialog", f =>
            {
                PrintPreviewControl control = f.Controls.OfType<PrintPreviewControl>().First();
                PreviewPageInfo[] infos = (PreviewPageInfo[])control.GetType().GetField("page_infos",
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(control);
                if (infos == null)
                {
                    return;     // not drawn yet
                }
                pages = infos.Select(p => new Bitmap(p.Image)).ToList();
                f.Close();
            }, action);
            return pages;
        }

        /// <summary>
        /// Counts the rows of a printed table: its black lines that cross most of the page, less
        /// the two of the header.
        /// </summary>
        public static int TableRows(Bitmap page)
        {
            int lines = 0;
            bool on_line = false;
            for (int y = 0; y < page.Height; y++)
            {
                int dark = 0;
                for (int x = 0; x < page.Width; x += 2)
                {
                    Color c = page.GetPixel(x, y);
                    if (c.A > 0 && c.R < 80 && c.G < 80 && c.B < 80) dark++;
                }
                bool line = dark * 2 > page.Width / 2 * 0.6;
                if (line && !on_line) lines++;
                on_line = line;
            }
            return Math.Max(0, lines - 2);
        }

        public static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        /// <summary>Reads a sample file as FormParent does, through a FileStream and BinaryReader.</summary>
        public static TrendFileData Read(string path)
        {
            TrendFileData trd = TrendFileData.GetInstance;
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            using (BinaryReader br = new BinaryReader(fs))
            {
                trd.ReadTrendFile(fs, br, Path.GetFileName(path));
            }
            return trd;
        }
    }
}
