using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace PrivoVan.Tests
{
    /// <summary>Puts files the program ships beside its exe (copied beside the test assembly) where Application.StartupPath
    /// points while testing; Dispose takes back those it added.</summary>
    public sealed class Shipped : IDisposable
    {
        private readonly List<string> added = new List<string>();

        public Shipped(params string[] files)
        {
            foreach (string file in files)
            {
                string target = Path.Combine(Application.StartupPath, file);
                if (!File.Exists(target))
                    added.Add(target);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), target, true);
            }
        }

        public void Dispose()
        {
            foreach (string file in added)
                File.Delete(file);
        }
    }
}
