/*
 * Test helpers: a throwaway folder where tests write files line by line and which is deleted with
 * its contents on Dispose, plus lookups of one child node of a prot_struct by its type or by its
 * description.
 */
using System;
using System.IO;
using System.Linq;
using SollaVex.Business.Domain;

namespace SollaVex.Tests.Meters
{
    /// <summary>A temporary folder for the files a test writes, and lookups in an imported tree.</summary>
    internal sealed class TempFolder : IDisposable
    {
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "meters_" + Guid.NewGuid().ToString("N"));

        public TempFolder() => Directory.CreateDirectory(Path);

        public string File(string name, params string[] lines)
        {
            // Writes each argument as one line and returns the full path, so a test can pass it
            // straight to an import.
            var file = System.IO.Path.Combine(Path, name);
            System.IO.File.WriteAllLines(file, lines);
            return file;
        }

        public void Dispose() => Directory.Delete(Path, true);
    }

    internal static class Node
    {
        /// <summary>
        /// Single throws when no child or more than one child matches, so each lookup also asserts
        /// that exactly one such node exists.
        /// </summary>
        public static prot_struct Child(this prot_struct parent, int type) => parent.prot_struct_childs.Single(e => e.type == type);
        public static prot_struct Child(this prot_struct parent, string description) => parent.prot_struct_childs.Single(e => e.description == description);
    }
}
