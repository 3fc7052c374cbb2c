using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces.Resource
{
    /// <summary>
    /// Thin client for the /authentication routes. Every public method is one of a blocking and
    /// asynchronous pair. The two members of a pair send the same HTTP method, route, content type
    /// and API version. If one of them is edited, the other has to be edited to match, or the two
    /// forms will reach different endpoints.
    /// </summary>
    public class Authentication
    {
        /// <summary>
        /// All transport, serialisation and session handling go through this runner. The methods
        /// here only choose the verb, route, payload and parameter slots. The field is assigned
        /// only in the constructor.
        /// </summary>
        private ApiRunner m_ApiRunner;

        /// <summary>
        /// Each instance builds its own ApiRunner from the given connection and session callbacks.
        /// Two Authentication objects therefore never share a runner, even when they share a
        /// connection.
        /// </summary>
        public Authentication(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }

/// <summary>
///  Activate password account
/// </summary>
/// <param name="activateUsernamePasswordAccountJson"></param>
/// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson ActivateUsernamePasswordAccountV30(ActivateUsernamePasswordAccountJson activateUsernamePasswordAccountJson)
        {
            var key = "/authentication/up/account/activate";
            // The body object goes in the payload slot and is sent as JSON. The two trailing
            // optional slots (form data and query) are left at their defaults.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, key, activateUsernamePasswordAccountJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Activate password account
/// </summary>
/// <param name="activateUsernamePasswordAccountJson"></param>
/// <returns>Task<BulkOperationResultJson></returns>
        public System.Threading.Tasks.Task<BulkOperationResultJson> ActivateUsernamePasswordAccountV30Async(ActivateUsernamePasswordAccountJson activateUsernamePasswordAccountJson)
        {
            var key = "/authentication/up/account/activate";
            // The task comes straight from the runner and is not awaited here. Any failure
            // surfaces when the caller awaits it, not at this call.
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, key, activateUsernamePasswordAccountJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Handle the invitation auth hook initiated by a Windows Secure Communciation appliance during the upgrade
/// </summary>
/// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson ApplianceUpgradeHookV30()
        {
            var key = "/authentication/createUserPassword";
            // This is a GET with a null payload, so nothing travels in the body. The JSON content
            // type is passed anyway, the same as every other JSON call in this class.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.GET, key, null, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Handle the invitation auth hook initiated by a Windows Secure Communciation appliance during the upgrade
/// </summary>
/// <returns>Task<BulkOperationResultJson></returns>
        public System.Threading.Tasks.Task<BulkOperationResultJson> ApplianceUpgradeHookV30Async()
        {
            var key = "/authentication/createUserPassword";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.GET, key, null, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  This api will be used by mobile oauth client. The user will be redirected to cloud for complete authentication. After the authentication the user will get redirected to the callback url with the code
///  Supported Clients: None
///  Standard Errors: BADINPUT, SECURITY, SEESERVER, SERVERERROR
/// </summary>
/// <param name="client_id"></param>
/// <param name="redirect_uri"></param>
/// <param name="response_type"></param>
        public void AuthorizeOAuth2V30(string client_id, string redirect_uri, string response_type)
        {
            // This route is reached by GET with query parameters only; no body is sent.
            var key = "/authentication/authorize";
            // The query dictionary goes in the seventh argument slot, after a null form-data slot.
            // Moving it one slot earlier would make the runner treat these values as form data
            // instead.
            Dictionary<string, object> queryParametersDictionary = new Dictionary<string, object>();
            // All three keys are always added, even when an argument is null. What goes on the
            // wire for a null value is decided by ApiRunner.
            queryParametersDictionary["client_id"] = client_id;
            queryParametersDictionary["redirect_uri"] = redirect_uri;
            queryParametersDictionary["response_type"] = response_type;
            // The string response is requested and then dropped, so this blocking form always
            // returns nothing to the caller. Any failure the runner reports still reaches the
            // caller.
            m_ApiRunner.SendAPIRequest<string>(RequestMethod.GET, key, null, "application/json", APIVersion.v3_0, null, queryParametersDictionary);
        }

/// <summary>
///  This api will be used by mobile oauth client. The user will be redirected to cloud for complete authentication. After the authentication the user will get redirected to the callback url with the code
///  Supported Clients: None
///  Standard Errors: BADINPUT, SECURITY, SEESERVER, SERVERERROR
/// </summary>
/// <param name="client_id"></param>
/// <param name="redirect_uri"></param>
/// <param name="response_type"></param>
/// <returns>Task</returns>
        public System.Threading.Tasks.Task AuthorizeOAuth2V30Async(string client_id, string redirect_uri, string response_type)
        {
            // Same GET and query layout as the blocking form.
            var key = "/authentication/authorize";
            Dictionary<string, object> queryParametersDictionary = new Dictionary<string, object>();
            queryParametersDictionary["client_id"] = client_id;
            queryParametersDictionary["redirect_uri"] = redirect_uri;
            queryParametersDictionary["response_type"] = response_type;
            // The Task<string> from the runner is handed back as a plain Task. Callers can wait
            // for it to finish but cannot read the response string through this signature.
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.GET, key, null, "application/json", APIVersion.v3_0, null, queryParametersDictionary);
        }

/// <summary>
///  Create email authentication identity provider
/// </summary>
/// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson CreateEmailAuthenticationIdentityProviderV30()
        {
            var key = "/authentication/createEmailAuthentication";
            // This is a GET with no payload, even though the route name suggests creation. The
            // verb has to stay GET to keep matching the asynchronous form below.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.GET, key, null, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Create email authentication identity provider
/// </summary>
/// <returns>Task<BulkOperationResultJson></returns>
        public System.Threading.Tasks.Task<BulkOperationResultJson> CreateEmailAuthenticationIdentityProviderV30Async()
        {
            var key = "/authentication/createEmailAuthentication";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.GET, key, null, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Create password account
/// </summary>
/// <param name="createUsernamePasswordJson"></param>
/// <returns>CreateUsernamePasswordResponseJson</returns>
        public CreateUsernamePasswordResponseJson CreateUsernamePasswordAccountV30(CreateUsernamePasswordJson createUsernamePasswordJson)
        {
            var key = "/authentication/up/account/create";
            // The response type differs from the shared BulkOperationResultJson. If the route or
            // the expected response changes, this generic argument has to change with it.
            return m_ApiRunner.SendAPIRequest<CreateUsernamePasswordResponseJson>(RequestMethod.POST, key, createUsernamePasswordJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Create password account
/// </summary>
/// <param name="createUsernamePasswordJson"></param>
/// <returns>Task<CreateUsernamePasswordResponseJson></returns>
        public System.Threading.Tasks.Task<CreateUsernamePasswordResponseJson> CreateUsernamePasswordAccountV30Async(CreateUsernamePasswordJson createUsernamePasswordJson)
        {
            var key = "/authentication/up/account/create";
            return m_ApiRunner.SendAPIRequestAsync<CreateUsernamePasswordResponseJson>(RequestMethod.POST, key, createUsernamePasswordJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Create password account
/// </summary>
/// <param name="createUsernamePasswordViaResetPasswordJson"></param>
/// <returns>CreateUsernamePasswordViaResetPasswordResponseJson</returns>
        public CreateUsernamePasswordViaResetPasswordResponseJson CreateUsernamePasswordAccountViaResetPasswordV30(CreateUsernamePasswordViaResetPasswordJson createUsernamePasswordViaResetPasswordJson)
        {
            var key = "/authentication/up/account/createViaResetPassword";
            // Same route for both forms; only the request and response types set this apart from
            // the plain create call above.
            return m_ApiRunner.SendAPIRequest<CreateUsernamePasswordViaResetPasswordResponseJson>(RequestMethod.POST, key, createUsernamePasswordViaResetPasswordJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Create password account
/// </summary>
/// <param name="createUsernamePasswordViaResetPasswordJson"></param>
/// <returns>Task<CreateUsernamePasswordViaResetPasswordResponseJson></returns>
        public System.Threading.Tasks.Task<CreateUsernamePasswordViaResetPasswordResponseJson> CreateUsernamePasswordAccountViaResetPasswordV30Async(CreateUsernamePasswordViaResetPasswordJson createUsernamePasswordViaResetPasswordJson)
        {
            var key = "/authentication/up/account/createViaResetPassword";
            return m_ApiRunner.SendAPIRequestAsync<CreateUsernamePasswordViaResetPasswordResponseJson>(RequestMethod.POST, key, createUsernamePasswordViaResetPasswordJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Create DalmeDex token from a good client token
///  Http Headers: X-Tenant-Id, X-Tenant-Owner
///  Supported Clients: Organization owners
///  Standard Errors: BADINPUT, SECURITY, SEESERVER, SERVERERROR, ADMIN
/// </summary>
/// <param name="createDalmedexTokenFromGoodTokenRequestJson"></param>
/// <returns>CreateDalmedexTokenFromGoodTokenResponseJson</returns>
        public CreateDalmedexTokenFromGoodTokenResponseJson CreateDalmedexTokenFromGoodTokenV30(CreateDalmedexTokenFromGoodTokenRequestJson createDalmedexTokenFromGoodTokenRequestJson)
        {
            var key = "/authentication/token/good/create";
            // The summary lists X-Tenant-Id and X-Tenant-Owner headers. Nothing in this method
            // sets them, so they have to come from the connection or the runner.
            return m_ApiRunner.SendAPIRequest<CreateDalmedexTokenFromGoodTokenResponseJson>(RequestMethod.POST, key, createDalmedexTokenFromGoodTokenRequestJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Create DalmeDex token from a good client token
///  Http Headers: X-Tenant-Id, X-Tenant-Owner
///  Supported Clients: Organization owners
///  Standard Errors: BADINPUT, SECURITY, SEESERVER, SERVERERROR, ADMIN
/// </summary>
/// <param name="createDalmedexTokenFromGoodTokenRequestJson"></param>
/// <returns>Task<CreateDalmedexTokenFromGoodTokenResponseJson></returns>
        public System.Threading.Tasks.Task<CreateDalmedexTokenFromGoodTokenResponseJson> CreateDalmedexTokenFromGoodTokenV30Async(CreateDalmedexTokenFromGoodTokenRequestJson createDalmedexTokenFromGoodTokenRequestJson)
        {
            var key = "/authentication/token/good/create";
            return m_ApiRunner.SendAPIRequestAsync<CreateDalmedexTokenFromGoodTokenResponseJson>(RequestMethod.POST, key, createDalmedexTokenFromGoodTokenRequestJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Edit username password user full name
/// </summary>
/// <param name="editUserPasswordFullNameJson"></param>
/// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson EditFullNameV30(EditUserPasswordFullNameJson editUserPasswordFullNameJson)
        {
            var key = "/authentication/up/name/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, key, editUserPasswordFullNameJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Edit username password user full name
/// </summary>
/// <param name="editUserPasswordFullNameJson"></param>
/// <returns>Task<BulkOperationResultJson></returns>
        public System.Threading.Tasks.Task<BulkOperationResultJson> EditFullNameV30Async(EditUserPasswordFullNameJson editUserPasswordFullNameJson)
        {
            var key = "/authentication/up/name/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, key, editUserPasswordFullNameJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Edit secret question and answer
/// </summary>
/// <param name="editSecretQuestionAndAnswerJson"></param>
/// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson EditSecretQuestionAndAnswerV30(EditSecretQuestionAndAnswerJson editSecretQuestionAndAnswerJson)
        {
            var key = "/authentication/up/secretquestions/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, key, editSecretQuestionAndAnswerJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Edit secret question and answer
/// </summary>
/// <param name="editSecretQuestionAndAnswerJson"></param>
/// <returns>Task<BulkOperationResultJson></returns>
        public System.Threading.Tasks.Task<BulkOperationResultJson> EditSecretQuestionAndAnswerV30Async(EditSecretQuestionAndAnswerJson editSecretQuestionAndAnswerJson)
        {
            var key = "/authentication/up/secretquestions/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, key, editSecretQuestionAndAnswerJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Email user authentication and get back access token.
/// </summary>
/// <param name="emailAuthenticationSigninJson"></param>
/// <returns>EmailAuthenticationSigninResponseJson</returns>
        public EmailAuthenticationSigninResponseJson EmailAuthenticationSigninV30(EmailAuthenticationSigninJson emailAuthenticationSigninJson)
        {
            var key = "/authentication/email/signin";
            // The password sign-in, email sign-in and two-factor email sign-in each have their own
            // route. The two email sign-ins share request and response types and differ only by
            // route.
            return m_ApiRunner.SendAPIRequest<EmailAuthenticationSigninResponseJson>(RequestMethod.POST, key, emailAuthenticationSigninJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Email user authentication and get back access token.
/// </summary>
/// <param name="emailAuthenticationSigninJson"></param>
/// <returns>Task<EmailAuthenticationSigninResponseJson></returns>
        public System.Threading.Tasks.Task<EmailAuthenticationSigninResponseJson> EmailAuthenticationSigninV30Async(EmailAuthenticationSigninJson emailAuthenticationSigninJson)
        {
            var key = "/authentication/email/signin";
            return m_ApiRunner.SendAPIRequestAsync<EmailAuthenticationSigninResponseJson>(RequestMethod.POST, key, emailAuthenticationSigninJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Validate email signin
/// </summary>
/// <param name="emailAuthenticationValidateLoginJson"></param>
/// <returns>EmailAuthenticationValidateLoginResponseJson</returns>
        public EmailAuthenticationValidateLoginResponseJson EmailAuthenticationValidateLoginV30(EmailAuthenticationValidateLoginJson emailAuthenticationValidateLoginJson)
        {
            var key = "/authentication/email/validateLogin";
            return m_ApiRunner.SendAPIRequest<EmailAuthenticationValidateLoginResponseJson>(RequestMethod.POST, key, emailAuthenticationValidateLoginJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Validate email signin
/// </summary>
/// <param name="emailAuthenticationValidateLoginJson"></param>
/// <returns>Task<EmailAuthenticationValidateLoginResponseJson></returns>
        public System.Threading.Tasks.Task<EmailAuthenticationValidateLoginResponseJson> EmailAuthenticationValidateLoginV30Async(EmailAuthenticationValidateLoginJson emailAuthenticationValidateLoginJson)
        {
            var key = "/authentication/email/validateLogin";
            return m_ApiRunner.SendAPIRequestAsync<EmailAuthenticationValidateLoginResponseJson>(RequestMethod.POST, key, emailAuthenticationValidateLoginJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Email user two factor authentication and get back access token.
/// </summary>
/// <param name="emailAuthenticationSigninJson"></param>
/// <returns>EmailAuthenticationSigninResponseJson</returns>
        public EmailAuthenticationSigninResponseJson EmailSigninTwoFAV30(EmailAuthenticationSigninJson emailAuthenticationSigninJson)
        {
            var key = "/authentication/email/signin/2fa";
            // This uses the same request and response types as the plain email sign-in. Only the
            // trailing /2fa segment selects two-factor handling, so that segment must not be
            // dropped.
            return m_ApiRunner.SendAPIRequest<EmailAuthenticationSigninResponseJson>(RequestMethod.POST, key, emailAuthenticationSigninJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Email user two factor authentication and get back access token.
/// </summary>
/// <param name="emailAuthenticationSigninJson"></param>
/// <returns>Task<EmailAuthenticationSigninResponseJson></returns>
        public System.Threading.Tasks.Task<EmailAuthenticationSigninResponseJson> EmailSigninTwoFAV30Async(EmailAuthenticationSigninJson emailAuthenticationSigninJson)
        {
            var key = "/authentication/email/signin/2fa";
            return m_ApiRunner.SendAPIRequestAsync<EmailAuthenticationSigninResponseJson>(RequestMethod.POST, key, emailAuthenticationSigninJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  return the appliance no reply email
/// </summary>
/// <param name="noReplyEmailRequestJson"></param>
/// <returns>NoReplyEmailResponseJson</returns>
        public NoReplyEmailResponseJson GetApplianceNoReplayEmailV30(NoReplyEmailRequestJson noReplyEmailRequestJson)
        {
            var key = "/authentication/appliance/noreplyemail";
            // A POST with a body, even though the call only reads data. The request object carries
            // the input, so this cannot be turned into a GET without also moving those values into
            // the query.
            return m_ApiRunner.SendAPIRequest<NoReplyEmailResponseJson>(RequestMethod.POST, key, noReplyEmailRequestJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  return the appliance no reply email
/// </summary>
/// <param name="noReplyEmailRequestJson"></param>
/// <returns>Task<NoReplyEmailResponseJson></returns>
        public System.Threading.Tasks.Task<NoReplyEmailResponseJson> GetApplianceNoReplayEmailV30Async(NoReplyEmailRequestJson noReplyEmailRequestJson)
        {
            var key = "/authentication/appliance/noreplyemail";
            return m_ApiRunner.SendAPIRequestAsync<NoReplyEmailResponseJson>(RequestMethod.POST, key, noReplyEmailRequestJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  This api will return the authentication parameters for the invoking client and user.
/// </summary>
/// <param name="clientId"></param>
/// <param name="userEmail"></param>
/// <returns>AuthenticationParametersJson</returns>
        public AuthenticationParametersJson GetAuthenticationParametersV30(string clientId = "", string userEmail = "")
        {
            // The two keys are always added. The empty-string defaults only let callers leave the
            // arguments out; what the server does with such values is up to the server.
            var key = "/authentication/parameters";
            Dictionary<string, object> queryParametersDictionary = new Dictionary<string, object>();
            queryParametersDictionary["clientId"] = clientId;
            queryParametersDictionary["userEmail"] = userEmail;
            // A GET with the query in the seventh slot and null in the form slot, the same layout
            // as the authorize call.
            return m_ApiRunner.SendAPIRequest<AuthenticationParametersJson>(RequestMethod.GET, key, null, "application/json", APIVersion.v3_0, null, queryParametersDictionary);
        }

/// <summary>
///  This api will return the authentication parameters for the invoking client and user.
/// </summary>
/// <param name="clientId"></param>
/// <param name="userEmail"></param>
/// <returns>Task<AuthenticationParametersJson></returns>
        public System.Threading.Tasks.Task<AuthenticationParametersJson> GetAuthenticationParametersV30Async(string clientId = "", string userEmail = "")
        {
            var key = "/authentication/parameters";
            Dictionary<string, object> queryParametersDictionary = new Dictionary<string, object>();
            queryParametersDictionary["clientId"] = clientId;
            queryParametersDictionary["userEmail"] = userEmail;
            return m_ApiRunner.SendAPIRequestAsync<AuthenticationParametersJson>(RequestMethod.GET, key, null, "application/json", APIVersion.v3_0, null, queryParametersDictionary);
        }

/// <summary>
///  Return the OIDC key
/// </summary>
/// <returns>OidcPublicKeyResultJson</returns>
        public OidcPublicKeyResultJson GetOIDCPublicKeyV30()
        {
            var key = "/authentication/oidc/jwk/publicKey";
            // A GET with no payload or query; the key is simply read from the given route.
            return m_ApiRunner.SendAPIRequest<OidcPublicKeyResultJson>(RequestMethod.GET, key, null, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Return the OIDC key
/// </summary>
/// <returns>Task<OidcPublicKeyResultJson></returns>
        public System.Threading.Tasks.Task<OidcPublicKeyResultJson> GetOIDCPublicKeyV30Async()
        {
            var key = "/authentication/oidc/jwk/publicKey";
            return m_ApiRunner.SendAPIRequestAsync<OidcPublicKeyResultJson>(RequestMethod.GET, key, null, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  This api will return an OAuth 2.0 authorization grant access token or refreshed access token.
///  Http Headers: X-Tenant-Id
///  Supported Clients: None
///  Standard Errors: BADINPUT, SECURITY, SEESERVER, SERVERERROR, ADMIN
/// </summary>
/// <param name="client_id"></param>
/// <param name="client_secret"></param>
/// <param name="code"></param>
/// <param name="grant_type"></param>
/// <param name="redirect_uri"></param>
/// <param name="refresh_token"></param>
/// <param name="scope"></param>
/// <returns>GetOrRefreshAccessTokenResponseJson</returns>
        public GetOrRefreshAccessTokenResponseJson GetOrRefreshAccessTokenByPostV30(string client_id, string client_secret, string code, string grant_type, string redirect_uri, string refresh_token, HashSet<string> scope)
        {
            // This is the form-encoded variant of the token call. It uses the same route as the
            // GET variant below, and only the verb and the parameter slot differ.
            var key = "/authentication/token";
            // Values go in the form-data slot, which is the sixth argument. As a result they
            // travel in the request body instead of the URL.
            Dictionary<string, object> formDataDictionary = new Dictionary<string, object>();
            // Every key is written even when the argument is null. That happens, for example, when
            // code is used and refresh_token is not, or the other way round. How null entries are
            // sent depends on ApiRunner.
            formDataDictionary["client_id"] = client_id;
            formDataDictionary["client_secret"] = client_secret;
            formDataDictionary["code"] = code;
            formDataDictionary["grant_type"] = grant_type;
            formDataDictionary["redirect_uri"] = redirect_uri;
            formDataDictionary["refresh_token"] = refresh_token;
            // scope is stored as the HashSet object itself. How a set is turned into form text is
            // left to the runner, and the order of a HashSet is not defined.
            formDataDictionary["scope"] = scope;
            // The payload is null because the form dictionary is the body here. The content type
            // has to stay application/x-www-form-urlencoded to match.
            return m_ApiRunner.SendAPIRequest<GetOrRefreshAccessTokenResponseJson>(RequestMethod.POST, key, null, "application/x-www-form-urlencoded", APIVersion.v3_0, formDataDictionary);
        }

/// <summary>
///  This api will return an OAuth 2.0 authorization grant access token or refreshed access token.
///  Http Headers: X-Tenant-Id
///  Supported Clients: None
///  Standard Errors: BADINPUT, SECURITY, SEESERVER, SERVERERROR, ADMIN
/// </summary>
/// <param name="client_id"></param>
/// <param name="client_secret"></param>
/// <param name="code"></param>
/// <param name="grant_type"></param>
/// <param name="redirect_uri"></param>
/// <param name="refresh_token"></param>
/// <param name="scope"></param>
/// <returns>Task<GetOrRefreshAccessTokenResponseJson></returns>
        public System.Threading.Tasks.Task<GetOrRefreshAccessTokenResponseJson> GetOrRefreshAccessTokenByPostV30Async(string client_id, string client_secret, string code, string grant_type, string redirect_uri, string refresh_token, HashSet<string> scope)
        {
            var key = "/authentication/token";
            Dictionary<string, object> formDataDictionary = new Dictionary<string, object>();
            formDataDictionary["client_id"] = client_id;
            formDataDictionary["client_secret"] = client_secret;
            formDataDictionary["code"] = code;
            formDataDictionary["grant_type"] = grant_type;
            formDataDictionary["redirect_uri"] = redirect_uri;
            formDataDictionary["refresh_token"] = refresh_token;
            formDataDictionary["scope"] = scope;
            // Same form layout and content type as the blocking form; the returned task is not
            // awaited here.
            return m_ApiRunner.SendAPIRequestAsync<GetOrRefreshAccessTokenResponseJson>(RequestMethod.POST, key, null, "application/x-www-form-urlencoded", APIVersion.v3_0, formDataDictionary);
        }

/// <summary>
///  This api will return an OAuth 2.0 authorization grant access token or refreshed access token.
///  Http Headers: X-Tenant-Id
///  Supported Clients: None
///  Standard Errors: BADINPUT, SECURITY, SEESERVER, SERVERERROR, ADMIN
/// </summary>
/// <param name="client_id"></param>
/// <param name="client_secret"></param>
/// <param name="code"></param>
/// <param name="grant_type"></param>
/// <param name="redirect_uri"></param>
/// <param name="refresh_token"></param>
/// <param name="scope"></param>
/// <returns>GetOrRefreshAccessTokenResponseJson</returns>
        public GetOrRefreshAccessTokenResponseJson GetOrRefreshAccessTokenV30(string client_id, string client_secret, string code, string grant_type, string redirect_uri, string refresh_token, HashSet<string> scope)
        {
            // The GET variant of the token call puts the same seven values in the query string
            // instead of a form body. That includes client_secret and the code or refresh token.
            var key = "/authentication/token";
            Dictionary<string, object> queryParametersDictionary = new Dictionary<string, object>();
            queryParametersDictionary["client_id"] = client_id;
            queryParametersDictionary["client_secret"] = client_secret;
            queryParametersDictionary["code"] = code;
            queryParametersDictionary["grant_type"] = grant_type;
            queryParametersDictionary["redirect_uri"] = redirect_uri;
            queryParametersDictionary["refresh_token"] = refresh_token;
            // As in the form variant, scope goes in as the HashSet object, and how it is turned
            // into text is up to the runner.
            queryParametersDictionary["scope"] = scope;
            // The query goes in the seventh slot after a null form slot. The JSON content type is
            // passed even though there is no body.
            return m_ApiRunner.SendAPIRequest<GetOrRefreshAccessTokenResponseJson>(RequestMethod.GET, key, null, "application/json", APIVersion.v3_0, null, queryParametersDictionary);
        }

/// <summary>
///  This api will return an OAuth 2.0 authorization grant access token or refreshed access token.
///  Http Headers: X-Tenant-Id
///  Supported Clients: None
///  Standard Errors: BADINPUT, SECURITY, SEESERVER, SERVERERROR, ADMIN
/// </summary>
/// <param name="client_id"></param>
/// <param name="client_secret"></param>
/// <param name="code"></param>
/// <param name="grant_type"></param>
/// <param name="redirect_uri"></param>
/// <param name="refresh_token"></param>
/// <param name="scope"></param>
/// <returns>Task<GetOrRefreshAccessTokenResponseJson></returns>
        public System.Threading.Tasks.Task<GetOrRefreshAccessTokenResponseJson> GetOrRefreshAccessTokenV30Async(string client_id, string client_secret, string code, string grant_type, string redirect_uri, string refresh_token, HashSet<string> scope)
        {
            var key = "/authentication/token";
            Dictionary<string, object> queryParametersDictionary = new Dictionary<string, object>();
            queryParametersDictionary["client_id"] = client_id;
            queryParametersDictionary["client_secret"] = client_secret;
            queryParametersDictionary["code"] = code;
            queryParametersDictionary["grant_type"] = grant_type;
            queryParametersDictionary["redirect_uri"] = redirect_uri;
            queryParametersDictionary["refresh_token"] = refresh_token;
            queryParametersDictionary["scope"] = scope;
            // Same query layout as the blocking GET form.
            return m_ApiRunner.SendAPIRequestAsync<GetOrRefreshAccessTokenResponseJson>(RequestMethod.GET, key, null, "application/json", APIVersion.v3_0, null, queryParametersDictionary);
        }

/// <summary>
///  Get the password policy
///  Http Headers: X-Tenant-Id
///  Supported Clients: Organization owners
/// </summary>
/// <param name="organizationPasswordPolicyInputJson"></param>
/// <returns>OrganizationPasswordPolicyJson</returns>
        public OrganizationPasswordPolicyJson GetOrganizationPasswordPolicyV30(OrganizationPasswordPolicyInputJson organizationPasswordPolicyInputJson)
        {
            var key = "/authentication/up/password/policy";
            // A POST with a body even though it reads the policy. The input object selects which
            // organisation's policy is returned.
            return m_ApiRunner.SendAPIRequest<OrganizationPasswordPolicyJson>(RequestMethod.POST, key, organizationPasswordPolicyInputJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Get the password policy
///  Http Headers: X-Tenant-Id
///  Supported Clients: Organization owners
/// </summary>
/// <param name="organizationPasswordPolicyInputJson"></param>
/// <returns>Task<OrganizationPasswordPolicyJson></returns>
        public System.Threading.Tasks.Task<OrganizationPasswordPolicyJson> GetOrganizationPasswordPolicyV30Async(OrganizationPasswordPolicyInputJson organizationPasswordPolicyInputJson)
        {
            var key = "/authentication/up/password/policy";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationPasswordPolicyJson>(RequestMethod.POST, key, organizationPasswordPolicyInputJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Get organization secret question for username password. This api will be deprecated. use user POST /authenticationMethods/list
///  Http Headers: X-Tenant-Id
///  Supported Clients:
/// </summary>
/// <param name="organizationSecretQuestionsInputJson"></param>
/// <returns>OrganizationSecretQuestionsJson</returns>
        [System.Obsolete]
        public OrganizationSecretQuestionsJson GetOrganizationSecretQuestionsV30(OrganizationSecretQuestionsInputJson organizationSecretQuestionsInputJson)
        {
            var key = "/authentication/up/secretquestions/list";
            return m_ApiRunner.SendAPIRequest<OrganizationSecretQuestionsJson>(RequestMethod.POST, key, organizationSecretQuestionsInputJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Get organization secret question for username password. This api will be deprecated. use user POST /authenticationMethods/list
///  Http Headers: X-Tenant-Id
///  Supported Clients:
/// </summary>
/// <param name="organizationSecretQuestionsInputJson"></param>
/// <returns>Task<OrganizationSecretQuestionsJson></returns>
        [System.Obsolete]
        public System.Threading.Tasks.Task<OrganizationSecretQuestionsJson> GetOrganizationSecretQuestionsV30Async(OrganizationSecretQuestionsInputJson organizationSecretQuestionsInputJson)
        {
            var key = "/authentication/up/secretquestions/list";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationSecretQuestionsJson>(RequestMethod.POST, key, organizationSecretQuestionsInputJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Check user email address and return public key if SAML Identity Provider has been configured by user
/// </summary>
/// <returns>PublicKeyJson</returns>
        public PublicKeyJson GetPublicKeyV30()
        {
            var key = "/authentication/identityProvider/rsa/publicKey";
            // A GET with no body or query, so no email is sent from this method, whatever the
            // summary says about checking one.
            return m_ApiRunner.SendAPIRequest<PublicKeyJson>(RequestMethod.GET, key, null, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Check user email address and return public key if SAML Identity Provider has been configured by user
/// </summary>
/// <returns>Task<PublicKeyJson></returns>
        public System.Threading.Tasks.Task<PublicKeyJson> GetPublicKeyV30Async()
        {
            var key = "/authentication/identityProvider/rsa/publicKey";
            return m_ApiRunner.SendAPIRequestAsync<PublicKeyJson>(RequestMethod.GET, key, null, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  This is called after executing POST software/client/mobile/create/. This call will return if the server is still processing. false will be returned until MobileCreateComplete is returned. Timeout after 15 minutes.
///  Http Headers: X-Tenant-Id
///  Supported Clients: None
/// </summary>
/// <param name="accountCreationStatusRequestJson"></param>
/// <returns>AccountCreationStatusResultJson</returns>
        public AccountCreationStatusResultJson GetUsernamePasswordAccountCreationStatusV30(AccountCreationStatusRequestJson accountCreationStatusRequestJson)
        {
            // Per its summary, this route is meant to be polled until account creation finishes.
            // No retry, delay or timeout is applied here, so any polling loop belongs to the
            // caller.
            var key = "/authentication/account/creation/status";
            return m_ApiRunner.SendAPIRequest<AccountCreationStatusResultJson>(RequestMethod.POST, key, accountCreationStatusRequestJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  This is called after executing POST software/client/mobile/create/. This call will return if the server is still processing. false will be returned until MobileCreateComplete is returned. Timeout after 15 minutes.
///  Http Headers: X-Tenant-Id
///  Supported Clients: None
/// </summary>
/// <param name="accountCreationStatusRequestJson"></param>
/// <returns>Task<AccountCreationStatusResultJson></returns>
        public System.Threading.Tasks.Task<AccountCreationStatusResultJson> GetUsernamePasswordAccountCreationStatusV30Async(AccountCreationStatusRequestJson accountCreationStatusRequestJson)
        {
            var key = "/authentication/account/creation/status";
            return m_ApiRunner.SendAPIRequestAsync<AccountCreationStatusResultJson>(RequestMethod.POST, key, accountCreationStatusRequestJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  List which authentication methods the caller is using
/// </summary>
/// <param name="listAuthenticationMethodsJson"></param>
/// <returns>ItemListJson<AuthenticationMethodJson></returns>
        public ItemListJson<AuthenticationMethodJson> ListAuthenticationMethodsV30(ListAuthenticationMethodsJson listAuthenticationMethodsJson)
        {
            var key = "/authentication/authenticationMethods/list";
            // The response is deserialised as an item list of AuthenticationMethodJson. The
            // generic argument must keep matching the list shape the server returns.
            return m_ApiRunner.SendAPIRequest<ItemListJson<AuthenticationMethodJson>>(RequestMethod.POST, key, listAuthenticationMethodsJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  List which authentication methods the caller is using
/// </summary>
/// <param name="listAuthenticationMethodsJson"></param>
/// <returns>Task<ItemListJson<AuthenticationMethodJson>></returns>
        public System.Threading.Tasks.Task<ItemListJson<AuthenticationMethodJson>> ListAuthenticationMethodsV30Async(ListAuthenticationMethodsJson listAuthenticationMethodsJson)
        {
            var key = "/authentication/authenticationMethods/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<AuthenticationMethodJson>>(RequestMethod.POST, key, listAuthenticationMethodsJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Search client ids by name(case-insensitive and found in contain)
/// </summary>
/// <param name="listClientIdsJson"></param>
/// <returns>ListClientIdsResultJson</returns>
        public ListClientIdsResultJson ListClientIdsV30(ListClientIdsJson listClientIdsJson)
        {
            var key = "/authentication/client/list";
            // Matching rules for the name search belong to the server; this method only posts the
            // request object.
            return m_ApiRunner.SendAPIRequest<ListClientIdsResultJson>(RequestMethod.POST, key, listClientIdsJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Search client ids by name(case-insensitive and found in contain)
/// </summary>
/// <param name="listClientIdsJson"></param>
/// <returns>Task<ListClientIdsResultJson></returns>
        public System.Threading.Tasks.Task<ListClientIdsResultJson> ListClientIdsV30Async(ListClientIdsJson listClientIdsJson)
        {
            var key = "/authentication/client/list";
            return m_ApiRunner.SendAPIRequestAsync<ListClientIdsResultJson>(RequestMethod.POST, key, listClientIdsJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Return tenant name for provided email domain
/// </summary>
/// <param name="listUserAvailableSubdomainsRequestJson"></param>
/// <returns>ListUserAvailableSubdomainsResponseJson</returns>
        public ListUserAvailableSubdomainsResponseJson ListUserAvailableSubdomainsV30(ListUserAvailableSubdomainsRequestJson listUserAvailableSubdomainsRequestJson)
        {
            var key = "/authentication/subdomains/list";
            return m_ApiRunner.SendAPIRequest<ListUserAvailableSubdomainsResponseJson>(RequestMethod.POST, key, listUserAvailableSubdomainsRequestJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Return tenant name for provided email domain
/// </summary>
/// <param name="listUserAvailableSubdomainsRequestJson"></param>
/// <returns>Task<ListUserAvailableSubdomainsResponseJson></returns>
        public System.Threading.Tasks.Task<ListUserAvailableSubdomainsResponseJson> ListUserAvailableSubdomainsV30Async(ListUserAvailableSubdomainsRequestJson listUserAvailableSubdomainsRequestJson)
        {
            var key = "/authentication/subdomains/list";
            return m_ApiRunner.SendAPIRequestAsync<ListUserAvailableSubdomainsResponseJson>(RequestMethod.POST, key, listUserAvailableSubdomainsRequestJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  This api returns an refresh code that can be used to retrieve a new access token (when used together with client id and client secret) or session id.  Used for anonymous login and logout. This can be used for device id authentication until a client id and client secret user id, and password are created. This will create an anonymous user.
/// </summary>
/// <param name="refreshCodeInputJson"></param>
/// <returns>RefreshCodeOutputJson</returns>
        [System.Obsolete]
        public RefreshCodeOutputJson RefreshAuthenticationCodeV30(RefreshCodeInputJson refreshCodeInputJson)
        {
            var key = "/authentication/code/refresh";
            return m_ApiRunner.SendAPIRequest<RefreshCodeOutputJson>(RequestMethod.POST, key, refreshCodeInputJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  This api returns an refresh code that can be used to retrieve a new access token (when used together with client id and client secret) or session id.  Used for anonymous login and logout. This can be used for device id authentication until a client id and client secret user id, and password are created. This will create an anonymous user.
/// </summary>
/// <param name="refreshCodeInputJson"></param>
/// <returns>Task<RefreshCodeOutputJson></returns>
        [System.Obsolete]
        public System.Threading.Tasks.Task<RefreshCodeOutputJson> RefreshAuthenticationCodeV30Async(RefreshCodeInputJson refreshCodeInputJson)
        {
            var key = "/authentication/code/refresh";
            return m_ApiRunner.SendAPIRequestAsync<RefreshCodeOutputJson>(RequestMethod.POST, key, refreshCodeInputJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Forgot password set new password
/// </summary>
/// <param name="forgotPasswordSetNewPasswordJson"></param>
/// <returns>ForgotPasswordSetNewPasswordResponseJson</returns>
        public ForgotPasswordSetNewPasswordResponseJson SetForgotPasswordNewPasswordV30(ForgotPasswordSetNewPasswordJson forgotPasswordSetNewPasswordJson)
        {
            var key = "/authentication/up/password/forgot/set";
            // The last step of the forgot-password flow in this class: initiate, then validate the
            // link or answer, then set the new password. Each step is a separate call, and nothing
            // here enforces their order.
            return m_ApiRunner.SendAPIRequest<ForgotPasswordSetNewPasswordResponseJson>(RequestMethod.POST, key, forgotPasswordSetNewPasswordJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Forgot password set new password
/// </summary>
/// <param name="forgotPasswordSetNewPasswordJson"></param>
/// <returns>Task<ForgotPasswordSetNewPasswordResponseJson></returns>
        public System.Threading.Tasks.Task<ForgotPasswordSetNewPasswordResponseJson> SetForgotPasswordNewPasswordV30Async(ForgotPasswordSetNewPasswordJson forgotPasswordSetNewPasswordJson)
        {
            var key = "/authentication/up/password/forgot/set";
            return m_ApiRunner.SendAPIRequestAsync<ForgotPasswordSetNewPasswordResponseJson>(RequestMethod.POST, key, forgotPasswordSetNewPasswordJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Unlock locked user email account
///  Http Headers: X-Tenant-Id
///  Supported Clients: Organization owners
/// </summary>
/// <param name="unlockEmailAccountJson"></param>
/// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson UnlockEmailAccountV30(UnlockEmailAccountJson unlockEmailAccountJson)
        {
            var key = "/authentication/email/unlock";
            // The summary names an X-Tenant-Id header, which this method does not set itself.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, key, unlockEmailAccountJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Unlock locked user email account
///  Http Headers: X-Tenant-Id
///  Supported Clients: Organization owners
/// </summary>
/// <param name="unlockEmailAccountJson"></param>
/// <returns>Task<BulkOperationResultJson></returns>
        public System.Threading.Tasks.Task<BulkOperationResultJson> UnlockEmailAccountV30Async(UnlockEmailAccountJson unlockEmailAccountJson)
        {
            var key = "/authentication/email/unlock";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, key, unlockEmailAccountJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Unlock locked user username password account
/// </summary>
/// <param name="unlockUsernamePasswordAccountJson"></param>
/// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson UnlockUsernamePasswordAccountV30(UnlockUsernamePasswordAccountJson unlockUsernamePasswordAccountJson)
        {
            var key = "/authentication/up/unlock";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, key, unlockUsernamePasswordAccountJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Unlock locked user username password account
/// </summary>
/// <param name="unlockUsernamePasswordAccountJson"></param>
/// <returns>Task<BulkOperationResultJson></returns>
        public System.Threading.Tasks.Task<BulkOperationResultJson> UnlockUsernamePasswordAccountV30Async(UnlockUsernamePasswordAccountJson unlockUsernamePasswordAccountJson)
        {
            var key = "/authentication/up/unlock";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, key, unlockUsernamePasswordAccountJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Changed unauthenticated password of username password account.
/// </summary>
/// <param name="usernamePasswordChangePasswordUnauthJson"></param>
/// <returns>UsernamePasswordChangePasswordUnauthResponseJson</returns>
        public UsernamePasswordChangePasswordUnauthResponseJson UsernamePasswordChangePasswordUnauthV30(UsernamePasswordChangePasswordUnauthJson usernamePasswordChangePasswordUnauthJson)
        {
            var key = "/authentication/up/password/unauth/edit";
            // The unauthenticated password change has its own route, separate from the
            // authenticated one below. The two routes differ only by the /unauth segment.
            return m_ApiRunner.SendAPIRequest<UsernamePasswordChangePasswordUnauthResponseJson>(RequestMethod.POST, key, usernamePasswordChangePasswordUnauthJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Changed unauthenticated password of username password account.
/// </summary>
/// <param name="usernamePasswordChangePasswordUnauthJson"></param>
/// <returns>Task<UsernamePasswordChangePasswordUnauthResponseJson></returns>
        public System.Threading.Tasks.Task<UsernamePasswordChangePasswordUnauthResponseJson> UsernamePasswordChangePasswordUnauthV30Async(UsernamePasswordChangePasswordUnauthJson usernamePasswordChangePasswordUnauthJson)
        {
            var key = "/authentication/up/password/unauth/edit";
            return m_ApiRunner.SendAPIRequestAsync<UsernamePasswordChangePasswordUnauthResponseJson>(RequestMethod.POST, key, usernamePasswordChangePasswordUnauthJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Changed password of username password account.  Returns access token upon success.  When this api is successful, the SDK will store user data and auth token in settings.
/// </summary>
/// <param name="usernamePasswordChangePasswordJson"></param>
/// <returns>UsernamePasswordChangePasswordResponseJson</returns>
        public UsernamePasswordChangePasswordResponseJson UsernamePasswordChangePasswordV30(UsernamePasswordChangePasswordJson usernamePasswordChangePasswordJson)
        {
            var key = "/authentication/up/password/edit";
            // The summary says the SDK stores user data and the token on success. This method does
            // no storing itself; that can only happen inside the runner or its session callbacks.
            return m_ApiRunner.SendAPIRequest<UsernamePasswordChangePasswordResponseJson>(RequestMethod.POST, key, usernamePasswordChangePasswordJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Changed password of username password account.  Returns access token upon success.  When this api is successful, the SDK will store user data and auth token in settings.
/// </summary>
/// <param name="usernamePasswordChangePasswordJson"></param>
/// <returns>Task<UsernamePasswordChangePasswordResponseJson></returns>
        public System.Threading.Tasks.Task<UsernamePasswordChangePasswordResponseJson> UsernamePasswordChangePasswordV30Async(UsernamePasswordChangePasswordJson usernamePasswordChangePasswordJson)
        {
            var key = "/authentication/up/password/edit";
            return m_ApiRunner.SendAPIRequestAsync<UsernamePasswordChangePasswordResponseJson>(RequestMethod.POST, key, usernamePasswordChangePasswordJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Usernamepassword user forgot password
/// </summary>
/// <param name="usernamePasswordForgotPasswordJson"></param>
/// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson UsernamePasswordForgotPasswordV30(UsernamePasswordForgotPasswordJson usernamePasswordForgotPasswordJson)
        {
            var key = "/authentication/up/password/forgot/initiate";
            // This starts the forgot-password flow; the set-new-password call above finishes it.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, key, usernamePasswordForgotPasswordJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Usernamepassword user forgot password
/// </summary>
/// <param name="usernamePasswordForgotPasswordJson"></param>
/// <returns>Task<BulkOperationResultJson></returns>
        public System.Threading.Tasks.Task<BulkOperationResultJson> UsernamePasswordForgotPasswordV30Async(UsernamePasswordForgotPasswordJson usernamePasswordForgotPasswordJson)
        {
            var key = "/authentication/up/password/forgot/initiate";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, key, usernamePasswordForgotPasswordJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Username Password user authentication and get back access token.
/// </summary>
/// <param name="usernamePasswordSignInJson"></param>
/// <returns>UsernamePasswordSignInResponseJson</returns>
        public UsernamePasswordSignInResponseJson UsernamePasswordSignInV30(UsernamePasswordSignInJson usernamePasswordSignInJson)
        {
            var key = "/authentication/up/signin";
            // Only the route and the types separate this from the email sign-in calls; the
            // transport is identical.
            return m_ApiRunner.SendAPIRequest<UsernamePasswordSignInResponseJson>(RequestMethod.POST, key, usernamePasswordSignInJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Username Password user authentication and get back access token.
/// </summary>
/// <param name="usernamePasswordSignInJson"></param>
/// <returns>Task<UsernamePasswordSignInResponseJson></returns>
        public System.Threading.Tasks.Task<UsernamePasswordSignInResponseJson> UsernamePasswordSignInV30Async(UsernamePasswordSignInJson usernamePasswordSignInJson)
        {
            var key = "/authentication/up/signin";
            return m_ApiRunner.SendAPIRequestAsync<UsernamePasswordSignInResponseJson>(RequestMethod.POST, key, usernamePasswordSignInJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Validate forgot password credentials (from url). service method does not apply.
/// </summary>
/// <param name="validateForgotPasswordCredentialsJson"></param>
/// <returns>ValidateForgotPasswordCredentialsResponseJson</returns>
        public ValidateForgotPasswordCredentialsResponseJson ValidateForgotPasswordCredentialsV30(ValidateForgotPasswordCredentialsJson validateForgotPasswordCredentialsJson)
        {
            var key = "/authentication/up/password/forgot/validateLink";
            // The link values travel in the JSON body, not in the query, despite coming from a
            // URL.
            return m_ApiRunner.SendAPIRequest<ValidateForgotPasswordCredentialsResponseJson>(RequestMethod.POST, key, validateForgotPasswordCredentialsJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Validate forgot password credentials (from url). service method does not apply.
/// </summary>
/// <param name="validateForgotPasswordCredentialsJson"></param>
/// <returns>Task<ValidateForgotPasswordCredentialsResponseJson></returns>
        public System.Threading.Tasks.Task<ValidateForgotPasswordCredentialsResponseJson> ValidateForgotPasswordCredentialsV30Async(ValidateForgotPasswordCredentialsJson validateForgotPasswordCredentialsJson)
        {
            var key = "/authentication/up/password/forgot/validateLink";
            return m_ApiRunner.SendAPIRequestAsync<ValidateForgotPasswordCredentialsResponseJson>(RequestMethod.POST, key, validateForgotPasswordCredentialsJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Validate forgot password secret answer
/// </summary>
/// <param name="validateForgotPasswordAnswerJson"></param>
/// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson ValidateForgotPasswordSecretAnswerV30(ValidateForgotPasswordAnswerJson validateForgotPasswordAnswerJson)
        {
            var key = "/authentication/up/password/forgot/validate/answer";
            // The answer goes in the JSON body; the outcome comes back as a
            // BulkOperationResultJson, the same type as several other calls.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, key, validateForgotPasswordAnswerJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Validate forgot password secret answer
/// </summary>
/// <param name="validateForgotPasswordAnswerJson"></param>
/// <returns>Task<BulkOperationResultJson></returns>
        public System.Threading.Tasks.Task<BulkOperationResultJson> ValidateForgotPasswordSecretAnswerV30Async(ValidateForgotPasswordAnswerJson validateForgotPasswordAnswerJson)
        {
            var key = "/authentication/up/password/forgot/validate/answer";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, key, validateForgotPasswordAnswerJson, "application/json", APIVersion.v3_0);
        }

/// <summary>
///  Validate resetPassword credentials (from url)
///  Http Headers: X-Tenant-Owner
///  Supported Clients: Organization owners
///  Standard Errors: BADINPUT, SECURITY, SEESERVER, SERVERERROR, ADMIN
/// </summary>
/// <param name="client_id"></param>
/// <param name="redirect_uri"></param>
/// <param name="response_type"></param>
/// <param name="validateResetPasswordCredentialsJson"></param>
/// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson ValidateResetPasswordCredentialsV30(string client_id, string redirect_uri, string response_type, ValidateResetPasswordCredentialsJson validateResetPasswordCredentialsJson)
        {
            // This is the only method here that sends both a JSON body and query parameters in one
            // request.
            var key = "/authentication/up/resetPassword/validateLink";
            // The query dictionary goes in the seventh slot, the form slot is null, and the body
            // object goes in the payload slot. Keeping all three positions in this order is what
            // sends each value to the right place.
            Dictionary<string, object> queryParametersDictionary = new Dictionary<string, object>();
            queryParametersDictionary["client_id"] = client_id;
            queryParametersDictionary["redirect_uri"] = redirect_uri;
            queryParametersDictionary["response_type"] = response_type;
            // All three query keys are always present alongside the body, even when one of them is
            // null.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, key, validateResetPasswordCredentialsJson, "application/json", APIVersion.v3_0, null, queryParametersDictionary);
        }

/// <summary>
///  Validate resetPassword credentials (from url)
///  Http Headers: X-Tenant-Owner
///  Supported Clients: Organization owners
///  Standard Errors: BADINPUT, SECURITY, SEESERVER, SERVERERROR, ADMIN
/// </summary>
/// <param name="client_id"></param>
/// <param name="redirect_uri"></param>
/// <param name="response_type"></param>
/// <param name="validateResetPasswordCredentialsJson"></param>
/// <returns>Task<BulkOperationResultJson></returns>
        public System.Threading.Tasks.Task<BulkOperationResultJson> ValidateResetPasswordCredentialsV30Async(string client_id, string redirect_uri, string response_type, ValidateResetPasswordCredentialsJson validateResetPasswordCredentialsJson)
        {
            var key = "/authentication/up/resetPassword/validateLink";
            Dictionary<string, object> queryParametersDictionary = new Dictionary<string, object>();
            queryParametersDictionary["client_id"] = client_id;
            queryParametersDictionary["redirect_uri"] = redirect_uri;
            queryParametersDictionary["response_type"] = response_type;
            // Same body-plus-query layout as the blocking form.
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, key, validateResetPasswordCredentialsJson, "application/json", APIVersion.v3_0, null, queryParametersDictionary);
        }
    }
}
