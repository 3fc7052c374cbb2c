using DalmeDex.Licenses;
using Xunit;

namespace DalmeDexLicenses.Tests
{
    [Collection("engine")]
    public class LicenseSynchronizerTests
    {
        private readonly Engine m_Engine;

        public LicenseSynchronizerTests(Engine engine) { m_Engine = engine; }

        /// <summary>
        /// The seed's revoked document gets no licence and stays queued until the revocation check
        /// drops it; a document deleted after its licence was stored loses that licence.
        /// </summary>
        [Fact]
        public void QueuedLicencesAreFetchedAndThoseOfRevokedOrDeletedDocumentsDropped()
        {
            string revokedLicence = "GET /api/2.0/documents/" + Engine.RevokedDoc + "/1/license";
            LicenseSynchronizer sync = LicenseSynchronizer.Instance;
            sync.AddToLicenseQueue(Engine.AgreementDoc, null, false);
            sync.AddToLicenseQueue(Engine.Q1Doc, null, false);
            sync.AddToLicenseQueue(Engine.RevokedDoc, null, false);

            sync.UpdateLicenses(6, 100, true);
            sync.UpdateLicenses(6, 100, true);
            using (var dal = m_Engine.Dal())
            {
                Assert.True(dal.Licenses.LicenseExists(Engine.Alice, Engine.AgreementDoc, null));
                Assert.True(dal.Licenses.LicenseExists(Engine.Alice, Engine.Q1Doc, null));
                Assert.False(dal.Licenses.LicenseExists(Engine.Alice, Engine.RevokedDoc, null));
            }
            Assert.Equal(2, m_Engine.Requests(revokedLicence));

            Assert.True(m_Engine.Session.DeleteDocument(Engine.AgreementDoc));
            sync.RevokeAndDeleteLicensesForAllUsers();
            sync.UpdateLicenses(6, 100, true);
            using (var dal = m_Engine.Dal())
            {
                Assert.False(dal.Licenses.LicenseExists(Engine.Alice, Engine.AgreementDoc, null));
                Assert.True(dal.Licenses.LicenseExists(Engine.Alice, Engine.Q1Doc, null));
            }
            Assert.Equal(2, m_Engine.Requests(revokedLicence));
        }

        /// <summary>A fetched licence is kept under its server as the settings hold it, where the user's sign-out deletes it.</summary>
        [Fact]
        public void FetchedLicence_GoesWithTheUsersLicencesOfItsServer()
        {
            LicenseSynchronizer.Instance.AddToLicenseQueue(Engine.Q1Doc, null, false);

            LicenseSynchronizer.Instance.UpdateLicenses(6, 100, true);

            using (var dal = m_Engine.Dal())
            {
                Assert.True(dal.Licenses.LicenseExists(Engine.Alice, Engine.Q1Doc, null));
                dal.Licenses.DeleteUserLicenses(Engine.Alice, m_Engine.Url);
                Assert.False(dal.Licenses.LicenseExists(Engine.Alice, Engine.Q1Doc, null));
            }
        }
    }
}
