/*
 * Builds a request naming an external repository, stored as its enum name, with the external IDs
 * to translate.
 */
using WELSAVO.Interfaces;
using System.Collections.Generic;

namespace WELSAVO.HTTP.JSON
{
    public class TranslateToIDsRequest : BaseJsonMessage
    {
        public string externalRepository { get; set; }
        public List<string> externalIds = new List<string>();

        public TranslateToIDsRequest(List<string> idsToTranslate, ExternalRepository repo)
        {
            externalRepository = repo.ToString();

            // A null list leaves externalIds empty, and otherwise the IDs are copied into it.
            if (idsToTranslate != null)
            {
                externalIds.AddRange(idsToTranslate);
            }
        }
    }
}
