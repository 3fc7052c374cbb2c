/*
 * COM-visible rights-management calls that pass state between one another as uint handles rather
 * than objects. The bound-license calls return handles through out parameters, and the attribute,
 * object, enabling-bits and URL calls take them as input.
 */
using System.Runtime.InteropServices;

namespace TelbeTro
{
    [Guid("CB0D686A-380B-49F3-858C-902151CC3611"), ComVisible(true)]
    public interface IRightsManagement
    {
        /// <summary>
        /// Reports its outcome through a LicenseCode out value and a message instead of a return
        /// value. The remaining out parameters carry a new license and version details.
        /// </summary>
        void AcquireLicenseEx(string sEmail, string sServer, string sIL, AuthEnvEx pauthEnv, out LicenseCode peCode, out string psMessage, out string psNewUL, out string mostUpdatedVersion, out string psMostUpdatedURL);
        void CloseQueryHandle(uint hQueryObject);
        void CreateBoundLicense(string license, AuthEnvEx pauthEnv, out uint phRMSHandle, out uint phLannetoHandle);
        uint CreateEnablingBitsDecryptor(uint hULQueryObject,string sRight);
        uint CreateEnablingBitsEncryptor(uint hULQueryObject, string sRight);
        /// <summary>
        /// Returns permissions and the watermark layout in one call. The top and bottom blocks each
        /// have position, Org, font size, color, opacity, vertical offset and four text lines,
        /// while the middle block has only two lines.
        /// </summary>
        void CreatePDFBoundLicense(string docServer, string sUserLicense, out uint phUserLicense, out int permissionsPElement, out bool watermarkRequired, out bool horizontalWatermark, out string topWM_Position, out string topWM_Org, out string topWM_FontSize, out string topWM_Color, out string topWM_Opacity, out string topWM_VerticalOffset, out string topWM_Line1, out string topWM_Line2, out string topWM_Line3, out string topWM_Line4, out string btmWM_Position, out string btmWM_Org, out string btmWM_FontSize, out string btmWM_Color, out string btmWM_Opacity, out string btmWM_VerticalOffset, out string btmWM_Line1, out string btmWM_Line2, out string btmWM_Line3, out string btmWM_Line4, out string midWM_Position, out string midWM_Org, out string midWM_FontSize, out string midWM_Color, out string midWM_Opacity, out string midWM_VerticalOffset, out string midWM_Line1, out string midWM_Line2, out string issuedTo, out bool copyPaste);
        string Decrypt(uint hCryptoProvider, uint cNumInBytes,string vtInData);
        string DecryptBasePDFDocument(uint hUserLicense,string bstrEncryptedBasePDFDocument);
        string Encrypt(uint hCryptoProvider, uint cNumInBytes, string vtInData);
        object GetBoundLicenseAttribute(uint hQueryObject, string sAttribute, uint iWhich);
        /// <summary>
        /// Pairs with GetBoundLicenseAttribute: read the count first, then pass iWhich within it,
        /// as GetBoundLicenseObjectsCount does for GetBoundLicenseObject.
        /// </summary>
        uint GetBoundLicenseAttributeCount(uint hQueryObject, string sAttributeType);
        uint GetBoundLicenseObject(uint hQueryObject, string sSubObjectType, uint uIndex);
        uint GetBoundLicenseObjectsCount(uint hQueryObject, string subObjectType);
        string GetDocUrl(uint hUserLicense);
        string GetOriginalLicense(uint RMSLicenseHandle);
        string GetOriginalLicenseXML(uint hUserLicense);
        bool HasLicense(string email, string licenseXml);
    }

}
