namespace DalmeDex.Licenses
{
    /// <summary>
    /// The licence engine's error codes (low words) that Sessions.MakeConfHR turns into HRESULTs
    /// (License.E_*). They sit beside the product's other codes of the 0x2000 block (0x2001,
    /// 0x2003, 0x2005, 0x2006) and are distinct from them.
    /// </summary>
    public static class S_Errors
    {
        public const ulong CONF_PERMISSION_EXPIRED = 0x2010;
        public const ulong CONF_WIRM_VERSION_TOO_OLD = 0x2011;
        public const ulong CONF_NOT_ENOUGH_PERMISSIONS = 0x2012;
        public const ulong CONF_LICENSE_VALIDITY_EXPIRED = 0x2013;
        public const ulong CONF_LICENSE_UPDATE_REQUIRED = 0x2014;
        public const ulong CONF_LICENSE_DECRYPT_FAILED = 0x2015;
    }
}
