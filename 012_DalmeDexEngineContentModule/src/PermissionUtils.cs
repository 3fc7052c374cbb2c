/*
 * Packs a document's permission booleans into a bit mask and checks such a mask for the four core
 * rights.
 */
using System;
using WELSAVO.Interfaces;

namespace DalmeDex.Engine.ContentModule
{
    public class PermissionUtils
    {
        [Flags]
        private enum Rights
        {
            Copy = 1,
            Edit = 2,
            Print = 4,
            ProgAccess = 8,
            Watermark = 16
        };

        /// <summary>
        /// Watermark is not required: a mask of 15 (1|2|4|8) passes, while 29 (16|8|4|1) fails
        /// because Edit (2) is missing.
        /// </summary>
        public static bool HasFullRights(long permissions)
        {
            return ((permissions & (long)Rights.Copy) != 0) && ((permissions & (long)Rights.Edit) != 0) 
                && ((permissions & (long)Rights.Print) != 0) && ((permissions & (long)Rights.ProgAccess) != 0);
        }

        public static long EncodePermissions(DocPermissions permissions)
        {
            // Starts at zero so each set permission adds only its own bit; copy and print alone
            // give 1|4 = 5.
            Rights dwPermission = 0;

            if (permissions.copy == true)
                dwPermission |= Rights.Copy;

            if (permissions.edit == true)
                dwPermission |= Rights.Edit;

            if (permissions.print == true)
                dwPermission |= Rights.Print;

            if (permissions.progAccess == true)
                dwPermission |= Rights.ProgAccess;

            if (permissions.watermark == true)
                dwPermission |= Rights.Watermark;
             
            return (long)dwPermission;
        }
    }

   
}
