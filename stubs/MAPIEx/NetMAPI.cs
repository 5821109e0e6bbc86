// STAND-IN for the MAPIEx library over Outlook's message store, which these machines lack.
// The store is the folder named by the environment variable MAPIEX_STORE (login fails without it):
// the folder itself is the contacts folder, each subfolder a contact folder, each *.contact file a
// contact of NAME=value lines (the NameType and PhoneType names, and COMPANY); the file name is the
// contact's id. Folders and contacts are taken in name order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MAPIEx
{
    public class NetMAPI
    {
        private string m_sStore;
        // Le cartelle aperte: il puntatore di una cartella è la sua posizione + 1
        private List<string> m_oFolders = new List<string>();
        private Queue<string> m_oContents = new Queue<string>();
        private Queue<string> m_oHierarchy = new Queue<string>();

        /// <summary>
        /// This stub always returns true and ignores its argument, unlike MAPIEx, which initialises
        /// MAPI and can report failure.
        /// </summary>
        public static bool Init(bool bMultiThreadedNotifications)
        {
            return true;
        }

        public static void Term()
        {
        }

        /// <summary>
        /// This stub ignores the profile name, unlike MAPIEx, which logs on to the MAPI profile
        /// that it names.
        /// </summary>
        public bool Login(string sProfile)
        {
            m_sStore = Environment.GetEnvironmentVariable("MAPIEX_STORE");
            return !string.IsNullOrEmpty(m_sStore) && Directory.Exists(m_sStore);
        }

        public void Logout()
        {
            m_sStore = null;
        }

        public bool OpenMessageStore()
        {
            return m_sStore != null;
        }

        public IntPtr Folder { get; private set; }

        public bool OpenContacts()
        {
            Folder = Handle(m_sStore);
            return true;
        }

        public bool GetContents()
        {
            return GetContents(Folder);
        }

        public bool GetContents(IntPtr pFolder)
        {
            m_oContents = new Queue<string>(Sorted(Directory.GetFiles(Path(pFolder), "*.contact")));
            return true;
        }

        public bool GetHierarchy(IntPtr pFolder)
        {
            m_oHierarchy = new Queue<string>(Sorted(Directory.GetDirectories(Path(pFolder))));
            return true;
        }

        public IntPtr GetNextSubFolder(StringBuilder sName)
        {
            if (m_oHierarchy.Count == 0)
                return IntPtr.Zero;
            string sFolder = m_oHierarchy.Dequeue();
            sName.Append(System.IO.Path.GetFileName(sFolder));
            return Handle(sFolder);
        }

        public bool GetNextContact(out MAPIContact oContact)
        {
            oContact = m_oContents.Count > 0 ? new MAPIContact(m_oContents.Dequeue()) : null;
            return oContact != null;
        }

        private IntPtr Handle(string sFolder)
        {
            m_oFolders.Add(sFolder);
            return new IntPtr(m_oFolders.Count);
        }

        private string Path(IntPtr pFolder)
        {
            return m_oFolders[pFolder.ToInt32() - 1];
        }

        private static string[] Sorted(string[] asPaths)
        {
            Array.Sort(asPaths, StringComparer.Ordinal);
            return asPaths;
        }
    }

    public class MAPIContact : IDisposable
    {
        public enum NameType { GIVEN_NAME, MIDDLE_NAME, SURNAME }

        public enum PhoneType { WORK_TELEPHONE, WORK_TELEPHONE2, PRIMARY_FAX_TELEPHONE, HOME_TELEPHONE, MOBILE_TELEPHONE, CARRIER_TELEPHONE, RADIO_TELEPHONE, PAGER_TELEPHONE }

        private string m_sID;
        private Dictionary<string, string> m_oFields = new Dictionary<string, string>();

        internal MAPIContact(string sFile)
        {
            m_sID = Path.GetFileNameWithoutExtension(sFile);
            foreach (string sLine in File.ReadAllLines(sFile))
            {
                int iUguale = sLine.IndexOf('=');
                if (iUguale > 0)
                    m_oFields[sLine.Substring(0, iUguale).Trim()] = sLine.Substring(iUguale + 1).Trim();
            }
        }

        public bool GetName(StringBuilder sName, NameType oType)
        {
            return Read(sName, oType.ToString());
        }

        public bool GetCompany(StringBuilder sCompany)
        {
            return Read(sCompany, "COMPANY");
        }

        public bool GetContactID(StringBuilder sID)
        {
            sID.Append(m_sID);
            return true;
        }

        public bool GetPhoneNumber(StringBuilder sNumber, PhoneType oType)
        {
            return Read(sNumber, oType.ToString());
        }

        /// <summary>
        /// This stub's body is empty, while MAPIEx releases the contact's MAPI object here.
        /// </summary>
        public void Dispose()
        {
        }

        private bool Read(StringBuilder sValue, string sField)
        {
            string s;
            if (!m_oFields.TryGetValue(sField, out s))
                return false;
            sValue.Append(s);
            return true;
        }
    }
}
