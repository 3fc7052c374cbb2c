using System.Threading.Tasks;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces.Resource
{
    public class DocuSign
    {
        /// <summary>
        /// Each instance builds and owns its own runner from the connection and callbacks given to
        /// the constructor.
        /// </summary>
        private ApiRunner m_ApiRunner;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocuSign"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="sessionCallbacks">The session callbacks.</param>
        public DocuSign(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }

        /// <summary>
        /// V3.0 HandleDocuSignNotification
        /// </summary>
        public void HandleDocuSignNotificationV30()
        {
            var uri = "/docusign/notify";
            // The body is null and the string result is discarded, so callers only learn of
            // failure through whatever the runner throws.
            m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, uri, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 HandleDocuSignNotification
        /// </summary>
        /// <returns></returns>
        public async Task HandleDocuSignNotificationV30Async()
        {
            var uri = "/docusign/notify";
            // The response is awaited but dropped, the same as the blocking form.
            await m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, uri, null, "application/json", APIVersion.v3_0);
        }
    }
}
