/*
 * Declares a COM-visible contract for sign-in, balloon display, server and session checks,
 * licensing, watermark settings and decryption of PDF byte arrays. License work passes through
 * UInt32 handles: CreatePDFBoundLicense writes one to phUserLicense, and DecryptBasePDFDocument,
 * GetDocUrl and GetOriginalLicenseXML each take one back. The watermark strings that
 * CreatePDFBoundLicense hands out match, in name and order, those DecryptBasePDFDocument takes in,
 * so a caller can pass them straight through.
 */
using System;
using System.Runtime.InteropServices;

namespace DalmeDex.PDF.Connector
{
    /// <summary>
    /// The Guid fixes the identity COM clients bind to, and with no InterfaceType attribute the
    /// interface is exposed as dual, so member order defines the vtable; changing the Guid or
    /// reordering, inserting or removing members breaks clients built against this layout.
    /// </summary>
    [ComVisible(true)]
    [Guid("4600558F-0443-47CB-AD57-467801643E43")]
    public interface IPDFConnector
    {
        void StartLogIn(string email, string server);
        void DisplayBalloon(string message, int duration);
        void DisplayPDFBalloon(string filePath, string issuedTo, int duration);
        /// <summary>
        /// Under COM interop a bool return is marshalled as VARIANT_BOOL by default, as are those
        /// of HasLicense and IsBlockedPrintDriver.
        /// </summary>
        bool IsServerConnected(string server);
        bool IsOnlineWithOAuthServer(string server);
        UInt32 CountOpenSessions(string server);
        void OpenTrial(string license, string email, string server, UInt32 token);
        /// <summary>
        /// The token is uint here and UInt32 in OpenTrial; both name the same C# type, so a value
        /// passes between them unchanged.
        /// </summary>
        void OpenFinished(uint token);
        void Save(string license, string email, string server);
        void Print(string license, string email, string server);
        /// <summary>
        /// Every out parameter must be assigned before the implementation returns; innerHR comes
        /// back as a plain Int32, apart from the call's own HRESULT, which interop turns into an
        /// exception on failure.
        /// </summary>
        void AcquireLicenseEx(string sEmail,
                              string sServer,
                              string sIL,
                              UInt32 appType,
                              UInt32 appVersion,
                              UInt32 extractOnEdit,
                              UInt32 alignment1,
                              out UInt32 peCodeInt,
                              out string psMessage,
                              out string psNewUL,
                              out string mostUpdatedVersion,
                              out string psMostUpdatedURL,
                              out Int32 innerHR);
        /// <summary>
        /// Outputs form three watermark groups: top and bottom each carry Position, Org, FontSize,
        /// Color, Opacity, VerticalOffset and Line1 to Line4, ten strings, while mid stops at
        /// Line2, eight. horizontalWatermark comes out as Int32 but DecryptBasePDFDocument takes a
        /// bool, so the caller has to convert it; C# has no implicit int-to-bool conversion.
        /// </summary>
        void CreatePDFBoundLicense(string docServer,
                                   string sUserLicense,
                                   out UInt32 phUserLicense,
                                   out Int32 permissionsPElement,
                                   out Int32 watermarkRequired,
                                   out Int32 horizontalWatermark,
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
                                   out Int32 copyPaste,
                                   out Int32 innerHR);

        /// <summary>
        /// The returned array and encryptedBytes cross the boundary as SAFEARRAYs of VT_UI1,
        /// unsigned bytes; [In] marshals the input only toward the implementation, so changes it
        /// makes are not copied back. watermarkText, viewingAddress and docUrl have no matching
        /// CreatePDFBoundLicense output.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)]
        byte[] DecryptBasePDFDocument(UInt32 hUserLicense,
                                      [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = System.Runtime.InteropServices.VarEnum.VT_UI1)]byte[] encryptedBytes,
                                      string watermarkText,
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
                                      Int32 permissions,
                                      string viewingAddress,
                                      string docUrl);

        string GetDocUrl(uint hUserLicense);
        string GetOriginalLicenseXML(uint hUserLicense);
        bool HasLicense(string email, string licenseXml);
        bool IsBlockedPrintDriver(string driver);
        void UpdateAddressesListAndWaitToFinish(string server);
        /// <summary>
        /// Returns the UInt32 type that GetVerifiedAddress takes as its index, pairing the two as
        /// count and item accessors.
        /// </summary>
        UInt32 GetVerifiedAddressCount();
        string GetVerifiedAddress(UInt32 idx);

        /// <summary>
        /// Exit takes and returns nothing, so a failure can reach the caller only as an exception.
        /// </summary>
        void Exit();
    }
}
