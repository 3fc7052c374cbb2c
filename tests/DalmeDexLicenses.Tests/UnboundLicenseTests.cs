using DalmeDex.Licenses;
using Xunit;

namespace DalmeDexLicenses.Tests
{
    [Collection("engine")]
    public class UnboundLicenseTests
    {
        private readonly Engine m_Engine;

        public UnboundLicenseTests(Engine engine) { m_Engine = engine; }

        /// <summary>Read unbound, a licence is only parsed: its engine requirement and expiry are not enforced.</summary>
        [Theory]
        [InlineData(Engine.NewEngineDoc, 0UL)]
        [InlineData(Engine.ExpiredDoc, 1577836800UL)]
        public void EndUserLicenceIsReadUnbound(string doc, ulong expirationTime)
        {
            UnboundUserLicense licence = LicenseFactory.Instance.CreateUnboundLicense(m_Engine.Session.GetDocumentLicense(doc));

            Assert.IsType<UnboundUserLicense>(licence);
            Assert.Equal(doc, licence.DocumentID);
            Assert.Equal(Engine.Alice, licence.IssuedTo);
            Assert.Equal(m_Engine.Host, licence.DocServer);
            Assert.Equal(expirationTime, licence.ExpirationTime);
        }

        [Fact]
        public void PublishLicenceIsReadWithItsIssuerAndRepositoryPath()
        {
            const string pl = "<body type=\"Lanneto Publish-License\"><requirements><windows wirm=\"99.0.0.0\"/></requirements>" +
                "<pl><documentId>doc-1</documentId><issuer><name>bob@example.com</name></issuer>" +
                "<documenturl>https://docs.example.com/documents/doc-1</documenturl><currentVersionId>v-2</currentVersionId>" +
                "<path>/Contracts/a.docx</path><workspaceUuid>ws-9</workspaceUuid></pl></body>";

            var licence = Assert.IsType<UnboundPublishLicense>(LicenseFactory.Instance.CreateUnboundLicense(pl));

            Assert.Equal("bob@example.com", licence.IssuedTo);
            Assert.Equal("docs.example.com", licence.DocServer);
            Assert.Equal("v-2", licence.DocumentVersion);
            Assert.Equal("/Contracts/a.docx", licence.CmisPath);
            Assert.Equal("ws-9", licence.CmisWorkspaceId);
            Assert.Null(LicenseFactory.Instance.CreateUnboundLicense("<body type=\"Lanneto CA License\"/>"));
        }
    }
}
