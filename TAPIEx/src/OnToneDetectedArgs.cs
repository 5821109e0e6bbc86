using System;

//Below at the namespace level.
namespace TAPIEx
{
  /// <summary>
  /// Signals a tone detected on a call. AppSpecific is passed through unchanged so handlers can
  /// tell tones apart.
  /// </summary>
  public class OnToneDetectedArgs : EventArgs
  {
    private TAPICall m_Call;
    private int m_AppSpecific;

    public OnToneDetectedArgs(TAPICall Call, int AppSpecific)
    {
      m_Call = Call;
      m_AppSpecific = AppSpecific;
    }//End of constructor

    public TAPICall Call
    {
      get { return m_Call; }
    }//End of Call property.

    public int AppSpecific
    {
      get { return m_AppSpecific; }
    }//End of AppSpecific property.
  } //End of Class OnToneDetectedArgs
}//End of namespace TAPIEx
