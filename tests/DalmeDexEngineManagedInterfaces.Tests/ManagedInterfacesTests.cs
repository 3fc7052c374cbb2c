using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using DalmeDex.Engine.ManagedInterfaces;
using WELSAVO.Interfaces;
using Xunit;

namespace DalmeDexEngineManagedInterfaces.Tests
{
    public class LogActionEventTypeExtensionsTests
    {
        // The Office add-in sends LogActionOpen/Save/Print; the engine logs them as VIEW/EDIT/PRINT.
        [Theory]
        [InlineData(LogActionEventType.LogActionOpen, LogActionType.VIEW)]
        [InlineData(LogActionEventType.LogActionSave, LogActionType.EDIT)]
        [InlineData(LogActionEventType.LogActionPrint, LogActionType.PRINT)]
        public void ToWELSAVOType_MapsEachEvent(LogActionEventType type, LogActionType expected)
        {
            Assert.Equal(expected, type.ToWELSAVOType());
        }

        [Fact]
        public void ToWELSAVOType_UnknownValue_Throws()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => ((LogActionEventType)7).ToWELSAVOType());
        }
    }
}
