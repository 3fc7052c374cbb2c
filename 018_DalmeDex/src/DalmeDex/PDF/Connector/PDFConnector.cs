/*
 * Exposes a COM class whose methods forward licensing, balloon, address and PDF decryption
 * requests to a local WCF service reached through the shared channel that
 * WCFClient.CommonWCFServer hands out. Nearly every method follows one pattern: call the service,
 * and on any exception clear the shared channel, log a warning, and call once more on a fresh one.
 * For the license and decryption calls, a service fault carrying a COMFault is reported back
 * through an innerHR out value instead of being retried. The only step that changes data locally
 * is decryption: the encrypted bytes are sent in 16 KB chunks, and the final service reply is
 * watermarked by CPDFProcessor before being returned. Exit ends the message loop in Program.Main,
 * which then unregisters the COM class.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.PDF.Processor;

namespace DalmeDex.PDF.Connector
{
    /// <summary>
    /// COM-visible class with a fixed CLSID; ClassInterfaceType.None means COM clients reach it
    /// only through IPDFConnector, and COMServer.Run registers it as a local and remote server
    /// object.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("314732BB-D8DB-463B-9149-4EEE9BD21EC0")]
    public class PDFConnector : IPDFConnector
    {
        /// <summary>
        /// Both the email and server are written to the debug log before the call is forwarded.
        /// </summary>
        public void StartLogIn(string email, string server)
        {
            try
            {
                Logger.Log.Debug(string.Format("StartLogIn::Entering Method. email={0}. server={1}.", email, server));
                WCFClient.CommonWCFServer.StartLogIn(email, server);
            }
            catch (Exception ex)
            {
                // Clearing the shared channel makes the CommonWCFServer getter build a new one on
                // the next access, so the retry below does not reuse the channel that just failed.
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.StartLogIn(): " + ex.Message);
                // The retry is outside any try, so a second failure propagates to the COM caller
                // as an error.
                WCFClient.CommonWCFServer.StartLogIn(email, server);
            }
        }

        /// <summary>
        /// Same call, reset and single-retry pattern as StartLogIn, with no entry log.
        /// </summary>
        public void DisplayBalloon(string message, int duration)
        {
            try
            {
                WCFClient.CommonWCFServer.DisplayBalloon(message, duration);
            }
            catch (Exception ex)
            {
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.DisplayBalloon(): " + ex.Message);
                WCFClient.CommonWCFServer.DisplayBalloon(message, duration);
            }
        }

        /// <summary>
        /// Forwards the file path, recipient and duration unchanged; on failure the channel is
        /// replaced and the call is made once more.
        /// </summary>
        public void DisplayPDFBalloon(string filePath, string issuedTo, int duration)
        {
            try
            {
                WCFClient.CommonWCFServer.DisplayPDFBalloon(filePath, issuedTo, duration);
            }
            catch (Exception ex)
            {
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.DisplayPDFBalloon(): " + ex.Message);
                WCFClient.CommonWCFServer.DisplayPDFBalloon(filePath, issuedTo, duration);
            }
        }

        public bool IsServerConnected(string server)
        {
            // The initial false only satisfies definite assignment: the result is always taken
            // from one of the two service calls, or an exception propagates.
            bool result = false;
            try
            {
                result = WCFClient.CommonWCFServer.IsServerConnected(server);
            }
            catch (Exception ex)
            {
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.IsServerConnected(): " + ex.Message);
                result = WCFClient.CommonWCFServer.IsServerConnected(server);
            }

            return result;
        }

        /// <summary>
        /// Same reset-and-retry pattern as IsServerConnected; the returned flag comes straight from
        /// the service.
        /// </summary>
        public bool IsOnlineWithOAuthServer(string server)
        {
            bool result = false;
            try
            {
                result = WCFClient.CommonWCFServer.IsOnlineWithOAuthServer(server);
            }
            catch (Exception ex)
            {
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.IsOnlineWithOAuthServer(): " + ex.Message);
                result = WCFClient.CommonWCFServer.IsOnlineWithOAuthServer(server);
            }

            return result;
        }

        public uint CountOpenSessions(string server)
        {
            // As in the other query methods, the zero default is never returned on its own; a
            // double failure throws instead.
            uint result = 0u;

            try
            {
                result = WCFClient.CommonWCFServer.CountOpenSessions(server);
            }
            catch (Exception ex)
            {
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.CountOpenSessions(): " + ex.Message);
                result = WCFClient.CommonWCFServer.CountOpenSessions(server);
            }
            return result;
        }

        /// <summary>
        /// The token is passed through unchanged, so the caller must hand the same value to
        /// OpenFinished.
        /// </summary>
        public void OpenTrial(string license, string email, string server, uint token)
        {
            try
            {
                WCFClient.CommonWCFServer.OpenTrial(license, email, server, token);
            }
            catch (Exception ex)
            {
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.OpenTrial(): " + ex.Message);
                WCFClient.CommonWCFServer.OpenTrial(license, email, server, token);
            }
        }

        /// <summary>
        /// Forwards the token given to OpenTrial; one retry on a fresh channel after any exception.
        /// </summary>
        public void OpenFinished(uint token)
        {
            try
            {
                WCFClient.CommonWCFServer.OpenFinished(token);
            }
            catch (Exception ex)
            {
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.OpenFinished(): " + ex.Message);
                WCFClient.CommonWCFServer.OpenFinished(token);
            }
        }

        /// <summary>
        /// Save and Print forward the same three strings and share the reset-and-retry pattern.
        /// </summary>
        public void Save(string license, string email, string server)
        {
            try
            {
                WCFClient.CommonWCFServer.Save(license, email, server);
            }
            catch (Exception ex)
            {
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.Save(): " + ex.Message);
                WCFClient.CommonWCFServer.Save(license, email, server);
            }
        }

        public void Print(string license, string email, string server)
        {
            try
            {
                WCFClient.CommonWCFServer.Print(license, email, server);
            }
            catch (Exception ex)
            {
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.Print(): " + ex.Message);
                WCFClient.CommonWCFServer.Print(license, email, server);
            }
        }
     
        /// <summary>
        /// Returns the service's string for the given license handle; the empty default is replaced
        /// on every path that returns.
        /// </summary>
        public string GetOriginalLicenseXML(uint hUserLicense)
        {
            string result = string.Empty;
            try
            {
                result = WCFClient.CommonWCFServer.GetOriginalLicenseXML(hUserLicense);
            }
            catch (Exception ex)
            {
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.GetOriginalLicenseXML(): " + ex.Message);
                result = WCFClient.CommonWCFServer.GetOriginalLicenseXML(hUserLicense);
            }

            return result;
        }

        /// <summary>
        /// Same handle-based lookup and retry pattern as GetOriginalLicenseXML.
        /// </summary>
        public string GetDocUrl(uint hUserLicense)
        {
            string result = string.Empty;
            try
            {
                result = WCFClient.CommonWCFServer.GetDocUrl(hUserLicense);
            }
            catch (Exception ex)
            {
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.GetDocUrl(): " + ex.Message);
                result = WCFClient.CommonWCFServer.GetDocUrl(hUserLicense);
            }

            return result;
        }

        /// <summary>
        /// Flattens the service's license result into COM-friendly out values: the service's bool
        /// flags become 0 or 1 ints, and a COMFault from the service is returned as innerHR rather
        /// than thrown. Any other exception triggers one retry on a fresh channel; a fault on the
        /// retry is also returned as innerHR, while any other second failure is rethrown.
        /// </summary>
        public void CreatePDFBoundLicense(
            string docServer, 
            string sUserLicense, 
            out uint phUserLicense, 
            out int permissionsPElement,
            out int watermarkRequired,
            out int horizontalWatermark,
            out string topWM_Position,
            out string topWM_Org,
            out string topWM_FontSize,
            out string topWM_Color,
            out string topWM_Opacity,
            out string topWM_VerticalOffset,
            out string topWM_Line1,
            out string topWM_Line2,
            out string topWM_Line3,
            out string topWM_Line4,
            out string btmWM_Position,
            out string btmWM_Org,
            out string btmWM_FontSize,
            out string btmWM_Color,
            out string btmWM_Opacity,
            out string btmWM_VerticalOffset,
            out string btmWM_Line1,
            out string btmWM_Line2,
            out string btmWM_Line3,
            out string btmWM_Line4,
            out string midWM_Position,
            out string midWM_Org,
            out string midWM_FontSize,
            out string midWM_Color,
            out string midWM_Opacity,
            out string midWM_VerticalOffset,
            out string midWM_Line1,
            out string midWM_Line2,
            out string issuedTo,
            out int copyPaste,
            out int innerHR)
        {
            // Zero is left in innerHR when the service call succeeds, so callers can treat nonzero
            // as the service's fault code.
            innerHR = 0;

            // Every out value is preset because the fault paths return normally without the
            // service having assigned them, and the compiler requires each out parameter to be
            // assigned before returning.
            phUserLicense = 0;
            permissionsPElement = 0;
            watermarkRequired = 0;
            horizontalWatermark = 0;
            topWM_Position = string.Empty;
            topWM_Org = string.Empty;
            topWM_FontSize = string.Empty;
            topWM_Color = string.Empty;
            topWM_Opacity = string.Empty;
            topWM_VerticalOffset = string.Empty;
            topWM_Line1 = string.Empty;
            topWM_Line2 = string.Empty;
            topWM_Line3 = string.Empty;
            topWM_Line4 = string.Empty;
            btmWM_Position = string.Empty;
            btmWM_Org = string.Empty;
            btmWM_FontSize = string.Empty;
            btmWM_Color = string.Empty;
            btmWM_Opacity = string.Empty;
            btmWM_VerticalOffset = string.Empty;
            btmWM_Line1 = string.Empty;
            btmWM_Line2 = string.Empty;
            btmWM_Line3 = string.Empty;
            btmWM_Line4 = string.Empty;
            midWM_Position = string.Empty;
            midWM_Org = string.Empty;
            midWM_FontSize = string.Empty;
            midWM_Color = string.Empty;
            midWM_Opacity = string.Empty;
            midWM_VerticalOffset = string.Empty;
            midWM_Line1 = string.Empty;
            midWM_Line2 = string.Empty;
            issuedTo = string.Empty;
            copyPaste = 0;

            // The service reports these three as bool while the COM signature exposes int, so they
            // are received into locals and converted afterwards.
            bool bWatermarkRequired = false;
            bool bHorizontalWatermark = false;
            bool bCopyPaste = false;
            
            try
            {
                Logger.Log.Debug(string.Format("CreatePDFBoundLicense::Entering Method. sUserLicense={0}.", sUserLicense));
                
                // The trailing true is passed as the service's abNewVersion argument on both the
                // first call and the retry.
                WCFClient.CommonWCFServer.CreatePDFBoundLicense(
                    docServer,
                    sUserLicense,
                    out phUserLicense,
                    out permissionsPElement,
                    out bWatermarkRequired,
                    out bHorizontalWatermark,
                    out topWM_Position,
                    out topWM_Org,
                    out topWM_FontSize,
                    out topWM_Color,
                    out topWM_Opacity,
                    out topWM_VerticalOffset,
                    out topWM_Line1,
                    out topWM_Line2,
                    out topWM_Line3,
                    out topWM_Line4,
                    out btmWM_Position,
                    out btmWM_Org,
                    out btmWM_FontSize,
                    out btmWM_Color,
                    out btmWM_Opacity,
                    out btmWM_VerticalOffset,
                    out btmWM_Line1,
                    out btmWM_Line2,
                    out btmWM_Line3,
                    out btmWM_Line4,
                    out midWM_Position,
                    out midWM_Org,
                    out midWM_FontSize,
                    out midWM_Color,
                    out midWM_Opacity,
                    out midWM_VerticalOffset,
                    out midWM_Line1,
                    out midWM_Line2,
                    out issuedTo,
                    out bCopyPaste,
                    true/* abNewVersion */);

                // For example, a watermark-required true from the service is returned as 1, and
                // false as 0.
                watermarkRequired = bWatermarkRequired ? 1 : 0;
                horizontalWatermark = bHorizontalWatermark ? 1 : 0;
                copyPaste = bCopyPaste ? 1 : 0;
            }
            catch (System.ServiceModel.FaultException<COMFault> fex)
            {
                // A COMFault is a reported service error rather than a broken channel, so it is
                // not retried; its error code goes back to the caller in innerHR.
                COMFault fault = fex.Detail;
                Logger.Log.Warn("Caught COMException in WCFClient.CommonWCFServer.CreatePDFBoundLicense(): ErrorCode = " + fault.ErrorCode + ". Message = " + fault.Message);

                // The flags are still converted here so that the int outs reflect the bool locals,
                // which start as false.
                watermarkRequired = bWatermarkRequired ? 1 : 0;
                horizontalWatermark = bHorizontalWatermark ? 1 : 0;
                copyPaste = bCopyPaste ? 1 : 0;
                innerHR = fault.ErrorCode;
            }
            catch (Exception ex)
            {
                // Any other exception is taken as a channel problem: drop the channel and repeat
                // the whole call once.
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.CreatePDFBoundLicense() - retrying : " + ex.Message);

                try
                {
                    WCFClient.CommonWCFServer.CreatePDFBoundLicense(
                        docServer,
                        sUserLicense,
                        out phUserLicense,
                        out permissionsPElement,
                        out bWatermarkRequired,
                        out bHorizontalWatermark,
                        out topWM_Position,
                        out topWM_Org,
                        out topWM_FontSize,
                        out topWM_Color,
                        out topWM_Opacity,
                        out topWM_VerticalOffset,
                        out topWM_Line1,
                        out topWM_Line2,
                        out topWM_Line3,
                        out topWM_Line4,
                        out btmWM_Position,
                        out btmWM_Org,
                        out btmWM_FontSize,
                        out btmWM_Color,
                        out btmWM_Opacity,
                        out btmWM_VerticalOffset,
                        out btmWM_Line1,
                        out btmWM_Line2,
                        out btmWM_Line3,
                        out btmWM_Line4,
                        out midWM_Position,
                        out midWM_Org,
                        out midWM_FontSize,
                        out midWM_Color,
                        out midWM_Opacity,
                        out midWM_VerticalOffset,
                        out midWM_Line1,
                        out midWM_Line2,
                        out issuedTo,
                        out bCopyPaste,
                         true/* abNewVersion */);

                    watermarkRequired = bWatermarkRequired ? 1 : 0;
                    horizontalWatermark = bHorizontalWatermark ? 1 : 0;
                    copyPaste = bCopyPaste ? 1 : 0;
                }
                catch (System.ServiceModel.FaultException<COMFault> fex)
                {
                    COMFault fault = fex.Detail;
                    Logger.Log.Warn("Caught COMException in WCFClient.CommonWCFServer.CreatePDFBoundLicense(): ErrorCode = " + fault.ErrorCode + ". Message = " + fault.Message);
                    watermarkRequired = bWatermarkRequired ? 1 : 0;
                    horizontalWatermark = bHorizontalWatermark ? 1 : 0;
                    copyPaste = bCopyPaste ? 1 : 0;
                    // A fault on the retry is reported exactly like one on the first attempt.
                    innerHR = fault.ErrorCode;
                }
                catch (Exception exc)
                {
                    Logger.Log.Warn("Caught Exception in 2nd attempt of WCFClient.CommonWCFServer.CreatePDFBoundLicense(): " + exc.Message);
                    // Rethrowing keeps the original exception after logging, so the COM caller
                    // receives an error rather than default values.
                    throw;
                }
            }
        }
    
        /// <summary>
        /// The return value and the encrypted input are marshalled as SAFEARRAYs of unsigned bytes,
        /// the form COM clients pass and receive byte buffers in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)]
        public byte[] DecryptBasePDFDocument(
            uint hUserLicense, 
            [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)]byte[] encryptedBytes,
            String watermarkText,
            bool horizontalWatermark,
            string topWM_Position,
            string topWM_Org,
            string topWM_FontSize,
            string topWM_Color,
            string topWM_Opacity,
            string topWM_VerticalOffset,
            string topWM_Line1,
            string topWM_Line2,
            string topWM_Line3,
            string topWM_Line4,
            string btmWM_Position,
            string btmWM_Org,
            string btmWM_FontSize,
            string btmWM_Color,
            string btmWM_Opacity,
            string btmWM_VerticalOffset,
            string btmWM_Line1,
            string btmWM_Line2,
            string btmWM_Line3,
            string btmWM_Line4,
            string midWM_Position,
            string midWM_Org,
            string midWM_FontSize,
            string midWM_Color,
            string midWM_Opacity,
            string midWM_VerticalOffset,
            string midWM_Line1,
            string midWM_Line2,
            int permissions,
            string viewingAddress,
            string docUrl)
        {
            // A full garbage collection is forced before the chunked decryption allocates its
            // buffers and receives the service's reply.
            GC.Collect();

            try
            {
                Logger.Log.Debug(string.Format("DecryptBasePDFDocument::Entering Method. docUrl={0}.", docUrl));

                // All work is delegated to the chunked helper; this wrapper only decides what
                // happens when it throws.
                return DecryptBasePDFDocumentInChunks(
                    hUserLicense,
                    encryptedBytes,
                    watermarkText,
                    horizontalWatermark,
                    topWM_Position,
                    topWM_Org,
                    topWM_FontSize,
                    topWM_Color,
                    topWM_Opacity,
                    topWM_VerticalOffset,
                    topWM_Line1,
                    topWM_Line2,
                    topWM_Line3,
                    topWM_Line4,
                    btmWM_Position,
                    btmWM_Org,
                    btmWM_FontSize,
                    btmWM_Color,
                    btmWM_Opacity,
                    btmWM_VerticalOffset,
                    btmWM_Line1,
                    btmWM_Line2,
                    btmWM_Line3,
                    btmWM_Line4,
                    midWM_Position,
                    midWM_Org,
                    midWM_FontSize,
                    midWM_Color,
                    midWM_Opacity,
                    midWM_VerticalOffset,
                    midWM_Line1,
                    midWM_Line2,
                    permissions,
                    viewingAddress,
                    docUrl);
            }
            catch (Exception ex)
            {
                // A TargetInvocationException wrapping an InvalidOperationException is treated as
                // a FIPS-enforcing machine, and no retry is made in that case.
                if ((ex is System.Reflection.TargetInvocationException) && (ex.InnerException is System.InvalidOperationException))
                {
                    Logger.Log.ErrorException("Possible FIPS computer detected.", ex);
                    // The caller receives a COMException carrying the message and this fixed error
                    // code instead of the inner exception.
                    throw new COMException("FIPS is not supported.", 1630);
                }
                else
                {
                    // For any other failure the channel is replaced and the whole chunked
                    // decryption is run again from the first chunk; an exception from this second
                    // run propagates.
                    WCFClient.CommonWCFServer = null;
                    Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.DecryptBasePDFDocument(): " + ex.Message);

                    return DecryptBasePDFDocumentInChunks(
                        hUserLicense,
                        encryptedBytes,
                        watermarkText,
                        horizontalWatermark,
                        topWM_Position,
                        topWM_Org,
                        topWM_FontSize,
                        topWM_Color,
                        topWM_Opacity,
                        topWM_VerticalOffset,
                        topWM_Line1,
                        topWM_Line2,
                        topWM_Line3,
                        topWM_Line4,
                        btmWM_Position,
                        btmWM_Org,
                        btmWM_FontSize,
                        btmWM_Color,
                        btmWM_Opacity,
                        btmWM_VerticalOffset,
                        btmWM_Line1,
                        btmWM_Line2,
                        btmWM_Line3,
                        btmWM_Line4,
                        midWM_Position,
                        midWM_Org,
                        midWM_FontSize,
                        midWM_Color,
                        midWM_Opacity,
                        midWM_VerticalOffset,
                        midWM_Line1,
                        midWM_Line2,
                        permissions,
                        viewingAddress,
                        docUrl);
                }
            }
        }

        /// <summary>
        /// Streams the encrypted bytes to the service in pieces of at most 16 KB, flagging the last
        /// piece, and keeps only the service's reply to that last piece, which is then passed
        /// through AddWatermarkAndPermissions with all the watermark settings, permissions, viewing
        /// address and document URL. For 40000 bytes the service receives 16384, 16384 and then
        /// 7232 bytes, with the flag true only on the third call.
        /// </summary>
        private byte[] DecryptBasePDFDocumentInChunks(
            uint hUserLicense, 
            [In]byte[] encryptedBytes,
            String watermarkText,
            bool horizontalWatermark,
            string topWM_Position,
            string topWM_Org,
            string topWM_FontSize,
            string topWM_Color,
            string topWM_Opacity,
            string topWM_VerticalOffset,
            string topWM_Line1,
            string topWM_Line2,
            string topWM_Line3,
            string topWM_Line4,
            string btmWM_Position,
            string btmWM_Org,
            string btmWM_FontSize,
            string btmWM_Color,
            string btmWM_Opacity,
            string btmWM_VerticalOffset,
            string btmWM_Line1,
            string btmWM_Line2,
            string btmWM_Line3,
            string btmWM_Line4,
            string midWM_Position,
            string midWM_Org,
            string midWM_FontSize,
            string midWM_Color,
            string midWM_Opacity,
            string midWM_VerticalOffset,
            string midWM_Line1,
            string midWM_Line2,
            int permissions,
            string viewingAddress,
            string docUrl)
        {
            byte[] decryptedBytes = null;
            try
            {
                // Chunk size: 16 * 1024 = 16384 bytes.
                const int bufferSize = 16 * 1024;
                byte[] buffer = new byte[bufferSize];

                var encryptedBytesLength = encryptedBytes.Length;
                bool lastPacket = false;
                int numberOfBytesReadFromMs = 0;
                int totalBytesReadFromMs = 0;

                using (var encryptedMS = new System.IO.MemoryStream(encryptedBytes))
                {
                    while (!lastPacket)
                    {
                        Int32 currentBufferSize;

                        // Bytes still unsent; with 40000 bytes and 32768 already read this is
                        // 7232, which is below the chunk size and so selects the smaller final
                        // buffer.
                        int lastChunk = encryptedBytesLength - totalBytesReadFromMs;

                        //Detect if the buffer is bigger than the chunk left to upload
                        if (lastChunk < bufferSize)
                        {
                            // A new exact-size array is allocated because the whole buffer is sent
                            // to the service, so a 16 KB array would carry stale trailing bytes
                            // from the previous chunk. When the input is empty this branch sends a
                            // zero-length buffer once, flagged as the last piece, since 0 read
                            // equals 0 total.
                            buffer = new byte[lastChunk];
                            currentBufferSize = lastChunk;
                        }
                        else
                        {
                            currentBufferSize = bufferSize;
                        }

                        // Reading from a MemoryStream over the input array fills the requested
                        // count while bytes remain, so each pass advances by exactly
                        // currentBufferSize.
                        numberOfBytesReadFromMs = encryptedMS.Read(buffer, 0, currentBufferSize);
                        totalBytesReadFromMs += numberOfBytesReadFromMs;
                        // Guards the total read against exceeding the input length; the exception
                        // is logged and rethrown by the catch below.
                        if (totalBytesReadFromMs > encryptedBytesLength)
                        {
                            throw new Exception("DecryptBasePDFDocumentInChunks totalBytesReadFromMs > encryptedBytesLength.");
                        }

                        //Detect if it is the last chunk
                        lastPacket = (totalBytesReadFromMs == encryptedBytesLength);

                        // When the length is an exact multiple of 16384, the full-size chunk that
                        // completes it is already flagged as last, so no extra empty call is made.
                        if (!lastPacket)
                        {
                            // Replies to the intermediate chunks are assigned but replaced by the
                            // next call; only the last reply is used.
                            decryptedBytes = WCFClient.CommonWCFServer.DecryptBasePDFDocument(hUserLicense, buffer, lastPacket);
                        }
                        else
                        {
                            decryptedBytes = WCFClient.CommonWCFServer.DecryptBasePDFDocument(hUserLicense, buffer, lastPacket);
                            // Only the reply to the final chunk is watermarked, and the processed
                            // bytes become the method's result.
                            decryptedBytes = new CPDFProcessor().AddWatermarkAndPermissions(decryptedBytes,
                                watermarkText,
                                horizontalWatermark,
                                topWM_Position,
                                topWM_Org,
                                topWM_FontSize,
                                topWM_Color,
                                topWM_Opacity,
                                topWM_VerticalOffset,
                                topWM_Line1,
                                topWM_Line2,
                                topWM_Line3,
                                topWM_Line4,
                                btmWM_Position,
                                btmWM_Org,
                                btmWM_FontSize,
                                btmWM_Color,
                                btmWM_Opacity,
                                btmWM_VerticalOffset,
                                btmWM_Line1,
                                btmWM_Line2,
                                btmWM_Line3,
                                btmWM_Line4,
                                midWM_Position,
                                midWM_Org,
                                midWM_FontSize,
                                midWM_Color,
                                midWM_Opacity,
                                midWM_VerticalOffset,
                                midWM_Line1,
                                midWM_Line2,
                                permissions,
                                viewingAddress,
                                docUrl);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The FIPS case is only logged here; DecryptBasePDFDocument turns it into the
                // COMException for the caller.
                if ((ex is System.Reflection.TargetInvocationException) && (ex.InnerException is System.InvalidOperationException))
                {
                    Logger.Log.ErrorException("Possible FIPS computer detected.", ex);
                }
                else
                {
                    // A null input array also ends up here, because its Length is read inside the
                    // try.
                    Logger.Log.ErrorException("Caught Exception in WCFClient.CommonWCFServer.DecryptBasePDFDocumentInChunks().", ex);
                }

                decryptedBytes = null;
                // The original exception is rethrown so the calling wrapper can inspect its type
                // and decide whether to retry.
                throw;
            }

            return decryptedBytes;
        }

        /// <summary>
        /// Requests a license from the service and returns its result code, message, new license
        /// text and update details through out values. As in CreatePDFBoundLicense, a COMFault is
        /// returned through innerHR and psMessage rather than thrown, other exceptions cause one
        /// retry on a fresh channel, and a non-fault failure on the retry is rethrown.
        /// </summary>
        public void AcquireLicenseEx(
            string sEmail,
            string sServer,
            string sIL,
            uint appType,
            uint appVersion,
            uint extractOnEdit,
            uint alignment1,
            out uint peCodeInt,
            out string psMessage,
            out string psNewUL,
            out string mostUpdatedVersion,
            out string psMostUpdatedURL,
            out int innerHR)
        {
            // The string outs are preset so the fault paths can return normally; peCodeInt is not
            // preset because each path that returns assigns it.
            innerHR = 0;
            psMessage = string.Empty;
            psNewUL = string.Empty;
            mostUpdatedVersion = string.Empty;
            psMostUpdatedURL = string.Empty;

            // The service uses a LicenseCode value while the COM signature exposes a uint, so the
            // code is received here and cast on success.
            LicenseCode peCode = 0;
            // The four environment values are packed into one AuthEnvEx, built once and reused
            // unchanged by the retry.
            var authEnvVariables = new AuthEnvEx
            {
                appType = appType,
                appVersion = appVersion,
                extractOnEdit = extractOnEdit,
                alignment1 = alignment1
            };

            try
            {
                Logger.Log.Debug(string.Format("AcquireLicenseEx::Entering Method. email={0}. server={1}.", sEmail, sServer));
                
                // Both the email and server are logged on entry; the trailing true is passed on
                // both attempts.
                WCFClient.CommonWCFServer.AcquireLicenseEx(sEmail, sServer, sIL, authEnvVariables, out peCode, out psMessage, out psNewUL, out mostUpdatedVersion, out psMostUpdatedURL, true);
                
                peCodeInt = (uint)peCode;
            }
            catch (System.ServiceModel.FaultException<COMFault> fex)
            {
                COMFault fault = fex.Detail;
                Logger.Log.Warn("Caught COMException in WCFClient.CommonWCFServer.AcquireLicenseEx(): ErrorCode = " + fault.ErrorCode + ". Message = " + fault.Message);

                // On a fault, the result code and message come from the COMFault instead of the
                // service's out values, and innerHR carries its error code.
                peCodeInt = (uint)fault.PeCode;
                psMessage = fault.Message;
                innerHR = fault.ErrorCode;
            }
            catch (Exception ex)
            {
                // Same channel reset and single retry used throughout this class, with the fault
                // handled identically on the second attempt.
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.AcquireLicenseEx() - retrying: " + ex.Message);

                try
                {
                    WCFClient.CommonWCFServer.AcquireLicenseEx(sEmail, sServer, sIL, authEnvVariables, out peCode, out psMessage, out psNewUL, out mostUpdatedVersion, out psMostUpdatedURL, true);

                    peCodeInt = (uint)peCode;
                }
                catch (System.ServiceModel.FaultException<COMFault> fex)
                {
                    COMFault fault = fex.Detail;
                    Logger.Log.Warn("Caught COMException in WCFClient.CommonWCFServer.AcquireLicenseEx(): ErrorCode = " + fault.ErrorCode + ". Message = " + fault.Message);

                    peCodeInt = (uint)fault.PeCode;
                    psMessage = fault.Message;
                    innerHR = fault.ErrorCode;
                }
                catch (Exception exc)
                {
                    Logger.Log.Warn("Caught Exception in 2nd attempt of WCFClient.CommonWCFServer.AcquireLicenseEx(): " + exc.Message);
                    throw;
                }
            }
        }

        public bool HasLicense(string email, string licenseXml)
        {
            // The false default is never returned by itself; the value comes from a service call
            // or an exception propagates.
            bool bRet = false;

            try
            {
                bRet = WCFClient.CommonWCFServer.HasLicense(email, licenseXml);
            }
            catch (Exception ex)
            {
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.HasLicense(): " + ex.Message);
                bRet = WCFClient.CommonWCFServer.HasLicense(email, licenseXml);
            }

            return bRet;
        }

        /// <summary>
        /// Same query pattern as HasLicense, forwarding the driver name unchanged.
        /// </summary>
        public bool IsBlockedPrintDriver(string driver)
        {
            bool bRet = false;

            try
            {
                bRet = WCFClient.CommonWCFServer.IsBlockedPrintDriver(driver);
            }
            catch (Exception ex)
            {
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.IsBlockedPrintDriver(): " + ex.Message);
                bRet = WCFClient.CommonWCFServer.IsBlockedPrintDriver(driver);
            }

            return bRet;
        }
        
        /// <summary>
        /// Unlike the other forwarding methods, a failure on the second attempt is only logged and
        /// swallowed, so this method never throws because of the service.
        /// </summary>
        public void UpdateAddressesListAndWaitToFinish(string server)
        {
            try
            {
                WCFClient.CommonWCFServer.UpdateAddressesListAndWaitToFinish(server);
            }
            catch (Exception ex)
            {
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.UpdateAddressesListAndWaitToFinish(): " + ex.Message);
                try
                {
                    WCFClient.CommonWCFServer.UpdateAddressesListAndWaitToFinish(server);
                }
                catch (Exception ex1)
                {
                    Logger.Log.Warn("Caught Exception in 2nd attempt WCFClient.CommonWCFServer.UpdateAddressesListAndWaitToFinish(): " + ex1.Message);
                }
            }
        }

        /// <summary>
        /// Gives the number of entries the caller can then fetch one by one through
        /// GetVerifiedAddress.
        /// </summary>
        public uint GetVerifiedAddressCount()
        {
            uint uiRet = 0;

            try
            {
                uiRet = WCFClient.CommonWCFServer.GetVerifiedAddressCount();
            }
            catch (Exception ex)
            {
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.GetVerifiedAddressCount(): " + ex.Message);
                uiRet = WCFClient.CommonWCFServer.GetVerifiedAddressCount();
            }

            return uiRet;
        }

        /// <summary>
        /// Combines the two values the service returns for one index into a single
        /// "address:permissions" string, since COM callers get one return value.
        /// </summary>
        public string GetVerifiedAddress(uint idx)
        {
            string address = string.Empty;
            string allowedPermissionsCSL = string.Empty;
            try
            {
                WCFClient.CommonWCFServer.GetVerifiedAddress(idx, out address, out allowedPermissionsCSL);
                // Null values become empty so the result still has its separator: address "a" with
                // null permissions gives "a:", and both null give ":".
                address = address ?? string.Empty;
                allowedPermissionsCSL = allowedPermissionsCSL ?? string.Empty;

                return address + ":" + allowedPermissionsCSL;
            }
            catch (Exception ex)
            {
                WCFClient.CommonWCFServer = null;
                Logger.Log.Warn("Caught Exception in WCFClient.CommonWCFServer.GetVerifiedAddress(): " + ex.Message);
                // The retry repeats the same null handling and formatting; an exception here
                // propagates.
                WCFClient.CommonWCFServer.GetVerifiedAddress(idx, out address, out allowedPermissionsCSL);
                address = address ?? string.Empty;
                allowedPermissionsCSL = allowedPermissionsCSL ?? string.Empty;

                return address + ":" + allowedPermissionsCSL;
            }
        }

        public void Exit()
        {
            // Ends the message loop started by Application.Run in Program.Main, after which Main
            // unregisters the COM class.
            Application.Exit();
        }
    }
}
