/*
 * Rewrites a mail's HTML body so it carries links to the uploaded attachments, then saves it.
 * Inject first fetches the email server setting from the injected API. It then builds one table
 * block per attachment, with an icon, a title and view and/or download links, picks an insertion
 * point with GetLinksPosition, and writes the body back. GetLinksPosition weighs the earliest
 * divider mark against the paragraph holding the signature marker; when neither is found it falls
 * back to before </body>, then to the start. A failed save ends the returned observable without a
 * value.
 */
using System;
using System.Net;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Unity;
using Redemption;
using GarbeVik.Api;
using GarbeVik.Models;

namespace GarbeVik.Actions
{
    public class InjectMailAttachmentLinks : IInjectMailAttachmentLinks
    {
        /// <summary>
        /// Key passed to GetSetting; the value it returns is the server host used to build icon
        /// URLs.
        /// </summary>
        private static string settingEmailServer = "EmailServer";
        /// <summary>
        /// Searched for in the body to find the signature paragraph; the links go in front of that
        /// paragraph.
        /// </summary>
        private const string WDSignatureMarker = "\u200B\u200B\u200B\u200B\u200B"; //DalmeDex Signature Mark
        
        /// <summary>
        /// Block for one attachment. [ICON] and [ICON-ALT] come from GetFileTypeIconURL, [DOCTITLE]
        /// is the attachment's display name, and [LINKS-TEMPLATE] receives the view and download
        /// links built from the two templates below.
        /// </summary>
        private const string LinkTemplate = "<table border=\"0\">\r\n" +
                                            "  <tr>\r\n" +
                                            "    <td>\r\n" +
                                            "      <img src=\"[ICON]\" alt=\"[ICON-ALT]\" title=\"[ICON-ALT]\" width=\"30px\" height=\"30px\" style=\"vertical-align: inherit; margin-right: 3px;\"/></td>\r\n" +
                                            "    <td style=\"font-family: Calibri, Arial, Helvetica, sans-serif; font-size: 14px; font-weight: normal; vertical-align:middle; padding-left: 3px; padding-bottom: 15px;\">\r\n" +
                                            "      [DOCTITLE]\r\n" +
                                            "      <br/>\r\n" +
                                            "      [LINKS-TEMPLATE]\r\n" +
                                            "    </td>\r\n" +
                                            "  </tr>\r\n" +
                                            "</table>";
        private const string ViewLinkTemplate = "<a href=\"[VIEWLINK]\">[VIEWTEXT]</a>";
        private const string DownloadLinkTemplate = "<a href=\"[DOWNLOADLINK]\">[DOWNLOADTEXT]</a>";
        /// <summary>
        /// Placed between the view and download links, and only when both are present.
        /// </summary>
        private const string SeparatorTemplate = " | ";

        [Dependency("MainThreadScheduler")]
        public IScheduler MainThreadScheduler { get; set; }

        [Dependency]
        public IDalmeDexApi DalmeDexApi { get; set; }

        /// <summary>
        /// Nothing runs until the returned observable is subscribed and GetSetting emits. Each
        /// emitted server value causes one rewrite and save of the same item.
        /// </summary>
        public IObservable<IWDMailItem> Inject(IWDMailItem mailItem)
        {
            return DalmeDexApi.GetSetting(settingEmailServer)
                .SelectMany(emailServer =>
                {
                    // sb starts as the unchanged body, so the index GetLinksPosition computes on
                    // that same text is valid for the Insert below.
                    var sb = new StringBuilder();
                    sb.Append(mailItem.Item.HTMLBody);

                    var linksHTML = new StringBuilder();

                    Logger.Log.Info("Injecting {0} attachments into an email using email server: {1}", mailItem.AttachmentList.Count, emailServer);
                    // The leading break is added only when there is at least one attachment. With
                    // none, the body is still written back and saved, unchanged.
                    if (mailItem.AttachmentList.Count > 0)
                    {
                        linksHTML.Append("<br/>");
                    }
                    foreach (var mailAttachment in mailItem.AttachmentList)
                    {
                        var linkPartHTML = new StringBuilder();
                        var bPreviewable = false;
                        // IsSupportedFileType is a string; only a case-insensitive "true" makes
                        // the attachment previewable and gives it a view link.
                        if (mailAttachment.UploadInfo.IsSupportedFileType.ToLower() == "true")
                        {
                            bPreviewable = true;
                            Logger.Log.Debug("Injecting View link\n\tLink: {0}\n\tFile: {1}", mailAttachment.UploadInfo.ViewURL, mailAttachment.RDOAttachmentItem.FileName);
                            linkPartHTML.Append(ViewLinkTemplate
                                .Replace("[VIEWLINK]", WebUtility.HtmlEncode(mailAttachment.UploadInfo.ViewURL))
                                .Replace("[VIEWTEXT]", Properties.Resources.DocumentView));
                        }
                        // Every attachment gets at least one link. A non-previewable attachment
                        // always gets the download link; a previewable one gets it only when
                        // DownloadEnabled is set. Example: previewable with download enabled
                        // yields view link, separator, download link; previewable without it
                        // yields only the view link.
                        if (mailAttachment.UploadInfo.DownloadEnabled || !bPreviewable)
                        {
                            if (bPreviewable)
                            {
                                linkPartHTML.Append(SeparatorTemplate);
                            }
                            Logger.Log.Debug("Injecting Download link\n\tLink: {0}\n\tFile: {1}", mailAttachment.UploadInfo.Url, mailAttachment.RDOAttachmentItem.FileName);
                            linkPartHTML.Append(DownloadLinkTemplate
                                .Replace("[DOWNLOADLINK]", WebUtility.HtmlEncode(mailAttachment.UploadInfo.Url))
                                .Replace("[DOWNLOADTEXT]", Properties.Resources.DocumentDownload));
                        }

                        string iconURL;
                        string iconAltText;
                        GetFileTypeIconURL(mailAttachment.RDOAttachmentItem.FileName, emailServer, out iconURL, out iconAltText);
                        // URLs and names are HTML-encoded before insertion. [LINKS-TEMPLATE] is
                        // replaced last, so the link markup built above is not scanned by the
                        // earlier replacements.
                        var sLink = LinkTemplate.Replace("[DOCTITLE]", WebUtility.HtmlEncode(mailAttachment.RDOAttachmentItem.DisplayName))
                            .Replace("[VIEWLINK]", WebUtility.HtmlEncode(mailAttachment.UploadInfo.ViewURL))
                            .Replace("[ICON]", WebUtility.HtmlEncode(iconURL))
                            .Replace("[ICON-ALT]", WebUtility.HtmlEncode(iconAltText))
                            .Replace("[LINKS-TEMPLATE]", linkPartHTML.ToString());

                        linksHTML.Append(sLink);
                    }

                    // The links go in front of the signature paragraph or the divider mark. If
                    // neither is found they go before </body>, and failing that at index 0.
                    var linksPos = GetLinksPosition(mailItem.Item.HTMLBody);
                    sb.Insert(linksPos, linksHTML.ToString());

                    mailItem.Item.HTMLBody = sb.ToString();

                    // A COMException on save is logged and turns the result into an empty
                    // observable, so later steps chained on it receive no item.
                    try
                    {
                        mailItem.Item.Save();
                    }
                    catch (COMException ex)
                    {
                        Logger.Log.Info("A COMException occured while trying to save an email wth injected links: {0}", ex.Message);
                        return Observable.Empty<IWDMailItem>();
                    }

                    return Observable.Return(mailItem);
                });
        }

        /// <summary>
        /// Returns the insertion index. Each of the three divider marks is located. If exactly one
        /// is found above index 0 it is used; otherwise the cascade below picks the earliest of
        /// those found, and 0 when none is found. The signature paragraph is then searched only up
        /// to that divider. It wins when it lies before the divider or when no divider was found.
        /// </summary>
        private int GetLinksPosition(string sHTMLBody)
        {
            var nLinksPos = -1;
            var nSection1DivEndPos = 0;
            var nSignaturePosFound = 0;

            // The first two marks differ only in '=3D' versus '=' before the quote; the third is a
            // CSS border-style fragment.
            var section1DivEndMark = "<div style=3D'border:none;border-top:solid";
            var section1DivEndMark2 = "<div style='border:none;border-top:solid";
            var section1DivEndMark3 = "border-style: solid none none;";
            var section1DivEndPos = sHTMLBody.IndexOf(section1DivEndMark);
            var section1DivEndPos2 = sHTMLBody.IndexOf(section1DivEndMark2);
            var section1DivEndPos3 = sHTMLBody.IndexOf(section1DivEndMark3);
            // Example: marks at -1, 500 and 300 fail the single-mark tests, and the fourth branch
            // picks 300 because it comes before the other found mark. Marks at 800, -1, -1 take
            // the first branch and give 800.
            if (section1DivEndPos > 0 && section1DivEndPos2 == -1 && section1DivEndPos3 == -1)
            {
                nSection1DivEndPos = section1DivEndPos;
            }
            else if (section1DivEndPos == -1 && section1DivEndPos2 > 0 && section1DivEndPos3 == -1)
            {
                nSection1DivEndPos = section1DivEndPos2;
            }
            else if (section1DivEndPos == -1 && section1DivEndPos2 == -1 && section1DivEndPos3 > 0)
            {
                nSection1DivEndPos = section1DivEndPos3;
            }
            else if (section1DivEndPos3 != -1 && (section1DivEndPos == -1 || section1DivEndPos3 < section1DivEndPos) && (section1DivEndPos2 == -1 || section1DivEndPos3 < section1DivEndPos2))
            {
                nSection1DivEndPos = section1DivEndPos3;
            }
            else if (section1DivEndPos < section1DivEndPos3 && section1DivEndPos != -1 && section1DivEndPos3 != -1)
            {
                nSection1DivEndPos = section1DivEndPos;
            }
            else if (section1DivEndPos2 < section1DivEndPos3 && section1DivEndPos2 != -1 && section1DivEndPos3 != -1)
            {
                nSection1DivEndPos = section1DivEndPos2;
            }
            else if (section1DivEndPos < section1DivEndPos2 && section1DivEndPos != -1 && section1DivEndPos2 != -1)
            {
                nSection1DivEndPos = section1DivEndPos;
            }
            else if (section1DivEndPos2 < section1DivEndPos && section1DivEndPos != -1 && section1DivEndPos2 != -1)
            {
                nSection1DivEndPos = section1DivEndPos2;
            }
            else
            {
                // Reached when no mark is found after index 0. From here on, 0 means "no divider"
                // to the checks below, not an index.
                nSection1DivEndPos = 0;
            }

            // Process html, find signature
            // Get Signature position from WD markup
            nSignaturePosFound = GetSignaturePositionFromHTML(sHTMLBody, nSection1DivEndPos);

            // Example: a divider at 900 and a signature paragraph at 400 make bCount true, so the
            // links go at 400. A divider at 900 with no signature (-1) falls to bUseSection1Pos
            // and gives 900. A divider of 0 with a signature at 400 takes bUseSignaturePos.
            var bUseSignaturePos = nSection1DivEndPos == 0 && nSignaturePosFound > 0;
            var bCount = nSignaturePosFound > 0 && nSection1DivEndPos > nSignaturePosFound;
            var bUseSection1Pos = nSection1DivEndPos > 0;

            if (bUseSignaturePos)
            {
                nLinksPos = nSignaturePosFound;
            }
            else if (bCount)
            {
                nLinksPos = nSignaturePosFound;
            }
            else if (bUseSection1Pos)
            {
                nLinksPos = nSection1DivEndPos;
            }

            // With neither a divider nor a signature, the links go before the literal lowercase
            // </body>, and at the very start if that tag is also absent.
            if (nLinksPos == -1)
            {
                nLinksPos = sHTMLBody.IndexOf("</body>");
            }

            if (nLinksPos == -1)
            {
                nLinksPos = 0;
            }

            return nLinksPos;
        }

        /// <summary>
        /// Returns the index of the '&lt;p' that opens the paragraph containing the signature
        /// marker. It returns -1 when the marker is absent, when no paragraph qualifies, or after
        /// an exception is logged. Paragraph starts are matched as the literal text '&lt;p'.
        /// </summary>
        private int GetSignaturePositionFromHTML(string sHTML, int nSection1DivEndPos)
        {
            try
            {
                var nSignaturePos = -1;
                var strParagraphToken = "<p";
                strParagraphToken.ToLower();

                var nDalmeDexSignatureMarkPos = sHTML.IndexOf(WDSignatureMarker);
                if (nDalmeDexSignatureMarkPos != -1)
                {
                    var nParagraphPos = sHTML.IndexOf(strParagraphToken);
                    while (nParagraphPos != -1)
                    {
                        // Scanning stops past a divider that was found, so a marker paragraph
                        // beyond the divider is never chosen.
                        if (nSection1DivEndPos > 0 && nParagraphPos > nSection1DivEndPos)
                        {
                            break;
                        }

                        if (IsSignatureStartsInThisParagraph(sHTML, nDalmeDexSignatureMarkPos, nParagraphPos))
                        {
                            nSignaturePos = nParagraphPos;
                            return nSignaturePos;
                        }

                        nParagraphPos = sHTML.IndexOf(strParagraphToken, nParagraphPos + 1);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log.Warn("Exception finding WD Marker:\n{0}", e.ToString());
            }

            return -1;
        }

        /// <summary>
        /// A paragraph qualifies when it starts before the marker and either no later '&lt;p'
        /// exists or the next one starts after the marker. Example: with paragraphs at 10, 60 and
        /// 120 and the marker at 75, the one at 60 qualifies.
        /// </summary>
        private bool IsSignatureStartsInThisParagraph(string sHTML, int nDalmeDexSignatureMarkPos, int nParagraphPos)
        {
            var strParagraphToken = "<p";
            strParagraphToken.ToLower();

            var nCurrentParagraphPos = nParagraphPos;
            var nNextParagraphPos = sHTML.IndexOf(strParagraphToken, nCurrentParagraphPos + 1);
            if (nCurrentParagraphPos < nDalmeDexSignatureMarkPos && nNextParagraphPos == -1)
            {
                return true;
            }

            if (nCurrentParagraphPos < nDalmeDexSignatureMarkPos && nDalmeDexSignatureMarkPos < nNextParagraphPos)
            {
                return true;
            }

            return false;
        }

        private void GetFileTypeIconURL(string fileName, string emailServer, out string outUrl, out string altText)
        {
            string url;
            var ext = System.IO.Path.GetExtension(fileName).Replace(".", string.Empty).ToUpper();
            if (ext == "DOC" || ext == "DOCX")
            {
                altText = "Word Document";
                url = "https://{0}/assets/images/mail/word.png";
            }
            else if (ext == "XLS" || ext == "XLSX")
            {
                altText = "Excel Document";
                url = "https://{0}/assets/images/mail/excel.png";
            }
            else if (ext == "PPT" || ext == "PPTX" || ext == "PPS" || ext == "PTX")
            {
                altText = "Powerpoint Document";
                url = "https://{0}/assets/images/mail/powerpoint.png";
            }
            else if (ext == "PDF")
            {
                altText = "PDF Document";
                url = "https://{0}/assets/images/mail/pdf.png";
            }
            else if (ext == "TXT")
            {
                altText = "Text Document";
                url = "https://{0}/assets/images/mail/txt.png";
            }
            else if (ext == "RTF")
            {
                altText = "Rich Text Format Document";
                url = "https://{0}/assets/images/mail/rtf.png";
            }
            else if (ext == "ODS" || ext == "ODT")
            {
                altText = "OpenOffice Document";
                url = "https://{0}/assets/images/mail/ods.png";
            }
            else if (ext == "ODP")
            {
                altText = "OpenOffice Document";
                url = "https://{0}/assets/images/mail/odp.png";
            }
            else if (ext == "JPG" ||
                     ext == "JPEG" ||
                     ext == "PNG" ||
                     ext == "GIF" ||
                     ext == "BMP" ||
                     ext == "TIF" ||
                     ext == "TIFF" ||
                     ext == "PSD" ||
                     ext == "EPS")
            {
                altText = "Image File";
                url = "https://{0}/assets/images/mail/image.png";
            }
            else if (ext == "MPG" ||
                     ext == "AVI" ||
                     ext == "MKV" ||
                     ext == "MOV" ||
                     ext == "MP4" ||
                     ext == "WMV" ||
                     ext == "3G2" ||
                     ext == "3GP" ||
                     ext == "ASF" ||
                     ext == "ASX" ||
                     ext == "FLV" ||
                     ext == "RM" ||
                     ext == "VOB")
            {
                altText = "Video File";
                url = "https://{0}/assets/images/mail/video.png";
            }
            else if (ext == "WAV" ||
                     ext == "MP3" ||
                     ext == "WMA" ||
                     ext == "ACC" ||
                     ext == "AIF" ||
                     ext == "IFF" ||
                     ext == "MPA" ||
                     ext == "RA" ||
                     ext == "OGG" ||
                     ext == "OGA")
            {
                altText = "Audio File";
                url = "https://{0}/assets/images/mail/audio.png";
            }
            else if (ext == "ISO" ||
                     ext == "TAR" ||
                     ext == "GZ" ||
                     ext == "7Z" ||
                     ext == "RAR" ||
                     ext == "ZIP" ||
                     ext == "JAR" ||
                     ext == "Z")
            {
                altText = "Compressed Archive";
                url = "https://{0}/assets/images/mail/archive.png";
            }
            else
            {
                altText = string.Empty;
                url = "https://{0}/assets/images/mail/unrecognized_arrow.png";
            }

            // A server stored with its scheme (e.g. "http://127.0.0.1:8080") keeps it; a bare host
            // name is reached over https.
            outUrl = emailServer != null && emailServer.Contains(Uri.SchemeDelimiter)
                ? string.Format(url.Substring("https://".Length), emailServer.TrimEnd('/'))
                : string.Format(url, emailServer);
        }
    }
}
