/*
 * File-type policy: a set of protected file types and a large-file extension. Its checks take
 * either a Redemption attachment or a bare filename.
 */
using System.Collections.Generic;
using Redemption;

namespace GarbeVik.Policies
{
    public interface IFileTypeManager
    {
        string LargeFileExtension { get; }
        HashSet<string> ProtectedFileTypes { get; }

        bool ShouldProtect(RDOAttachment attachment);
        bool ShouldProtect(string filename);
        bool IsLargeFileAttachment(RDOAttachment attachment);
    }
}
