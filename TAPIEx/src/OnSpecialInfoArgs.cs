using System;

//Below at the namespace level.
namespace TAPIEx
{
  /// <summary>
  /// Reports a special information tone on a call; InfoMode holds the LINESPECIALINFO value as
  /// given.
  /// </summary>
  public class OnSpecialInfoArgs : EventArgs
  {
    private TAPICall m_Call;
    private LINESPECIALINFO m_InfoMode;
    public OnSpecialInfoArgs(TAPICall Call, LINESPECIALINFO InfoMode)
    {
      m_Call = Call;
      m_InfoMode = InfoMode;
    }//End of constructor

    public TAPICall Call
    {
      get { return m_Call; }
    }//End of Call property.

    public LINESPECIALINFO InfoMode
    {
      get { return m_InfoMode; }
    }//End of InfoMode property.
  } //End of Class OnSpecialInfoArgs
}//End of namespace TAPIEx
