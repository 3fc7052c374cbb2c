// Stand-in for LogicNP EZShellExtensions (not served by NuGet): the base class of an overlay-icon
// handler. Explorer's part is played by the Host* methods (the example and tests call them).
using System;

namespace LogicNP.EZShellExtensions
{
    public class IconFileAndIndexEventArgs : EventArgs
    {
        public string IconFile { get; set; }

        public int IconIndex { get; set; }
    }

    public abstract class OverlayIconExtension
    {
        protected virtual bool OnShouldDisplayOverlayIcon(string path, int attribs)
        {
            return false;
        }

        protected virtual bool OnGetOverlayIconFileAndIndex(IconFileAndIndexEventArgs e)
        {
            return false;
        }

        /// <summary>Explorer asks, for each item it shows, whether this handler's overlay applies.</summary>
        public bool HostShouldDisplay(string path, int attribs)
        {
            return OnShouldDisplayOverlayIcon(path, attribs);
        }

        /// <summary>Explorer asks once for the icon file of this handler; null when the handler gives none.</summary>
        public IconFileAndIndexEventArgs HostGetIconFileAndIndex()
        {
            IconFileAndIndexEventArgs e = new IconFileAndIndexEventArgs();
            return OnGetOverlayIconFileAndIndex(e) ? e : null;
        }
    }
}
