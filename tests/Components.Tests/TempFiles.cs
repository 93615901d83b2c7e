using System;
using System.IO;

// The VCL runs its controls on one thread, and the host stand-in (Application, Screen, the clipboard,
// posted input) is one per process: the tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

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
