using System;
using System.Linq;
using AddinExpress.MSO;
using Xunit;

namespace OfficePlugin.Tests
{
    public class AddinTests : IClassFixture<Engine>
    {
        private readonly Engine m_Engine;

        public AddinTests(Engine engine)
        {
            m_Engine = engine;
        }

        /// <summary>The host's events component is made in the add-in's container; after shutdown its events reach no one.</summary>
        [Theory]
        [InlineData("Word", typeof(ADXWordAppEvents))]
        [InlineData("Excel", typeof(ADXExcelAppEvents))]
        [InlineData("PowerPoint", typeof(ADXPowerPointAppEvents))]
        [InlineData("Outlook", null)]
        public void Load_PicksTheHostsHandler_AndShutdownDetachesIt(string name, Type events)
        {
            string doc = Guid.NewGuid().ToString();
            string path = m_Engine.Document("shutdown-" + name + ".bin", doc);
            using (var host = new OfficeHost(name))
            {
                Assert.Equal(events == null ? new Type[0] : new[] { events }, host.Components.Select(c => c.GetType()).ToArray());
                if (events == null) return;

                host.Shutdown();
                host.Open(path);
            }
            Assert.Empty(m_Engine.Reports(doc));
        }

        [Theory]
        [InlineData("Word")]
        [InlineData("Excel")]
        [InlineData("PowerPoint")]
        public void ProtectedDocument_OpenSavePrint_AreReported_UnprotectedAreNot(string name)
        {
            string doc = Guid.NewGuid().ToString();
            string path = m_Engine.Document("protected-" + name + ".bin", doc);
            using (var host = new OfficeHost(name))
            {
                host.Open(path);
                host.Save(false);
                host.Save(true);
                host.Print();
                host.Close();

                string plain = m_Engine.Document("plain-" + name + ".bin", null);
                host.Open(plain);
                host.Save(true);
                host.Print();
                host.Close();
            }

            Assert.Equal(new[] { "VIEW", "EDIT", "EDIT", "PRINT" }.Select(t => "127.0.0.1 " + t), m_Engine.Reports(doc));
        }

        [Fact]
        public void DroppedChannel_IsReplaced_AndTheReportStillArrives()
        {
            string doc = Guid.NewGuid().ToString();
            string path = m_Engine.Document("dropped.bin", doc);
            m_Engine.DropChannel();
            using (var host = new OfficeHost("Word"))
            {
                host.Open(path);
            }

            Assert.Equal(new[] { "127.0.0.1 VIEW" }, m_Engine.Reports(doc));
        }

        /// <summary>A document's label is read once while it is open; after close the next event reads the file again.</summary>
        [Theory]
        [InlineData("Word")]
        [InlineData("Excel")]
        [InlineData("PowerPoint")]
        public void Close_ForgetsTheDocument(string name)
        {
            string first = Guid.NewGuid().ToString(), second = Guid.NewGuid().ToString();
            string path = m_Engine.Document("relabelled-" + name + ".bin", first);
            using (var host = new OfficeHost(name))
            {
                host.Open(path);
                m_Engine.Document("relabelled-" + name + ".bin", second);
                host.Print();
                host.Close();
                host.Print();
            }

            Assert.Equal(new[] { "127.0.0.1 VIEW", "127.0.0.1 PRINT" }, m_Engine.Reports(first));
            Assert.Equal(new[] { "127.0.0.1 PRINT" }, m_Engine.Reports(second));
        }

        /// <summary>Closing a document that is not the active one forgets that document, not the active one.</summary>
        [Theory]
        [InlineData("Word")]
        [InlineData("Excel")]
        public void Close_OfAnInactiveDocument_ForgetsThatDocument(string name)
        {
            string first = Guid.NewGuid().ToString(), second = Guid.NewGuid().ToString();
            string path = m_Engine.Document("inactive-" + name + ".bin", first);
            using (var host = new OfficeHost(name))
            {
                object document = host.Open(path);
                host.Open(m_Engine.Document("active-" + name + ".bin", null));
                m_Engine.Document("inactive-" + name + ".bin", second);
                host.Close(document);
                host.Open(path);
            }

            Assert.Equal(new[] { "127.0.0.1 VIEW" }, m_Engine.Reports(first));
            Assert.Equal(new[] { "127.0.0.1 VIEW" }, m_Engine.Reports(second));
        }
    }
}
