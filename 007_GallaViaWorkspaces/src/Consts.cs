namespace GallaVia.Workspaces
{
    /// <summary>
    /// Constants used in SDK
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// The report results low limit.
        /// </summary>
        public const int REPORT_RESULTS_LOW_LIMIT = 5000;

        /// <summary>
        /// The report results high limit.
        /// </summary>
        public const int REPORT_RESULTS_HIGH_LIMIT = 50000;
    }
}
