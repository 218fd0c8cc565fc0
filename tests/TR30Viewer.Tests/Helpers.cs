using System;
using System.IO;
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
        /// Runs the action and answers the message boxes it shows; returns their texts, one line each.
        /// </summary>
        public static string AnswerMessageBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            string texts = "";
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        texts += (string)Field(f, "msgbox_text") + "\n";
                        f.DialogResult = answer;
                        f.Close();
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
            return texts;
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
