using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Resource
{
    /// <summary>
    /// Wraps the session endpoints of the service; every call goes through one ApiRunner, so all
    /// requests share the connection and session callbacks given here.
    /// </summary>
    public class Sessions
    {

        ApiRunner m_ApiRunner;
		
        public Sessions(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
			// The runner is built once per instance and never replaced, so later changes to the
			// connection object affect every call from this class.
			m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }
	
		/// <summary>
		/// Creates a new authenticated session.
		/// </summary>
		public NewSessionJson CreateV30 (CreateSessionJson createSessionJson, bool includeTagsClassifications = true, bool prefetchRooms = false, bool prefetchUserData = false)
		{
            string localVarPath = "/sessions/create";
			// The three flags always go on the query string, even when left at their defaults, so
			// the server sees explicit values rather than relying on its own defaults.
			Dictionary<String, Object> localVarQueryParams = new Dictionary<String, Object>();
			localVarQueryParams ["includeTagsClassifications"] = includeTagsClassifications; 
			localVarQueryParams ["prefetchRooms"] = prefetchRooms; 
			localVarQueryParams ["prefetchUserData"] = prefetchUserData;

			// The body is the create request itself and the form params are null; keep the query
			// dictionary in the last argument or the flags are sent nowhere.
			return m_ApiRunner.SendAPIRequest<NewSessionJson>
                    (RequestMethod.POST, localVarPath, createSessionJson, "application/json",
						APIVersion.v3_0, null, localVarQueryParams );
		}
		
		/// <summary>
		/// Creates a new authenticated session.
		/// </summary>
        public System.Threading.Tasks.Task<NewSessionJson> CreateV30Async (CreateSessionJson createSessionJson, bool includeTagsClassifications = true, bool prefetchRooms = false, bool prefetchUserData = false)
        {
			string localVarPath = "/sessions/create";
			Dictionary<String, Object> localVarQueryParams = new Dictionary<String, Object>();
			localVarQueryParams ["includeTagsClassifications"] = includeTagsClassifications; 
			localVarQueryParams ["prefetchRooms"] = prefetchRooms; 
			localVarQueryParams ["prefetchUserData"] = prefetchUserData; 
			
			// Must send the same path, flags and version as CreateV30 so the sync and async calls
			// stay interchangeable.
			return m_ApiRunner.SendAPIRequestAsync<NewSessionJson>
                    (RequestMethod.POST, localVarPath, createSessionJson,
					"application/json", APIVersion.v3_0, null, localVarQueryParams );
		}
		
		/// <summary>
		/// [Deprecated] Checks if the user will authenticate via oauth in case it has insufficient privileges.
		/// </summary>
		[Obsolete]
		public AuthenticationParametersJson IsOauthV30 ()
		{
            // Kept only for callers that have not moved off this endpoint; it takes no body or
            // query parameters.
            string localVarPath = "/sessions/isoauth";

			return m_ApiRunner.SendAPIRequest<AuthenticationParametersJson>
                    (RequestMethod.GET, localVarPath, null, "application/json",
						APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// [Deprecated] Checks if the user will authenticate via oauth in case it has insufficient privileges.
		/// </summary>
		[Obsolete]
        public System.Threading.Tasks.Task<AuthenticationParametersJson> IsOauthV30Async ()
        {
			string localVarPath = "/sessions/isoauth";
			
			return m_ApiRunner.SendAPIRequestAsync<AuthenticationParametersJson>
                    (RequestMethod.GET, localVarPath, null, "application/json",
					APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Destroys the current session. If no session exists this request will fail.
		/// </summary>
		public BulkOperationResultJson LogoutV30 ()
		{
            // Sends no body; the session to end is identified by what the runner attaches from the
            // connection, so calling this with no open session fails on the server.
            string localVarPath = "/sessions/logout";

            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>
                    (RequestMethod.POST, localVarPath, null, "application/json",
						APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Destroys the current session. If no session exists this request will fail.
		/// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> LogoutV30Async ()
        {
			string localVarPath = "/sessions/logout";
			
			return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>
                    (RequestMethod.POST, localVarPath, null, "application/json",
					APIVersion.v3_0, null, null );
		}
	}
}
