using System;
using System.Collections.Generic;
using System.IO;
using Redemption;

namespace GarbeVik.Policies {
  public class FileTypeManager : IFileTypeManager {

    private HashSet<string> protectedFileTypes;
    private static HashSet<string> defaultExtensions = new HashSet<string>() { 
      ".doc", ".docx", ".dot", ".dotx", 
      ".xls", ".xlsx", ".xlt", ".xltx",
      ".pps", ".ppsx", ".ppt", ".pptx", ".pot", ".potx", 
      ".pdf", ".eps", ".psd",
      ".bmp", ".gif", ".jpe", ".jpeg", ".jpg", ".png", ".tif", ".tiff"
    };

    public FileTypeManager() {
      // Shares the static default set, so changes made through the getter reach every instance
      // still using the defaults.
      protectedFileTypes = defaultExtensions;
    }

    public string LargeFileExtension {
      get { return ".wdx"; }
    }

    public HashSet<string> ProtectedFileTypes {
      get {
        return protectedFileTypes;
      }
      set {
        // Always stores a new normalized copy. A null set or a null entry throws.
        protectedFileTypes = NormalizeFileExtensions(value);
      }
    }

    public bool ShouldProtect(RDOAttachment attachment) {
      return ShouldProtect(attachment.FileName);
    }

    public bool ShouldProtect(string filename) {
      String extension = Path.GetExtension(filename);
      if(extension == null || extension.Length <= 1) { // get extension returns null, empty or "." when there is no real extension
        return false;
      }
      // ToLower uses the current culture, and the stored entries are lower-cased by the same rule,
      // so matching depends on that culture.
      return protectedFileTypes.Contains(extension.ToLower());
    }

    public bool IsLargeFileAttachment(RDOAttachment attachment) {
      // A null FileName throws here, because there is no guard like the one in ShouldProtect.
      return Path.GetExtension(attachment.FileName).ToLower() == LargeFileExtension;
    }

    /// <summary>
    /// Cleans up string extensions typed in by a user so that 
    /// all extensions are in the same formmat
    ///
    /// Ex. converts "*.pdf" to ".pdf" or "txt" to ".txt"
    /// </summary>
    /// <param name="extensions">Hash Set of file extensions</param>
    public static HashSet<string> NormalizeFileExtensions(HashSet<string> extensions) {
      HashSet<string> ret = new HashSet<string>();
      foreach(string e in extensions) {
        if(e.StartsWith("*.")) { // strip the leading '*'
          ret.Add(e.Remove(0, 1).ToLower());
        }
        else if(e.StartsWith(".")) {
          ret.Add(e.ToLower());
        }
        else {
          // An empty entry becomes ".", which ShouldProtect never matches because it rejects
          // extensions of one character or less.
          ret.Add("." + e.ToLower());
        }
      }
      return ret;
    }
  }
}
