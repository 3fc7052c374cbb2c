using System;
using System.Linq;
using DalmeDex.Licenses;
using WELSAVO.SrvCalls.Logic;
using Xunit;

namespace DalmeDexLicenses.Tests
{
    [Collection("engine")]
    public class BoundLicenseTests
    {
        private readonly Engine m_Engine;

        public BoundLicenseTests(Engine engine) { m_Engine = engine; }

        [Theory]
        [InlineData(Engine.Q1Doc, "DOCEDIT,EDIT,EXTRACT,OBJMODEL,OUTSIDE,PRINT,VIEW", 0x914, null)]
        [InlineData(Engine.SentToAliceDoc, "VIEW", 0x100, Engine.Alice)]
        public void LicenceIsBoundForTheUserWithItsRightsWatermarkAndContentKey(string doc, string officeRights, int pdfPermissions, string watermarkLine1)
        {
            BoundUserLicense licence = Engine.Bind(m_Engine.Session.GetDocumentLicense(doc));
            licence.ValidateLicense(Engine.Alice, licence.DocServer);

            Assert.Equal(Engine.Alice, licence.IssuedTo);
            Assert.Equal(doc, licence.DocumentID);
            Assert.Equal(officeRights, string.Join(",", new RMSRightsBehavior(new AuthEnv()).GetAppRights(licence.UserRights).OrderBy(r => r, StringComparer.Ordinal)));
            Assert.Equal(pdfPermissions, new PDFRightsBehavior().GetAppRightsAsPElementInt(licence.UserRights));
            Assert.Equal(watermarkLine1, licence.TopWM_Line1);
            Assert.Equal(32, Convert.FromBase64String(licence.ContentKey).Length);
            // The licence written back for the user binds again to the same content key.
            Assert.Equal(licence.ContentKey, Engine.Bind(licence.GenerateEULWithoutHeader()).ContentKey);
        }

        public static TheoryData<string, string, int> Refusals = new TheoryData<string, string, int>
        {
            { Engine.Alice, Engine.NewEngineDoc, License.E_ENGINE_VERSION_TOO_OLD_FOR_LICENSE },
            { Engine.Alice, Engine.ExpiredDoc, License.E_PERMISSION_EXPIRED },
            // Bob's licence is encrypted for his key, which this engine does not hold.
            { Engine.Bob, Engine.Q1Doc, License.E_LICENSE_DECRYPT_FAILED },
        };

        [Theory]
        [MemberData(nameof(Refusals))]
        public void LicenceIsRefused(string user, string doc, int hresult)
        {
            ApiSession session = user == Engine.Bob ? m_Engine.BobSession : m_Engine.Session;
            string xml = session.GetDocumentLicense(doc);

            Exception ex = Record.Exception(() => Engine.Bind(xml).ValidateLicense(user, m_Engine.Host));

            Assert.NotNull(ex);
            Assert.Equal(hresult, ex.HResult);
        }

        public static TheoryData<bool, int> PassedTimes = new TheoryData<bool, int>
        {
            { true, License.E_LICENSE_VALIDITY_EXPIRED },
            { false, License.E_LICENSE_UPDATE_REQUIRED },
        };

        /// <summary>The licence is written back for the user (GenerateEULWithoutHeader) with its validity or update time passed.</summary>
        [Theory]
        [MemberData(nameof(PassedTimes))]
        public void LicenceWhoseTimeHasPassedIsRefused(bool validityPassed, int hresult)
        {
            BoundUserLicense licence = Engine.Bind(m_Engine.Session.GetDocumentLicense(Engine.Q1Doc));
            ulong passed = licence.IssuedTime - 60;
            if (validityPassed) licence.ValidUntil = passed; else licence.UpdateTime = passed;
            BoundUserLicense rewritten = Engine.Bind(licence.GenerateEULWithoutHeader());

            Exception ex = Record.Exception(() => rewritten.ValidateLicense(Engine.Alice, m_Engine.Host));

            Assert.NotNull(ex);
            Assert.Equal(hresult, ex.HResult);
        }
    }
}
