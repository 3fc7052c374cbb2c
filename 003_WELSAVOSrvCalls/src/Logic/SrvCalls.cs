/*
 * Declares the delegate signatures for events about document downloads, file writes, response
 * headers, proxy authentication requests, session restarts and updates, socket errors, and upload
 * completion, failure and progress. Every delegate takes the raising object as sender first, and
 * the upload ones also carry the IFileRequestData of the affected request.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using WELSAVO.HTTP;
using WELSAVO.Interfaces;

namespace WELSAVO.SrvCalls.Logic
{
    public delegate void DownloadDocumentEventHandler(object sender, DownloadEventArgs args);
    public delegate void FileWriteEventHandler(object sender, string path);
    /// <summary>
    /// Like FileWriteEventHandler, but also passes a destination path alongside the written path.
    /// </summary>
    public delegate void FileWriteEventHandlerEx(object sender, string path, string destinationPath);
    public delegate void HeadersEventHandler(object sender, WebHeaderCollection headers);
    public delegate void ProxyAuthReqEventHandler(object sender);
    public delegate void SessionRestartEventHandler(object sender);
    public delegate void SessionUpdatedEventHandler(object sender);
    public delegate void SocketExceptionEventHandler(object sender, SocketException se);
    /// <summary>
    /// A finished upload is reported with an UploadResult, while the failure and progress delegates
    /// pass an UploadStatus instead.
    /// </summary>
    public delegate void DalmeDexUploadCompletedEventHandler(object sender, IFileRequestData fileRequestData, string uid, string uri, string previewUri, UploadResult result);

    /// <summary>
    /// DalmeDexUploadFailedEventHandler
    /// </summary>
    /// <param name="sender">the sender</param>
    /// <param name="fileRequestData">the completed file request</param>
    /// <param name="error">the error</param>
    /// <param name="status">The status</param>
    public delegate void DalmeDexUploadFailedEventHandler(object sender, IFileRequestData fileRequestData, string error, UploadStatus status);

    /// <summary>
    /// DalmeDexUploadFailedEventHandler Ex
    /// </summary>
    /// <param name="sender">the sender</param>
    /// <param name="fileRequestData">the completed file request</param>
    /// <param name="error">the exception</param>
    /// <param name="status">The status</param>
    public delegate void DalmeDexUploadFailedEventHandlerEx(object sender, IFileRequestData fileRequestData, Exception error, UploadStatus status);
    /// <summary>
    /// Progress is a plain int, and this signature sets no range for it.
    /// </summary>
    public delegate void DalmeDexUploadProgressChangedEventHandler(object sender, IFileRequestData fileRequestData, int progress, UploadStatus status);
}
