/*
 * Settings for a SAML identity provider: its metadata URL, entity id, description, whether to
 * force re-authentication, and a uuid for the record.
 */
namespace GallaVia.Workspaces.Json
{
    using System;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class SAMLIDPSettingsJson : BaseJson
    {
        [JsonProperty(PropertyName = "metadataUrl")]
    public string MetadataUrl
    {
        get;
        set;
    }

            /// <summary>
            /// Obsolete only raises compiler warnings for code that uses ServiceProvider. The
            /// serviceProvider key is still read and written.
            /// </summary>
            [Obsolete]
            [JsonProperty(PropertyName = "serviceProvider")]
    public string ServiceProvider
    {
        get;
        set;
    }

    /// <summary>
    /// When true, this maps to the SAML ForceAuthn flag, which asks the provider for fresh
    /// authentication.
    /// </summary>
    [JsonProperty(PropertyName = "forceAuthn")]
    public bool? ForceAuthn
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "idpDescription")]
    public string IdpDescription
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "entityId")]
    public string EntityId
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "uuid")]
    public string Uuid
    {
        get;
        set;
    }
    }
}
