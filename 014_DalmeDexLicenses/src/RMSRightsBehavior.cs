/*
 * Translates a license's rights array into RMS right names for an application described by
 * AuthEnv. The constructor first builds the base translator, where EDIT maps to EDIT and DOCEDIT
 * and EXTRACT maps to EXTRACT and OUTSIDE. It then fills the list of rights OWNER implies: VIEW,
 * PRINT, EDIT, EXTRACT and OBJMODEL. A nonzero extractOnEdit also makes EDIT yield the EXTRACT
 * name.
 */
using System;
using System.Collections.Generic;
using DalmeDex.RMS.LicenseCache;

namespace DalmeDex.Licenses
{
    /// <summary>
    /// Of these fields only appType and extractOnEdit are read in this file, and extractOnEdit is
    /// treated as a flag, zero or nonzero.
    /// </summary>
    public struct AuthEnv
    {
        public UInt32 appType;
        public UInt32 appVersion;
        public UInt32 extractOnEdit;
        public UInt32 alignment1;
    }

    public class RMSRightsBehavior: RightsBehavior
    {
        public const string RMS_VIEW = "VIEW";
        public const string RMS_EXTRACT = "EXTRACT";
        public const string RMS_PRINT = "PRINT";
        public const string RMS_OBJMODEL = "OBJMODEL";
        public const string RMS_EDIT = "EDIT";
        public const string RMS_DOCEDIT = "DOCEDIT"; //dummy right in order to differnentiate between REDIT and EDO
        public const string RMS_OUTSIDE = "OUTSIDE"; //dummy right in order to differnentiate between EXTRACT and EO

        public RMSRightsBehavior(AuthEnv authEnv)
        {
            InitConfRightToAppRightsTranslator(authEnv);
            InitOwnerRightToAdditionalConfRightsDeriver();
        }

        protected override bool IsValidRight(ConfRight right)
        {
            return ((right == ConfRight.OWNER) ||
                (right == ConfRight.VIEW) ||
                (right == ConfRight.PRINT) ||
                (right == ConfRight.EDIT) || 
                (right == ConfRight.EXTRACT) ||
                (right == ConfRight.OBJMODEL));
        }

        private void InitConfRightToAppRightsTranslator(AuthEnv authEnv)
        {
            // Both checks only log; construction goes on and the table is built the same way, so
            // an Excel caller with extractOnEdit set still gets EXTRACT under EDIT.
            if (authEnv.appType == (UInt32)AppType.AppType_Unknown)
            {
                Logger.Log.Error("Unknown application type for clipboard protection");
            }
            if (authEnv.appType == (UInt32)AppType.AppType_Excel && authEnv.extractOnEdit != 0)
            {
                Logger.Log.Error("Can't support clipboard protection for excel");
            }
            bool extractOrEditRight = (authEnv.extractOnEdit != 0);

            m_Translator[ConfRight.OWNER] = new List<string>();
            m_Translator[ConfRight.VIEW] = new List<string>();
            m_Translator[ConfRight.PRINT] = new List<string>();
            m_Translator[ConfRight.OBJMODEL] = new List<string>();
            m_Translator[ConfRight.EDIT] = new List<string>();
            m_Translator[ConfRight.EXTRACT] = new List<string>();

            m_Translator[ConfRight.VIEW].Add(RMS_VIEW);
            m_Translator[ConfRight.PRINT].Add(RMS_PRINT);
            m_Translator[ConfRight.OBJMODEL].Add(RMS_OBJMODEL);
            m_Translator[ConfRight.EDIT].Add(RMS_EDIT);
            m_Translator[ConfRight.EDIT].Add(RMS_DOCEDIT);
            // Example: with extractOnEdit = 1 and only EDIT set, GetAppRights returns EDIT,
            // DOCEDIT and EXTRACT; with 0 it returns EDIT and DOCEDIT. When EDIT and EXTRACT are
            // both set, the base HashSet keeps a single EXTRACT.
            if(extractOrEditRight)
            {
                m_Translator[ConfRight.EDIT].Add(RMS_EXTRACT);
            }
            m_Translator[ConfRight.EXTRACT].Add(RMS_EXTRACT);
            m_Translator[ConfRight.EXTRACT].Add(RMS_OUTSIDE); 
        }

        private void InitOwnerRightToAdditionalConfRightsDeriver()
        {
            List<ConfRight> ownerRights = new List<ConfRight>();

            foreach (ConfRight confRight in Enum.GetValues(typeof(ConfRight)))
            {
                // Every right IsValidRight accepts except OWNER itself is added, so the five other
                // valid rights follow from OWNER.
                if (((int)confRight != (int)ConfRight.OWNER) && (IsValidRight(confRight)))
                {
                    ownerRights.Add(confRight);
                }
            }

            m_AdditionalOwnerRights.AddRange(ownerRights);
        }
 }
}
