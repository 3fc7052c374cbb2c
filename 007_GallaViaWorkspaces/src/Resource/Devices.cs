/*
 * Wraps the device endpoints: creating and activating devices, adding, switching and removing
 * users, reading a device's info, and the wipe-related calls. Each method builds a path, often
 * with the device guid as a segment. It then passes the verb, path, optional body,
 * "application/json" and APIVersion.v3_0 to one ApiRunner created in the constructor. Most calls
 * are POSTs; ListUsersV30 uses GET and the obsolete DeleteUserV30 uses DELETE. Each blocking
 * method has an Async twin that returns the runner's Task unawaited. Void methods drop the
 * runner's string result.
 */
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Enums;
using GallaVia.Workspaces.Json;
using System;
using System.Threading.Tasks;


namespace GallaVia.Workspaces.Resource
{
	public class Devices
	{
		/// <summary>
		/// Built per instance from the constructor's connection and callbacks; every request in the
		/// class goes through it.
		/// </summary>
		private ApiRunner m_ApiRunner;

		public Devices( IConnection connection, ISessionCallbacks sessionCallbacks)
		{
			m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
		}
							/// <summary>
							/// Both activation methods are obsolete. Their reply type,
							/// NewActivateDeviceJson, differs from the NewDeviceJson returned by
							/// CreateDeviceV30 and AddUserV30.
							/// </summary>
							[Obsolete]
				public GallaVia.Workspaces.Json.NewActivateDeviceJson ActivateDeviceV30(GallaVia.Workspaces.Json.ActivateDeviceJson activateDeviceJson)
{
string uri = "/devices/activate";
var requestResult = m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.NewActivateDeviceJson>(RequestMethod.POST, uri, activateDeviceJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
						[Obsolete]
				public Task<GallaVia.Workspaces.Json.NewActivateDeviceJson> ActivateDeviceV30Async(GallaVia.Workspaces.Json.ActivateDeviceJson activateDeviceJson)
{
string uri = "/devices/activate";
var requestResult = m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.NewActivateDeviceJson>(RequestMethod.POST, uri, activateDeviceJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
					public GallaVia.Workspaces.Json.NewDeviceJson AddUserV30(string guid, GallaVia.Workspaces.Json.DeviceOperationAuthJson deviceOperationAuthJson)
{
// The guid goes inside the path and the auth object goes as the body, so guid "d1" posts to
// "/devices/d1/addUser". A null guid leaves "/devices//addUser".
string uri = "/devices/" + guid + "/addUser";
var requestResult = m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.NewDeviceJson>(RequestMethod.POST, uri, deviceOperationAuthJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
					public Task<GallaVia.Workspaces.Json.NewDeviceJson> AddUserV30Async(string guid, GallaVia.Workspaces.Json.DeviceOperationAuthJson deviceOperationAuthJson)
{
string uri = "/devices/" + guid + "/addUser";
var requestResult = m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.NewDeviceJson>(RequestMethod.POST, uri, deviceOperationAuthJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
							public void AuthenticateDeviceAndUserByUrlV30(string guid, GallaVia.Workspaces.Json.IosAuthJson iosAuthJson)
{
// Posts the IosAuthJson body to the device's iosAuth path and discards the string reply, so
// callers get nothing back.
string uri = "/devices/" + guid + "/iosAuth";
 m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, uri, iosAuthJson,  "application/json", APIVersion.v3_0   );
}
				public Task AuthenticateDeviceAndUserByUrlV30Async(string guid, GallaVia.Workspaces.Json.IosAuthJson iosAuthJson)
{
string uri = "/devices/" + guid + "/iosAuth";
var requestResult = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, uri, iosAuthJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
					public GallaVia.Workspaces.Json.CreateDeviceResponseJson CreateDeviceNonAuthenticationV30(GallaVia.Workspaces.Json.CreateDeviceJson createDeviceJson)
{
// Uses the separate "/devices/external/create" path with its own request and response types.
// CreateDeviceV30, by contrast, takes the DeviceOperationAuthJson also used by AddUserV30.
string uri = "/devices/external/create";
var requestResult = m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.CreateDeviceResponseJson>(RequestMethod.POST, uri, createDeviceJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
					public Task<GallaVia.Workspaces.Json.CreateDeviceResponseJson> CreateDeviceNonAuthenticationV30Async(GallaVia.Workspaces.Json.CreateDeviceJson createDeviceJson)
{
string uri = "/devices/external/create";
var requestResult = m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.CreateDeviceResponseJson>(RequestMethod.POST, uri, createDeviceJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
					public GallaVia.Workspaces.Json.NewDeviceJson CreateDeviceV30(GallaVia.Workspaces.Json.DeviceOperationAuthJson deviceOperationAuthJson)
{
// Takes no guid, only the auth body, and returns the same NewDeviceJson type as AddUserV30.
string uri = "/devices/create";
var requestResult = m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.NewDeviceJson>(RequestMethod.POST, uri, deviceOperationAuthJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
					public Task<GallaVia.Workspaces.Json.NewDeviceJson> CreateDeviceV30Async(GallaVia.Workspaces.Json.DeviceOperationAuthJson deviceOperationAuthJson)
{
string uri = "/devices/create";
var requestResult = m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.NewDeviceJson>(RequestMethod.POST, uri, deviceOperationAuthJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
					public GallaVia.Workspaces.Json.BulkOperationResultJson DeleteUserFromDeviceV30(GallaVia.Workspaces.Json.DeleteUserFromDeviceJson deleteUserFromDeviceJson)
{
// Here the body alone identifies the user and device. The obsolete DeleteUserV30 instead puts
// guid, domain and name in the path and uses DELETE.
string uri = "/devices/user/delete";
var requestResult = m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, uri, deleteUserFromDeviceJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
				public Task<GallaVia.Workspaces.Json.BulkOperationResultJson> DeleteUserFromDeviceV30Async(GallaVia.Workspaces.Json.DeleteUserFromDeviceJson deleteUserFromDeviceJson)
{
string uri = "/devices/user/delete";
var requestResult = m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, uri, deleteUserFromDeviceJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
						[Obsolete]
							public void DeleteUserV30(string domain, string guid, string name)
{
// The path order is guid, domain, name, while the parameters are domain, guid, name. For example,
// domain "corp", guid "d1" and name "u1" give "/devices/d1/corp/u1".
string uri = "/devices/" + guid + "/" + domain + "/" + name + "";
 m_ApiRunner.SendAPIRequest<string>(RequestMethod.DELETE, uri, null,  "application/json", APIVersion.v3_0   );
}
						[Obsolete]
				public Task DeleteUserV30Async(string domain, string guid, string name)
{
string uri = "/devices/" + guid + "/" + domain + "/" + name + "";
var requestResult = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.DELETE, uri, null,  "application/json", APIVersion.v3_0   );
return requestResult;
}
							public GallaVia.Workspaces.Json.DeviceInfoJson ListUsersV30(string guid)
{
// Appending the empty string leaves the path as "/devices/" plus the guid, so a null or empty guid
// yields just "/devices/".
string uri = "/devices/" + guid + "";
var requestResult = m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.DeviceInfoJson>(RequestMethod.GET, uri, null,  "application/json", APIVersion.v3_0   );
return requestResult;
}
				public Task<GallaVia.Workspaces.Json.DeviceInfoJson> ListUsersV30Async(string guid)
{
string uri = "/devices/" + guid + "";
// Uses GET with no body, unlike the POST-based calls around it.
var requestResult = m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.DeviceInfoJson>(RequestMethod.GET, uri, null,  "application/json", APIVersion.v3_0   );
return requestResult;
}
					public GallaVia.Workspaces.Json.BulkOperationResultJson RemoveFromAllDevicesV30()
{
// Takes no body and no guid, so the request is entirely fixed. The reply is a
// BulkOperationResultJson.
string uri = "/devices/removeFromAll";
var requestResult = m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, uri, null,  "application/json", APIVersion.v3_0   );
return requestResult;
}
				public Task<GallaVia.Workspaces.Json.BulkOperationResultJson> RemoveFromAllDevicesV30Async()
{
string uri = "/devices/removeFromAll";
var requestResult = m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, uri, null,  "application/json", APIVersion.v3_0   );
return requestResult;
}
						[Obsolete]
				public GallaVia.Workspaces.Json.ShouldWipeDeviceForUsersResultJson ShouldWipeDeviceForUsersV30(GallaVia.Workspaces.Json.ShouldWipeDeviceForUsersJson shouldWipeDeviceForUsersJson)
{
// Posts the ShouldWipeDeviceForUsersJson to "/devices/shouldWipe" and returns the typed result;
// both overloads are obsolete.
string uri = "/devices/shouldWipe";
var requestResult = m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.ShouldWipeDeviceForUsersResultJson>(RequestMethod.POST, uri, shouldWipeDeviceForUsersJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
						[Obsolete]
				public Task<GallaVia.Workspaces.Json.ShouldWipeDeviceForUsersResultJson> ShouldWipeDeviceForUsersV30Async(GallaVia.Workspaces.Json.ShouldWipeDeviceForUsersJson shouldWipeDeviceForUsersJson)
{
string uri = "/devices/shouldWipe";
var requestResult = m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.ShouldWipeDeviceForUsersResultJson>(RequestMethod.POST, uri, shouldWipeDeviceForUsersJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
					public void SwitchUserV30(string guid, GallaVia.Workspaces.Json.DeviceOperationJson deviceOperationJson)
{
// Unlike AddUserV30, this takes DeviceOperationJson rather than the auth variant, and it returns
// nothing.
string uri = "/devices/" + guid + "/switchUser";
 m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, uri, deviceOperationJson,  "application/json", APIVersion.v3_0   );
}
					public Task SwitchUserV30Async(string guid, GallaVia.Workspaces.Json.DeviceOperationJson deviceOperationJson)
{
string uri = "/devices/" + guid + "/switchUser";
var requestResult = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, uri, deviceOperationJson,  "application/json", APIVersion.v3_0   );
return requestResult;
}
						[Obsolete]
				public void WipeDoneV30()
{
// Posts with no body to "/devices/wipe/set". There is no guid, so the path is the same for every
// call.
string uri = "/devices/wipe/set";
 m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, uri, null,  "application/json", APIVersion.v3_0   );
}
						[Obsolete]
				public Task WipeDoneV30Async()
{
string uri = "/devices/wipe/set";
var requestResult = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, uri, null,  "application/json", APIVersion.v3_0   );
return requestResult;
}

	}
}
