/*
 * Requests a page of a users report, with a filter, a sort field, a sort direction and a language
 * flag.
 */
using System;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class UsersReportRequestJson : BaseJson
    {
        [JsonProperty(PropertyName = "reportFilter")]
        public ReportFilterJson ReportFilter { get; set; }

        /// <summary>
        /// When nothing else is set, the defaults give USER_NAME order, ascending, with
        /// useLocalLang false.
        /// </summary>
        [JsonProperty(PropertyName = "usersOrder")]
        public UsersReportOrder? UsersOrder { get; set; } = Enums.UsersReportOrder.USER_NAME;

        [JsonProperty(PropertyName = "orderAscending")]
        public Boolean? OrderAscending { get; set; } = true;

        [JsonProperty(PropertyName = "paginationInfo")]
        public PaginationJson PaginationInfo { get; set; }

        [JsonProperty(PropertyName = "useLocalLang")]
        public Boolean? UseLocalLang { get; set; } = false;
    }
}
