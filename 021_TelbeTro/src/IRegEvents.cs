/*
 * Dispatch-only event interface whose sinks bind each method by its fixed DispId, so changing
 * those numbers breaks existing sinks.
 */
using System.Runtime.InteropServices;

namespace TelbeTro
{
    [Guid("2811935F-0D38-4CC0-A3A3-2370DC2C5228"), ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IRegEvents
    {
        [DispId(1610809347)]
        void OnUnexpectedError(string DocId, int hr);
        [DispId(1610809348)]
        void OnUploadComplete(string DocId, string URL);
        [DispId(1610809350)]
        void OnLivePulse();
    }
}
