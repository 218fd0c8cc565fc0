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
