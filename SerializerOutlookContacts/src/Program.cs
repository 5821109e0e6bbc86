/*
 * Reads the contacts of the Outlook profile through MAPI and saves them with
 * TlcSerializeObject.CryptSerializeObject into OutlookContacts.dat in the data directory. Main
 * takes the ini path and optional log and data directories from the command line and sets up
 * logging. It then calls NetMAPI.Init, Login, OpenMessageStore, OpenContacts and GetContents in
 * that order, and stops with a log entry at the first step that fails. LoadOutlookContacts walks
 * the contacts folder and its subfolders recursively through the shared pointer list
 * m_oListaPuntatori, and InsertInList adds one dictionary entry per non-empty phone number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BluesOneIPlugins;
using MAPIEx;
using TelcenLibrary;
using System.Windows.Forms;

namespace SerializerOutlookContacts
{
    /// <summary>
    /// All state is held in static fields, so Main, LoadOutlookContacts and InsertInList share one
    /// collection and one folder list for the single run of the program.
    /// </summary>
    class Program
    {
        //LISTA DELLE CARTELLE DI OUTLOOK DA CERCARE
        private static List<IntPtr> m_oListaPuntatori = new List<IntPtr>();
        //LISTA DEI CONTATTI
        private static Dictionary<string, OutLookContact> m_oObjContactCollection = new Dictionary<string, OutLookContact>();
        /// <summary>
        /// Stays null until InitializeLogManager runs; every method after that logs through it.
        /// </summary>
        private static TlcLog m_oLog = null;
        private static TlcIni m_oIni = null;
        /// <summary>
        /// The three paths are set by Main from the arguments or from the executable's directory,
        /// and they are stored without a trailing backslash.
        /// </summary>
        private static string m_sLogPath = "";
        private static string m_sFileIni = "";
        private static string m_sDataPath = "";

        private const string sSECTION_GENERALE = "General";
        private const string sENTRY_ENABLE_LOG = "EnableLog";
        private const string sTRUE_VALUE = "1";
        /// <summary>
        /// Joined to m_sDataPath with a backslash to give the full path of the serialized contacts
        /// file.
        /// </summary>
        private const string sDATA_FILE_OUTLOOK = "OutlookContacts.dat";
        /// <summary>
        /// Passed together with sKEY_IV_SERIALIZE as the key and IV arguments of
        /// CryptSerializeObject.
        /// </summary>
        private const string sKEY_SERIALIZE = "CHANGEME";
        private const string sKEY_IV_SERIALIZE = "CHANGEIV";

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                NetMAPI oMapi;
                bool bContattiCaricati = false;
                int iParams = args.Length;
                // With more than three arguments no case matches, so the paths keep their initial
                // values and the ini file check below decides whether to go on.
                switch (iParams)
                {
                    case 0:
                        return;       //ESCE PERCHé NON CI SONO PARAMETRI SUFFICIENTI   

                    case 1:           //ALMENO IL NOME DEL FILE INI E' PRESENTE
                        m_sFileIni = args[0];     //CARICO IL PATH DEL FILE INI
                        m_sLogPath = m_sDataPath = System.Windows.Forms.Application.StartupPath;         //CARICO PATH DI LOG E DATI UGUALI ALLA DIRECTORY DELL'EXE_SERIALIZER
                        break;

                    case 2:           //PARAMETRO DEL FILE DI CONFIGURAZIONE E IL PATH DI SCRITTURA DEL FILE LOG
                        m_sFileIni = args[0];     //CARICO IL PATH DEL FILE INI
                        m_sLogPath = args[1];     //CARICO IL PATH DI SCRITTURA DEL FILE LOG
                        m_sDataPath = System.Windows.Forms.Application.StartupPath;       //IL PATH DEI DATI SERIALIZZATI VIENE PRESO DALLA DIRECTORY DELL'EXE_SERIALIZER
                        break;

                    case 3:           //PARAMETRO FILE INI, LOG E PATH DEI DATI
                        m_sFileIni = args[0];     //CARICO IL PATH DEL FILE INI
                        m_sLogPath = args[1];     //CARICO IL PATH DI SCRITTURA DEL FILE LOG
                        m_sDataPath = args[2];    //CARICO IL PATH DEI DATI
                        break;
                }

                // Trailing backslashes are removed because later code appends its own separator,
                // e.g. a log path "D:\Logs\" becomes "D:\Logs" and then
                // "D:\Logs\SerializerOutlookContacts.log".
                m_sLogPath = m_sLogPath.TrimEnd('\\');    //TOLGO IL BACKSLASH SULLA DESTRA
                m_sDataPath = m_sDataPath.TrimEnd('\\');

                if (!File.Exists(m_sFileIni))
                {
                    return;   //ESCE PERCHé IL FILE INI NON ESISTE
                }

                // The fallbacks run before InitializeLogManager because the log file path is built
                // from m_sLogPath at that point.
                if (!Directory.Exists(m_sLogPath))
                {
                    m_sLogPath = System.Windows.Forms.Application.StartupPath;
                }
                if (!Directory.Exists(m_sDataPath))
                {
                    m_sDataPath = System.Windows.Forms.Application.StartupPath;
                }

                //CARICO LA CONFIGURAZIONE E INIZIALIZZO IL FILE DI LOG
                InitializeLogManager();

                // Logged after the fallbacks, so the values shown are the effective paths and not
                // necessarily the raw arguments.
                m_oLog.Log(LogType.INFO, "Main", string.Format("Parametri di avvio: args[0]: {0} - args[1]: {1} - args[2]: {2}", m_sFileIni, m_sLogPath, m_sDataPath));

                m_oLog.Log(LogType.INFO, "Main", "Stò per eseguire la funzione NetMAPI.Init");
                // NetMAPI.Init must succeed before a NetMAPI instance is created. Once it has
                // succeeded, the normal exits from this block reach NetMAPI.Term.
                if (NetMAPI.Init(true))
                {
                    m_oLog.Log(LogType.INFO, "Main", "Eseguita la NetMAPI.Init");
                    oMapi = new NetMAPI();
                    if (oMapi.Login(m_sLogPath))      //SE IL LOGIN VA A BUON FINE ALLORA ANDIAMO AVANTI...
                    {
                        m_oLog.Log(LogType.INFO, "Main", "Eseguita la oMapi.Login");
                        //SE E' POSSIBILE APRIRE IL MESSAGE STORE ALLORA ANDIAMO AVANTI .....
                        if (oMapi.OpenMessageStore())
                        {
                            m_oLog.Log(LogType.INFO, "Main", "Eseguita la oMapi.OpenMessageStore");
                            // Because of the short-circuit &&, GetContents is only called when
                            // OpenContacts has succeeded.
                            if (oMapi.OpenContacts() && oMapi.GetContents())
                            {
                                m_oLog.Log(LogType.INFO, "Main", "Eseguita la oMapi.OpenContacts && oMapi.GetContents");
                                // The root contacts folder pointer seeds m_oListaPuntatori, which
                                // LoadOutlookContacts later uses to go back to folders whose
                                // hierarchy has not yet been walked.
                                if (oMapi.Folder != IntPtr.Zero)
                                    m_oListaPuntatori.Add(oMapi.Folder);
                                else
                                {
                                    // When the folder pointer is zero, the session is closed and
                                    // MAPI is terminated here before returning, because the shared
                                    // Logout and Term calls below are skipped.
                                    m_oLog.Log(LogType.INFO, "Main", "Il puntatore oMapi.Folder è NULL e quindi non posso accedere alla cartella contatti");
                                    oMapi.Logout();
                                    m_oLog.Log(LogType.INFO, "Main", "Eseguita la oMapi.Logout");
                                    NetMAPI.Term();
                                    return;
                                }
                                
                                m_oLog.Log(LogType.INFO, "Main", "Ho aggiunto alla lista il puntatore della cartella");
                                LoadOutlookContacts(oMapi);
                                // The flag is set even when no contact was added, so an empty
                                // collection is still written and replaces an earlier data file.
                                bContattiCaricati = true;

                                m_oLog.Log(LogType.INFO, "Main", "I dati sono stati caricati da Outlook");

                                if (m_oObjContactCollection != null)
                                {
                                    m_oLog.Log(LogType.INFO, "Main", "Sono stati caricati contatti: " + m_oObjContactCollection.Count.ToString());
                                }
                            }
                            else
                            {
                                m_oLog.Log(LogType.ERROR, "Main", "La funzione oMapi.OpenContacts() && oMapi.GetContents() è fallita");
                            }
                        }
                        else
                        {
                            m_oLog.Log(LogType.ERROR, "Main", "La funzione oMapi.OpenMessageStore() è fallita");
                        }

                        // The data file is written only when the contacts were read, so a store or
                        // contact folder that failed to open leaves an earlier file as it is.
                        if (bContattiCaricati && !TlcSerializeObject.CryptSerializeObject(m_oObjContactCollection, m_sDataPath + "\\" + sDATA_FILE_OUTLOOK,sKEY_SERIALIZE, sKEY_IV_SERIALIZE))
                        {
                            // A failed write is only logged, and the program still logs out and
                            // terminates MAPI.
                            m_oLog.Log(LogType.ERROR, "Main", "Fallita la funzione si Serialize nel path: " + m_sDataPath );
                        }
                        System.Threading.Thread.Sleep(1000);
                        oMapi.Logout();
                    }
                    else
                    {
                        // This branch runs when oMapi.Login returns false.
                        m_oLog.Log(LogType.ERROR, "Main", "La funzione NetMAPI.Init(true) è fallita");
                    }
                    //INVOCO LA TERMINAZIONE DELLE MAPI
                    NetMAPI.Term();
                }
                else
                {
                    m_oLog.Log(LogType.ERROR, "Main", "La funzione NetMAPI.Init è fallita");
                }
            }
            catch (Exception eEx)
            {
                // Errors that escape the inner handlers end the run here, and the MAPI calls that
                // follow in the try block are skipped.
                m_oLog.Log(LogType.ERROR, "Main", "Catch nel tentativo di accedere alle MAPI");
                m_oLog.LogException(eEx);
                return;
            }
        }

        /// <summary>
        /// METODO CHE INSERISCE IL CONTATTO ALL'INTERNO DELLA LISTA DEI CONTATTI
        /// </summary>
        private static void InsertInList(string sKey,string sEntryContact , string sContatto,string sAzienda, PhoneNumberType oType)
        {
            try
            {
                // Contacts without a number for a given phone type produce no entry for that type,
                // so a contact with no numbers at all is not stored.
                if (sKey != null && sKey.Length > 0)    //CONTROLLO CHE SIA VALIDO IL NUMERO TELEFONICO
                {
                    OutLookContact oOutlookContact = new OutLookContact();
                    oOutlookContact.sContact = sContatto;
                    oOutlookContact.sCompany = sAzienda;
                    oOutlookContact.sIDContatto = sEntryContact;
                    oOutlookContact.sPhoneNumber = sKey;
                    oOutlookContact.oNumType = oType; 
                    // The key is the number, a space and the assembled name, which already ends
                    // with a space, e.g. number "123" and name "A B " give "123 A B ". A second
                    // entry with the same key makes Add throw; the catch below logs it and keeps
                    // the first entry.
                    m_oObjContactCollection.Add(sKey + " " + sContatto, oOutlookContact);
                }
            }
            catch (Exception eEx)
            {
                m_oLog.Log(LogType.ERROR, "InsertInList", "Errore nell'inserimento del contatto");
                m_oLog.LogException(eEx);
            }
        }
        /// <summary>
        /// ESPORTA TUTTI I CONTATTI
        /// </summary>
        /// <param name="mapi"></param>
        private static void LoadOutlookContacts(NetMAPI mapi)
        {
            // Reads every contact of the current contents table, then moves to the next subfolder
            // or returns to a stored folder and calls itself again. Each call drains the contacts
            // that GetNextContact still yields before it looks at folders.
            MAPIContact oContact = null;

            m_oLog.Log(LogType.INFO, "LoadOutlookContacts", "Avvio la routine di ricerca contatti");
            try
            {
                //CICLO PER VISUALIZZARE TUTTI I CONTATTI
                while (mapi.GetNextContact(out oContact))
                {
                    try
                    {
                        string sContatto = "", sAzienda = "", sEntryContact ="";

                        m_oLog.Log(LogType.INFO, "LoadOutlookContacts", "Mi creo le variabili per i valori dei contatti");
                        // The buffers are filled by the MAPIContact calls below, and each one is
                        // emptied after use so it can be reused for the next field.
                        StringBuilder oNome = new StringBuilder(1024), oCompany = new StringBuilder(1024), oPhonenumber = new StringBuilder(1024), oEntryContact = new StringBuilder(1024);

                        // Given, middle and surname are joined in that order, each followed by a
                        // space, and empty parts are skipped; e.g. given "A" and surname "B" give
                        // "A B ".
                        oContact.GetName(oNome, MAPIContact.NameType.GIVEN_NAME);       //NOME DEL CONTATTO
                        if (oNome.Length > 0)
                        {
                            sContatto = sContatto + oNome.ToString() + " ";
                        }
                        oNome = oNome.Remove(0, oNome.Length);
                        m_oLog.Log(LogType.INFO, "LoadOutlookContacts", "Preso GIVEN_NAME: " + oNome);

                        oContact.GetName(oNome, MAPIContact.NameType.MIDDLE_NAME);      //SECONDO NOME DEL CONTATTO
                        if (oNome.Length > 0)
                        {
                            sContatto = sContatto + oNome.ToString() + " ";
                        }
                        oNome = oNome.Remove(0, oNome.Length);
                        m_oLog.Log(LogType.INFO, "LoadOutlookContacts", "Preso MIDDLE_NAME: " + oNome);

                        oContact.GetName(oNome, MAPIContact.NameType.SURNAME);      //COGNOME DEL CONTATTO
                        if (oNome.Length > 0)
                        {
                            sContatto = sContatto + oNome.ToString() + " ";
                        }
                        oNome = oNome.Remove(0, oNome.Length);
                        m_oLog.Log(LogType.INFO, "LoadOutlookContacts", "Preso SURNAME: " + oNome);

                        // Company and contact ID are read once and copied into every entry made
                        // for this contact.
                        oContact.GetCompany(oCompany);                              //AZIENDA DEL CONTATTO
                        sAzienda = oCompany.ToString();

                        oContact.GetContactID(oEntryContact);
                        sEntryContact = oEntryContact.ToString();

                        m_oLog.Log(LogType.INFO, "LoadOutlookContacts", "Preso l'intero contatto, ora aggiungo alla lista: " + sContatto);
                        m_oLog.Log(LogType.INFO, "LoadOutlookContacts", "Preso l'intero contatto, con ID: " + sEntryContact);

                        //PRENDO IL PRIMO NUMERO TELEFONICO
                        oContact.GetPhoneNumber(oPhonenumber, MAPIContact.PhoneType.WORK_TELEPHONE);
                        // Each phone field becomes a separate entry. Work and second work map to
                        // UFFICIO, fax and radio to ALTRO, home to CASA, mobile and carrier to
                        // CELLULARE, and pager to PAGER.
                        InsertInList(oPhonenumber.ToString(), sEntryContact, sContatto, sAzienda, PhoneNumberType.UFFICIO);
                        oPhonenumber = oPhonenumber.Remove(0, oPhonenumber.Length);

                        //PRENDO IL SECONDO NUMERO TELEFONICO
                        oContact.GetPhoneNumber(oPhonenumber, MAPIContact.PhoneType.WORK_TELEPHONE2);
                        InsertInList(oPhonenumber.ToString(), sEntryContact, sContatto, sAzienda, PhoneNumberType.UFFICIO);
                        oPhonenumber = oPhonenumber.Remove(0, oPhonenumber.Length);

                        //PRENDO IL NUMERO DI TELEFONO PRINCIPALE IN NOTAZIONE ITALIANA
                        oContact.GetPhoneNumber(oPhonenumber, MAPIContact.PhoneType.PRIMARY_FAX_TELEPHONE); 
                        InsertInList(oPhonenumber.ToString(), sEntryContact, sContatto, sAzienda, PhoneNumberType.ALTRO);
                        oPhonenumber = oPhonenumber.Remove(0, oPhonenumber.Length);

                        //PRENDO IL NUMERO DI TELEFONO DI CASA IN NOTAZIONE ITALIANA
                        oContact.GetPhoneNumber(oPhonenumber, MAPIContact.PhoneType.HOME_TELEPHONE);    
                        InsertInList(oPhonenumber.ToString(), sEntryContact, sContatto, sAzienda, PhoneNumberType.CASA);
                        oPhonenumber = oPhonenumber.Remove(0, oPhonenumber.Length);

                        //PRENDO IL NUMERO DI TELEFONO DEL CELLULARE IN NOTAZIONE ITALIANA
                        oContact.GetPhoneNumber(oPhonenumber, MAPIContact.PhoneType.MOBILE_TELEPHONE);  
                        InsertInList(oPhonenumber.ToString(), sEntryContact, sContatto, sAzienda, PhoneNumberType.CELLULARE);
                        oPhonenumber = oPhonenumber.Remove(0, oPhonenumber.Length);

                        //PRENDO IL NUMERO DI TELEFONO DEL CELLULARE DEL CARRIER
                        oContact.GetPhoneNumber(oPhonenumber, MAPIContact.PhoneType.CARRIER_TELEPHONE);  
                        InsertInList(oPhonenumber.ToString(), sEntryContact, sContatto, sAzienda, PhoneNumberType.CELLULARE);
                        oPhonenumber = oPhonenumber.Remove(0, oPhonenumber.Length);

                        //PRENDO IL NUMERO DI TELEFONO RADIO IN NOTAZIONE ITALIANA
                        oContact.GetPhoneNumber(oPhonenumber, MAPIContact.PhoneType.RADIO_TELEPHONE);   
                        InsertInList(oPhonenumber.ToString(), sEntryContact, sContatto, sAzienda, PhoneNumberType.ALTRO);
                        oPhonenumber = oPhonenumber.Remove(0, oPhonenumber.Length);

                        //PRENDO IL NUMERO DI TELEFONO PAGER IN NOTAZIONE ITALIANA
                        oContact.GetPhoneNumber(oPhonenumber, MAPIContact.PhoneType.PAGER_TELEPHONE);   //NUMERO DI TELEFONO DEL PAGER
                        // The buffer is not cleared after the last number because all the builders
                        // are created again for the next contact.
                        InsertInList(oPhonenumber.ToString(), sEntryContact, sContatto, sAzienda, PhoneNumberType.PAGER);
                        m_oLog.Log(LogType.INFO, "LoadOutlookContacts", "Fine fase di inserimento");
                    }
                    catch (Exception eEx)
                    {
                        // A failure on one contact is logged and the loop moves on to the next
                        // contact.
                        string sErrore = eEx.ToString();
                        m_oLog.Log(LogType.ERROR, "LoadOutlookContacts", "Errore routine ricerca contatti: " + sErrore);
                        m_oLog.LogException(eEx);
                    }
                    finally
                    {
                        // The finally block disposes the contact whether its fields were read or
                        // not, before the next GetNextContact call.
                        oContact.Dispose();
                        oContact = null;
                        m_oLog.Log(LogType.INFO, "LoadOutlookContacts", "Fatta la dispose del contact");
                    }
                }
            }
            catch (Exception objEx)
            {
                // If GetNextContact throws, reading of the current folder stops, but the subfolder
                // walk below still runs.
                m_oLog.Log(LogType.ERROR, "LoadOutlookContacts", "mapi.GetNextContact(out oContact) ERRORE");
                m_oLog.LogException(objEx);
            }

            m_oLog.Log(LogType.INFO, "LoadOutlookContacts", "Prendo la sotto cartella");
            StringBuilder sb = new StringBuilder(1024);
            // A non-zero pointer is a subfolder reached from the current hierarchy, and a zero
            // pointer means there are no more subfolders at this level.
            IntPtr Ptr = mapi.GetNextSubFolder(sb);
            m_oLog.Log(LogType.INFO, "LoadOutlookContacts", "Presa la sotto cartella");
            if (Ptr != IntPtr.Zero)
            {
                m_oLog.Log(LogType.INFO, "LoadOutlookContacts", "Cerco negli altri fratelli");
                // The subfolder is stored so that its own children can be reached later, and its
                // contents table is opened before recursing to read its contacts.
                m_oListaPuntatori.Add(Ptr);
                mapi.GetContents(Ptr);
                sb = null;
                LoadOutlookContacts(mapi);
            }
            else
            {
                m_oLog.Log(LogType.INFO, "LoadOutlookContacts", "Cerco nei rimanenti rami");
                // With no subfolder left, each stored folder is passed to GetHierarchy, taken off
                // the front of the list and then searched by a recursive call. Nested calls share
                // this list and may add or remove pointers, so Count is checked again after each
                // return, and the walk ends once the list is empty.
                while (m_oListaPuntatori.Count != 0)
                {
                    mapi.GetHierarchy(m_oListaPuntatori[0]);
                    m_oListaPuntatori.Remove(m_oListaPuntatori[0]);
                    LoadOutlookContacts(mapi);
                }
            }
        }

        #region LOG MANAGER
        /// <summary>
        /// INIALIZZAZIONE DELLE LIBRERIE DI CONFIGURAZIONE E LOG
        /// </summary>
        private static void InitializeLogManager()
        {
            // Any failure here is swallowed, so Main goes on to its next log call whatever state
            // the ini and log objects are left in.
            try
            {
                // The objects are created only once, so a repeated call keeps the existing ini and
                // log instances and only applies the settings again.
                if (m_oIni == null)
                {
                    m_oIni = new TlcIni(m_sFileIni);
                }

                if (m_oLog == null)
                {
                    m_oLog = new TlcLog();
                }

                m_oLog.SetLogMode(LogMode.FILE);
                m_oLog.SetClassName("SerializerOutlookContacts");            //NOME DELLA DLL/CLASSE
                // The log file is always named SerializerOutlookContacts.log inside the log
                // directory chosen in Main.
                m_oLog.SetLogFile(m_sLogPath + @"\SerializerOutlookContacts.log");    //PATH COMPLETO DEL FILE DI LOG

                // The EnableLog entry of the General section is read with sTRUE_VALUE as the third
                // argument, and the result switches file logging on or off.
                m_oLog.EnableLog(m_oIni.ReadBoolValueFromIni(sSECTION_GENERALE, sENTRY_ENABLE_LOG, sTRUE_VALUE));
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
