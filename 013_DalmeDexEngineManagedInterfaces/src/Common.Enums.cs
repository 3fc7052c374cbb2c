/*
 * Declares the shared enums for license results, document expiry, send modes, send triggers, user
 * and forward permission scopes, usage events, Office application kinds and overlay icons. Most of
 * these enums give one value several alias names. Comparisons and casts treat those names as
 * identical. ToString on such a value may return any of its names, and a switch cannot list two
 * names of one value as separate cases.
 */
using System.Runtime.InteropServices;

namespace DalmeDex.Engine.ManagedInterfaces
{
    [ComVisible(false)]
    public enum LicenseCode
    {
        eAcqUnknown = 0,
        eAcqLicense,
        eAcqNoPermissions,
        eAcqRevoked,
        eAcqExpired,
        eAcqDeleted,
    }

    [ComVisible(false)]
    public enum DocumentExpirationOption
    {
        /// <summary>
        /// Values are set explicitly and have gaps, so a cast such as (DocumentExpirationOption)3
        /// yields no named member; check incoming numbers with Enum.IsDefined before relying on
        /// them.
        /// </summary>
        OneWeek = 2,
        OneMonth = 4,
        OneYear = 7,
        CustomDate = 8,
        Never = 99,
        exp_one_week = OneWeek,
        exp_one_month = OneMonth,
        exp_one_year = OneYear,
        SpecificDate = CustomDate,
        exp_custom_date = CustomDate,
        Forever = Never,
        exp_never = Never
    }

    [ComVisible(false)]
    public enum DalmeDexSendType
    {
        /// <summary>
        /// SimpleShare jumps to 10, so the numbers 3 to 9 name no member.
        /// </summary>
        SecuredAndControlled = 0,
        OnlySecured = 1,
        Normal = 2,
        SimpleShare = 10
    }

    [ComVisible(false)]
    public enum WhenToSendWithDalmeDex
    {
        OnlyWhenAttachmentsAreSentToExternalRecipients,
        OnEveryMailWithAttachments,
        DoNotUse,
        OnlyWhenAttachmentsFileSizeAbove,
        OnlyWhenAttachmentsAreSentToExternalRecipientsOrFileSizeAbove,
        InvokedUsingDalmeDexButtonOnly,
        BuiltInPanel,
        ExternalRecipientsOnly = OnlyWhenAttachmentsAreSentToExternalRecipients,
        AllMails = OnEveryMailWithAttachments,
        Never = DoNotUse,
        AboveThresholdOnly = OnlyWhenAttachmentsFileSizeAbove,
        ExernalRecipientsOrAboveThreshold = OnlyWhenAttachmentsAreSentToExternalRecipientsOrFileSizeAbove
    }

    [ComVisible(false)]
    public enum UserType
    {
        /// <summary>
        /// C# lets First refer to SingleUser before its declaration; together with Last it bounds a
        /// loop from 0 to 2 that visits all three distinct values.
        /// </summary>
        First = SingleUser,

        /// <summary>
        /// Represents a single user
        /// </summary>
        SingleUser = 0,

        /// <summary>
        /// Represent a group of users
        /// </summary>
        Domain = 1,

        /// <summary>
        /// Represents to all
        /// </summary>
        All = 2,

        Last = All,

        User = SingleUser
    }

    [ComVisible(false)]
    public enum ForwardPermissionType
    {
        /// <summary>
        /// Forwarding option will not present
        /// </summary>
        NoOne = 0,

        /// <summary>
        /// Forwarding option will only allow forwarding inside the company
        /// </summary>
        AnyoneWithinDomain = 1,

        /// <summary>
        /// Forwarding option will allow forwarded outside of company
        /// </summary>
        Everyone = 2,

        Forbidden = NoOne
    }

    [ComVisible(false)]
    public enum LogActionEventType
    {
        Open,
        Save,
        Print,
        LogActionOpen = Open,
        LogActionSave = Save,
        LogActionPrint = Print
    }

    [ComVisible(false)]
    public enum OfficeApplicationType
    {
        Unknown,
        Word,
        Excel,
        PowerPoint,
        Outlook,
        None = Unknown
    }

    /// <summary>
    /// Unlike the other enums here, this one carries no ComVisible(false), so its COM visibility
    /// follows the assembly default.
    /// </summary>
    public enum OverlayIcon
    {
        None,
        Error,
        Syncing,
        Annotations,
        Synced,
        Locked,
        Working = Syncing,
        NoActionRequired = Synced,
        Annotations_Lock = Annotations
    };
}
