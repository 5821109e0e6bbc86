using System;
using System.IO;

namespace TelcenLibrary
{
    public enum LogMode
    {
        FILE,
        /// <summary>
        /// Il file riparte da vuoto quando supera lMAX_FILE_SIZE
        /// </summary>
        FILECIRCULAR
    }

    /// <summary>
    /// Un valore per significato; gli altri nomi usati dai chiamanti sono alias
    /// </summary>
    public enum LogType
    {
        FILE,
        INFORMATION,
        ERROR,
        DEBUG,
        FILELOG = FILE,
        INFO = INFORMATION,
        LG_ERROR = ERROR,
        LG_DEBUG = DEBUG
    }

    public class TlcLog
    {
        private const long lMAX_FILE_SIZE = 1024 * 1024;

        private bool m_bEnableLog;
        private string m_sClassName = "";
        private string m_sLogFile = "";
        private LogMode m_oLogMode = LogMode.FILE;

        public void EnableLog(bool bEnableLog)
        {
            m_bEnableLog = bEnableLog;
        }

        public void SetClassName(string sClassName)
        {
            m_sClassName = sClassName;
        }

        public void SetLogFile(string sLogFile)
        {
            m_sLogFile = sLogFile;
        }

        public void SetLogMode(LogMode oLogMode)
        {
            m_oLogMode = oLogMode;
        }

        /// <summary>
        /// Accoda una riga datata (tipo, classe, metodo, messaggio) al file, solo se il log è abilitato
        /// </summary>
        public void Log(LogType oType, string sMethod, string sMessage)
        {
            if (!m_bEnableLog || m_sLogFile.Length == 0)
                return;

            try
            {
                if (m_oLogMode == LogMode.FILECIRCULAR && File.Exists(m_sLogFile) && new FileInfo(m_sLogFile).Length > lMAX_FILE_SIZE)
                {
                    File.Delete(m_sLogFile);
                }
                File.AppendAllText(m_sLogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}.{3}: {4}{5}", DateTime.Now, oType, m_sClassName, sMethod, sMessage, Environment.NewLine));
            }
            catch (Exception)
            {
                // Un log che non si riesce a scrivere non ferma il chiamante
            }
        }

        public void LogException(Exception oEx)
        {
            Log(LogType.ERROR, "Exception", oEx.ToString());
        }
    }
}
