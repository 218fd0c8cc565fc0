using System;
using System.IO;
using TR30Viewer;
using Xunit;

// The program keeps one TrendFileData and one ResourceDB for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TR30Viewer.Tests
{
    static class Helpers
    {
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
