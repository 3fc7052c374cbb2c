using System.Runtime.Serialization.Json;
using System.Web;
using System.Threading.Tasks;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces.Resource
{
	/// <summary>
	/// Wraps the long-URL shortening endpoint; blocking and task-based calls send the identical
	/// request.
	/// </summary>
	public class ShortUrl
    {
		private ApiRunner m_ApiRunner;

		public ShortUrl(IConnection connection,ISessionCallbacks sessionCallbacks)
		{
			// Each wrapper builds its own ApiRunner over the shared connection and session
			// callbacks.
			this.m_ApiRunner = new ApiRunner(connection,sessionCallbacks);
		}

		/// <summary>Request to create a new shorten URL of a longer URL</summary>
		public UrlJson LongUrlV30(GallaVia.Workspaces.Json.UrlJson urlJson)
		{
			var _apiurl = "/longUrl";
			// The body goes as JSON under API v3.0; the returned UrlJson holds the server's
			// answer.
			return this.m_ApiRunner.SendAPIRequest<UrlJson>(RequestMethod.POST, _apiurl, urlJson, "application/json", APIVersion.v3_0, null, null);
		}

        /// <summary>Request to create a new shorten URL of a longer URL</summary>
        public Task<UrlJson> LongUrlV30Async(GallaVia.Workspaces.Json.UrlJson urlJson)
        {
            var _apiurl = "/longUrl";
            return this.m_ApiRunner.SendAPIRequestAsync<UrlJson>(RequestMethod.POST, _apiurl, urlJson, "application/json", APIVersion.v3_0, null, null);
        }
    }
}
