using System;

//Below at the namespace level.
namespace TAPIEx
{
  /// <summary>
  /// Delivers a recorded audio buffer for a call.
  /// </summary>
  public class OnWaveInBufferArgs : EventArgs
  {
    //Private Memebers
    private byte[] m_buff; //holds te wave
    private TAPICall m_Call; //gets the call to see with phone it belongs to
   

    //constructor
    public OnWaveInBufferArgs(TAPICall Call, byte[] BuffData)
    {
      // Stores the array reference, not a copy, so changes made by the sender or a handler are
      // seen by every holder of this args object.
      m_buff = BuffData;
      m_Call = Call;
    }//End of constructor

   //gets the bytes of the buffered wave.
    public byte[] WaveInBuffer
    {
      get { return m_buff; }
    }//End of property WaveInBuffer

    //gets the active tapi call.
    public TAPICall Call
    {
      get { return m_Call; }
    }//End of property Call
  }//End of class OnWaveInBufferArgs

}//End of namespace TAPIEx
