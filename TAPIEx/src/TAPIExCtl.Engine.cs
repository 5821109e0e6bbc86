using System;
using System.Runtime.InteropServices;

namespace TAPIEx
{
	unsafe public partial class TAPIExCtl
	{
		string m_sAboutSerialNumber = "";

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Only stored for the about box; nothing in the component reads it back.
		/// </summary>
		public string AboutSerialNumber
		{
			get { return m_sAboutSerialNumber; }
			set { m_sAboutSerialNumber = value; }
		}

		/// <summary>
		/// Creates the native engine once and fills Lines with the lines it reports.
		/// </summary>
		public void Initialize()
		{
			if (m_pTAPIEx == null)
			{
				m_pTAPIEx = (CTAPIEx*)Marshal.AllocHGlobal(sizeof(CTAPIEx));
				*m_pTAPIEx = new CTAPIEx();
			}

			TAPILine[] aoLines = new TAPILine[m_pTAPIEx->Initialize()];
			for (int i = 0; i < aoLines.Length; i++)
			{
				aoLines[i] = new TAPILine(m_pTAPIEx, i);
			}
			m_pLines = new EnumTAPILine(aoLines);
		}

		/// <summary>
		/// Frees the native engine; Lines is null until the next Initialize.
		/// </summary>
		public void Uninitialize()
		{
			if (m_pTAPIEx != null)
			{
				m_pTAPIEx->Shutdown();
				Marshal.FreeHGlobal((IntPtr)m_pTAPIEx);
				m_pTAPIEx = null;
			}
			m_pLines = null;
		}
	}
}
