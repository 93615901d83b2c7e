using System;
using System.IO;

namespace Components.Tests
{
    /// <summary>A fresh folder under the system temp folder for a test's files.</summary>
    internal static class TempFiles
    {
        public static string NewDir()
        {
            string d = Path.Combine(Path.GetTempPath(), "comptests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }
    }
}
