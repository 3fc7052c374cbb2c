/*
 * Turns a failed sync operation into an HTML error message and a suggested remedy for the user.
 * GetItemType decides whether the failing path is a file, a folder or a workspace. It tries the
 * exception first, then the disk, then the shape of the path relative to the sync root.
 * ExtractErrorDetails reduces the inner exception to a number through GetCode and checks a group
 * of codes that apply to any action. It then branches on the action, the item type and the code,
 * fills both out parameters and wraps a chosen resource text in the shared HTML template. Whatever
 * no branch matches ends in a generic contact-support message.
 */
using System;
using System.IO;
using WELSAVO.Interfaces;
using SQLiteDal;
using DalmeDex.Engine.ManagedInterfaces;
using GarriRex.Utils;
using ZLP = ZetaLongPaths.ZlpPathHelper;

namespace DalmeDex.Engine.ContentModule
{
  /// <summary>
  /// Holds no state of its own; each call reads the sync root path from WCFServer.Instance at that
  /// moment, so results depend on the server singleton having a root path set.
  /// </summary>
  public static class SyncErrorUtils
  {
    #region Methods

    #region Internal

    /// <summary>
    /// Classifies the path in a fixed order: a type carried by the exception, then a
    /// metadata-request failure, then a Remove shortcut, then disk probes, then a name heuristic.
    /// The first rule that decides wins, and the result is one of File, Folder or WorkSpace unless
    /// the exception supplies its own Item.
    /// </summary>
    internal static ItemType GetItemType(string fullPath, OperationType action, Exception error)
    {
      // An exception that reports its own item kind overrides everything else, including what is
      // actually on disk at fullPath.
      var distinctError = error as IDistinctException;
      if (distinctError != null)
      {
        return distinctError.Item;
      }

      // Failed metadata requests are reported at workspace level whatever the path points to, and
      // neither the path nor the action is examined.
      var detailError = error as FailedMetaDataRequestException;
      if (detailError != null)
      {
        return ItemType.WorkSpace;
      }

      // A Remove is treated as a file at once. That skips both disk probes and the name heuristic,
      // so the result is File unless one of the two exception checks above already returned.
      var isFile = action == OperationType.Remove;
      if (!isFile)
      {
        // Any exception from the probe is logged and counts as "not a file", so classification
        // carries on to the folder probe instead of failing.
        try
        {
          isFile = File.Exists(fullPath);
        }
        catch (Exception ex)
        {
          Logger.Log.WarnException("Failed to check if file exists: " + fullPath, ex);
        }
      }

      var isFolder = false;
      if (!isFile)
      {
        // Reached only when the path is not yet known to be a file. A failure here is logged and
        // leaves isFolder false, which hands the decision to the name heuristic below.
        try
        {
          isFolder = Directory.Exists(fullPath);
        }
        catch (Exception ex)
        {
          Logger.Log.WarnException("Failed to check if folder exists: " + fullPath, ex);
        }
      }

      // Fallback when nothing exists on disk, for example after the item was deleted or before it
      // was downloaded. The path counts as a file when its last dot comes after its last
      // separator. For example, "C:\Sync\Room\a.txt" is a file, but "C:\Sync\Room.v2\docs" is not,
      // because its dot sits before the final separator.
      if (!isFolder && !isFile)
      {
        isFile = fullPath.LastIndexOf('.') > fullPath.LastIndexOf(Path.DirectorySeparatorChar);
      }

      // A non-file is a workspace when no separator follows the one just after the sync root, and
      // a folder otherwise. With SyncRootPath "C:\Sync" (length 7) the search starts at index 8.
      // "C:\Sync\Room" finds none there and is a WorkSpace, while "C:\Sync\Room\Docs" finds one at
      // index 12 and is a Folder.
      var type = isFile
        ? ItemType.File
        : fullPath.IndexOf(Path.DirectorySeparatorChar, WCFServer.Instance.SyncRootPath.Length + 1) == -1
          ? ItemType.WorkSpace
          : ItemType.Folder;
      return type;
    }

    /// <summary>
    /// Maps the classification to a localized display word. Every type other than File or Folder,
    /// including WorkSpace, yields the workspace text.
    /// </summary>
    internal static string GetItemToken(string fullPath, OperationType action, Exception error)
    {
      switch (GetItemType(fullPath, action, error))
      {
        case ItemType.File:
          return DalmeDex.Engine.ContentModule.Properties.Resources.FileText;
        case ItemType.Folder:
          return DalmeDex.Engine.ContentModule.Properties.Resources.FolderText;
        default:
          return DalmeDex.Engine.ContentModule.Properties.Resources.WorkspaceText;
      }
    }

    /// <summary>
    /// String form of the numeric code from GetCode. An exception of an unrecognized type gives
    /// "1000".
    /// </summary>
    internal static string GetCodeToken(Exception internalError)
    {
      return GetCode(internalError).ToString();
    }

    /// <summary>
    /// Extracts a numeric error code from the inner exception. A BaseException supplies its own
    /// Code, a DalException supplies its Type enum value, and anything else, including null, falls
    /// back to 1000.
    /// </summary>
    private static int GetCode(Exception internalError)
    {
      var welsavoError = internalError as BaseException;
      if (welsavoError != null)
        return welsavoError.Code;

      var dalError = internalError as DalException;
      if (dalError != null)
      {
        // The enum's underlying integer is the code, so DAL error kinds share one number space
        // with the server codes matched in ExtractErrorDetails.
        return (int)dalError.Type;
      }

      // 1000 matches none of the numeric literals in ExtractErrorDetails. An otherwise unknown
      // exception therefore reaches the per-action default branches there.
      return 1000;
    }

    /// <summary>
    /// Chooses rename advice from an item-kind string, compared case-insensitively against the enum
    /// names. For example, "workspace" matches WorkSpace and "FOLDER" matches Folder. Null or any
    /// other text gets the file-name advice.
    /// </summary>
    private static string GetChangeNameSolution(string type)
    {
      if (String.Equals(type, ItemType.WorkSpace.ToString(), StringComparison.InvariantCultureIgnoreCase))
        return Properties.Resources.SolutionStringChangeWSName;
      if (String.Equals(type, ItemType.Folder.ToString(), StringComparison.InvariantCultureIgnoreCase))
        return Properties.Resources.SolutionStringChangeFolderName;

      return Properties.Resources.SolutionStringChangeFileName;
    }

    /// <summary>
    /// Builds the user-facing HTML for a sync error and reports, through the two out parameters,
    /// which remedy to offer and its text. Each path through the method assigns both out values
    /// before returning. Each message is an inner resource text formatted with the file name and,
    /// where used, the room name, then placed into HtmlErrorTemplate with error.ErrorType as its
    /// first argument.
    /// </summary>
    internal static string ExtractErrorDetails(ISyncError error, out SuggestedSolutionType solutionType, out string solutionString)
    {
      // Computed once and reused by every switch below, so the inner exception is inspected a
      // single time.
      var code = GetCode(error.InternalError);
      // Item here is the error's own item-kind string. It feeds the rename advice and the message
      // text directly, without a disk check.
      var itemType = error.Item;
      // Prefers the room name stored on the error. Only when that is null or empty is a name
      // derived from the full path relative to the sync root.
      var roomName = string.IsNullOrEmpty(error.RoomName) ?
                                        FileSysUtils.ExtractRoomName(error.FullPath, WCFServer.Instance.SyncRootPath) :
                                        error.RoomName;
      // The codes in the first group apply whatever the action was and are checked before the
      // action is looked at. Any other code drops to the default branch and is resolved by action,
      // then item type, then code.
      switch (code)
      {
        #region dialog compatible

        case 1013:
          {
            solutionType = SuggestedSolutionType.RequestReducingName;
            solutionString = Properties.Resources.SolutionStringReduceNameLength;
            // Gives how many characters the target path exceeds a 259-character length. For
            // example, a 300-character path reports 41 characters to trim from the name.
            var limitedLength = (error.InternalError as TargetPathTooLongException).Path.Length - 259;
            return string.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, string.Format(Properties.Resources.DownloadPathTooLongError, itemType, ZLP.GetFileName(error.FullPath),
                                                                                                 limitedLength));
          }

        case 1014:
          {
            solutionType = SuggestedSolutionType.RequestNetworkAccess;
            solutionString = Properties.Resources.SolutionStringCheckInternetConection;
            // GetItemType is re-run for each test here, so the disk may be probed again. For the
            // workspace text, the action name is lowercased and a trailing "e" is removed.
            // "Remove" becomes "remov" and "Create" becomes "creat", while "Modify" stays
            // "modify".
            if (GetItemType(error.FullPath, error.Action, error.InternalError) == ItemType.WorkSpace)
              return string.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.WSNoConnectionHTML, error.Action.ToString().ToLowerInvariant().TrimEnd('e'),
                ZLP.GetFileName(error.FullPath)));
            // Only a file being created gets the upload wording. Every other combination uses the
            // folder wording that follows.
            if (GetItemType(error.FullPath, error.Action, error.InternalError) == ItemType.File &&
                error.Action == OperationType.Create)
              return string.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.UploadNoConnectionHTML,
                ZLP.GetFileName(error.FullPath), roomName));
            // Covers every remaining case, including a file under Remove or Modify. The item type
            // is passed as a format argument, so a removed file yields the lowercased "remove"
            // with the File value.
            return string.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.FolderNoConnectionHTML, error.Action.ToString().ToLowerInvariant(),
                                                                                 GetItemType(error.FullPath, error.Action, error.InternalError),
                                                                                 ZLP.GetFileName(error.FullPath), roomName));
          }
        case 1015:
          {
            // Code 1015 asks the user to contact an administrator and names both the file and its
            // room.
            solutionType = SuggestedSolutionType.RequestPermission;
            solutionString = Properties.Resources.SolutionStringContactAdmin;
            return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.PolicyErrorHTML, ZLP.GetFileName(error.FullPath), roomName));
          }
        case 1016:
          {
            // Code 1016 advises saving outside the synced folder, using the size-limit message.
            solutionType = SuggestedSolutionType.SaveOutsideWDFolder;
            solutionString = Properties.Resources.SolutionStringSaveOutOfWD;
            return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.SizeLimitErrorHTML, ZLP.GetFileName(error.FullPath), roomName));
          }
        case 1020:
          {
            // Code 1020 asks for a manual copy. Its message carries only the file name, not the
            // room.
            solutionType = SuggestedSolutionType.RequestCopyingManually;
            solutionString = Properties.Resources.SolutionStringManualCopy;
            return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.CopyFileError, ZLP.GetFileName(error.FullPath)));
          }

        case 1021:
          {
            solutionType = SuggestedSolutionType.RequestRenaming;
            // Codes 1021 to 1023 all request a rename. The advice follows the error's Item string
            // through GetChangeNameSolution rather than GetItemType, so workspace, folder and file
            // each get their own wording.
            solutionString = GetChangeNameSolution(itemType);
            return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType,
              String.Format(Properties.Resources.InvalidCharsError, ZLP.GetFileName(error.FullPath), itemType));
          }
        case 1022:
          {
            solutionType = SuggestedSolutionType.RequestRenaming;
            solutionString = GetChangeNameSolution(itemType);
            return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType,
              String.Format(Properties.Resources.BadNameError, ZLP.GetFileName(error.FullPath), itemType));
          }
        case 1023:
          {
            solutionType = SuggestedSolutionType.RequestRenaming;
            solutionString = GetChangeNameSolution(itemType);
            return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType,
              String.Format(Properties.Resources.EndWithPeriodError, ZLP.GetFileName(error.FullPath), itemType));
          }
        case 1024:
          {
            // Code 1024 suggests resyncing the workspace after a room file-list failure.
            solutionType = SuggestedSolutionType.RefreshWorkspace;
            solutionString = Properties.Resources.SolutionStringResyncWorkspace;
            return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.RoomFileListErrorHTML, ZLP.GetFileName(error.FullPath)));
          }
        #endregion

        // Any code outside the first group is resolved by action here. A branch that does not
        // return breaks out to the generic contact-support message at the end.
        default:
          switch (error.Action)
          {
            // Remove does not branch on item type. Every item kind gets the Download-named
            // templates, and the code decides only between access request, owner contact and
            // support.
            case OperationType.Remove:
              switch (code)
              {
                case 102:
                case 104:
                case 124:
                case 274:
                case 1010:
                  solutionType = SuggestedSolutionType.AccessRequest;
                  solutionString = Properties.Resources.SolutionStringRequestAccessToWorkspace;
                  return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.DownloadNoPermissionHTML, ZLP.GetFileName(error.FullPath), roomName));
                // The cloud-connector privilege case names only the file and leaves out the room.
                case ServerCodes.INSUFFICIENT_PRIVILEGES_ON_CLOUD_CONNECTOR:
                  solutionType = SuggestedSolutionType.ContactOwner;
                  solutionString = Properties.Resources.SolutionStringContactOwner;
                  return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.DownloadNoGDrivePermissions, ZLP.GetFileName(error.FullPath)));
                default:
                  // Any other code on a Remove, including the 1000 fallback, asks the user to
                  // contact support.
                  solutionType = SuggestedSolutionType.ContactSupport;
                  solutionString = Properties.Resources.SolutionStringContactSupport;
                  return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.DownloadUnexpectedErrorHTML, ZLP.GetFileName(error.FullPath), roomName));
              }
            // For Create, the item type chosen by GetItemType picks the code table. The disk may
            // be probed again here, so a path created or deleted since the error can change the
            // branch taken.
            case OperationType.Create:
              switch (GetItemType(error.FullPath, error.Action, error.InternalError))
              {
                case ItemType.File:
                  switch (code)
                  {
                    #region dialog compatible
                    case ServerCodes.REJECTED_BY_DLP:
                      solutionType = SuggestedSolutionType.DeleteFile;
                      solutionString = Properties.Resources.SolutionStringDeleteFile;
                      return string.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType,
                        string.Format(Properties.Resources.UploadRejectedByDLP, Path.GetFileName(error.FullPath)));

                      // The cloud upload-permission case offers to open the permissions settings
                      // and passes only the file name.
                      case ServerCodes.NO_CLOUD_UPLOAD_PERMISSIONS:
                      solutionType = SuggestedSolutionType.OpenGDrivePermissions;
                      solutionString = Properties.Resources.SolutionStringGDrivePermissions;
                      return string.Format(
                        Properties.Resources.HtmlErrorTemplate, error.ErrorType,
                        string.Format(
                          Properties.Resources.UploadNoGDrivePermissions,
                          Path.GetFileName(error.FullPath)));

                    // No format arguments are supplied. The resource text must therefore contain
                    // no placeholders, or String.Format throws FormatException.
                    case 1012:
                      solutionType = SuggestedSolutionType.MoveToWorkspace;
                      solutionString = Properties.Resources.SolutionStringMoveToWS;
                      return string.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType,
                        string.Format(Properties.Resources.FileInRootChangedText));

                    case 102:
                    case 104:
                    case 124:
                    case 279:
                    // All of these access-related codes share one outcome: remove the file from
                    // the synced folder, with the upload-permission message.
                    case ServerCodes.USER_NOT_ROOM_ADMIN:
                    case 353:
                    case 358:
                    case 375:
                    case 1010:
                      {
                        solutionType = SuggestedSolutionType.RemoveFileFromWdFolder;
                        solutionString = Properties.Resources.SolutionStringRemoveFromWdFolder;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.UploadNoPermissionsHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    // A C# switch picks its section by value, not by position, so this default
                    // does not hide the cases written after it. Codes 283, 301 and the others
                    // below still reach their own branches.
                    default:
                      {
                        solutionType = SuggestedSolutionType.UploadUsingWebApp;
                        solutionString = Properties.Resources.SolutionStringUploadUsingWebApp;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.UploadUnexpectedErrorHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    // Code 283 is kept apart from the default so that it gets support advice and
                    // the permission-setting message rather than the web-app suggestion.
                    case 283:
                      {
                        solutionType = SuggestedSolutionType.ContactSupport;
                        solutionString = Properties.Resources.SolutionStringContactSupport;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.UploadCantSetPermissionHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    case ServerCodes.DOCUMENT_DOESNT_EXIST:
                      {
                        solutionType = SuggestedSolutionType.SaveFileToDifferentLocation;
                        solutionString = Properties.Resources.SolutionStringSaveFileToDifferentLocation;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.UploadDocumentNotFoundHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    case 301:
                    case 326:
                    // Empty content is grouped with two format codes under the upload format-error
                    // message.
                    case ServerCodes.CONTENT_IS_EMPTY:
                      {
                        solutionType = SuggestedSolutionType.ContactSupport;
                        solutionString = Properties.Resources.SolutionStringContactSupport;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.UploadFormatErrorHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    case ServerCodes.DOCUMENT_NOT_IN_A_CORRECT_ROOM:
                      {
                        solutionType = SuggestedSolutionType.RemoveFileFromWdFolder;
                        solutionString = Properties.Resources.SolutionStringRemoveFromWdFolder;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.UploadNotInCorrectRoomHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    case 316:
                    case 317:
                    // A key-related sealing failure shares the protected-file message with codes
                    // 316 and 317.
                    case ServerCodes.SEALED_WITH_NOT_EXISTING_KEY:
                      {
                        solutionType = SuggestedSolutionType.ContactSupport;
                        solutionString = Properties.Resources.SolutionStringContactSupport;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.UploadProtectedError, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    case ServerCodes.NO_SECURE_TRANSFER_ALLOWED:
                      {
                        solutionType = SuggestedSolutionType.ContactSupport;
                        solutionString = Properties.Resources.SolutionStringContactSupport;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.UploadNotSupportedHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    // Offers moving the file elsewhere instead of renaming it.
                    case ServerCodes.ALREADY_EXISTS_UNSEALED:
                      {
                        solutionType = SuggestedSolutionType.MoveFileToDifferentLocation;
                        solutionString = Properties.Resources.SolutionStringMoveFileToDifferentLocation;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.UploadAlreadyExistsUnsealedHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    #endregion
                    // A missing room turns into an access request for the workspace, which mirrors
                    // the Modify and Move branches.
                    case ServerCodes.ROOM_DOESNT_EXIST:
                      {
                        solutionType = SuggestedSolutionType.AccessRequest;
                        solutionString = Properties.Resources.SolutionStringRequestAccessToWorkspace;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.UploadRoomNotFoundHTML, ZLP.GetFileName(error.FullPath),roomName));
                      }
                  }
                // The folder table for Create matches the file table's access codes except 353.
                // Those access codes advise removing the item from the synced folder.
                case ItemType.Folder:
                  switch (code)
                  {
                    #region dialog compatible

                    case 102:
                    case 104:
                    case 124:
                    case 279:
                    case ServerCodes.USER_NOT_ROOM_ADMIN:
                    case 358:
                    case 375:
                    case 1010:
                      {
                        solutionType = SuggestedSolutionType.RemoveFileFromWdFolder;
                        solutionString = Properties.Resources.SolutionStringRemoveFromWdFolder;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.CreateFolderNoPermissionHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    case ServerCodes.ROOM_DOESNT_EXIST:
                      {
                        solutionType = SuggestedSolutionType.AccessRequest;
                        solutionString = Properties.Resources.SolutionStringRequestAccessToWorkspace;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.CreateFolderRoomNotFoundHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    // Codes 355 and the folder-exists constant both ask for a folder rename. Only
                    // the message text differs.
                    case 355:
                      {
                        solutionType = SuggestedSolutionType.RenameFolder;
                        solutionString = Properties.Resources.SolutionStringRenameFolder;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.CreateFolderBadFolderNameHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }

                    case ServerCodes.FOLDER_ALREADY_EXISTS:
                      {
                        solutionType = SuggestedSolutionType.RenameFolder;
                        solutionString = Properties.Resources.SolutionStringRenameFolder;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.CreateFolderAlreadyExistHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    #endregion
                  // Any other code for a folder create suggests using the web app.
                  default:
                      {
                        solutionType = SuggestedSolutionType.UploadUsingWebApp;
                        solutionString = Properties.Resources.SolutionStringUploadUsingWebApp;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.CreateFolderUnexpectedError, ZLP.GetFileName(error.FullPath), roomName));
                      }
                  }
                // A workspace create treats 404 as a permission problem alongside the usual access
                // codes. Its messages take only the name, with no room.
                case ItemType.WorkSpace:
                  switch (code)
                  {
                    #region dialog compatible
                    case 102:
                    case 104:
                    case 124:
                    case 404:
                    case 1010:
                      {
                        solutionType = SuggestedSolutionType.RemoveFileFromWdFolder;
                        solutionString = Properties.Resources.SolutionStringRemoveFromWdFolder;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.CreateWSNoPermissionHTML, ZLP.GetFileName(error.FullPath)));
                      }

                    default:
                      {
                        solutionType = SuggestedSolutionType.UploadUsingWebApp;
                        solutionString = Properties.Resources.SolutionStringUploadUsingWebApp;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.CreateWSUnexpectedError, ZLP.GetFileName(error.FullPath)));
                      }
                    #endregion
                  }
              }
              // Reached only when the item type matches none of the three cases above. Control
              // then falls to the generic message.
              break;
            // Modify failures are reported with the Delete-named templates for each item kind. The
            // file table also accepts code 380 among the access codes.
            case OperationType.Modify:
              switch (GetItemType(error.FullPath, error.Action, error.InternalError))
              {
                case ItemType.File:
                    switch (code)
                    {
                      #region dialog compatible

                      case 102:
                      case 104:
                      case 124:
                      case 279:
                      case ServerCodes.USER_NOT_ROOM_ADMIN:
                      case 358:
                      case 375:
                      case 380:
                      case 1010:
                        {
                          solutionType = SuggestedSolutionType.RefreshWorkspace;
                          solutionString = Properties.Resources.SolutionStringResyncWorkspace;
                          return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType,
                                               String.Format(Properties.Resources.DeleteFileNoPermissionHTML,
                                                             ZLP.GetFileName(error.FullPath), roomName));
                        }

                      case ServerCodes.ROOM_DOESNT_EXIST:
                        {
                          solutionType = SuggestedSolutionType.AccessRequest;
                          solutionString = Properties.Resources.SolutionStringRequestAccessToWorkspace;
                          return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType,
                                               String.Format(
                                                 Properties.Resources.DeleteFileRoomNotFoundHTML, ZLP.GetFileName(error.FullPath), roomName));
                        }

                      // Unknown codes on a modified file suggest a workspace resync rather than
                      // contacting support.
                      default:
                        {
                          solutionType = SuggestedSolutionType.RefreshWorkspace;
                          solutionString = Properties.Resources.SolutionStringResyncWorkspace;
                          return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType,
                                               String.Format(Properties.Resources.DeleteFileUnexpectedErrorHTML,
                                                             ZLP.GetFileName(error.FullPath), roomName));
                        }
                    #endregion
                    }
                // The folder table for Modify mirrors the file table without code 380.
                case ItemType.Folder:
                   switch (code)
                  {
                #region dialog compatible

                    case 102:
                    case 104:
                    case 124:
                    case 279:
                    case ServerCodes.USER_NOT_ROOM_ADMIN:
                    case 358:
                    case 375:
                    case 1010:
                      {
                        solutionType = SuggestedSolutionType.RefreshWorkspace;
                        solutionString = Properties.Resources.SolutionStringResyncWorkspace;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.DeleteFolderNoPermissionHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    case ServerCodes.ROOM_DOESNT_EXIST:
                      {
                        solutionType = SuggestedSolutionType.AccessRequest;
                        solutionString = Properties.Resources.SolutionStringRequestAccessToWorkspace;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(
                        Properties.Resources.DeleteFolderRoomNotFound, ZLP.GetFileName(error.FullPath), roomName));
                      }

                    default:
                      {
                        solutionType = SuggestedSolutionType.RefreshWorkspace;
                        solutionString = Properties.Resources.SolutionStringResyncWorkspace;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(
                        Properties.Resources.DeleteFolderUnexpectedError, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    #endregion
                  }
                // Workspace-level Modify messages are formatted with the room name alone, since
                // the workspace itself is the item.
                case ItemType.WorkSpace:
                  switch (code)
                  {
                    #region dialog compatible
                    
                    case 102:
                    case 104:
                    case 124:
                    case 279:
                    case ServerCodes.USER_NOT_ROOM_ADMIN:
                    case 375:
                    case 404:
                    case 1010:
                      {
                        solutionType = SuggestedSolutionType.RefreshWorkspace;
                        solutionString = Properties.Resources.SolutionStringResyncWorkspace;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.DeleteWSNoPermissionHTML,roomName));
                      }
                    case ServerCodes.ROOM_DOESNT_EXIST:
                      {
                        solutionType = SuggestedSolutionType.AccessRequest;
                        solutionString = Properties.Resources.SolutionStringRequestAccessToWorkspace;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.DeleteWSRoomNotFoundHTML,roomName));
                      }

                    default:
                      {
                        solutionType = SuggestedSolutionType.RefreshWorkspace;
                        solutionString = Properties.Resources.SolutionStringResyncWorkspace;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.DeleteWSUnexpectedErrorHTML,roomName));
                      }
                    #endregion
                  }
              }
              // Reached only for an item type outside the three handled cases, which leads to the
              // generic message.
              break;
            // Move failures use the Rename-named templates. The file table includes 353 and 380
            // among its access codes.
            case OperationType.Move:
              switch (GetItemType(error.FullPath, error.Action, error.InternalError))
              {
                case ItemType.File:
                  switch (code)
                  {
                    #region dialog compatible

                    case 102:
                    case 104:
                    case 124:
                    case 279:
                    case ServerCodes.USER_NOT_ROOM_ADMIN:
                    case 353:
                    case 358:
                    case 375:
                    case 380:
                    case 1010:
                      {
                        solutionType = SuggestedSolutionType.RefreshWorkspace;
                        solutionString = Properties.Resources.SolutionStringResyncWorkspace;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(
                          Properties.Resources.RenameFileNoPermissionHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    case ServerCodes.ROOM_DOESNT_EXIST:
                      {
                        solutionType = SuggestedSolutionType.AccessRequest;
                        solutionString = Properties.Resources.SolutionStringRequestAccessToWorkspace;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.RenameFileRoomNotFound,
                                                                                         ZLP.GetFileName(error.FullPath), roomName));
                      }
                    default:
                      {
                        solutionType = SuggestedSolutionType.RefreshWorkspace;
                        solutionString = Properties.Resources.SolutionStringResyncWorkspace;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(
                          Properties.Resources.RenameFileUnexpectedErrorHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    #endregion
                  }
                // For folders, access codes advise removing the item from the synced folder rather
                // than resyncing, unlike the file table above.
                case ItemType.Folder:
                   switch (code)
                  {
                    #region dialog compatible

                    case 102:
                    case 104:
                    case 124:
                    case 279:
                    case ServerCodes.USER_NOT_ROOM_ADMIN:
                    case 358:
                    case 375:
                    case 1010:
                      {
                        solutionType = SuggestedSolutionType.RemoveFileFromWdFolder;
                        solutionString = Properties.Resources.SolutionStringRemoveFromWdFolder;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.RenameFolderNoPermissionHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    case ServerCodes.ROOM_DOESNT_EXIST:
                      {
                        solutionType = SuggestedSolutionType.AccessRequest;
                        solutionString = Properties.Resources.SolutionStringRequestAccessToWorkspace;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(
                        Properties.Resources.RenameFolderRoomNotFoundHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    case 355:
                      {
                        solutionType = SuggestedSolutionType.RenameFolder;
                        solutionString = Properties.Resources.SolutionStringRenameFolder;
                        // The bad-name and already-exists cases reuse the CreateFolder message
                        // texts, with a rename as the suggested remedy.
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.CreateFolderBadFolderNameHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }

                    case ServerCodes.FOLDER_ALREADY_EXISTS:
                      {
                        solutionType = SuggestedSolutionType.RenameFolder;
                        solutionString = Properties.Resources.SolutionStringRenameFolder;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(
                        Properties.Resources.CreateFolderAlreadyExistHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    // Unknown codes on a folder move are formatted with
                    // RenameFileUnexpectedErrorHTML, the same text used for files.
                    default:
                      {
                        solutionType = SuggestedSolutionType.RefreshWorkspace;
                        solutionString = Properties.Resources.SolutionStringResyncWorkspace;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(
                          Properties.Resources.RenameFileUnexpectedErrorHTML, ZLP.GetFileName(error.FullPath), roomName));
                      }
                    #endregion
                  }
                // Workspace move messages pass only the workspace name taken from the path's last
                // component.
                case ItemType.WorkSpace:
                  switch (code)
                  {
                    #region dialog compatible

                    case 102:
                    case 104:
                    case 124:
                    case 279:
                    case ServerCodes.USER_NOT_ROOM_ADMIN:
                    case 375:
                    case 404:
                    case 1010:
                      {
                        solutionType = SuggestedSolutionType.RefreshWorkspace;
                        solutionString = Properties.Resources.SolutionStringResyncWorkspace;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.RenameWSNoPermissionText, ZLP.GetFileName(error.FullPath)));
                      }
                    case ServerCodes.ROOM_DOESNT_EXIST:
                      {
                        solutionType = SuggestedSolutionType.AccessRequest;
                        solutionString = Properties.Resources.SolutionStringRequestAccessToWorkspace;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(
                        Properties.Resources.RenameWSRoomNotFoundHTML, ZLP.GetFileName(error.FullPath)));
                      }
                    default:
                      {
                        solutionType = SuggestedSolutionType.RefreshWorkspace;
                        solutionString = Properties.Resources.SolutionStringResyncWorkspace;
                        return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, String.Format(Properties.Resources.RenameWSUnexpectedErrorHTML, ZLP.GetFileName(error.FullPath)));
                      }
                    #endregion
                  }
              }
              // Reached when the item type matches none of the Move cases, which leads to the
              // generic message.
              break;
      }
          // An action other than Remove, Create, Modify or Move lands here and gets the generic
          // message.
          break;
      }

      // Final fallback. The general message goes straight into the template without an inner
      // format step, so neither the file name nor the room name appears in it.
      solutionType = SuggestedSolutionType.ContactSupport;
      solutionString = Properties.Resources.SolutionStringContactSupport;
      return String.Format(Properties.Resources.HtmlErrorTemplate, error.ErrorType, Properties.Resources.GeneralErrorHTML);
    }

    #endregion
    #endregion
  }
}
