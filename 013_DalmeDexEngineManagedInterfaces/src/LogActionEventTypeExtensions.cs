using System;
using WELSAVO.Interfaces;

namespace DalmeDex.Engine.ManagedInterfaces
{
    public static class LogActionEventTypeExtensions
    {
        /// <summary>
        /// Only Open, Print and Save map; any other value, including a cast integer, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static LogActionType ToWELSAVOType(this LogActionEventType type)
        {
            switch (type)
            {
                case LogActionEventType.Open:
                    return LogActionType.Open;
                case LogActionEventType.Print:
                    return LogActionType.Print;
                case LogActionEventType.Save:
                    return LogActionType.Save;
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
        }
    }

}
