namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Turns a workspace of the list by type into the WorkspaceInfoJson the session keeps.
    /// </summary>
    public static class ListRoomsByTypeResultJsonExtensions
    {
        /// <summary>
        /// Copies every field the two classes share; the fields only WorkspaceInfoJson has keep their
        /// defaults.
        /// </summary>
        public static WorkspaceInfoJson ToWorkspaceInfoJson(this ListRoomsByTypeResultJson room)
        {
            return new WorkspaceInfoJson()
            {
                LogAccessActionsToFiles = room.LogAccessActionsToFiles,
                UpdateDate = room.UpdateDate,
                ContainsFolders = room.ContainsFolders,
                TotalFoldersCount = room.TotalFoldersCount,
                Description = room.Description,
                ExplicitRoom = room.ExplicitRoom,
                ExternalRepositoryCloudStatus = room.ExternalRepositoryCloudStatus,
                Sharepoint = room.Sharepoint,
                ExternalSiteDataJson = room.ExternalSiteDataJson,
                TotalFilesSize = room.TotalFilesSize,
                Uuid = room.Uuid,
                OrigianlForcePinState = room.OrigianlForcePinState,
                Starred = room.Starred,
                ExternalRepositoryData = room.ExternalRepositoryData,
                ExternalIdentifier = room.ExternalIdentifier,
                Id = room.Id,
                LastFileModifiedDate = room.LastFileModifiedDate,
                ForcePin = room.ForcePin,
                DeletedItemsCount = room.DeletedItemsCount,
                DeletingUserAddress = room.DeletingUserAddress,
                DeleteDate = room.DeleteDate,
                Hyperlink = room.Hyperlink,
                TotalFilesCount = room.TotalFilesCount,
                Creator = room.Creator,
                AccessLevel = room.AccessLevel,
                AdminNote = room.AdminNote,
                CreationDate = room.CreationDate,
                PersonalWorkspaceFlag = room.PersonalWorkspaceFlag,
                EnabledWorkspaceNotifications = room.EnabledWorkspaceNotifications,
                Explicit = room.Explicit,
                WorkspaceType = room.WorkspaceType,
                StarredDate = room.StarredDate,
                Name = room.Name,
                RootFolderUuid = room.RootFolderUuid,
                ActualAdmins = room.ActualAdmins,
                ProtectorEnabled = room.ProtectorEnabled,
                RoomCapabilities = room.RoomCapabilities,
            };
        }
    }
}
