/*
 * Pins the CIFS repository constant to ExternalRepository.CIFSv4; as a const, it is compiled into
 * callers.
 */
using WELSAVO.Interfaces;

namespace DalmeDex.Engine.ManagedInterfaces
{
    public static class ExternalRepositoryWrapper
    {
        public const ExternalRepository CURRENT_CIFS_EXTERNAL_REPOSITORY_VERSION = ExternalRepository.CIFSv4;
    }
}
