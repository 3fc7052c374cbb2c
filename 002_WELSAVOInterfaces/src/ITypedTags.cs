using System;

namespace WELSAVO.Interfaces
{
    public interface IStringTag : ITag<string>
    {
    }

    public interface IIntTag : ITag<int>
    {
    }

    public interface IDateTag : ITag<DateTime>
    {
    }
}
