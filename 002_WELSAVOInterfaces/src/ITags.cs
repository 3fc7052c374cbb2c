/*
 * Groups text, numeric and date tag lists; it is ICloneable, and AddTags takes another ITags.
 */
using System.Collections.Generic;

namespace WELSAVO.Interfaces
{
    public interface ITags : System.ICloneable
    {
        List<IStringTag> freeTextValues { get; set; }
        List<IIntTag> numericValues { get; set; }
        List<IDateTag> dateValues { get; set; }

		void AddTags(ITags moreTags);
    }
}
