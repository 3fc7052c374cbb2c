/*
 * Turns a license's boolean rights array into PDF-side right names and into one integer of
 * P-element bit flags. The constructor fills the base class's translator, mapping five rights to
 * one name each and OWNER to an empty list. It also fills the list of rights that OWNER implies,
 * and both must be in place before GetAppRights runs, since that method indexes the translator.
 * GetAppRightsAsPElementInt passes the array through GetAppRights and ORs in the bits mapped to
 * the EXTRACT and PRINT names. It then forces the form-fill bits on and the edit and
 * text-annotation bits off.
 */
using System;
using System.Collections.Generic;

namespace DalmeDex.Licenses
{
    public class PDFRightsBehavior : RightsBehavior
    {
        public const string WIRM_PDF_VIEW_RIGHT = "VIEW";
        public const string WIRM_PDF_EXTRACT_RIGHT = "EXTRACT";
        public const string WIRM_PDF_PRINT_RIGHT = "PRINT";
        public const string WIRM_PDF_NOWATERMARK_RIGHT = "NOWATERMARK";
        public const string WIRM_PDF_HORIZONTAL_WATERMARK_RIGHT = "HORIZONTALWATERMARK";

        public PDFRightsBehavior()
        {
            InitConfRightToAppRightsTranslator();
            InitOwnerRightToAdditionalConfRightsDeriver();
        }

        /// <summary>
        /// Worked example: OWNER alone expands to VIEW, PRINT and EXTRACT; EXTRACT gives 0x10 and
        /// PRINT gives 0x804, so 0x814, then the form-fill OR makes 0x914 and the two clears change
        /// nothing. With a non-empty all-false array the result is 0x100.
        /// </summary>
        public int GetAppRightsAsPElementInt(bool[] rightsArr)
        {
            Dictionary<string, int> rightsToPElementsTranslator = new Dictionary<string,int>();
            rightsToPElementsTranslator[WIRM_PDF_EXTRACT_RIGHT] = P_ELEMENT_EXTRACT_BITS;
            rightsToPElementsTranslator[WIRM_PDF_PRINT_RIGHT] = P_ELEMENT_PRINT_BITS;

            int appRightsAsPElementInt = 0;
            // Names with no entry in this dictionary, such as VIEW and NOWATERMARK, add no bits.
            foreach (string appRight in GetAppRights(rightsArr))
            {
                if (rightsToPElementsTranslator.ContainsKey(appRight))
                {
                    appRightsAsPElementInt |= rightsToPElementsTranslator[appRight];
                }
            }

            // must
            appRightsAsPElementInt |= P_ELEMENT_FORMFILL_R3_BITS;
            // we don't care these bits
            appRightsAsPElementInt &= (~P_ELEMENT_EDIT_BITS);
            appRightsAsPElementInt &= (~P_ELEMENT_TEXT_ANNOT_BITS);

            return appRightsAsPElementInt;
        }

        /// <summary>
        /// Only these six rights reach the translator; EDIT, OBJMODEL and the download and PIN
        /// rights are dropped by GetAppRights even when set.
        /// </summary>
        protected override bool IsValidRight(ConfRight right)
        {
            return ((right == ConfRight.OWNER) ||
                (right == ConfRight.VIEW) ||
                (right == ConfRight.PRINT) ||
                (right == ConfRight.EXTRACT) ||
                (right == ConfRight.NOWATERMARK) ||
                (right == ConfRight.HORIZONTAL_WATERMARK));
        }

        private void InitOwnerRightToAdditionalConfRightsDeriver()
        {
            List<ConfRight> ownerRights = new List<ConfRight>();

            // Enum.GetValues also yields N_RIGHTS, but IsValidRight rejects it, so the list ends
            // as VIEW, PRINT and EXTRACT; the two watermark rights count only when set directly in
            // the array.
            foreach (ConfRight confRight in Enum.GetValues(typeof(ConfRight)))
            {
                if ((((int)confRight != (int)ConfRight.OWNER) &&
                    ((int)confRight != (int)ConfRight.NOWATERMARK)) && // for now we are not allowed for now to use any nowatermark
                    ((int)confRight != (int)ConfRight.HORIZONTAL_WATERMARK) && // for now we are not allowed does not support horizontal watermarking for pdf
                    (IsValidRight(confRight)))
                {
                    ownerRights.Add(confRight);
                }
            }

            m_AdditionalOwnerRights.AddRange(ownerRights);
        }

        private void InitConfRightToAppRightsTranslator()
        {
            // OWNER maps to an empty list so GetAppRights can look it up without a missing-key
            // error while adding no name for it.
            m_Translator[ConfRight.OWNER] = new List<string>();
            m_Translator[ConfRight.VIEW] = new List<string>();
            m_Translator[ConfRight.EXTRACT] = new List<string>();
            m_Translator[ConfRight.PRINT] = new List<string>();
            m_Translator[ConfRight.NOWATERMARK] = new List<string>();
            m_Translator[ConfRight.HORIZONTAL_WATERMARK] = new List<string>();

            m_Translator[ConfRight.VIEW].Add(WIRM_PDF_VIEW_RIGHT);
            m_Translator[ConfRight.EXTRACT].Add(WIRM_PDF_EXTRACT_RIGHT);
            m_Translator[ConfRight.PRINT].Add(WIRM_PDF_PRINT_RIGHT);
            m_Translator[ConfRight.NOWATERMARK].Add(WIRM_PDF_NOWATERMARK_RIGHT);
            m_Translator[ConfRight.HORIZONTAL_WATERMARK].Add(WIRM_PDF_HORIZONTAL_WATERMARK_RIGHT);
        }

        private const int P_ELEMENT_EDIT_BITS = 0x8;
        private const int P_ELEMENT_TEXT_ANNOT_BITS = 0x20;
        private const int P_ELEMENT_EXTRACT_BITS = 0x0010;
        private const int P_ELEMENT_FORMFILL_R3_BITS = 0x0100;
        private const int P_ELEMENT_PRINT_BITS = 0x804;
    }
}
