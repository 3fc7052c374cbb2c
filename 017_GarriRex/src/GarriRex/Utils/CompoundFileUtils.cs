/*
 * Reads the XrML rights label stored in an OLE compound file, verifies its signature and extracts
 * the owner email, document id, server host and two optional SECURITYLEVEL values.
 * GetCompoundFileBasicInfo opens the file either in place or through a temporary copy, and
 * delegates to GetCompoundFileBasicInfoInternal. That method opens the file with OpenMcdf, and
 * GetPLStr walks from the DataSpaces storage down to a stream. ReadPLStream turns that stream's
 * bytes into text, which is cut at the closing XrML tag. Extracted values come back through ref
 * parameters, while the return value is a newline-separated trace of what happened.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml;
using System.Linq;
using System.Text;
using OpenMcdf;

namespace GarriRex.Utils
{
    [ComVisible(false)]
    public class CompoundFileUtils
    {
        /// <summary>
        /// Number of bytes ReadPLStream skips before the 4-byte length field; it also enters its
        /// read-count arithmetic, while GetPLStr uses the literal 172 instead.
        /// </summary>
        public const int PL_HEADER_LENGTH = 172;

        /// <summary>
        /// Results are returned only through the ref parameters; the string returned is a
        /// diagnostic trace, and exceptions other than the caught IOException and
        /// FileFormatException propagate to the caller.
        /// </summary>
        public static string GetCompoundFileBasicInfo(
            string originalFileName,
            bool lockFile,
            ref string MSDRMServerHost,
            ref string docGuid,
            ref string ownerEmailAddress,
            ref string cmisWorkspaceUid,
            ref string cmisDocumentPath)
        {
            string sCompoundInfoTrace = string.Empty;

            // Reset first so a failed parse leaves empty strings, not stale values; the two CMIS
            // refs are not reset here but are set to null by the internal method once it is
            // reached.
            MSDRMServerHost = string.Empty;
            docGuid = string.Empty;
            ownerEmailAddress = string.Empty;
            string MSDRMServerAddress = string.Empty;

            try
            {
                bool lockFailed = false;
                // With lockFile set, the original is opened in place first, and only an
                // IOException switches to the temporary-copy path.
                if (lockFile)
                {
                    try
                    {
                        sCompoundInfoTrace += GetCompoundFileBasicInfoInternal(ref MSDRMServerHost, ref docGuid, ref ownerEmailAddress, ref MSDRMServerAddress,
                                        ref cmisWorkspaceUid, ref cmisDocumentPath,
                                        originalFileName);
                    }
                    catch (IOException)
                    {
                        lockFailed = true;
                        sCompoundInfoTrace += string.Format("File '{0}' seemed to be locked.\n", originalFileName);
                    }
                }

                // The copy path runs when lockFile is false or the direct open raised IOException;
                // a failure while copying propagates.
                if (!lockFile || lockFailed)
                {
                    string tempFileName = CopyToTempFileName(originalFileName);
                    sCompoundInfoTrace += string.Format("Attempting using temp file copied '{0}'.\n", tempFileName);

                    try
                    {
                        sCompoundInfoTrace += GetCompoundFileBasicInfoInternal(ref MSDRMServerHost, ref docGuid, ref ownerEmailAddress,
                            ref MSDRMServerAddress, ref cmisWorkspaceUid, ref cmisDocumentPath, tempFileName);
                    }
                    finally
                    {
                        // A failed delete is only recorded in the trace, so it neither hides the
                        // extraction result nor replaces an exception from the try block.
                        try
                        {
                            if (File.Exists(tempFileName))
                            {
                                File.Delete(tempFileName);
                            }
                        }
                        catch (Exception)
                        {
                            sCompoundInfoTrace += string.Format("failed to remove temp file '{0}'.\n", tempFileName);
                        }
                    }
                }
            }
            catch (FileFormatException exFNSup)
            {
                // Rewrapped as FormatException, the same type thrown when the signature check
                // fails, keeping the inner exception.
                throw new FormatException(exFNSup.Message, exFNSup);
            }

            return sCompoundInfoTrace;
        }


        /// <summary>
        /// Example: "C:\in\report.docx" becomes "&lt;temp path&gt;\report_&lt;new guid&gt;.docx";
        /// an existing file with that name is overwritten.
        /// </summary>
        public static string CopyToTempFileName(string originalFileName)
        {
            String tempFileName = "";

            string fExtension = Path.GetExtension(originalFileName);
            string fNameNoExtension = Path.GetFileNameWithoutExtension(originalFileName);

            string TempFolder = Path.GetTempPath();
            string tempPrefix = fNameNoExtension + "_";
            tempFileName = Path.Combine(TempFolder, tempPrefix + Guid.NewGuid().ToString() + fExtension);
            File.Copy(originalFileName, tempFileName, true);
            return tempFileName;
        }

        private static string GetCompoundFileBasicInfoInternal(ref string MSDRMServerHost,
            ref string docGuid, ref string ownerEmailAddress, ref string MSDRMServerAddress,
            ref string CmisWorkspaceUuid, ref string CmisDocumentPath, string fileNameToUse)
        {
            string sCompoundInfoTrace = string.Empty;

            // The share flags let the open succeed while other handles still have the file open
            // for writing or deletion.
            using (RootStorage cf = RootStorage.Open(new FileStream(fileNameToUse, FileMode.Open, FileAccess.Read,
                FileShare.Read | FileShare.Write | FileShare.Delete), StorageModeFlags.None))
            {
                string plStr = GetPLStr(fileNameToUse, cf);

                XmlDocument docXrML = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the label are not
                // fetched while loading.
                docXrML.XmlResolver = null;
                docXrML.LoadXml(plStr);

                bool bValid;
                sCompoundInfoTrace += XrMLSignTool.VerifyXrMLSignature(docXrML, out bValid);
                // An unverified signature aborts the extraction, and the verification trace is
                // appended to the exception message.
                if (!bValid)
                {
                    throw new FormatException(string.Format("Signature of the rights label in file '{0}' could not be verified.\n{1}", fileNameToUse, sCompoundInfoTrace));
                }

                // Later lookups are made relative to the XrML parent of the rights-label BODY, not
                // to the document root.
                XmlNode node = docXrML.SelectSingleNode("//XrML/BODY[@type='Microsoft Rights Label']");
                XmlNode childNode = node.ParentNode; // XrML node (grandfather...)
                XmlNode issuerNode = childNode.SelectSingleNode(".//BODY/ISSUEDPRINCIPALS");

                XmlNode emailNodeOwner = childNode.SelectSingleNode(".//BODY/WORK/METADATA/OWNER/OBJECT/NAME");
                // When a node is absent the previous value, the empty string set by the caller, is
                // kept; the same rule applies to docGuid and the server address.
                ownerEmailAddress = emailNodeOwner != null ? emailNodeOwner.InnerText : ownerEmailAddress;

                XmlNode idNodeNew = childNode.SelectSingleNode(".//BODY/WORK/OBJECT/ID");
                docGuid = idNodeNew != null ? idNodeNew.InnerText : docGuid;

                XmlNode MSDRMServerAddressNode = childNode.SelectSingleNode(".//BODY/ISSUEDPRINCIPALS/PRINCIPAL/OBJECT/ADDRESS");
                MSDRMServerAddress = MSDRMServerAddressNode != null ? MSDRMServerAddressNode.InnerText : MSDRMServerAddress;

                XmlNode sftpNode = childNode.SelectSingleNode(".//BODY//ISSUEDPRINCIPALS//PRINCIPAL//SECURITYLEVEL[@name='document-path']");
                XmlNode roomIdentifierNode = childNode.SelectSingleNode(".//BODY//ISSUEDPRINCIPALS//PRINCIPAL//SECURITYLEVEL[@name='room-identifier']");

                CmisDocumentPath = null;
                CmisWorkspaceUuid = null;
                // Both CMIS values are set only when both SECURITYLEVEL elements and both value
                // attributes exist; otherwise both stay null.
                if (sftpNode != null && roomIdentifierNode != null)
                {
                    XmlAttribute attributeDocPath = sftpNode.Attributes["value"];
                    XmlAttribute attributeWorkspace = roomIdentifierNode.Attributes["value"];

                    if (attributeDocPath != null && attributeWorkspace != null)
                    {
                        CmisDocumentPath = attributeDocPath.Value;
                        CmisWorkspaceUuid = attributeWorkspace.Value;
                    }
                }

                // MSDRMServer address could be like 127.0.0.1, we need a "http://" there...
                if (!string.IsNullOrEmpty(MSDRMServerAddress))
                {
                    if (!MSDRMServerAddress.Contains(Uri.SchemeDelimiter))
                    {
                        MSDRMServerAddress = Uri.UriSchemeHttp + Uri.SchemeDelimiter + MSDRMServerAddress;
                    }
                    try
                    {
                        Uri uri = new Uri(MSDRMServerAddress);
                        MSDRMServerHost = uri.Host;
                    }
                    catch (UriFormatException ProblemHere)
                    {
                        // A parse failure leaves MSDRMServerHost empty and is only logged.
                        sCompoundInfoTrace += string.Format("failed to parse URL '{0}'. ex = '{1}'.\n", MSDRMServerAddress, ProblemHere.Message);
                    }
                }
            }
            return sCompoundInfoTrace;
        }

        private static string GetPLStr(string filename, RootStorage cf)
        {
            // Path: DataSpaces storage, its child at index 3, that child's first child, then its
            // first stream; 172 - 151 = 21 leading characters are dropped from the decoded text
            // before trimming whitespace.
            string PL = ReadPLStream(
                                        GetStreamData(ChildStorage(ChildStorage(GetStorage(filename, cf), 3), 0), 0)
                                        ).Remove(0, 172 - 151).Trim();
            // The stream is not terminated with '\0', so cut at the closing tag
            int lastValidIndex = PL.IndexOf("</XrML>");
            // Adding 7, the length of "</XrML>", keeps the closing tag inside the result.
            return PL.Substring(0, lastValidIndex + 7);
        }

        private static Storage GetStorage(string filename, RootStorage cf)
        {
            // The storage name begins with the control character 0x06 followed by "DataSpaces".
            string DATASPACES = "" + '\x0006' + "DataSpaces";
            Storage DATASPACESStorage;
            cf.TryOpenStorage(DATASPACES, out DATASPACESStorage);

            // TryOpenStorage leaves the out value null when the storage is absent, which is turned
            // into an exception naming the file.
            if (DATASPACESStorage == null)
            {
                throw new Exception(string.Format("Storage '{0}' cannot be found in file '{1}'.", DATASPACES, filename));
            }

            return DATASPACESStorage;
        }

        // The index-th child of a storage (in the compound file's directory order), opened as a
        // storage; throws when it is missing or is a stream.
        private static Storage ChildStorage(Storage parent, int index)
        {
            return parent.OpenStorage(parent.EnumerateEntries().ToList()[index].Name);
        }

        // The whole content of the index-th child of a storage, opened as a stream.
        private static byte[] GetStreamData(Storage parent, int index)
        {
            // Entries are listed in OpenMcdf's enumeration order, and the index picks from that
            // list.
            using (CfbStream stream = parent.OpenStream(parent.EnumerateEntries().ToList()[index].Name))
            {
                byte[] data = new byte[stream.Length];
                int offset = 0;
                int read;
                // Read may return fewer bytes than asked, so reading repeats until the buffer is
                // full or a read returns zero.
                while (offset < data.Length && (read = stream.Read(data, offset, data.Length - offset)) > 0)
                {
                    offset += read;
                }
                return data;
            }
        }

        private static string ReadPLStream(Byte[] plStream)
        {

            using (BinaryReader br = new BinaryReader(new MemoryStream(plStream)))
            {
                Byte[] b = new Byte[1000];
                // These header bytes land in a scratch buffer; 1000 bytes is larger than the 172
                // needed.
                br.Read(b, 0, PL_HEADER_LENGTH);
                // Moves the reader past the 4-byte field that follows the header.
                uint msdrmHeaderLen = br.ReadUInt32();
                b = new Byte[br.BaseStream.Length];
                // Example: for a 1000-byte stream, 1000 - 172 - 4 - 3 = 821 bytes are read from
                // offset 176, leaving the final 3 bytes out.
                int readCount = br.Read(b, 0, b.Length - PL_HEADER_LENGTH - 4 - 3); //~Lic has a 3 characters of garbage at the end
                // Only the bytes actually read are decoded, and ASCII decoding turns bytes above
                // 127 into '?'.
                string plText = Encoding.ASCII.GetString(b, 0, readCount);

                return plText;
            }

        }

    }
}
