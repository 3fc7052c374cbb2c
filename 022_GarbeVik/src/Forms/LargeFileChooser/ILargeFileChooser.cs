/*
 * Wraps a Windows Forms file dialog. ShowDialog returns the DialogResult, and FileNames holds the
 * chosen file names to read after ShowDialog returns.
 */
using System.Net.Mime;
using System.Windows.Forms;
using NLog;
using GarbeVik.Api;
using GarbeVik.Models;
using NLog.Fluent;
using GarbeVik.Policies;

namespace GarbeVik.Forms
{
	namespace LargeFileChooser
	{
	    public interface ILargeFileChooser
	    {
	        string[] FileNames { get; }
	        DialogResult ShowDialog();
	    }
    }
}
