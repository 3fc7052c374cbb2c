namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// A user together with the organization that user belongs to.
    /// </summary>
    public class IappUserDetailsJson : BaseJson
    {

        /// <summary>
        /// Data of the user
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "userData")]
        public UserDataJson UserData { get; set; }

        /// <summary>
        /// Id of the organization
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "orgId")]
        public int? OrgId { get; set; }
    }
}
