using System;

namespace BluesOneIPlugins
{
    public enum PhoneNumberType
    {
        UFFICIO,
        CASA,
        CELLULARE,
        ALTRO,
        PAGER
    }

    /// <summary>
    /// Un numero di telefono di un contatto di Outlook
    /// </summary>
    [Serializable]
    public class OutLookContact
    {
        public string sContact;
        public string sCompany;
        public string sIDContatto;
        public string sPhoneNumber;
        public PhoneNumberType oNumType;
    }
}
