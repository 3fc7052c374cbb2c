/*
 * Holds a user's email, expiration time, public key and a boolean rights array indexed by
 * ConfRight, with RightsItems giving other names for the same indexes.
 */
using System;

namespace DalmeDex.Licenses
{
    public class UserRights
    {
        public UserRights()
        {
            ExpirationTime = 0;
            // The array is sized N_RIGHTS, which gives 11 slots, all false.
            Rights = new bool[(UInt32)ConfRight.N_RIGHTS];
        }

        /// <summary>
        /// Only the six main rights are set here; NOWATERMARK through REQUIRES_PIN stay false, and
        /// UserPublicKey stays null.
        /// </summary>
        public UserRights(string email, UInt64 expirationTime, bool rightOwner, bool rightView,
                            bool rightPrint, bool rightEdit, bool rightExtract, bool rightObjModel)
        {
            EMail = email;
            ExpirationTime = expirationTime;
            Rights = new bool[(UInt32)ConfRight.N_RIGHTS];

            Rights[(UInt32)ConfRight.OWNER] = rightOwner;
            Rights[(UInt32)ConfRight.VIEW] = rightView;
            Rights[(UInt32)ConfRight.PRINT] = rightPrint;
            Rights[(UInt32)ConfRight.EDIT] = rightEdit;
            Rights[(UInt32)ConfRight.EXTRACT] = rightExtract;
            Rights[(UInt32)ConfRight.OBJMODEL] = rightObjModel;
        }

        public string EMail { get; set; }
        public UInt64 ExpirationTime { get; set; }
        /// <summary>
        /// RightsBehavior.GetAppRights reads this kind of array; it treats index 0 as OWNER and
        /// needs at least one slot.
        /// </summary>
        public bool[] Rights { get; set; }
        public string UserPublicKey { get; set; }

        /// <summary>
        /// Indexes into Rights, with the values of ConfRight.
        /// </summary>
        public enum RightsItems
        {
            Owner = (int)ConfRight.OWNER,
            View = (int)ConfRight.VIEW,
            Print = (int)ConfRight.PRINT,
            Edit = (int)ConfRight.EDIT,
            Extract = (int)ConfRight.EXTRACT,
            ObjectModel = (int)ConfRight.OBJMODEL,
            NoWatermark = (int)ConfRight.NOWATERMARK,
            HorizonalWatermark = (int)ConfRight.HORIZONTAL_WATERMARK,
            DownloadControlled = (int)ConfRight.DOWNLOAD_CONTROLLED,
            DownloadOriginal = (int)ConfRight.DOWNLOAD_ORIGINAL,
            RequiresPIN = (int)ConfRight.REQUIRES_PIN
        }
    }
}
