/*
 * Names a folder by path, folder GUID or numeric folder ID; all three fields can be left null.
 */
namespace GallaVia.Workspaces.Json
{
  using Newtonsoft.Json;

  public class PathOrFolderIdJson : BaseJson
  {
    [JsonProperty(PropertyName = "path")]
    public string Path { get; set; }

    [JsonProperty(PropertyName = "folderGuid")]
    public string FolderGuid { get; set; }

    [JsonProperty(PropertyName = "folderId")]
    public int? FolderId { get; set; }
  }
}
