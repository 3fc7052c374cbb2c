/*
 * Holds the capabilities and defaults for protecting content and gives them value equality. Equals
 * compares all twenty properties, and GetHashCode folds the same properties into one int, so equal
 * instances hash alike. Every property has a public setter, so an instance used as a dictionary
 * key or set member should not change while it is stored.
 */
using System;

namespace GarbeVik.Models
{
    public class Abilities : IAbilities, IEquatable<Abilities>
    {
        #region Implementation of IAbilities

        public bool IsSecuredTransferAllowed { get; set; }
        public bool IsWatermarkDefault { get; set; }

        /// <summary>
        /// PermissionMode values are compared directly in Equals and enter the hash as their int
        /// values.
        /// </summary>
        public PermissionMode DownloadOriginalPermissions { get; set; }
        public PermissionMode DownloadProtectedPermissions { get; set; }

        public bool CanCopy { get; set; }
        public bool CanEdit { get; set; }
        public bool CanPrint { get; set; }
        public bool AllowSpotlight { get; set; }
        public bool CanDownloadOriginal { get; set; }
        public bool CanDownloadProtected { get; set; }
        public bool AllowWatermark { get; set; }
        public bool AllowProgrammaticAccess { get; set; }
        public int DefaultExpirationDays { get; set; }

        public bool AllowCurtain { get; set; }
        public bool AllowPDFPrint { get; set; }

        public int WhoGetsPermissions { get; set; }
        public bool CanUseExchangeAutoComplete { get; set; }
        public bool CanUseWorkspaceAutoComplete { get; set; }

        public bool SimpleShareEnabled { get; set; }
        public bool SimpleShareDefault { get; set; }

        #endregion Implementation of IAbilities

        /// <summary>
        /// Only Abilities instances, including subclasses, can compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as-cast gives null both for any other type and for null itself, so both cases
            // return false.
            Abilities o = obj as Abilities;

            if (o == null)
            {
                return false;
            }

            return Equals(o);
        }

        public bool Equals(Abilities abilities)
        {
            if (abilities == null)
            {
                return false;
            }

            // Each property has a term here, and GetHashCode reads only these same properties,
            // which keeps equal instances at equal hashes.
            return this.IsSecuredTransferAllowed == abilities.IsSecuredTransferAllowed &&
                this.IsWatermarkDefault == abilities.IsWatermarkDefault &&
                this.DownloadOriginalPermissions == abilities.DownloadOriginalPermissions &&
                this.DownloadProtectedPermissions == abilities.DownloadProtectedPermissions &&
                this.CanCopy == abilities.CanCopy &&
                this.CanEdit == abilities.CanEdit &&
                this.CanPrint == abilities.CanPrint &&
                this.AllowSpotlight == abilities.AllowSpotlight &&
                this.CanDownloadOriginal == abilities.CanDownloadOriginal &&
                this.CanDownloadProtected == abilities.CanDownloadProtected &&
                this.AllowWatermark == abilities.AllowWatermark &&
                this.AllowProgrammaticAccess == abilities.AllowProgrammaticAccess &&
                this.DefaultExpirationDays == abilities.DefaultExpirationDays &&
                this.AllowCurtain == abilities.AllowCurtain &&
                this.AllowPDFPrint == abilities.AllowPDFPrint &&
                this.WhoGetsPermissions == abilities.WhoGetsPermissions &&
                this.CanUseExchangeAutoComplete == abilities.CanUseExchangeAutoComplete &&
                this.CanUseWorkspaceAutoComplete == abilities.CanUseWorkspaceAutoComplete &&
                this.SimpleShareEnabled == abilities.SimpleShareEnabled &&
                this.SimpleShareDefault == abilities.SimpleShareDefault;
        }
        
        public override int GetHashCode()
        {
            // Each bool sets its own bit in the low 16 bits, from 0x1 to 0x8000, so different flag
            // sets never collide in that part.
            int hash = 0;

            hash += IsSecuredTransferAllowed ? 0x00001 : 0x00000;
            hash += IsWatermarkDefault ? 0x00002 : 0x00000;
            hash += CanCopy ? 0x00004 : 0x00000;
            hash += CanEdit ? 0x00008 : 0x00000;
            hash += CanPrint ? 0x00010 : 0x00000;
            hash += AllowSpotlight ? 0x00020 : 0x00000;
            hash += CanDownloadOriginal ? 0x00040 : 0x00000;
            hash += CanDownloadProtected ? 0x00080 : 0x00000;
            hash += AllowWatermark ? 0x00100 : 0x00000;
            hash += AllowProgrammaticAccess ? 0x00200 : 0x00000;
            hash += AllowCurtain ? 0x00400 : 0x00000;
            hash += AllowPDFPrint ? 0x00800 : 0x00000;
            hash += CanUseExchangeAutoComplete ? 0x01000 : 0x00000;
            hash += CanUseWorkspaceAutoComplete ? 0x02000 : 0x00000;
            hash += SimpleShareEnabled ? 0x04000 : 0x00000;
            hash += SimpleShareDefault ? 0x08000 : 0x00000;
            // The four numeric values are summed and shifted into the upper 16 bits. For example,
            // CanCopy and CanPrint true, DefaultExpirationDays 7 and the rest zero gives 0x14 + (7
            // << 16) = 0x70014. Bits shifted past 32 are dropped, and different values with the
            // same sum share this part of the hash.
            hash += ((int)DownloadOriginalPermissions +
                     (int)DownloadProtectedPermissions +
                     DefaultExpirationDays +
                     WhoGetsPermissions) << 16;

            return hash;
        }
    }
}
