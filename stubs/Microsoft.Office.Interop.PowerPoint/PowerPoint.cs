// Stand-in for the PowerPoint object model (Microsoft.Office.Interop.PowerPoint), not the real
// interop assembly: the members the Office add-in reads, and settable *Class fakes for the host.
namespace Microsoft.Office.Interop.PowerPoint
{
    public interface _Application
    {
        string Version { get; }
        Presentation ActivePresentation { get; }
    }

    public interface Application : _Application
    {
    }

    public interface Presentation
    {
        string FullName { get; }
    }

    public class ApplicationClass : Application
    {
        public string Version { get; set; }
        public Presentation ActivePresentation { get; set; }
    }

    public class PresentationClass : Presentation
    {
        public string FullName { get; set; }
    }
}
