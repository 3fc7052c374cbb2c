/*
 * Wraps the CIFS endpoints of the service as pairs of blocking and Task-returning methods. Each
 * method builds a fixed path and hands the verb, the path, a body object, the "application/json"
 * content type and APIVersion.v3_0 to one ApiRunner. Every call here is a POST, and the body is
 * either the caller's Json object or null for the parameterless overloads. The class holds no
 * state beyond that runner, so calls need no particular order. A method and its Async twin differ
 * only in which runner entry point they call.
 */
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Enums;
using GallaVia.Workspaces.Json;
using System;
using System.Threading.Tasks;


namespace GallaVia.Workspaces.Resource
{
	public class CIFS
	{
		/// <summary>
		/// Created once in the constructor and used by every request method. It is the only state
		/// the class holds, so all requests of one instance share the same connection and session
		/// callbacks.
		/// </summary>
		private ApiRunner m_ApiRunner;

		/// <summary>
		/// Each resource instance builds its own runner from the given connection and callbacks
		/// instead of receiving one. Two resource objects over one connection therefore hold
		/// separate runners.
		/// </summary>
		public CIFS( IConnection connection, ISessionCallbacks sessionCallbacks)
		{
			m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
		}
							/// <summary>
							/// The request object goes to the runner as the POST body, and the
							/// reply is read as a BulkOperationResultJson. Nothing is checked here,
							/// so a null argument is passed straight through.
							/// </summary>
							public GallaVia.Workspaces.Json.BulkOperationResultJson ClearCredentialsV30(GallaVia.Workspaces.Json.ClearCIFSCredentialsJson clearCIFSCredentialsJson)
{
string uri = "/cifs/credentials/clear";
var requestResult = m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, uri, clearCIFSCredentialsJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
				/// <summary>
				/// Returns the runner's Task directly without awaiting it, so completion and
				/// exceptions surface wherever the caller awaits. The path and version must stay
				/// identical to the blocking overload.
				/// </summary>
				public Task<GallaVia.Workspaces.Json.BulkOperationResultJson> ClearCredentialsV30Async(GallaVia.Workspaces.Json.ClearCIFSCredentialsJson clearCIFSCredentialsJson)
{
string uri = "/cifs/credentials/clear";
var requestResult = m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, uri, clearCIFSCredentialsJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
						/// <summary>
						/// The parameterless overloads post a null body to /cifs/credentials/get.
						/// The overload taking RetrieveCIFSCredentialsJson posts to
						/// /cifs/credentials/list instead. Both return CIFSOutputCredentialsJson,
						/// so moving off the obsolete form changes the endpoint as well as the
						/// arguments.
						/// </summary>
						[Obsolete]
				public GallaVia.Workspaces.Json.CIFSOutputCredentialsJson GetCredentialsV30()
{
string uri = "/cifs/credentials/get";
var requestResult = m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.CIFSOutputCredentialsJson>(RequestMethod.POST, uri, null,  "application/json", APIVersion.v3_0   );
return requestResult;
}
						[Obsolete]
				public Task<GallaVia.Workspaces.Json.CIFSOutputCredentialsJson> GetCredentialsV30Async()
{
string uri = "/cifs/credentials/get";
var requestResult = m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.CIFSOutputCredentialsJson>(RequestMethod.POST, uri, null,  "application/json", APIVersion.v3_0   );
return requestResult;
}
							public GallaVia.Workspaces.Json.CIFSOutputCredentialsJson GetCredentialsV30(GallaVia.Workspaces.Json.RetrieveCIFSCredentialsJson retrieveCIFSCredentialsJson)
{
string uri = "/cifs/credentials/list";
var requestResult = m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.CIFSOutputCredentialsJson>(RequestMethod.POST, uri, retrieveCIFSCredentialsJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
				public Task<GallaVia.Workspaces.Json.CIFSOutputCredentialsJson> GetCredentialsV30Async(GallaVia.Workspaces.Json.RetrieveCIFSCredentialsJson retrieveCIFSCredentialsJson)
{
string uri = "/cifs/credentials/list";
var requestResult = m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.CIFSOutputCredentialsJson>(RequestMethod.POST, uri, retrieveCIFSCredentialsJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
						/// <summary>
						/// The parameterless overloads post a null body to /cifs/shares/list/get.
						/// The overloads taking RetrieveCIFSSharesJson post to /cifs/shares/list.
						/// Both return the same CIFSShareListEntityJson type.
						/// </summary>
						[Obsolete]
				public GallaVia.Workspaces.Json.CIFSShareListEntityJson GetSharesV30()
{
string uri = "/cifs/shares/list/get";
var requestResult = m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.CIFSShareListEntityJson>(RequestMethod.POST, uri, null,  "application/json", APIVersion.v3_0   );
return requestResult;
}
						[Obsolete]
				public Task<GallaVia.Workspaces.Json.CIFSShareListEntityJson> GetSharesV30Async()
{
string uri = "/cifs/shares/list/get";
var requestResult = m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.CIFSShareListEntityJson>(RequestMethod.POST, uri, null,  "application/json", APIVersion.v3_0   );
return requestResult;
}
							public GallaVia.Workspaces.Json.CIFSShareListEntityJson GetSharesV30(GallaVia.Workspaces.Json.RetrieveCIFSSharesJson retrieveCIFSSharesJson)
{
string uri = "/cifs/shares/list";
var requestResult = m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.CIFSShareListEntityJson>(RequestMethod.POST, uri, retrieveCIFSSharesJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
				public Task<GallaVia.Workspaces.Json.CIFSShareListEntityJson> GetSharesV30Async(GallaVia.Workspaces.Json.RetrieveCIFSSharesJson retrieveCIFSSharesJson)
{
string uri = "/cifs/shares/list";
var requestResult = m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.CIFSShareListEntityJson>(RequestMethod.POST, uri, retrieveCIFSSharesJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
					/// <summary>
					/// The reply is typed as BulkOperationResultJson, the same result type used by
					/// ClearCredentialsV30, SetCredentialsV30 and SetSharesV30.
					/// </summary>
					public GallaVia.Workspaces.Json.BulkOperationResultJson SetAdminsV30(GallaVia.Workspaces.Json.CIFSAdminsJson cIFSAdminsJson)
{
string uri = "/cifs/admins/set";
var requestResult = m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, uri, cIFSAdminsJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
				public Task<GallaVia.Workspaces.Json.BulkOperationResultJson> SetAdminsV30Async(GallaVia.Workspaces.Json.CIFSAdminsJson cIFSAdminsJson)
{
string uri = "/cifs/admins/set";
var requestResult = m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, uri, cIFSAdminsJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
					public GallaVia.Workspaces.Json.BulkOperationResultJson SetCredentialsV30(GallaVia.Workspaces.Json.CIFSCredentialsJson cIFSCredentialsJson)
{
string uri = "/cifs/credentials/set";
var requestResult = m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, uri, cIFSCredentialsJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
				public Task<GallaVia.Workspaces.Json.BulkOperationResultJson> SetCredentialsV30Async(GallaVia.Workspaces.Json.CIFSCredentialsJson cIFSCredentialsJson)
{
string uri = "/cifs/credentials/set";
var requestResult = m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, uri, cIFSCredentialsJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
					/// <summary>
					/// Sends the same CIFSShareListEntityJson type that GetSharesV30 returns, so a
					/// fetched list object can be posted back to /cifs/shares/list/set.
					/// </summary>
					public GallaVia.Workspaces.Json.BulkOperationResultJson SetSharesV30(GallaVia.Workspaces.Json.CIFSShareListEntityJson cIFSShareListEntityJson)
{
string uri = "/cifs/shares/list/set";
var requestResult = m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, uri, cIFSShareListEntityJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
				/// <summary>
				/// Keeps the same path and version as the blocking SetSharesV30 and returns the
				/// runner's Task unawaited.
				/// </summary>
				public Task<GallaVia.Workspaces.Json.BulkOperationResultJson> SetSharesV30Async(GallaVia.Workspaces.Json.CIFSShareListEntityJson cIFSShareListEntityJson)
{
string uri = "/cifs/shares/list/set";
var requestResult = m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, uri, cIFSShareListEntityJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}

	}
}
