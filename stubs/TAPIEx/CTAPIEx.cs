// STAND-IN for the native TAPIEx engine, that is the Windows telephony service, which these
// machines lack. Its lines come from the file named by the environment variable TAPIEX_LINES:
// one line per TAPI line, the device name, a tab, the provider info. Without it there are no lines.
using System;
using System.IO;

namespace TAPIEx
{
	public struct CTAPIEx
	{
		int m_iLines;

		/// <summary>
		/// Reads the lines and returns how many there are.
		/// </summary>
		public int Initialize()
		{
			m_iLines = ReadLines().Length;
			return m_iLines;
		}

		public string GetLineName(int iLine)
		{
			return ReadLines()[iLine].Split('\t')[0];
		}

		public string GetLineProviderInfo(int iLine)
		{
			string[] asCampi = ReadLines()[iLine].Split('\t');
			return asCampi.Length > 1 ? asCampi[1] : "";
		}

		/// <summary>
		/// A known line's dialog reports success; no window is shown.
		/// </summary>
		public bool LineConfigDialog(int iLine, int hWndOwner, string sDeviceClass)
		{
			return iLine >= 0 && iLine < m_iLines;
		}

		/// <summary>
		/// No speech engine is installed: every page reports failure.
		/// </summary>
		public int ShowPropertyPage(int iFlag)
		{
			return -1;
		}

		public void Shutdown()
		{
			m_iLines = 0;
		}

		static string[] ReadLines()
		{
			string sFile = Environment.GetEnvironmentVariable("TAPIEX_LINES");
			if (string.IsNullOrEmpty(sFile) || !File.Exists(sFile))
				return new string[0];
			return Array.FindAll(File.ReadAllLines(sFile), s => s.Trim().Length > 0);
		}
	}
}
