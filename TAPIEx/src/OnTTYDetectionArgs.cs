using System;

//Below at the namespace level.
namespace TAPIEx
{
  /// <summary>
  /// Carries one received text-telephone character for a call.
  /// </summary>
  public class OnTTYDetectionArgs : EventArgs
  {
    private TAPICall m_Call;
    private int m_RecvChar;

    public OnTTYDetectionArgs(TAPICall Call, int RecvChar)
    {
      m_Call = Call;
      m_RecvChar = RecvChar;
    }//End of constructor

    public TAPICall Call
    {
      get { return m_Call; }
    }//End of Call property.

    /// <summary>
    /// Kept as an int, not a char; callers convert it themselves.
    /// </summary>
    public int RecvChar
    {
      get { return m_RecvChar; }
    }//End of RecvChar property.
  } //End of Class OnTTYDetectionArgs
}//End of namespace TAPIEx
