using System;
using System.Linq;
using System.Text;
using DalmeDex.Licenses;
using Xunit;

namespace DalmeDexLicenses.Tests
{
    [Collection("engine")]
    public class LicenseStoreTests
    {
        private readonly Engine m_Engine;

        public LicenseStoreTests(Engine engine) { m_Engine = engine; }

        /// <summary>The handle flow of the RMS-like API the Office side calls (021 RightsManagement).</summary>
        [Fact]
        public void HandlesGiveRightsAndContentCryptorUntilClosed()
        {
            BoundUserLicense licence = Engine.Bind(m_Engine.Session.GetDocumentLicense(Engine.SentToAliceDoc));
            LicenseStore store = LicenseStore.Instance;
            uint rmsHandle = store.GetNewInternalHandle(), lannetoHandle = store.GetNewInternalHandle();
            store.StoreLicense(lannetoHandle, licence);
            licence.StoreRMSHandle(rmsHandle);
            store.ConnectRMSLicenseHandleToDraderenLicenseHandle(rmsHandle, lannetoHandle);

            Assert.Equal(new[] { "VIEW" }, store.GetRMSLicenseObject(rmsHandle).Objects.Select(o => o.Attributes.Single().StrVal));
            Assert.Equal(lannetoHandle, store.GetLannetoLicenseByRMSLicense(rmsHandle));
            Assert.Same(licence, store.GetLicense(lannetoHandle));

            uint cryptorHandle = store.CreateRMSCryptorByRMSLicense(rmsHandle, RMSRightsBehavior.RMS_VIEW);
            RMSCryptor cryptor = store.GetCryptorData(cryptorHandle);
            Assert.Equal(Convert.FromBase64String(licence.ContentKey), cryptor.Key);
            byte[] plain = Encoding.ASCII.GetBytes("two AES blocks of content text!!");
            byte[] cipher = AESUtils.AESEncryptBuffer(cryptor.Key, plain);
            Assert.NotEqual(plain, cipher);
            Assert.Equal(plain, AESUtils.AESDecryptBuffer(cryptor.Key, cipher));

            store.CloseHandle(cryptorHandle);
            store.CloseHandle(rmsHandle);
            Assert.Null(store.GetCryptorData(cryptorHandle));
            Assert.Null(store.GetRMSLicenseObject(rmsHandle));
            Assert.Null(store.GetLicense(lannetoHandle));
        }
    }
}
