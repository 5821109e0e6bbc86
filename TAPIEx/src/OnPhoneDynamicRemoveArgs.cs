using System;

//Below at the namespace level.
namespace TAPIEx
{
  /// <summary>
  /// Raised when a phone device is removed; the Phone reference is the one passed in, even if null.
  /// </summary>
  public class OnPhoneDynamicRemoveArgs : EventArgs
  {
    //Private Memebers

    
    private TAPIPhone m_Phone;

    public OnPhoneDynamicRemoveArgs(TAPIPhone Phone)
    {
      m_Phone = Phone;
    }//End of constructor


    public TAPIPhone Phone
    {
      get { return m_Phone; }
    }//End of property Phone

    
  }//End of class OnPhoneDynamicRemoveArgs
  
}//End of namespace TAPIEx
