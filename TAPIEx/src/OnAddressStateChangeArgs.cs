using System;

//Below at the namespace level.
namespace TAPIEx
{
  /// <summary>
  /// Reports a change on an address. Read-only after construction; Address and NewState are kept
  /// exactly as given.
  /// </summary>
  public class OnAddressStateChangeArgs : EventArgs
  {
    private TAPIAddress m_Address;
    private LINEADDRESSSTATE m_NewState;

    public OnAddressStateChangeArgs(TAPIAddress Address, LINEADDRESSSTATE NewState)
    {
      m_Address = Address;
      m_NewState = NewState;
    }//End of constructor

    public TAPIAddress Address
    {
      get { return m_Address; }
    }//End of Address property.


    /// <summary>
    /// The new state of the address. 
    /// </summary>
    public LINEADDRESSSTATE NewState
    {
      get { return m_NewState; }
    }//End of NewState property.
  } //End of Class OnAddressStateChangeArgs
}//End of namespace TAPIEx
