/*
 * Maps each LogActionEventType to the WELSAVO LogActionType: Open to VIEW, Print to PRINT, Save to
 * EDIT. The aliases share these values, so LogActionOpen also maps to VIEW, while any other number
 * cast to the enum, such as 5, throws ArgumentOutOfRangeException.
 */
using System;
using WELSAVO.Interfaces;

namespace DalmeDex.Engine.ManagedInterfaces
{
    public static class LogActionEventTypeExtensions
    {
        public static LogActionType ToWELSAVOType(this LogActionEventType type)
        {
            switch (type)
            {
                case LogActionEventType.Open:
                    return LogActionType.VIEW;
                case LogActionEventType.Print:
                    return LogActionType.PRINT;
                case LogActionEventType.Save:
                    return LogActionType.EDIT;
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
        }
    }

}
