using System;

//Below at the namespace level.
namespace TAPIEx
{
  /// <summary>
  /// Immutable carrier for a detected frequency on a call. Values are stored exactly as passed; no
  /// range or unit checks are made here.
  /// </summary>
  public class OnFrequencyDetectedArgs : EventArgs
  {
    //Private Memebers
    private TAPICall m_Call;
    private double m_Frequency;
    private double m_secondFreq;
    private int m_starttime;
    private int m_Duration;


    /// <summary>
    /// The constructor takes values unchecked, so a null Call or negative times pass through to
    /// handlers.
    /// </summary>
    public OnFrequencyDetectedArgs(TAPICall Call, double Frequency, double secondFreq, int starttime, int Duration)
    {
      m_Call = Call;
      m_Frequency = Frequency;
      m_secondFreq = secondFreq;
      m_starttime = starttime;
      m_Duration = Duration;
    }//End of constructor

    public TAPICall Call
    {
      get { return m_Call; }
    }//End of property Call

    public double Frequency
    {
      get { return m_Frequency; }
    }//End of property Frequency

    public double secondFreq
    {
      get { return m_secondFreq; }
    }//End of property secondFreq

    public int starttime
    {
      get { return m_starttime; }
    }//End of property starttime

    public int Duration
    {
      get { return m_Duration; }
    }//End of property Duration

  }//End of class OnFrequencyDetectedArgs
}//End of namespace TAPIEx
