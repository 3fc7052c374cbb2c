using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Licenses;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace TelbeTro
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("19DE6CE5-E66C-4FF5-807C-9C0707C45532")]
    public class RightsManagement : IRightsManagement
    {
        public RightsManagement()
        {
        }

        #region IRightsManagement interface

		/// <summary>
		///     Acquires a license needed to open or save the documents.
		/// </summary>
		/// <param name="sEmail"></param>
		/// <param name="sServer"></param>
		/// <param name="sIL"></param>
		/// <param name="pauthEnv"></param>
		/// <param name="peCode"></param>
		/// <param name="psMessage"></param>
		/// <param name="psNewUL"></param>
		/// <param name="mostUpdatedVersion"></param>
		/// <param name="psMostUpdatedURL"></param>
		public void AcquireLicenseEx(string sEmail, string sServer, string sIL, AuthEnvEx pauthEnv, out LicenseCode peCode,
	       out string psMessage, out string psNewUL, out string mostUpdatedVersion, out string psMostUpdatedURL)
        {
            // Starts as eAcqUnknown so the caller gets that code if the call throws before it
            // assigns ecode.
            DalmeDex.Engine.ManagedInterfaces.LicenseCode ecode = DalmeDex.Engine.ManagedInterfaces.LicenseCode.eAcqUnknown;
            try
            {
                // The trailing false is passed on every call from this COM entry point; the other
                // out values come straight from the server call.
                CommonWCFServer.Instance.AcquireLicenseEx(
                    sEmail,
                    sServer,
                    sIL,
                    ConvertToMngInt(pauthEnv),
                    out ecode,
                    out psMessage,
                    out psNewUL,
                    out mostUpdatedVersion,
                    out psMostUpdatedURL,
                    false);
            }
            finally
            {
                // Runs in finally so peCode is always assigned, even when the server call throws.
                // The cast relies on both LicenseCode enums sharing the same numeric values.
                peCode = (LicenseCode)ecode;
            }
        }

		/// <summary>
		///     Creates a PDF bounded license for a user.
		/// </summary>
		/// <param name="docServer">the document server</param>
		/// <param name="sUserLicense">the url of the document to get the license.</param>
		/// <param name="phUserLicense">the license handle.</param>
		/// <param name="permissionsPElement">license permissions in Int format.</param>
		/// <param name="watermarkRequired">is water mark required for rendering.</param>
		/// <param name="horizontalWatermark">is the watermark horizontal</param>
		/// <param name="topWM_Position">watermark position</param>
		/// <param name="topWM_Org">watermark org</param>
		/// <param name="topWM_FontSize">font size</param>
		/// <param name="topWM_Color">watermark color</param>
		/// <param name="topWM_Opacity">opacity</param>
		/// <param name="topWM_VerticalOffset">vertical offset</param>
		/// <param name="topWM_Line1">first line of text</param>
		/// <param name="topWM_Line2">second line of text</param>
		/// <param name="topWM_Line3">third line of text</param>
		/// <param name="topWM_Line4">fourth line of text</param>
		/// <param name="btmWM_Position"></param>
		/// <param name="btmWM_Org"></param>
		/// <param name="btmWM_FontSize"></param>
		/// <param name="btmWM_Color"></param>
		/// <param name="btmWM_Opacity"></param>
		/// <param name="btmWM_VerticalOffset"></param>
		/// <param name="btmWM_Line1"></param>
		/// <param name="btmWM_Line2"></param>
		/// <param name="btmWM_Line3"></param>
		/// <param name="btmWM_Line4"></param>
		/// <param name="midWM_Position"></param>
		/// <param name="midWM_Org"></param>
		/// <param name="midWM_FontSize"></param>
		/// <param name="midWM_Color"></param>
		/// <param name="midWM_Opacity"></param>
		/// <param name="midWM_VerticalOffset"></param>
		/// <param name="midWM_Line1"></param>
		/// <param name="midWM_Line2"></param>
		/// <param name="issuedTo"></param>
		/// <param name="copyPaste"></param>
		public void CreatePDFBoundLicense(string docServer, string sUserLicense,
	       out uint phUserLicense, out int permissionsPElement, out bool watermarkRequired,
	       out bool horizontalWatermark, out string topWM_Position, out string topWM_Org, out string topWM_FontSize,
	       out string topWM_Color, out string topWM_Opacity, out string topWM_VerticalOffset, out string topWM_Line1,
	       out string topWM_Line2, out string topWM_Line3, out string topWM_Line4, out string btmWM_Position,
	       out string btmWM_Org, out string btmWM_FontSize, out string btmWM_Color, out string btmWM_Opacity,
	       out string btmWM_VerticalOffset, out string btmWM_Line1, out string btmWM_Line2, out string btmWM_Line3,
	       out string btmWM_Line4, out string midWM_Position, out string midWM_Org, out string midWM_FontSize,
	       out string midWM_Color, out string midWM_Opacity, out string midWM_VerticalOffset, out string midWM_Line1,
	       out string midWM_Line2, out string issuedTo, out bool copyPaste)
        {
            // Pure pass-through: every watermark and permission value comes unchanged from the
            // server, with false as the last argument.
            CommonWCFServer.Instance.CreatePDFBoundLicense(docServer, sUserLicense, out phUserLicense,
                out permissionsPElement, out watermarkRequired, out horizontalWatermark, out topWM_Position,
                out topWM_Org, out topWM_FontSize, out topWM_Color, out topWM_Opacity, out topWM_VerticalOffset,
                out topWM_Line1, out topWM_Line2, out topWM_Line3, out topWM_Line4, out btmWM_Position,
                out btmWM_Org, out btmWM_FontSize, out btmWM_Color, out btmWM_Opacity, out btmWM_VerticalOffset, out btmWM_Line1,
                out btmWM_Line2, out btmWM_Line3, out btmWM_Line4, out midWM_Position, out midWM_Org, out midWM_FontSize,
                out midWM_Color, out midWM_Opacity, out midWM_VerticalOffset, out midWM_Line1, out midWM_Line2, out issuedTo,
                out copyPaste, false);
        }

		/// <summary>
		///     Decrypts the base PDF document.
		/// </summary>
		/// <param name="hUserLicense">The user license handle</param>
		/// <param name="bstrEncryptedBasePDFDocument">The encrypted base PDF document</param>
		/// <returns></returns>
		public string DecryptBasePDFDocument(uint hUserLicense, string bstrEncryptedBasePDFDocument)
        {
            // Forwards the handle and encrypted text as they are; nothing is checked here.
            return CommonWCFServer.Instance.DecryptBasePDFDocument(hUserLicense, bstrEncryptedBasePDFDocument);
        }

		/// <summary>
		///     Gets the document url
		/// </summary>
		/// <param name="hUserLicense">The user license handle</param>
		/// <returns></returns>
		public string GetDocUrl(uint hUserLicense)
        {
            return CommonWCFServer.Instance.GetDocUrl(hUserLicense);
        }

		/// <summary>
		///     Gets the original license XML
		/// </summary>
		/// <param name="hUserLicense">The user license handle</param>
		/// <returns></returns>
		public string GetOriginalLicenseXML(uint hUserLicense)
        {
            return CommonWCFServer.Instance.GetOriginalLicenseXML(hUserLicense);
        }

		/// <summary>
		///     Determines whether this instance has license.
		/// </summary>
		/// <param name="email">The email.</param>
		/// <param name="licenseXml">The license XML.</param>
		/// <returns>
		///     <c>true</c> if [has license] [the specified email]; otherwise, <c>false</c>.
		/// </returns>
		public bool HasLicense(string email, string licenseXml)
        {
            return CommonWCFServer.Instance.HasLicense(email, licenseXml);
        }

		/// <summary>
		///     Closes the query handle.
		/// </summary>
		/// <param name="hQueryObject">The h query object.</param>
		public void CloseQueryHandle(uint hQueryObject)
        {
            // Releases the query handle in the shared store; the handle must not be used after
            // this.
            LicenseStore.Instance.CloseHandle(hQueryObject);
        }

		/// <summary>
		///     Creates the bound license.
		/// </summary>
		/// <param name="license">The license.</param>
		/// <param name="pauthEnv">The authentication environment.</param>
		/// <param name="phRMSHandle">The h RMS handle.</param>
		/// <param name="phLannetoHandle">The h lanneto handle.</param>
		/// <exception cref="System.ArgumentException">license</exception>
		public void CreateBoundLicense(string license, AuthEnvEx pauthEnv,
			out uint phRMSHandle,
			out uint phLannetoHandle)
        {
            // A null or empty license is rejected before any server or store work begins.
            if (string.IsNullOrEmpty(license))
                throw new ArgumentException("license");

            BoundUserLicense boundLicense = null;

            try
            {
                // Parsing the unbound license comes first so its DocServer can be tested for
                // connectivity. The boolean passed on is true only when that test returns
                // NO_ERROR.
                UnboundUserLicense unboundLicense = LicenseFactory.Instance.CreateUnboundLicense(license);
                boundLicense = CommonWCFServer.Instance.CommonCreateBoundLicenseLogic(
                                                        license,
                                                        (DalmeDex.Engine.ServerInterop.Sessions.Instance.TestConnectionSettings(unboundLicense.DocServer) == WELSAVO.Interfaces.ConnectionError.NO_ERROR),
                                                        ConvertToMngInt(pauthEnv),
                                                        false);
            }
            finally
            {
                // Runs in finally so both out handles are always assigned. On failure both are 0,
                // and 0 is the value callers should treat as no license.
                if (boundLicense != null)
                {
                    //create a special handle for the RM.  
                    var rmsHandle = LicenseStore.Instance.GetNewInternalHandle();  //this handle will return when rms query for bound license
                    // Two separate handles: the RMS one is returned to RMS-style queries, and the
                    // lanneto one owns the stored bound license.
                    var lannetoHandle = LicenseStore.Instance.GetNewInternalHandle();

                    // The license is stored and told its RMS handle before the two handles are
                    // linked, so the link always points at a stored license.
                    LicenseStore.Instance.StoreLicense(lannetoHandle, boundLicense);
                    boundLicense.StoreRMSHandle(rmsHandle);

                    //ties both handles together
                    LicenseStore.Instance.ConnectRMSLicenseHandleToDraderenLicenseHandle(rmsHandle, lannetoHandle);

                    phRMSHandle = rmsHandle;
                    phLannetoHandle = lannetoHandle;
                }
                else
                {
                    phRMSHandle = 0;
                    phLannetoHandle = 0;
                }
            }
        }

		/// <summary>
		///     Gets the bound license attribute count.
		/// </summary>
		/// <param name="hQueryObject">The query object handle.</param>
		/// <param name="sAttributeType">Type of the attribute.</param>
		/// <returns></returns>
		public uint GetBoundLicenseAttributeCount(uint hQueryObject, string sAttributeType)
        {
            // Returns how many attributes of the given type the query object holds.
            System.Diagnostics.Debug.WriteLine("RightsManagement::GetBoundLicenseAttributeCount(" + hQueryObject + "," + sAttributeType + ")");
            // Matching is ordinal and case-sensitive.
            int res = LicenseStore.Instance.GetRMSLicenseObject(hQueryObject).Attributes.Count(x => string.Equals(x.AttType, sAttributeType));

            // Zero matches is reported as the no-results COM error rather than returning 0, so
            // callers never see a count of 0.
            if (res == 0)
            {
                Logger.Log.Error("Failed to get Bound license attribute count");
                throw new COMException("Failed to get Bound license attribute count",
                    License.E_DRM_QUERY_REPORTS_NO_RESULTS);
            }

            return (uint)res;
        }

		/// <summary>
		///     Gets the bound license attribute.
		/// </summary>
		/// <param name="hQueryObject">The query object handle.</param>
		/// <param name="sAttribute">The attribute.</param>
		/// <param name="iWhich">The i which.</param>
		/// <returns></returns>
		/// <exception cref="System.Runtime.InteropServices.COMException">Failed to get Bound license attribute</exception>
		public object GetBoundLicenseAttribute(uint hQueryObject, string sAttribute, uint iWhich)
        {
            // Returns null, without throwing, when the encoding is neither string nor time.
            object res = null;
            System.Diagnostics.Debug.WriteLine("RightsManagement::GetBoundLicenseAttribute(" + hQueryObject + "," + sAttribute + "," + iWhich + ")");

            List<RMSLicenseAtt> attributes = LicenseStore.Instance.GetRMSLicenseObject(hQueryObject).Attributes;
            int i;
            uint counter = 0;
            // iWhich is a zero-based index among matching attributes only. For example, with types
            // [A,B,A] and iWhich=1, the loop stops at i=2.
            for (i = 0; i < attributes.Count; i++)
            {
                if (string.Equals(sAttribute, attributes[i].AttType))
                {
                    if (counter == iWhich)
                    {
                        break;
                    }
                    counter++;
                }
            }

            // i reaches Count only when fewer than iWhich+1 matches exist; that case throws the
            // no-results COM error.
            if (i == attributes.Count)
            {
                Logger.Log.Error("Failed to get Bound license attribute");
                throw new COMException("Failed to get Bound license attribute",
                    License.E_DRM_QUERY_REPORTS_NO_RESULTS);
            }

            if (attributes[i].EncodingType == (uint)(DRMENCODINGTYPE.STRING))
            {
                res = attributes[i].StrVal;
            }
            else if (attributes[i].EncodingType == (uint)(DRMENCODINGTYPE.TIME))
            {
                res = attributes[i].TimeVal;
            }
            else
            {
                Logger.Log.Error("attribute type not supported" + attributes[i].EncodingType);
            }

            return res;
        }

		/// <summary>
		///     Gets the bound license objects count.
		/// </summary>
		/// <param name="hQueryObject">The query object handle.</param>
		/// <param name="subObjectType">Type of the sub object.</param>
		/// <returns></returns>
		public uint GetBoundLicenseObjectsCount(uint hQueryObject, string subObjectType)
        {
            // Same rule as the attribute count: ordinal match, and zero matches throws instead of
            // returning 0.
            int res = LicenseStore.Instance.GetRMSLicenseObject(hQueryObject).Objects.Count(x => string.Equals(x.ObjectType, subObjectType));

            if (res == 0)
            {
                Logger.Log.Error("Failed to get Bound license objects count");
                throw new COMException("Failed to get Bound license objects count",
                    License.E_DRM_QUERY_REPORTS_NO_RESULTS);
            }

            return (uint)res;
        }

		/// <summary>
		///     Gets the bound license object.
		/// </summary>
		/// <param name="hQueryObject">The query object handle.</param>
		/// <param name="sSubObjectType">Type of the s sub object.</param>
		/// <param name="uIndex">Index of the u.</param>
		/// <returns></returns>
		/// <exception cref="System.Runtime.InteropServices.COMException">Failed to get Bound license object</exception>
		public uint GetBoundLicenseObject(uint hQueryObject, string sSubObjectType, uint uIndex)
        {
            uint rval = 0;
            List<RMSLicense> objects = LicenseStore.Instance.GetRMSLicenseObject(hQueryObject).Objects;
            int i;
          
            //find number uINdex of a given subobjecttype
            uint counter = 0;
            // uIndex is zero-based among objects of sSubObjectType only, and is counted the same
            // way as in GetBoundLicenseAttribute.
            for (i = 0; i < objects.Count; i++)
            {
                if (string.Equals(sSubObjectType, objects[i].ObjectType))
                {
                    if (counter == uIndex)
                    {
                        break;
                    }
                    counter++;
                }
            }

            System.Diagnostics.Debug.WriteLine("RightsManagement::GetBoundLicenseObject(" + hQueryObject + "," + sSubObjectType + "," + i + ")");
            // i equals Count only when no uIndex-th match was found.
            if (i == objects.Count)
            {
                Logger.Log.Error("Failed to get Bound license object");
                throw new COMException("Failed to get Bound license object",
                    License.E_DRM_QUERY_REPORTS_NO_RESULTS);
            }

            //hand over handle
            rval = LicenseStore.Instance.GetNewInternalHandle();
            // Each call allocates a fresh handle for the sub-object, so repeated calls give
            // different handles for the same object.
            LicenseStore.Instance.StoreLicense(rval, objects[i]);

            return rval;
        }

		/// <summary>
		///     Creates the enabling bits decryptor.
		/// </summary>
		/// <param name="hULQueryObject">The query object handle.</param>
		/// <param name="sRight">The s right.</param>
		/// <returns></returns>
		public uint CreateEnablingBitsDecryptor(uint hULQueryObject, string sRight)
        {
            System.Diagnostics.Debug.WriteLine("RightsManagement::CreateEnablingBitsDecryptor(" + hULQueryObject + ")");
            // The encryptor and decryptor are built identically; the same cryptor handle serves
            // either direction.
            return LicenseStore.Instance.CreateRMSCryptorByRMSLicense(hULQueryObject, sRight);
        }

		/// <summary>
		///     Creates the enabling bits encryptor.
		/// </summary>
		/// <param name="hULQueryObject">The query object handle.</param>
		/// <param name="sRight">The s right.</param>
		/// <returns></returns>
		public uint CreateEnablingBitsEncryptor(uint hULQueryObject, string sRight)
        {
            return LicenseStore.Instance.CreateRMSCryptorByRMSLicense(hULQueryObject, sRight);
        }

        // Symmetric Encryptor/Decryptor

        /// <summary>
        ///     Encrypts the specified h crypto provider.
        /// </summary>
        /// <param name="hCryptoProvider">The h crypto provider.</param>
        /// <param name="cNumInBytes">The c num in bytes.</param>
        /// <param name="vtInData">The vt in data.</param>
        /// <returns></returns>
        public string Encrypt(uint hCryptoProvider, uint cNumInBytes, string vtInData)
        {
            // cNumInBytes is not used; the length comes from vtInData itself.
            return EncryptOrDecrypt(hCryptoProvider, cNumInBytes, vtInData, true);
        }

		/// <summary>
		///     Decrypts the specified h crypto provider.
		/// </summary>
		/// <param name="hCryptoProvider">The h crypto provider.</param>
		/// <param name="cNumInBytes">The c num in bytes.</param>
		/// <param name="vtInData">The vt in data.</param>
		/// <returns></returns>
		public string Decrypt(uint hCryptoProvider, uint cNumInBytes, string vtInData)
        {
            return EncryptOrDecrypt(hCryptoProvider, cNumInBytes, vtInData, false);
        }

		/// <summary>
		///     Gets the original license.
		/// </summary>
		/// <param name="RMSLicenseHandle">The RMS license handle.</param>
		/// <returns></returns>
		public string GetOriginalLicense(uint RMSLicenseHandle)
        {
            // Maps the RMS handle to its linked lanneto handle, which was tied in
            // CreateBoundLicense, to reach the stored license.
            uint confL = LicenseStore.Instance.GetLannetoLicenseByRMSLicense(RMSLicenseHandle);
            return LicenseStore.Instance.GetLicense(confL).OriginalLicenseXML;
        }
        #endregion

        /// <summary>
        /// Only these four fields are copied into the engine-side struct.
        /// </summary>
        private static DalmeDex.Engine.ManagedInterfaces.AuthEnvEx ConvertToMngInt(AuthEnvEx pauthEnv)
        {
            return new DalmeDex.Engine.ManagedInterfaces.AuthEnvEx()
            {
                appType = pauthEnv.appType,
                appVersion = pauthEnv.appVersion,
                extractOnEdit = pauthEnv.extractOnEdit,
                alignment1 = pauthEnv.alignment1
            };
        }

        /// <summary>
        /// Any value not listed maps to eAcqUnknown.
        /// </summary>
        private static DalmeDex.Engine.ManagedInterfaces.LicenseCode ConvertToMngInt(LicenseCode peCode)
        {
            switch (peCode)
            {
                case LicenseCode.eAcqUnknown: return DalmeDex.Engine.ManagedInterfaces.LicenseCode.eAcqUnknown;
                case LicenseCode.eAcqLicense: return DalmeDex.Engine.ManagedInterfaces.LicenseCode.eAcqLicense;
                case LicenseCode.eAcqNoPermissions: return DalmeDex.Engine.ManagedInterfaces.LicenseCode.eAcqNoPermissions;
                case LicenseCode.eAcqRevoked: return DalmeDex.Engine.ManagedInterfaces.LicenseCode.eAcqRevoked;
                case LicenseCode.eAcqExpired: return DalmeDex.Engine.ManagedInterfaces.LicenseCode.eAcqExpired;
                case LicenseCode.eAcqDeleted: return DalmeDex.Engine.ManagedInterfaces.LicenseCode.eAcqDeleted;
            }

            return DalmeDex.Engine.ManagedInterfaces.LicenseCode.eAcqUnknown;
        }

        /// <summary>
        ///     Encrypts the of decrypt the specified h crypto provider.
        /// </summary>
        /// <param name="hCryptoProvider">The h crypto provider.</param>
        /// <param name="cNumInBytes">The c num in bytes.</param>
        /// <param name="vtInData">The vt in data.</param>
        /// <param name="bDoEnrypt">if set to <c>true</c> [b do enrypt].</param>
        /// <returns></returns>
        /// <exception cref="System.Runtime.InteropServices.COMException">Failed encryption or decryption bDoEncrypt:  + bDoEnrypt</exception>
        private string EncryptOrDecrypt(uint hCryptoProvider, uint cNumInBytes, string vtInData, bool bDoEnrypt)
        {
            // The string is converted to bytes through LeanStringUtils, and the result is
            // converted back the same way, so both sides must use the same encoding.
            byte[] inArr = LeanManagedUtils.LeanStringUtils.GetBytes(vtInData);
            // This buffer is replaced by the AES result; its size does not limit the output.
            byte[] outArr = new byte[inArr.Length];
            RMSCryptor data = LicenseStore.Instance.GetCryptorData(hCryptoProvider);
            if (bDoEnrypt)
            {
                outArr = DalmeDex.Licenses.AESUtils.AESEncryptBuffer(data.Key, inArr);
            }
            else
            {
                outArr = DalmeDex.Licenses.AESUtils.AESDecryptBuffer(data.Key, inArr);
            }

            // A null result from AES means failure, and it is raised as E_FAIL.
            if (outArr == null)
            {
                Logger.Log.Error("Failed encryption or decryption bDoEncrypt: " + bDoEnrypt);
                throw new COMException("Failed encryption or decryption bDoEncrypt: " + bDoEnrypt, License.E_FAIL);
            }

            return LeanManagedUtils.LeanStringUtils.GetString(outArr);
        }
    }
}
