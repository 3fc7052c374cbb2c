/*
 * Generate takes a directory and a file name and returns a string.
 */
using System.Windows;
using GarbeVik.Utils;

namespace GarbeVik.Stubs
{
    public interface IPdfGenerator
    {
        string Generate(string directory, string filename);
    }
}
