/*
 * Converts between JSON text and the model classes with Newtonsoft.Json, in both directions. On
 * the read path, DeserializeObject wraps the text in CustomJsonReader, which renames each "@class"
 * property to "$type". A serializer with TypeNameHandling.Auto then hands that name to
 * KnownTypesBinder, which maps it to a model class through a fixed table, while EnumConverter
 * reads enum names without regard to case. On the write path, SerializeObject writes DateTime
 * values through TimeConverter as local time with a colon-free offset, and writes enums as names.
 * Annotation lists take a separate route, DeserializeAnnotationString, where
 * DocumentAnnotationConverter picks the concrete annotation class from the annotationType property
 * before filling it, and GetJsonToLog shortens or escapes JSON text for logging.
 */
using GallaVia.Workspaces.Logger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace GallaVia.Workspaces.Core
{
    public class JsonConversion
    {
        /// <summary>
        /// Writes DateTime values as strings shaped yyyy-MM-ddTHH:mm:ss+hhmm in local time; only
        /// writing is customised, and reading is inherited from IsoDateTimeConverter.
        /// </summary>
        private class TimeConverter : Newtonsoft.Json.Converters.IsoDateTimeConverter
        {
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                // Stays empty for DateTime.MinValue, so that value is written as the JSON string
                // "" rather than as a date.
                string str = string.Empty;
                if (value is DateTime)
                {
                    DateTime dateTime = (DateTime)value;
                    // A UTC value is converted to local time. For an Unspecified value the ticks
                    // are kept and the kind is forced to Local, so it is not shifted. For example,
                    // 10:00 UTC on a UTC+2 machine is written as 12:00+0200.
                    DateTime localTime = dateTime.Kind == DateTimeKind.Utc ? dateTime.ToLocalTime() : new DateTime(dateTime.Ticks, DateTimeKind.Local);
                    // DateTime equality compares ticks only, so a MinValue of any Kind skips
                    // formatting and leaves str empty.
                    if (dateTime != DateTime.MinValue)
                    {
                        // A newly constructed DateTimeFormatInfo is culture-independent, so digits
                        // and separators don't follow the machine's current culture.
                        IFormatProvider format = new System.Globalization.DateTimeFormatInfo();
                        // The zzz specifier writes the offset as +hh:mm; for example, a local time
                        // at UTC+2 ends in +02:00 before the colon is removed below.
                        str = localTime.ToString("yyyy-MM-ddTHH:mm:sszzz", format);

                        // remove the colon to match the expected format
                        const int startIdx = 19;
                        // The date-and-time part is exactly 19 characters (indexes 0 to 18) and
                        // holds two colons of its own, so searching from index 19 finds only the
                        // offset's colon. With +02:00, the sign is at index 19 and the colon at
                        // 22, which gives +0200.
                        int colonIdx = str.IndexOf(':', startIdx);
                        if (colonIdx > 0)
                        {
                            str = str.Remove(colonIdx, 1);
                        }
                    }
                }
                else
                {
                    // A value that isn't a boxed DateTime stops serialization with a plain
                    // Exception, and nothing is written for it.
                    throw new Exception("Expected date object value.");
                }

                // Always written as a string token, even when str is empty.
                writer.WriteValue(str);
            }
        }

        /// <summary>
        /// Base for converters that must look at the JSON before choosing which class to create.
        /// The whole object is buffered as a JObject, Create picks an instance from it, and then
        /// the serializer fills that instance. It applies to T and to every type assignable to T.
        /// </summary>
        internal abstract class JsonCreationConverter<T> : JsonConverter
        {
            protected abstract T Create(Type objectType, JObject jObject);

            public override bool CanConvert(Type objectType)
            {
                return typeof(T).IsAssignableFrom(objectType);
            }

            /// <summary>
            /// The reader must be positioned on a JSON object, and a token of any other kind makes
            /// JObject.Load throw. JObject.Load consumes the whole object, so its properties are
            /// replayed from the buffered copy through jObject.CreateReader.
            /// </summary>
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                JObject jObject = JObject.Load(reader);
                T target = Create(objectType, jObject);
                // Populate fills the existing instance instead of creating one, which keeps the
                // concrete class that Create chose.
                serializer.Populate(jObject.CreateReader(), target);
                return target;
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                // Writing through this converter throws NotSupportedException, so it serves
                // deserialization only.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Chooses the annotation subclass from the annotationType string, and overrides ReadJson
        /// so that annotations of an unrecognised kind are not populated.
        /// </summary>
        internal class DocumentAnnotationConverter : JsonCreationConverter<GallaVia.Workspaces.Json.DocumentAnnotationJson>
        {
            protected override GallaVia.Workspaces.Json.DocumentAnnotationJson Create(Type objectType, JObject jObject)
            {
                // A missing annotationType property yields null, which, like any unlisted value,
                // falls to the default branch.
                var type = (string)jObject.Property("annotationType");
                GallaVia.Workspaces.Json.DocumentAnnotationJson result = null;

                // Matching is exact and case-sensitive. "HIGHLIGHT" gives
                // HighlightDocumentAnnotationJson, while "highlight" or an unlisted kind gives
                // UnknownAnnotationJson. The objectType argument plays no part in the choice.
                switch (type)
                {
                    case "TEXT_COMMENT":
                        result = new GallaVia.Workspaces.Json.TextCommentDocumentAnnotationJson();
                        break;
                    case "HIGHLIGHT":
                        result = new GallaVia.Workspaces.Json.HighlightDocumentAnnotationJson();
                        break;
                    case "UNDERLINE":
                        result = new GallaVia.Workspaces.Json.UnderlineDocumentAnnotationJson();
                        break;
                    case "STRIKEOUT":
                        result = new GallaVia.Workspaces.Json.StrikeoutDocumentAnnotationJson();
                        break;
                    case "FREE_DRAWING":
                        result = new GallaVia.Workspaces.Json.FreeDrawDocumentAnnotationJson();
                        break;
                    case "LINE":
                        result = new GallaVia.Workspaces.Json.LineDocumentAnnotationJson();
                        break;
                    case "ARROW":
                        result = new GallaVia.Workspaces.Json.ArrowDocumentAnnotationJson();
                        break;
                    case "GEOMETRICAL_OBJECT":
                        result = new GallaVia.Workspaces.Json.GeometricalObjectDocumentAnnotationJson();
                        break;
                    case "INLINE_TEXT_COMMENT":
                        result = new GallaVia.Workspaces.Json.InlineTextDocumentAnnotationJson();
                        break;
                    default:
                        result = new UnknownAnnotationJson();
                        break;
                }
                return result;
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                var jObject = JObject.Load(reader);
                var target = Create(objectType, jObject);
                // No JSON property is copied onto an UnknownAnnotationJson. The JObject has still
                // been loaded, though, so the reader has moved past the whole object and reading
                // goes on with the next value.
                if (!(target is UnknownAnnotationJson))
                {
                    serializer.Populate(jObject.CreateReader(), target);
                }
                return target;
            }
        }

        /// <summary>
        /// Marker for annotations whose kind the converter doesn't recognise; it adds no members,
        /// so it can be detected with an is check.
        /// </summary>
        public class UnknownAnnotationJson : GallaVia.Workspaces.Json.DocumentAnnotationJson
        {
        }

        /// <summary>
        /// Reads enum values from strings without regard to case, and maps any other input to a
        /// fallback instead of failing; writing is inherited from StringEnumConverter.
        /// </summary>
        public class EnumConverter : Newtonsoft.Json.Converters.StringEnumConverter
        {
            public override bool CanConvert(Type objectType)
            {
                // Accepts both an enum type and its Nullable form, for example Color and Color?.
                return (IsNullableType(objectType) ? Nullable.GetUnderlyingType(objectType) : objectType).IsEnum;
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                var isNullable = IsNullableType(objectType);
                var enumType = isNullable ? Nullable.GetUnderlyingType(objectType) : objectType;
                // Enum.GetNames returns names ordered by their underlying values, and that order
                // decides which name the fallback below picks.
                var enumNames = Enum.GetNames(enumType);

                if (reader.TokenType == JsonToken.String)
                {
                    var enumValue = reader.Value.ToString();
                    if (!string.IsNullOrEmpty(enumValue))
                    {
                        // Compares with OrdinalIgnoreCase, so "active", "ACTIVE" and "Active" all
                        // map to a member named Active. The matched declared name is then parsed.
                        // Only member names count; names from an EnumMember attribute, which the
                        // base StringEnumConverter would honour, are not consulted here.
                        var item = enumNames.Where(enums => string.Equals(enums, enumValue, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                        if (item != null)
                        {
                            return Enum.Parse(enumType, item);
                        }
                    }
                }

                // Reached for a null token, a number, an empty string or a name that doesn't
                // match. A non-nullable enum gets the first entry in enumNames, so for enum {Low =
                // 0, High = 1} both "medium" and 5 read as Low. An enum with no members makes
                // First() throw.
                if (!isNullable)
                {
                    var item = enumNames.Where(enums => string.Equals(enums, null, StringComparison.OrdinalIgnoreCase)).FirstOrDefault() ?? enumNames.First();
                    return Enum.Parse(enumType, item);
                }

                // A Nullable enum target gets null for any input that doesn't match, rather than a
                // fallback member.
                return null;
            }

            /// <summary>
            /// True only for a closed Nullable&lt;T&gt;, for example int?, but not for int or
            /// List&lt;int&gt;.
            /// </summary>
            private bool IsNullableType(Type objectType)
            {
                return objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeof(Nullable<>);
            }
        }

        private class CustomJsonReader : JsonTextReader
        {
            public CustomJsonReader(TextReader reader)
                : base(reader)
            {
            }

            public override bool Read()
            {
                var retVal = base.Read();

                if (retVal && TokenType == JsonToken.PropertyName && Value != null && Value.Equals("@class"))
                {
                    // Under default metadata handling, Newtonsoft recognises $type only as the
                    // first property of an object, so "@class" must come first in the incoming
                    // object to select a type.
                    SetToken(JsonToken.PropertyName, "$type");
                }

                return retVal;
            }
        }

        private class CustomJsonWriter : JsonTextWriter
        {
            public CustomJsonWriter(TextWriter writer)
                : base(writer)
            {
            }

            public override void WritePropertyName(string name, bool escape)
            {
                if (name == "$type")
                {
                    name = "@class";
                }
                base.WritePropertyName(name, escape);
            }
        }

        /// <summary>
        /// Maps type names found in JSON to model classes, and model classes back to names, through
        /// one fixed table; unlisted names are rejected when reading.
        /// </summary>
        private class KnownTypesBinder : SerializationBinder
        {
            /// <summary>
            /// The reverse of Java2DotnetKnownTypes, keyed by the .NET full type name and filled by
            /// the constructor.
            /// </summary>
            private Dictionary<string, string> Dotnet2JavaKnownTypes { get; } = new Dictionary<string, string>();
            /// <summary>
            /// The collection initializer calls Add, so a duplicate key would throw as soon as a
            /// binder is constructed.
            /// </summary>
            private Dictionary<string, Type> Java2DotnetKnownTypes { get; } = new Dictionary<string, Type>
        {
            {"com.lanneto.api.json.ActiveDirectoryGroupInfoJson", typeof (GallaVia.Workspaces.Json.ActiveDirectoryGroupInfoJson)},
            {"com.lanneto.api.json.ActiveDirectoryGroupSuggestionJson", typeof (GallaVia.Workspaces.Json.ActiveDirectoryGroupSuggestionJson)},
            {"com.lanneto.api.json.ActiveDirectorySettingsJson", typeof (GallaVia.Workspaces.Json.ActiveDirectorySettingsJson)},
            {"com.lanneto.api.json.ActivityLogRecordJson", typeof (GallaVia.Workspaces.Json.ActivityLogRecordJson)},
            {"com.lanneto.api.json.ClassificationJson", typeof (GallaVia.Workspaces.Json.ClassificationJson)},
            {"com.lanneto.api.json.comment.DocumentCommentJson", typeof (GallaVia.Workspaces.Json.DocumentCommentJson)},
            {"com.lanneto.api.json.CountingRoomEntityJson", typeof (GallaVia.Workspaces.Json.CountingRoomEntityJson)},
            {"com.lanneto.api.json.DistributionListJson", typeof (GallaVia.Workspaces.Json.DistributionListJson)},
            {"com.lanneto.api.json.DocumentConversionStatusJson", typeof (GallaVia.Workspaces.Json.DocumentConversionStatusJson)},
            {"com.lanneto.api.json.DocumentJson", typeof (GallaVia.Workspaces.Json.DocumentJson)},
            {"com.lanneto.api.json.DocumentPermissionRequestsResultsJson", typeof (GallaVia.Workspaces.Json.DocumentPermissionRequestsResultsJson)},
            {"com.lanneto.api.json.DomainJson", typeof (GallaVia.Workspaces.Json.DomainJson)},
            {"com.lanneto.api.json.EntityPermissionJson", typeof (GallaVia.Workspaces.Json.EntityPermissionJson)},
            {"com.lanneto.api.json.ExistingActiveDirectoryGroupSuggestionJson", typeof (GallaVia.Workspaces.Json.ExistingActiveDirectoryGroupSuggestionJson)},
            {"com.lanneto.api.json.FolderJson", typeof (GallaVia.Workspaces.Json.FolderJson)},
            {"com.lanneto.api.json.FolderPendingPermissionRequestsJson", typeof (GallaVia.Workspaces.Json.FolderPendingPermissionRequestsJson)},
            {"com.lanneto.api.json.GroupLogRecordJson", typeof (GallaVia.Workspaces.Json.GroupLogRecordJson)},
            {"com.lanneto.api.json.imanageworkspace.IManageDocumentJson", typeof (GallaVia.Workspaces.Json.IManageDocumentJson)},
            {"com.lanneto.api.json.imanageworkspace.IManageFolderJson", typeof (GallaVia.Workspaces.Json.IManageFolderJson)},
            {"com.lanneto.api.json.LastResolvedDocumentPermissionRequestResultJson", typeof (GallaVia.Workspaces.Json.LastResolvedDocumentPermissionRequestResultJson)},
            {"com.lanneto.api.json.LastResolvedFolderPermissionRequestResultJson", typeof (GallaVia.Workspaces.Json.LastResolvedFolderPermissionRequestResultJson)},
            {"com.lanneto.api.json.LastResolvedTransientDocumentPermissionRequestResultJson", typeof (GallaVia.Workspaces.Json.LastResolvedTransientDocumentPermissionRequestResultJson)},
            {"com.lanneto.api.json.LastResolvedTransientFolderPermissionRequestResultJson", typeof (GallaVia.Workspaces.Json.LastResolvedTransientFolderPermissionRequestResultJson)},
            {"com.lanneto.api.json.ListExternalConnectorsResultJson", typeof (GallaVia.Workspaces.Json.ListExternalConnectorsResultJson)},
            {"com.lanneto.api.json.ListIdpSettingsResultItemJson", typeof (GallaVia.Workspaces.Json.ListIdpSettingsResultItemJson)},
            {"com.lanneto.api.json.ListLibrariesOutputJson", typeof (GallaVia.Workspaces.Json.ListLibrariesOutputJson)},
            {"com.lanneto.api.json.ListOrganizationBlacklistingResultJson", typeof (GallaVia.Workspaces.Json.ListOrganizationBlacklistingResultJson)},
            {"com.lanneto.api.json.ListRoomsByTypeResultJson", typeof (GallaVia.Workspaces.Json.ListRoomsByTypeResultJson)},
            {"com.lanneto.api.json.ListSitesOutputJson", typeof (GallaVia.Workspaces.Json.ListSitesOutputJson)},
            {"com.lanneto.api.json.ListSystemAccountItemJson", typeof (GallaVia.Workspaces.Json.ListSystemAccountItemJson)},
            {"com.lanneto.api.json.NotificationJson", typeof (GallaVia.Workspaces.Json.NotificationJson)},
            {"com.lanneto.api.json.OrganizationRoleLogRecordJson", typeof (GallaVia.Workspaces.Json.OrganizationRoleLogRecordJson)},
            {"com.lanneto.api.json.OrganizationWatermarkConfigJson", typeof (GallaVia.Workspaces.Json.OrganizationWatermarkConfigJson)},
            {"com.lanneto.api.json.PermittedEntityToUserJson", typeof (GallaVia.Workspaces.Json.PermittedEntityToUserJson)},
            {"com.lanneto.api.json.RecycleBinDocumentJson", typeof (GallaVia.Workspaces.Json.RecycleBinDocumentJson)},
            {"com.lanneto.api.json.RoomEntityJson", typeof (GallaVia.Workspaces.Json.RoomEntityJson)},
            {"com.lanneto.api.json.SharedWithMeResponseJson", typeof (GallaVia.Workspaces.Json.SharedWithMeResponseJson)},
            {"com.lanneto.api.json.SummaryEmbeddedNotificationJson", typeof (GallaVia.Workspaces.Json.SummaryEmbeddedNotificationJson)},
            {"com.lanneto.api.json.SubmitDocumentResultJson", typeof (GallaVia.Workspaces.Json.SubmitDocumentResultJson)},
            {"com.lanneto.api.json.tags.TagFieldJson", typeof (GallaVia.Workspaces.Json.TagFieldJson)},
            {"com.lanneto.api.json.TagRecordJson", typeof (GallaVia.Workspaces.Json.TagRecordJson)},
            {"com.lanneto.api.json.transientworkspace.TransientDocumentJson", typeof (GallaVia.Workspaces.Json.TransientDocumentJson)},
            {"com.lanneto.api.json.transientworkspace.TransientFolderJson", typeof (GallaVia.Workspaces.Json.TransientFolderJson)},
            {"com.lanneto.api.json.TransientDocumentPermissionRequestsResultsJson", typeof (GallaVia.Workspaces.Json.TransientDocumentPermissionRequestsResultsJson)},
            {"com.lanneto.api.json.TransientFolderPermissionRequestsResultsJson", typeof (GallaVia.Workspaces.Json.TransientFolderPermissionRequestsResultsJson)},
            {"com.lanneto.api.json.UserJson", typeof (GallaVia.Workspaces.Json.UserJson)},
            {"com.lanneto.api.json.UserReportJson", typeof (GallaVia.Workspaces.Json.UserReportJson)},
            {"com.lanneto.api.json.WorkspaceGroupMembershipForUserInfoJson", typeof (GallaVia.Workspaces.Json.WorkspaceGroupMembershipForUserInfoJson)},
            {"com.lanneto.api.json.WorkspaceInfoJson", typeof (GallaVia.Workspaces.Json.WorkspaceInfoJson)},
            {"com.lanneto.api.json.AuthenticationLinkJson", typeof (GallaVia.Workspaces.Json.AuthenticationLinkJson)},
            {"com.lanneto.api.json.AuthenticationMethodJson", typeof (GallaVia.Workspaces.Json.AuthenticationMethodJson)},
            {"com.lanneto.api.json.BillingReportRecordJson", typeof (GallaVia.Workspaces.Json.BillingReportRecordJson)},
            {"com.lanneto.api.json.DistributionListReportJson", typeof (GallaVia.Workspaces.Json.DistributionListReportJson)},
            {"com.lanneto.api.json.DocumentReportJson", typeof (GallaVia.Workspaces.Json.DocumentReportJson)},
            {"com.lanneto.api.json.DocumentTypeJson", typeof (GallaVia.Workspaces.Json.DocumentTypeJson)},
            {"com.lanneto.api.json.DocumentVersionJson", typeof (GallaVia.Workspaces.Json.DocumentVersionJson)},
            {"com.lanneto.api.json.ExchangeRecipientSuggestionJson", typeof (GallaVia.Workspaces.Json.ExchangeRecipientSuggestionJson)},
            {"com.lanneto.api.json.GroupReportJson", typeof (GallaVia.Workspaces.Json.GroupReportJson)},
            {"com.lanneto.api.json.GuidAndAnnotatingUserJson", typeof (GallaVia.Workspaces.Json.GuidAndAnnotatingUserJson)},
            {"com.lanneto.api.json.IappDocumentActionJson", typeof (GallaVia.Workspaces.Json.IappDocumentActionJson)},
            {"com.lanneto.api.json.IappDomainUserOutputJson", typeof (GallaVia.Workspaces.Json.IappDomainUserOutputJson)},
            {"com.lanneto.api.json.IappExceptionDetailsJson", typeof (GallaVia.Workspaces.Json.IappExceptionDetailsJson)},
            {"com.lanneto.api.json.IappIOSExceptionDetailsJson", typeof (GallaVia.Workspaces.Json.IappIOSExceptionDetailsJson)},
            {"com.lanneto.api.json.IappUserActionJson", typeof (GallaVia.Workspaces.Json.IappUserActionJson)},
            {"com.lanneto.api.json.IappUserAuthenticatedDeviceInfoJson", typeof (GallaVia.Workspaces.Json.IappUserAuthenticatedDeviceInfoJson)},
            {"com.lanneto.api.json.IappUserJson", typeof (GallaVia.Workspaces.Json.IappUserJson)},
            {"com.lanneto.api.json.IappUserRolesInOrganizationJson", typeof (GallaVia.Workspaces.Json.IappUserRolesInOrganizationJson)},
            {"com.lanneto.api.json.IappUserRoomMembershipJson", typeof (GallaVia.Workspaces.Json.IappUserRoomMembershipJson)},
            {"com.lanneto.api.json.IappUserSentDocumentJson", typeof (GallaVia.Workspaces.Json.IappUserSentDocumentJson)},
            {"com.lanneto.api.json.IdentityProviderDataGetJson", typeof (GallaVia.Workspaces.Json.IdentityProviderDataGetJson)},
            {"com.lanneto.api.json.IdentityProviderMultiItemJson", typeof (GallaVia.Workspaces.Json.IdentityProviderMultiItemJson)},
            {"com.lanneto.api.json.ListBesSettingsIappResultJson", typeof (GallaVia.Workspaces.Json.ListBesSettingsIappResultJson)},
            {"com.lanneto.api.json.ListBesSettingsResultJson", typeof (GallaVia.Workspaces.Json.ListBesSettingsResultJson)},
            {"com.lanneto.api.json.ListExternalDPToOrganizationItemJson", typeof (GallaVia.Workspaces.Json.ListExternalDPToOrganizationItemJson)},
            {"com.lanneto.api.json.ListExternalRepositorySettingsResultJson", typeof (GallaVia.Workspaces.Json.ListExternalRepositorySettingsResultJson)},
            {"com.lanneto.api.json.ListExternalRepositorySimpleDataResultJson", typeof (GallaVia.Workspaces.Json.ListExternalRepositorySimpleDataResultJson)},
            {"com.lanneto.api.json.ListOauthClientIdsResultJson", typeof (GallaVia.Workspaces.Json.ListOauthClientIdsResultJson)},
            {"com.lanneto.api.json.ListOrganizationAuditLogsResponseJson", typeof (GallaVia.Workspaces.Json.ListOrganizationAuditLogsResponseJson)},
            {"com.lanneto.api.json.ListOrganizationDocumentStorageLocationResponseJson", typeof (GallaVia.Workspaces.Json.ListOrganizationDocumentStorageLocationResponseJson)},
            {"com.lanneto.api.json.ListOrganizationWorkspaceRolesResponseJson", typeof (GallaVia.Workspaces.Json.ListOrganizationWorkspaceRolesResponseJson)},
            {"com.lanneto.api.json.ListTransientRepositorySettingsResultJson", typeof (GallaVia.Workspaces.Json.ListTransientRepositorySettingsResultJson)},
            {"com.lanneto.api.json.OauthUserInfoAndErrorsJson", typeof (GallaVia.Workspaces.Json.OauthUserInfoAndErrorsJson)},
            {"com.lanneto.api.json.OrganizationIappUsersLogRecordJson", typeof (GallaVia.Workspaces.Json.OrganizationIappUsersLogRecordJson)},
            {"com.lanneto.api.json.PermissionTemplateResponseJson", typeof (GallaVia.Workspaces.Json.PermissionTemplateResponseJson)},
            {"com.lanneto.api.json.PermittedEntitySuggestionJson", typeof (GallaVia.Workspaces.Json.PermittedEntitySuggestionJson)},
            {"com.lanneto.api.json.RoomReportJson", typeof (GallaVia.Workspaces.Json.RoomReportJson)},
            {"com.lanneto.api.json.SAMLIDPSettingsJson", typeof (GallaVia.Workspaces.Json.SAMLIDPSettingsJson)},
            {"com.lanneto.api.json.SearchOrganizationResultJson", typeof (GallaVia.Workspaces.Json.SearchOrganizationResultJson)},
            {"com.lanneto.api.json.TierJson", typeof (GallaVia.Workspaces.Json.TierJson)},
            {"com.lanneto.api.json.UserActivityReportRecordJson", typeof (GallaVia.Workspaces.Json.UserActivityReportRecordJson)},
            {"com.lanneto.api.json.UserAdminOrganizationResultJson", typeof (GallaVia.Workspaces.Json.UserAdminOrganizationResultJson)},
            {"com.lanneto.api.json.UserRecordJson", typeof (GallaVia.Workspaces.Json.UserRecordJson)},
            {"com.lanneto.api.json.WorkspaceSuggestionJson", typeof (GallaVia.Workspaces.Json.WorkspaceSuggestionJson)},
            {"com.lanneto.api.json.WorkspaceTypeJson", typeof (GallaVia.Workspaces.Json.WorkspaceTypeJson)}
        };

            public KnownTypesBinder()
            {
                foreach (var pair in Java2DotnetKnownTypes)
                {
                    // Add throws ArgumentException if two entries share a .NET type, so each model
                    // class may appear only once in the table.
                    Dotnet2JavaKnownTypes.Add(pair.Value.FullName, pair.Key);
                }
            }

            /// <summary>
            /// assemblyName is ignored, and only the exact, case-sensitive type name is looked up;
            /// for example, the key ending in ".UserJson" yields typeof(UserJson).
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = null;
                try
                {
                    // Single throws InvalidOperationException when nothing matches; the keys are
                    // unique, so more than one match can't occur.
                    type = Java2DotnetKnownTypes.Single(t => t.Key == typeName).Value;
                }
                catch (InvalidOperationException e)
                {
                    // The failure is logged as fatal and rethrown as the same exception type, with
                    // the original kept as the inner exception, so an unlisted name stops the read
                    // instead of being skipped.
                    var message = string.Format("Missing JSON Type declaration, no entry for {0} found in the KnownTypes", typeName);
                    WorkspacesLogger.Log.Fatal(e, message);
                    throw new InvalidOperationException(message, e);
                }

                return type;
            }

            // This is to sanitize the Type written on the JSON
            // Example: "$type":"com.lanneto.api.json.OperationResult, lib.common"  -->  "$type":"com.lanneto.api.json.OperationResult"
            public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                try
                {
                    // Looks up by FullName, which includes the namespace, so only the exact model
                    // class registered in the table matches.
                    var anotherType = Dotnet2JavaKnownTypes.Single(t => t.Key == serializedType.FullName);
                    typeName = anotherType.Value;
                    assemblyName = null;
                }
                catch (InvalidOperationException)
                {
                    // For an unlisted type, the base result is replaced: assemblyName is cleared
                    // and the short class name is used, so a class Foo in any namespace is written
                    // as "Foo".
                    base.BindToName(serializedType, out assemblyName, out typeName);
                    assemblyName = null;
                    typeName = serializedType.Name;
                }
            }
        }

        public static T DeserializeObject<T>(string jsonStr)
        {
            var obj = default(T);
            using (var inputStr = new StringReader(jsonStr))
            using (var reader = new CustomJsonReader(inputStr))
            {
                var jsonSerializer = new JsonSerializer();
                // Auto reads a type marker wherever one appears in the JSON, and the binder then
                // decides which names are accepted.
                jsonSerializer.TypeNameHandling = TypeNameHandling.Auto;

                jsonSerializer.Binder = new KnownTypesBinder();
                // JSON null values are skipped, so members keep the values they had after
                // construction instead of being set to null.
                jsonSerializer.NullValueHandling = NullValueHandling.Ignore;
                jsonSerializer.Converters.Add(new EnumConverter());

                try
                {
                    obj = jsonSerializer.Deserialize<T>(reader);
                }
                catch (JsonSerializationException e)
                {
                    // Only the message is logged and the exception is swallowed, so the caller
                    // gets default(T) and has to check for it.
                    WorkspacesLogger.Log.Error("{0}", e.Message);
                }
                return obj;
            }
        }

        /// <summary>
        /// Serializes with null members omitted, DateTime values written through TimeConverter and
        /// enums written as their names; prettyPrint only switches indentation on.
        /// </summary>
        public static string SerializeObject(object jsonObj, bool prettyPrint = false)
        {
            return JsonConvert.SerializeObject(jsonObj, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore,
                Formatting = prettyPrint ? Formatting.Indented : Formatting.None,
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                Converters = new List<JsonConverter> { new TimeConverter(), new Newtonsoft.Json.Converters.StringEnumConverter() }
            });
        }

        /// <summary>
        /// Prepares JSON text for a single log line. Text longer than 5000 characters, or any text
        /// when forceHide is set, is replaced by its length, so a 6000-character body becomes
        /// "contains: 6000 characters", while exactly 5000 characters is still logged in full.
        /// </summary>
        public static string GetJsonToLog(string json, bool forceHide = false)
        {
            string jsonToLog = json;
            // For a null json, reading Length throws, the empty catch swallows the error, and the
            // method returns null.
            try
            {
                if (forceHide || json.Length > 5000)
                {
                    jsonToLog = string.Format("contains: {0} characters", json.Length);
                }
                else
                {
                    // Carriage returns and line feeds become the two-character sequences \r and
                    // \n, so indented JSON stays on one log line.
                    jsonToLog = json.Replace("\r", "\\r").Replace("\n", "\\n");
                }
            }
            catch
            { }
            return jsonToLog;
        }

       public static T DeserializeAnnotationString<T>(string annotationsText)
        {
            return JsonConvert.DeserializeObject<T>(annotationsText, new DocumentAnnotationConverter());
        }
    }
}
