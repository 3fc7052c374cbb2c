/*
 * Chooses how a document may be downloaded from its permission flags, the room's organization and
 * workspace policies, and whether its name has an image extension. It first decides whether
 * protection applies, then maps the flags to Original, RMSProtected, Protected or NoDownload.
 */
using System;
using System.Linq;
using WELSAVO.Interfaces;
using DalmeDex.Engine.ServerInterop;

namespace DalmeDex.Engine.ContentModule
{
    public static class DownloadTypeExtensions
    {
        public static DownloadType GetDownloadType(this IDocumentInfo docInfo, IVDR room)
        {
            //first we need to find out the workspace level settings for download
            bool globlalDownloadControlled = false;
            // Image protection stays on when there is no room or the workspace policy leaves it
            // unset.
            bool protectImages = true;

            if (room != null)
            {
                //get workspace level settings for download control
                globlalDownloadControlled = room.OrganizationPolicy != null && room.OrganizationPolicy.GlobalDownloadControlled == true;

                if (room.WorkspacesPolicies != null && room.WorkspacesPolicies.protectImagesInWorkspaces != null)
                {
                    protectImages = room.WorkspacesPolicies.protectImagesInWorkspaces.Value;
                }
            }

            //find global permissions
            bool shouldProtect = false;

            // Without downloadOriginal the file is always protected; otherwise an image follows
            // the global control only while image protection is on, and any other file follows it
            // directly.
            if (!docInfo.permissionsJson.downloadOriginal)
                shouldProtect = true;
            else if (SyncUtils.Instance.ImageTypes.Contains((ZetaLongPaths.ZlpPathHelper.GetExtension(docInfo.name) as string).TrimStart('.'), StringComparer.InvariantCultureIgnoreCase))
            {
                if (protectImages)
                    shouldProtect = globlalDownloadControlled;
            }
            else
                shouldProtect = globlalDownloadControlled;


            //determine download type
            DownloadType downloadType = DownloadType.NoDownload;

            if (docInfo.permissionsJson.downloadOriginal || docInfo.permissionsJson.download)
            {
                // Original is chosen when no protection applies, or when only downloadOriginal is
                // granted; e.g. downloadOriginal true with download false gives Original even
                // under global control.
                if (!shouldProtect || !docInfo.permissionsJson.download)
                {
                    downloadType = DownloadType.Original;
                }
                else if (docInfo.rmsEnabled && !docInfo.convertedName.EndsWith(@".pdf", StringComparison.InvariantCultureIgnoreCase))
                {
                    // RMS protection is used only when RMS is enabled and the converted name does
                    // not end in .pdf.
                    downloadType = DownloadType.RMSProtected;
                }
                else
                    downloadType = DownloadType.Protected;
            }

            return downloadType;
        }
    }
}
