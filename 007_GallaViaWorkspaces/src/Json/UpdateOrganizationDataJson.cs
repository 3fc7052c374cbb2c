/*
 * Bundles the fields an organization update may carry: identity, license, user and storage limits,
 * GDPR state, notification email text, external repository settings and admin lists. Scalar fields
 * are nullable, so an update payload can leave any of them out, and every collection except
 * InternalDomains starts empty.
 */
using System;
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
	public class UpdateOrganizationDataJson : BaseJson
	{
		/// <summary>
		/// Unlike the admin sets below, this set has no initializer and is null when absent.
		/// </summary>
		[JsonProperty(PropertyName = "internalDomains")]
		public HashSet<string> InternalDomains { get; set; }
		[JsonProperty(PropertyName = "maxUsers")]
		public int? MaxUsers { get; set; }
		[JsonProperty(PropertyName = "orgName")]
		public string OrgName { get; set; }
		[JsonProperty(PropertyName = "orgLicenseType")]
		public OrgLicenseType? OrgLicenseType { get; set; }
		[JsonProperty(PropertyName = "licenseExpirationDate")]
		public DateTime? LicenseExpirationDate { get; set; }
		[JsonProperty(PropertyName = "emailContentWithPinCode")]
		public string EmailContentWithPinCode { get; set; }
		[JsonProperty(PropertyName = "gdprEnable")]
		public bool? GdprEnable { get; set; }
		[JsonProperty(PropertyName = "storageLocationId")]
		public int? StorageLocationId { get; set; }
		[JsonProperty(PropertyName = "emailSubject")]
		public string EmailSubject { get; set; }
		[JsonProperty(PropertyName = "sharepointPassword")]
		public string SharepointPassword { get; set; }
		[JsonProperty(PropertyName = "homePage")]
		public string HomePage { get; set; }
		[JsonProperty(PropertyName = "orgId")]
		public int? OrgId { get; set; }
		[JsonProperty(PropertyName = "adminDeleteRequested")]
		public DateTime? AdminDeleteRequested { get; set; }
		[JsonProperty(PropertyName = "gdprStatus")]
		public GdprStatus? GdprStatus { get; set; }
		/// <summary>
		/// A long, so megabyte quotas beyond int range fit; 2,147,483,648 MB would overflow int but
		/// not long.
		/// </summary>
		[JsonProperty(PropertyName = "storageQuotaMB")]
		public long? StorageQuotaMB { get; set; }
		[JsonProperty(PropertyName = "sharepointWebserviceUrl")]
		public string SharepointWebserviceUrl { get; set; }
		[JsonProperty(PropertyName = "emailContent")]
		public string EmailContent { get; set; }
		[JsonProperty(PropertyName = "subdomain")]
		public string Subdomain { get; set; }
		/// <summary>
		/// Both admin sets hold PermittedEntityFromUserJson items; which entries count as
		/// duplicates depends on how that type defines equality.
		/// </summary>
		[JsonProperty(PropertyName = "superAdmins")]
		public HashSet<PermittedEntityFromUserJson> SuperAdmins { get; set; } = new HashSet<PermittedEntityFromUserJson>();
		[JsonProperty(PropertyName = "orgAdmins")]
		public HashSet<PermittedEntityFromUserJson> OrgAdmins { get; set; } = new HashSet<PermittedEntityFromUserJson>();
		[JsonProperty(PropertyName = "externalRepositoryDataList")]
		public List<ExternalRepositoryDataJson> ExternalRepositoryDataList { get; set; } = new List<ExternalRepositoryDataJson>();
		/// <summary>
		/// Defaults to false rather than null, so the flag is off unless set.
		/// </summary>
		[JsonProperty(PropertyName = "setAsDalmedexPersonalOrganization")]
		public bool? SetAsDalmedexPersonalOrganization { get; set; } = false;
	}
}
