using System;

//Below at the namespace level.
namespace TAPIEx
{
  /// <summary>
  /// Reports a phone state change; StateDetails is a raw int whose meaning depends on the
  /// PHONESTATE value.
  /// </summary>
  public class OnPhoneStateChangedArgs : EventArgs
  {
    /// <summary>
    /// No validation; Phone may be null.
    /// </summary>
    public OnPhoneStateChangedArgs(TAPIPhone Phone, PHONESTATE PHONESTATE, int StateDetails)
    {
      m_Phone = Phone;
      m_PHONESTATE = PHONESTATE;
      m_StateDetails = StateDetails;
    
    }

    private TAPIPhone m_Phone;
    private PHONESTATE m_PHONESTATE;
    private int m_StateDetails;
   
    public TAPIPhone Phone
    {
      get { return m_Phone; }
    }//End of Phone Property

    public PHONESTATE PHONESTATE
    {
      get { return m_PHONESTATE; }
    }// End of PHONESTATE property

    public int StateDetails
    {
      get { return m_StateDetails; }
    }// End of StateDetails property
  }
}//End of namespace TAPIEx
