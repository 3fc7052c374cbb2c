/*
 * Delegate signatures for SDK events: chunk and document downloads, file writes, response headers,
 * proxy authentication, session restart and update, socket errors, and upload completion, failure
 * and progress. Every upload handler receives the IFileRequestData being processed, so a listener
 * can match each event to its file.
 */
using System;



using System.Net;

using System.Net.Sockets;


using GallaVia.Workspaces.Core;

namespace GallaVia.Workspaces
{
   public delegate void ChunkDownloadedEventHandler(object sender, ChunkDownloadEventArgs args);

   /// <summary>
   /// Handles a document download event.
   /// </summary>
   /// <param name="sender">The source of the event.</param>
   /// <param name="args">The <see cref="DownloadEventArgs"/> instance containing the event data.</param>
   public delegate void DownloadDocumentEventHandler(object sender, DownloadEventArgs args);

   public delegate void FileWriteEventHandler(object sender, FileWriteEventArgs args);

   public delegate void FileWriteEventHandlerEx(object sender, FileWriteEventArgsEx args);

   public delegate void HeadersEventHandler(object sender, WebHeaderCollection headers);

   public delegate void ProxyAuthReqEventHandler(object sender);

   public delegate void SessionRestartEventHandler(object sender);

   public delegate void SessionUpdatedEventHandler(object sender);

   public delegate void SocketExceptionEventHandler(object sender, SocketException se);

   public delegate void DalmeDexUploadCompletedEventHandler(object sender, IFileRequestData fileRequestData, string uid, string uri, string previewUri, UploadResult result);

   public delegate void DalmeDexUploadFailedEventHandler(object sender, IFileRequestData fileRequestData, string error, UploadStatus status);

   /// <summary>
   /// Unlike the string form above, this form passes the Exception itself, so its type and stack
   /// stay available.
   /// </summary>
   public delegate void DalmeDexUploadFailedEventHandlerEx(object sender, IFileRequestData fileRequestData, Exception error, UploadStatus status);

   /// <summary>
   /// Progress arrives with an UploadStatus, so one handler can also follow stage changes such as
   /// Uploading or Converting.
   /// </summary>
   public delegate void DalmeDexUploadProgressChangedEventHandler(object sender, IFileRequestData fileRequestData, int progress, UploadStatus status);
}
