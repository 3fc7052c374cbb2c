/*
 * Keeps the process-wide table of licence objects by numeric handle, under one static lock.
 * Handles come from GetNewInternalHandle, and StoreLicense adds objects in both directions.
 * ConnectRMSLicenseHandleToDraderenLicenseHandle links an RMS tree's root handle to a bound
 * end-user licence handle. CreateRMSCryptorByRMSLicense needs that link to build a cryptor from
 * the content key, and CloseHandle uses it to drop the end-user licence with the whole RMS tree.
 */
using System;
using System.Collections.Generic;


namespace DalmeDex.Licenses
{
    public class LicenseStore
    {
        static LicenseStore m_Instance = new LicenseStore();
        /// <summary>
        /// Starts at 1000 and is raised before use, so the first handle given out is 1001 and 0 is
        /// never a handle from here.
        /// </summary>
        static uint m_HandlesCounter = CONF_MIN_HANDLE_ID;
        private const int CONF_MIN_HANDLE_ID = 1000;

        /// <summary>
        /// Holds every stored object, cryptors included; m_LicensesToHandles only has the entries
        /// added through StoreLicense.
        /// </summary>
        Dictionary<uint,License> m_HandlesToLicenses = new Dictionary<uint,License>();
        Dictionary<License, uint> m_LicensesToHandles = new Dictionary<License,uint>();
        /// <summary>
        /// RMS root handle to the bound end-user licence handle it was connected to.
        /// </summary>
        Dictionary<uint, uint> m_RmsToEULHandles = new Dictionary<uint, uint>();

        /// <summary>
        /// Monitor locks are re-entrant, so CloseHandle and CreateRMSCryptorByRMSLicense can call
        /// methods that take this same lock again.
        /// </summary>
        static object m_Lock = new object();

        private LicenseStore()
        {            
        }
        
        public static LicenseStore Instance
        {
            get
            {
                return m_Instance;
            }
        }

        public uint GetNewInternalHandle()
        {
            lock (m_Lock)
            {
                m_HandlesCounter++;
                // On reaching UInt32.MaxValue the counter restarts at 1000: from UInt32.MaxValue -
                // 1 the next call returns 1000, not UInt32.MaxValue.
                if (m_HandlesCounter == UInt32.MaxValue)
                {
                    m_HandlesCounter = CONF_MIN_HANDLE_ID;
                }
                return m_HandlesCounter;
            }

        }

        public void CloseHandle(uint handle)
        {
            RMSLicense parentLicense = null;
            lock (m_Lock)
            {
                License removedLicense = null;

                if (!m_HandlesToLicenses.TryGetValue(handle, out removedLicense))
                {
                    Logger.Log.Warn("Failed to close handle because it doesn't exist, handle: " + handle);
                    return;
                }

                if (removedLicense is RMSLicense)
                {
                    parentLicense = removedLicense as RMSLicense;
                    // Closing any node of an RMS tree climbs to its root, so the whole tree is
                    // removed, not just the node named by handle.
                    while (parentLicense.ParentObject != null)
                    {
                        parentLicense = parentLicense.ParentObject;
                    }
                    uint rmsHandle;
                    m_LicensesToHandles.TryGetValue(parentLicense, out rmsHandle);
                    // TryGetValue leaves 0 when the root has no handle, and 0 is treated as not
                    // found.
                    if (rmsHandle > 0)
                    {
                        CleanHandlesFromStore(parentLicense);

                        uint eulHandle;
                        m_RmsToEULHandles.TryGetValue(rmsHandle, out eulHandle);
                        if (eulHandle > 0)
                        {
                            // The linked end-user licence is removed from the forward map only.
                            m_HandlesToLicenses.Remove(eulHandle);
                        }
                    }
                }
                else if (removedLicense is RMSCryptor)
                {
                    m_HandlesToLicenses.Remove(handle);
                }
                else
                {
                    Logger.Log.Warn("tmp exists but isn't removed " + removedLicense);
                }
            }
        }
        
        public void ConnectRMSLicenseHandleToDraderenLicenseHandle(uint rmsHandle, uint confLicenseHandle)
        {
            lock (m_Lock)
            {
                License eulLicense, somethingLicense;
                m_HandlesToLicenses.TryGetValue(rmsHandle, out somethingLicense);
                m_HandlesToLicenses.TryGetValue(confLicenseHandle, out eulLicense);

                // Both handles must already be stored, the first as an RMSLicense and the second
                // as a BoundUserLicense; otherwise nothing is linked. A later call for the same
                // RMS handle replaces the link.
                if (somethingLicense == null || !(somethingLicense is RMSLicense) || eulLicense == null || !(eulLicense is BoundUserLicense))
                {
                    Logger.Log.Error("Wrong license types");
                    return;
                }
                m_RmsToEULHandles[rmsHandle] = confLicenseHandle;
            }
        }

        public uint CreateRMSCryptorByRMSLicense(uint rmsLicenseRoot, string right)
        {
            RMSCryptor cryptor;
            uint rmsCryptorHandle;

            lock (m_Lock)
            {
                // The indexer throws KeyNotFoundException when the RMS handle was never connected,
                // so the connect call must come first.
                uint eulHandle = m_RmsToEULHandles[rmsLicenseRoot];

                BoundUserLicense lannetoLicense =
                    m_HandlesToLicenses[eulHandle] as BoundUserLicense;

                string cryptographicKey = lannetoLicense.ContentKey;

                cryptor = new RMSCryptor();
                // ContentKey must be Base64 text; otherwise Convert.FromBase64String throws
                // FormatException.
                cryptor.Key = Convert.FromBase64String(cryptographicKey);
                cryptor.IssuedTo = lannetoLicense.IssuedTo;

                rmsCryptorHandle = GetNewInternalHandle();

                // The cryptor goes only into the forward map, so CloseHandle on its handle removes
                // just this entry.
                m_HandlesToLicenses[rmsCryptorHandle] = cryptor;
            }
            return rmsCryptorHandle;
        }

        public uint GetLannetoLicenseByRMSLicense(uint rmsHandle)
        {
            uint eulHandle;
            lock(m_Lock)
            {
                m_RmsToEULHandles.TryGetValue(rmsHandle, out eulHandle);
            }
            return eulHandle;
        }

        public RMSCryptor GetCryptorData(uint cryptorHandle)
        {
            RMSCryptor cryptor;
            lock (m_Lock)
            {
                License license;
                m_HandlesToLicenses.TryGetValue(cryptorHandle, out license);
                // Null when the handle is unknown or holds another type; GetLicense and
                // GetRMSLicenseObject work the same way.
                cryptor = license as RMSCryptor;
            }
            return cryptor;
        }

        public BoundUserLicense GetLicense(uint handle)
        {
            BoundUserLicense license;
            lock(m_Lock)
            {
                License l;
                m_HandlesToLicenses.TryGetValue(handle, out l);
                license = l as BoundUserLicense;
            }
            return license;
        }

        public RMSLicense GetRMSLicenseObject(uint hQueryObject)
        {
            RMSLicense rmsLicenseObject;
            lock(m_Lock)
            {
                License l;
                m_HandlesToLicenses.TryGetValue(hQueryObject, out l);
                rmsLicenseObject = l as RMSLicense;
            }
            return rmsLicenseObject;
        }

        public void StoreLicense(uint localHandle, License license)
        {
            lock(m_Lock)
            {
                // Storing under an existing handle replaces its object; storing one object under a
                // second handle leaves the reverse map pointing at the later handle.
                m_HandlesToLicenses[localHandle] = license;
                m_LicensesToHandles[license] = localHandle;
            }
        }

        private void CleanHandlesFromStore(RMSLicense rmsLicenseRoot)
        {

            lock (m_Lock)
            {
                try
                {
                    int numOfObjects = rmsLicenseRoot.Objects.Count;
                    // Children are cleared before their parent, depth first. Each call has its own
                    // try, so a child without a handle is logged while its siblings and parent are
                    // still removed.
                    if (numOfObjects > 0)
                    {
                        for (int i = 0; i < numOfObjects; i++)
                        {
                            CleanHandlesFromStore(rmsLicenseRoot.Objects[i]);
                        }
                    }
                    // Throws KeyNotFoundException for a node that was never stored, which the
                    // catch below logs.
                    uint licenseHandle = m_LicensesToHandles[rmsLicenseRoot];
                    if (licenseHandle > 0)
                    {
                        m_HandlesToLicenses.Remove(licenseHandle);
                        m_LicensesToHandles.Remove(rmsLicenseRoot);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log.ErrorException("Failed to clean handle", e);
                }
            }
        }
    }
}
