/*
 * Identifies an item in an external repository by external id, repository name and repository
 * uuid. The constructors set the repository name from the enum and optionally the uuid, while
 * externalId is set only through its property.
 */
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class ExternalRepositoryIdentifier : BaseJsonMessage, IExternalRepositoryIdentifier
    {
        public string externalId { get; set; }
        public string externalRepository { get; set; }
        public string externalRepositoryUuid { get; set; }

        public ExternalRepositoryIdentifier()
        {
        }

        public ExternalRepositoryIdentifier(ExternalRepository repository)
        {
            this.externalRepository = repository.ToString();
        }

        public ExternalRepositoryIdentifier(ExternalRepository repository, string externalRepositoryUuid)
        {
            this.externalRepository = repository.ToString();
            this.externalRepositoryUuid = externalRepositoryUuid;
        }
    }
}
