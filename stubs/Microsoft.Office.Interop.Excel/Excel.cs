// Stand-in for the Excel object model (Microsoft.Office.Interop.Excel), not the real interop
// assembly: the members the Office add-in reads, and settable *Class fakes for the host.
namespace Microsoft.Office.Interop.Excel
{
    public interface _Application
    {
        string Version { get; }

        /// <summary>Null while the workbook is shown in protected view.</summary>
        Workbook ActiveWorkbook { get; }
    }

    public interface Application : _Application
    {
    }

    public interface Workbook
    {
        string FullName { get; }
    }

    public class ApplicationClass : Application
    {
        public string Version { get; set; }
        public Workbook ActiveWorkbook { get; set; }
    }

    public class WorkbookClass : Workbook
    {
        public string FullName { get; set; }
    }
}
