/*
 * Request body for a documents report. It holds the workspace types to include, a report filter,
 * pagination, tag ordering and document ordering options.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DocumentsReportRequestJson : BaseJson
    {

        /// <summary>
        /// WorkspaceTypes, ReportFilter and PaginationInfo have no initializer, so each of them
        /// stays null when omitted.
        /// </summary>
        [JsonProperty(PropertyName = "workspaceTypes")]
        public HashSet<string> WorkspaceTypes { get; set; }

        [JsonProperty(PropertyName = "reportFilter")]
        public ReportFilterJson ReportFilter { get; set; }

        [JsonProperty(PropertyName = "paginationInfo")]
        public PaginationJson PaginationInfo { get; set; }

        [JsonProperty(PropertyName = "orderByTagName")]
        public string OrderByTagName { get; set; }

        /// <summary>
        /// Each nullable option from here down has an initializer. An omitted key gives ALL, noTags
        /// false, ascending order and FILE_NAME ordering, while an explicit null replaces that
        /// default with null.
        /// </summary>
        [JsonProperty(PropertyName = "documentFilter")]
        public VdrDocumentFilter? DocumentFilter { get; set; } = VdrDocumentFilter.ALL;

        [JsonProperty(PropertyName = "noTags")]
        public bool? NoTags { get; set; } = false;

        [JsonProperty(PropertyName = "orderAscending")]
        public bool? OrderAscending { get; set; } = true;

        [JsonProperty(PropertyName = "documentOrder")]
        public DocumentReportOrder? DocumentOrder { get; set; } = DocumentReportOrder.FILE_NAME;
    }
}
