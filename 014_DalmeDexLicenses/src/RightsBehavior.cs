/*
 * Defines the right indexes shared by license rights arrays and the base logic that turns such an
 * array into application right names. Subclass constructors fill m_Translator and
 * m_AdditionalOwnerRights. GetAppRights then copies the array, lets OWNER switch on the rights it
 * implies, and collects the names of each set right the subclass accepts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalmeDex.Licenses
{
    /// <summary>
    /// Each value is an index into a rights array; N_RIGHTS, 11, is the array length rather than a
    /// right.
    /// </summary>
    public enum ConfRight
    {
        OWNER = (int)0x00000000,
        VIEW = (int)0x00000001,
        PRINT = (int)0x00000002,
        EDIT = (int)0x00000003,
        EXTRACT = (int)0x00000004,
        OBJMODEL = (int)0x00000005,
        NOWATERMARK = (int)0x00000006,
        HORIZONTAL_WATERMARK = (int)0x00000007,
        DOWNLOAD_CONTROLLED = (int)0x00000008,
        DOWNLOAD_ORIGINAL   = (int)0x00000009,
        REQUIRES_PIN = (int)0x0000000A,
        N_RIGHTS = (int)0x0000000B
    }

    public abstract class RightsBehavior
    {
        /// <summary>
        /// The copy keeps ExpandRights from changing the caller's array. The array must hold at
        /// least one element, because ExpandRights always reads OWNER at index 0.
        /// </summary>
        public virtual string[] GetAppRights(bool[] rightsArr)

        {
            var revisedRightsArr = new bool[rightsArr.Length];
            Array.Copy(rightsArr, revisedRightsArr, rightsArr.Length);
            ExpandRights(revisedRightsArr);

            HashSet<string> outputRights = new HashSet<string>();
            for (int i = 0; i < revisedRightsArr.Length; i++)
            {
                ConfRight confRightIndex = (ConfRight)i;
                // Indexes past N_RIGHTS cast to unnamed values that IsValidRight rejects, so they
                // are skipped.
                if (revisedRightsArr[i] && IsValidRight(confRightIndex))
                {
                    foreach (string appRight in m_Translator[confRightIndex])
                    {
                        outputRights.Add(appRight);
                    }
                }
            }
            return outputRights.ToArray<string>();
        }

        private void ExpandRights(bool[] rightsArr)
        {
            // The Owner right derives all other (main) rights
            if (rightsArr[(int)ConfRight.OWNER])
            {
                foreach (ConfRight additionalConfRight in m_AdditionalOwnerRights)
                {
                    rightsArr[(int)additionalConfRight] = true;
                }
            }
        }

        protected abstract bool IsValidRight(ConfRight right);

        /// <summary>
        /// Every right a subclass's IsValidRight accepts needs a key here, or GetAppRights throws
        /// on the lookup.
        /// </summary>
        protected Dictionary<ConfRight, List<string>> m_Translator = new Dictionary<ConfRight, List<string>>();
        protected List<ConfRight> m_AdditionalOwnerRights = new List<ConfRight>();
    }
}
