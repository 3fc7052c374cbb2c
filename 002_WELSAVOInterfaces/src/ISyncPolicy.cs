/*
 * Holds sync black and white lists, both as settable strings and as get-only Regex lists, plus a
 * maximum size.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace WELSAVO.Interfaces
{
    public interface ISyncPolicy
    {
        List<string> BlackListExpressions { get; set; }
        List<string> WhiteListExpressions { get; set; }
        List<Regex> BlackListRegexes { get; }
        List<Regex> WhiteListRegexes { get; }
        long MaxSize { get; set; }
    }
}
