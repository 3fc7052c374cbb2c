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

    public class WireNamesTests
    {
        // The engine answers GetOverlayIconForFile with its own names; the explorer compares the
        // value it reads against its names.
        [Theory]
        [InlineData(OverlayIcon.Working, OverlayIcon.Syncing)]
        [InlineData(OverlayIcon.NoActionRequired, OverlayIcon.Synced)]
        [InlineData(OverlayIcon.Annotations_Lock, OverlayIcon.Annotations)]
        [InlineData(OverlayIcon.Locked, OverlayIcon.Locked)]
        public void OverlayIcon_EngineNameReachesExplorerName(OverlayIcon sent, OverlayIcon expected)
        {
            var serializer = new DataContractSerializer(typeof(OverlayIcon));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, sent);
                stream.Position = 0;
                Assert.Equal(expected, (OverlayIcon)serializer.ReadObject(stream));
            }
        }

        // SyncId keeps its LastValidationResult in XML; a stamp written under one name is read back
        // with the meaning the callers test for.
        [Theory]
        [InlineData(ValidationResult.PassCase2_DiffFS, ValidationResult.Dirty)]
        [InlineData(ValidationResult.Fail_Case0_Random, ValidationResult.Mismatch)]
        [InlineData(ValidationResult.Pass_AllSame, ValidationResult.OK)]
        public void ValidationResult_XmlRoundTripKeepsMeaning(ValidationResult written, ValidationResult expected)
        {
            var serializer = new XmlSerializer(typeof(ValidationResult));
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, written);
                using (var reader = new StringReader(writer.ToString()))
                {
                    Assert.Equal(expected, (ValidationResult)serializer.Deserialize(reader));
                }
            }
        }
    }
}
