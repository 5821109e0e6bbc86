using System;

//Below at the namespace level.
namespace TAPIEx
{
  /// <summary>
  /// Reports a button or lamp change on a phone. All four values are fixed at construction and
  /// read-only afterwards.
  /// </summary>
  public class OnPhoneButtonArgs : EventArgs
  {
    //Private Memebers

    private TAPIPhone m_Phone;
    /// <summary>
    /// Identifies which button or lamp changed; stored without range checks.
    /// </summary>
    private int m_ButtonLampID;
    private PHONEBUTTONMODE m_Mode;
    private PHONEBUTTONSTATE m_State;

    public OnPhoneButtonArgs(TAPIPhone Phone, int ButtonLampID, PHONEBUTTONMODE Mode, PHONEBUTTONSTATE State)
    {
      m_Phone = Phone;
      m_ButtonLampID = ButtonLampID;
      m_Mode = Mode;
      m_State = State;
    }//End of constructor


    public TAPIPhone Phone
    {
      get { return m_Phone; }
    }//End of property Phone

    public int ButtonLampID
    {
      get { return m_ButtonLampID; }
    }//End of property ButtonLampID

    /// <summary>
    /// Mode and State are stored independently; nothing here checks that they form a consistent
    /// pair.
    /// </summary>
    public PHONEBUTTONMODE Mode
    {
      get { return m_Mode; }
    }//End of property Mode

    /// <summary>
    /// The new state of the button. 
    /// </summary>
    public PHONEBUTTONSTATE State
    {
      get { return m_State; }
    }//End of property State
  }//End of class OnPhoneButtonArgs
}//End of namespace TAPIEx
