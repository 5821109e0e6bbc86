using System;

//Below at the namespace level.
namespace TAPIEx
{
  /// <summary>
  /// Raised when a phone device is added; carries only the phone object.
  /// </summary>
  public class OnPhoneDynamicCreateArgs : EventArgs
  {
    //Private Memebers

    private TAPIPhone m_Phone;

    public OnPhoneDynamicCreateArgs(TAPIPhone Phone)
    {
      m_Phone = Phone;
    }//End of constructor


    public TAPIPhone Phone
    {
      get { return m_Phone; }
    }//End of property Phone
  }//End of class OnPhoneDynamicCreateArgs



}//End of namespace TAPIEx
