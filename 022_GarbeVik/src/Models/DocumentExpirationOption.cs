/*
 * Expiration choices are numbered 0 to 8 in declaration order, while Never is pinned at 99.
 * Inserting members before Never leaves its value unchanged.
 */
namespace GarbeVik.Models
{
    public enum DocumentExpirationOption
    {
        OneDay,
        ThreeDays,
        OneWeek,
        TwoWeeks,
        OneMonth,
        ThreeMonths,
        SixMonths,
        OneYear,
        CustomDate,
        Never = 99
    }
}
