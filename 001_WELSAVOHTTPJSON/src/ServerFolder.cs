/*
 * Models room folders decoded from server JSON with JavaScriptSerializer, where each folder holds
 * its subfolders so that a whole tree comes back in one response. CreateFromJson reads a single
 * folder, MultiCreateFromJson reads an Items array, and RoomFoldersResponse reads per-workspace
 * folder trees. All three raise the serializer's length limit so that large trees decode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELSAVO.Interfaces;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
  public class ServerFolder : IServerFolder
  {
    public string Name { get; set; }
    private string m_FullPath;
    /// <summary>
    /// The setter always prepends a slash, so "a/b" is stored as "/a/b" and "/a" as "//a". This
    /// also happens when the serializer fills the property.
    /// </summary>
    public string FullPath { get { return m_FullPath; } set { m_FullPath = "/" + value; } }
    public string Parent { get; set; }
    public int Room { get; set; }
    /// <summary>
    /// Returns a new list on each call, so adding to it leaves the folder's own children unchanged;
    /// SubFolders exposes the stored list.
    /// </summary>
    public List<IServerFolder> Children { get { return m_Children.Cast<IServerFolder>().ToList(); } }
    public List<ServerFolder> SubFolders { get { return m_Children; } set { m_Children = value; } }
    public int Id { get; set; }
    public DateTime UpdateDate { get; set; }
    public List<string> FolderCapabilities { get; set; }
    public List<RoomCapabilities> Capabilities { 
      get { 
        if (FolderCapabilities != null) {
          // Names that are not RoomCapabilities members are dropped instead of throwing, and the
          // match is case-sensitive. A null FolderCapabilities yields null, not an empty list.
          return FolderCapabilities.Where(x => Enum.IsDefined(typeof(RoomCapabilities), x)).Select(x => (RoomCapabilities)Enum.Parse(typeof(RoomCapabilities), x)).ToList();
        }

        return null;
      } 
    }
    private List<ServerFolder> m_Children = new List<ServerFolder>();
    public ServerFolder() {}

    public ServerFolder(string name, string parent, int vdr, string fullpath) {
      this.Name = name;
      this.Parent = parent;
      this.FullPath = fullpath;
      this.Room = vdr;
    }

    public static IServerFolder CreateFromJson(string json) {
      JavaScriptSerializer serializer = new JavaScriptSerializer();
      // Raises the maximum input length from the serializer's default to int.MaxValue characters.
      serializer.MaxJsonLength = int.MaxValue;
      return serializer.Deserialize<ServerFolder>(json);
    }

    public static List<IServerFolder> MultiCreateFromJson(string json)
    {
      JavaScriptSerializer serializer = new JavaScriptSerializer();
      serializer.MaxJsonLength = int.MaxValue;
      // Expects a top-level object with an Items array, and returns its ServerFolder elements as
      // IServerFolder.
      return serializer.Deserialize<MultiFolderResponse>(json).Items.Cast<IServerFolder>().ToList();
    }

    private class MultiFolderResponse
    {
      public List<ServerFolder> Items = new List<ServerFolder>();
    }

    public override string ToString()
    {
      return this.FullPath;
    }
  }

  public class RoomFoldersResponse : IRoomFolder {
    public int WorkspaceId { get; set; }
    public ServerFolder FolderData { get; set; }
    private class MultiRoomFoldersResponse
    {
      public List<RoomFoldersResponse> UpdatedWorkspacesData { get; set; }
    }

    public IServerFolder Folders { get { return FolderData; } }

    /// <summary>
    /// Returns an empty list when the JSON decodes to null or lacks UpdatedWorkspacesData;
    /// otherwise it returns a lazy cast over the decoded list.
    /// </summary>
    public static IEnumerable<IRoomFolder> CreateFromJson(string json) {
      JavaScriptSerializer serializer = new JavaScriptSerializer();
      serializer.MaxJsonLength = int.MaxValue;
      var folderData = serializer.Deserialize<MultiRoomFoldersResponse>(json);
      if (folderData == null || folderData.UpdatedWorkspacesData == null) {
        return new List<IRoomFolder>();
      }

      return folderData.UpdatedWorkspacesData.Cast<IRoomFolder>();
    }

  }
}
