using System;
using System.Linq;
using System.Runtime.InteropServices;
using DalmeDex.Licenses;
using WELSAVO.SrvCalls.Logic;
using Xunit;

namespace TelbeTro.Tests
{
    /// <summary>The COM API's rights management over licences the stub issues.</summary>
    [Collection("engine")]
    public class RightsTests
    {
        private readonly Engine m_Engine;

        public RightsTests(Engine engine) { m_Engine = engine; }

        public static TheoryData<string, string, LicenseCode> Codes = new TheoryData<string, string, LicenseCode>
        {
            { Engine.Alice, Engine.AgreementDoc, LicenseCode.eAcqLicense },
            { Engine.Alice, Engine.ExpiredDoc, LicenseCode.eAcqExpired },
            { Engine.Alice, Engine.RevokedDoc, LicenseCode.eAcqRevoked },
            // Bob has no session on this engine and no licence kept here.
            { Engine.Bob, Engine.AgreementDoc, LicenseCode.eAcqNoPermissions },
        };

        [Theory]
        [MemberData(nameof(Codes))]
        public void AcquireLicense_AnswersWithTheLicencesCode(string user, string doc, LicenseCode expected)
        {
            IRightsManagement rm = new SollaNo().RightsManagement;
            rm.AcquireLicenseEx(user, m_Engine.Url, m_Engine.Il(doc), new AuthEnvEx { appType = (uint)AppType.AppType_Word },
                out LicenseCode code, out string message, out string newUL, out string version, out string url);

            Assert.Equal(expected, code);
            Assert.Equal(expected == LicenseCode.eAcqLicense, !string.IsNullOrEmpty(newUL));
            Assert.Equal(expected != LicenseCode.eAcqLicense, !string.IsNullOrEmpty(message));
            // A licence granted is kept for offline use.
            Assert.Equal(expected == LicenseCode.eAcqLicense, rm.HasLicense(user, m_Engine.Il(doc)));
        }

        [Fact]
        public void BoundLicence_IsQueried_AndItsKeyEncrypts()
        {
            IRightsManagement rm = new SollaNo().RightsManagement;
            string xml = m_Engine.Session.GetDocumentLicense(Engine.AgreementDoc);
            rm.CreateBoundLicense(xml, new AuthEnvEx { appType = (uint)AppType.AppType_Word }, out uint rms, out uint lanneto);

            Assert.NotEqual(0u, rms);
            Assert.Equal(xml, rm.GetOriginalLicense(rms));
            Assert.Equal("{5C89B8C2-9072-4F43-88D0-F61412F3132F}", rm.GetBoundLicenseAttribute(rms, "content-id-value", 0));
            uint count = rm.GetBoundLicenseObjectsCount(rms, "right");
            string[] rights = Enumerable.Range(0, (int)count).Select(i => (string)rm.GetBoundLicenseAttribute(rm.GetBoundLicenseObject(rms, "right", (uint)i), "name", 0)).ToArray();
            Assert.Equal("DOCEDIT,EDIT,EXTRACT,OBJMODEL,OUTSIDE,PRINT,VIEW", string.Join(",", rights.OrderBy(r => r, StringComparer.Ordinal)));
            Assert.Equal(License.E_DRM_QUERY_REPORTS_NO_RESULTS, Assert.Throws<COMException>(() => rm.GetBoundLicenseObject(rms, "right", count)).ErrorCode);
            Assert.Equal(License.E_DRM_QUERY_REPORTS_NO_RESULTS, Assert.Throws<COMException>(() => rm.GetBoundLicenseAttributeCount(rms, "until-time")).ErrorCode);

            string plain = "Sixteen chars...";
            string cipher = rm.Encrypt(rm.CreateEnablingBitsEncryptor(rms, "EDIT"), 32, plain);
            Assert.NotEqual(plain, cipher);
            Assert.Equal(plain, rm.Decrypt(rm.CreateEnablingBitsDecryptor(rms, "EDIT"), 32, cipher));
            rm.CloseQueryHandle(rms);
        }

        /// <summary>Bob's licence is encrypted for his key, which this engine does not hold.</summary>
        [Fact]
        public void LicenceOfAnotherUser_IsRefused()
        {
            var bob = new ApiSession(m_Engine.Url);
            Assert.Equal(WELSAVO.Interfaces.LoginResult.Success, bob.StartSessionWithPassword(Engine.Bob, "bobpass"));
            string xml = bob.GetDocumentLicense(Engine.AgreementDoc);
            IRightsManagement rm = new SollaNo().RightsManagement;

            var ex = Assert.Throws<COMException>(() => rm.CreateBoundLicense(xml, new AuthEnvEx(), out _, out _));
            Assert.Equal(License.E_LICENSE_DECRYPT_FAILED, ex.ErrorCode);
        }
    }
}
