namespace TAPIEx
{
	/// <summary>
	/// The lines reported by the engine at Initialize, in the engine's order.
	/// </summary>
	public class EnumTAPILine
	{
		TAPILine[] m_aoLines;

		internal EnumTAPILine(TAPILine[] aoLines)
		{
			m_aoLines = aoLines;
		}

		public int Length { get { return m_aoLines.Length; } }

		public TAPILine this[int iIndex] { get { return m_aoLines[iIndex]; } }
	}

	public class TAPILineCaps
	{
		string m_sProvider_Info;

		internal TAPILineCaps(string sProvider_Info)
		{
			m_sProvider_Info = sProvider_Info;
		}

		public string Provider_Info { get { return m_sProvider_Info; } }
	}

	unsafe public class TAPILine
	{
		CTAPIEx* m_pTAPIEx;
		int m_iLine;
		string m_sDeviceName;
		TAPILineCaps m_oCaps;

		internal TAPILine(CTAPIEx* pTAPIEx, int iLine)
		{
			m_pTAPIEx = pTAPIEx;
			m_iLine = iLine;
			m_sDeviceName = pTAPIEx->GetLineName(iLine);
			m_oCaps = new TAPILineCaps(pTAPIEx->GetLineProviderInfo(iLine));
		}

		public string DeviceName { get { return m_sDeviceName; } }

		public TAPILineCaps Caps { get { return m_oCaps; } }

		/// <summary>
		/// Opens the provider's configuration dialog for this line; true when it reports success.
		/// </summary>
		public bool ConfigDlg(int hWndOwner, string sDeviceClass)
		{
			return m_pTAPIEx->LineConfigDialog(m_iLine, hWndOwner, sDeviceClass);
		}
	}
}
