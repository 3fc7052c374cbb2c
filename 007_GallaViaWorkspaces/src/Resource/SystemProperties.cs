/*
 * Wraps the GET request on "/systemProperties" at API version 3.0 in a blocking form and a
 * Task-returning form. Both forms hand the request to one ApiRunner, built at construction from
 * the caller's connection and session callbacks. Each call sends no body, carries the
 * validateReadDataSource flag as a query parameter and returns a SystemPropertiesJson.
 */
using System.Runtime.Serialization.Json;
using System.Web;
using System.Collections.Generic;
using System.Threading.Tasks;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces.Resource
{
	public class SystemProperties
    {
		/// <summary>
		/// Created once in the constructor and shared by both methods, so both send through the
		/// same connection and callbacks.
		/// </summary>
		private ApiRunner m_ApiRunner;

		public SystemProperties(IConnection connection,ISessionCallbacks sessionCallbacks)
		{
			this.m_ApiRunner = new ApiRunner(connection,sessionCallbacks);
		}

		/// <summary>Retrieves the system properties relevant to the user</summary>
		public SystemPropertiesJson SystemPropertiesV30(bool validateReadDataSource = false)
		{
			var _apiurl = "/systemProperties";

            var queryParams = new Dictionary<string, object>();
            // The flag is set whether it is true or false, so the query parameter is always
            // present.
            queryParams["validateReadDataSource"] = validateReadDataSource;

			return this.m_ApiRunner.SendAPIRequest<SystemPropertiesJson>(RequestMethod.GET, _apiurl, null, "application/json", APIVersion.v3_0, null, queryParams);
		}

        /// <summary>Retrieves the system properties relevant to the user</summary>
        public Task<SystemPropertiesJson> SystemPropertiesV30Async(bool validateReadDataSource = false)
        {
            var _apiurl = "/systemProperties";

            var queryParams = new Dictionary<string, object>();
            queryParams["validateReadDataSource"] = validateReadDataSource;

            return this.m_ApiRunner.SendAPIRequestAsync<SystemPropertiesJson>(RequestMethod.GET, _apiurl, null, "application/json", APIVersion.v3_0, null, queryParams);
        }
    }
}
