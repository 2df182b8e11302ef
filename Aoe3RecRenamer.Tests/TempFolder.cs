/*
 * Gives each test a new, empty directory under the temp path and deletes it, with its contents,
 * when xUnit disposes the test class.
 */
using System;
using System.IO;

namespace Aoe3RecRenamer.Tests
{
    /// <summary>
    /// A new folder for each test, removed after it.
    /// </summary>
    public abstract class TempFolder : IDisposable
    {
        protected readonly string m_folder = Path.Combine(Path.GetTempPath(), "recs-" + Guid.NewGuid().ToString("N"));

        protected TempFolder()
        {
            Directory.CreateDirectory(m_folder);
        }

        protected string file(string name)
        {
            return Path.Combine(m_folder, name);
        }

        public virtual void Dispose()
        {
            // Deletes recursively, so everything the test wrote goes too.
            Directory.Delete(m_folder, true);
        }
    }
}
