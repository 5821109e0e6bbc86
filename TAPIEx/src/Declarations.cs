/*
 * Declares the TAPIEx component's event-argument classes, helper classes and enums as empty types,
 * so that code naming them compiles. None of them carries data or members of its own.
 */
using System;

namespace TAPIEx
{
	// Types of the component that nothing in this suite reads: declared only.
	public class OnRingArgs : EventArgs { }
	/// <summary>
	/// Each derives from EventArgs and adds nothing, so a handler receiving one can read only what
	/// EventArgs itself offers.
	/// </summary>
	public class OnDTMFArgs : EventArgs { }
	public class OnReferCallArgs : EventArgs { }
	public class OnConnectedArgs : EventArgs { }
	public class OnDebugArgs : EventArgs { }
	public class OnErrorArgs : EventArgs { }
	public class OnDisConnectedArgs : EventArgs { }
	public class OnCallStateChangeArgs : EventArgs { }
	public class OnCallerIDArgs : EventArgs { }
	public class OnInfoArgs : EventArgs { }
	public class OnGenerateCompleteArgs : EventArgs { }
	public class OnMonitorMediaArgs : EventArgs { }
	public class OnBusyArgs : EventArgs { }
	public class OnDialToneArgs : EventArgs { }
	public class OnOfferingArgs : EventArgs { }
	public class OnSpeakStateArgs : EventArgs { }
	public class OnSpeechRecognitionArgs : EventArgs { }
	public class OnCallInfoChangedArgs : EventArgs { }
	public class OnSetupTransferExCompleteArgs : EventArgs { }
	public class OnGatherDigitsTerminatedArgs : EventArgs { }
	public class OnWaveOutBufferArgs : EventArgs { }
	public class OnPhoneDevSpecificArgs : EventArgs { }
	public class OnDevSpecificArgs : EventArgs { }
	public class OnDevSpecificFeatureArgs : EventArgs { }
	public class OnRequestMakeCallArgs : EventArgs { }
	public class OnDataPassThroughArgs : EventArgs { }
	public class OnDeviceStateChangedArgs : EventArgs { }
	public class OnSilenceStartArgs : EventArgs { }
	public class OnSilenceEndArgs : EventArgs { }
	public class OnReferLineArgs : EventArgs { }

	/// <summary>
	/// Plain classes with no members: new creates an instance, but it holds no state.
	/// </summary>
	public class CallingCard { }
	public class EnumTAPIPhone { }
	public class EnumLocationInfo { }
	public class TTSEngineModeInfo { }
	public class TAPIAddress { }
	public class TAPICall { }
	public class TAPIPhone { }
	public class Managed_Delegate_Wrapper { }

	/// <summary>
	/// Enums with no named members: only the default value 0 exists, and any other value needs an
	/// explicit cast.
	/// </summary>
	public enum LINEADDRESSSTATE { }
	public enum PHONEBUTTONMODE { }
	public enum PHONEBUTTONSTATE { }
	public enum PHONESTATE { }
	public enum LINESPECIALINFO { }
}
