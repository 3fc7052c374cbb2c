/*
 * Create takes a file name and optional contents that default to null, and returns a string.
 */
using Microsoft.Win32;
using GarbeVik.Api;
using NLog;
using ExchangeAPI;

namespace GarbeVik.Utils
{
    public interface ITemporaryFileFactory
    {
        string Create(string filename, string contents = null);
    }
}
