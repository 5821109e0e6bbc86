using System;

//Below at the namespace level.
namespace TAPIEx
{
  /// <summary>
  /// Reports completion of an asynchronous line request, matched to its request by iRequstID.
  /// </summary>
  public class OnLineReplyArgs : EventArgs
  {
    public OnLineReplyArgs(int iRequstID, int iStatus)
    {
      m_iRequstID = iRequstID;
      m_iStatus = iStatus;
    }

    private int m_iRequstID;
    private int m_iStatus;


    public int iRequstID
    {
      get { return m_iRequstID; }
    }

    /// <summary>
    /// Raw status code stored unchanged from the constructor argument.
    /// </summary>
    public int iStatus
    {
      get { return m_iStatus; }
    }
  }

}//End of namespace TAPIEx
