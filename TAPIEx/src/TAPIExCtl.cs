/*
 * Wraps a native telephony object in a designer component. The class exposes line, phone and
 * location collections as properties and publishes one public event for each kind of notification.
 * It forwards dialog requests to the native object through the raw pointer m_pTAPIEx. Each event
 * has its own nested delegate type and a protected raise_ method, which invokes the event only
 * when a handler is attached. Lines and Phones return their fields as they stand, while
 * LocationInfos builds its collection on first read. The pointer must refer to a live native
 * object before any dialog method runs.
 */
using System;
using System.ComponentModel;

namespace TAPIEx
{
	unsafe public partial class TAPIExCtl : System.ComponentModel.Component
	{
		/// <summary>
		/// Protected, so derived classes can reach it as well as this class.
		/// </summary>
		protected Managed_Delegate_Wrapper _Status_Delegate;

		/// <summary>
		/// Plain array of calling-card entries with no initializer, so it stays null until
		/// something assigns it.
		/// </summary>
		CallingCard[]			m_CallingCards;

		/// <summary>
		/// Backing field for Lines; nothing creates it on demand, so Lines returns null until this
		/// field is assigned.
		/// </summary>
		EnumTAPILine			m_pLines;

		/// <summary>
		/// Backing field for Phones; like m_pLines, it has no lazy creation and starts out null.
		/// </summary>
		EnumTAPIPhone			m_pPhones;

		/// <summary>
		/// Filled lazily by the LocationInfos getter; once set, it holds the single instance that
		/// every later read returns.
		/// </summary>
		EnumLocationInfo		m_pLocations;

		/// <summary>
		/// Array of text-to-speech engine mode descriptions; it has no initializer, so it defaults
		/// to null.
		/// </summary>
		TTSEngineModeInfo[]		m_TTS_EngineModes;

		/// <summary>
		/// Unmanaged pointer, which is why the class is declared unsafe. The garbage collector
		/// neither tracks nor frees what it points to, and ShowPropertyPage dereferences it with
		/// -&gt; without checking it first.
		/// </summary>
		CTAPIEx*				m_pTAPIEx;

		/// <summary>
		/// Container for the standard component designer pattern that InitializeComponent works
		/// with.
		/// </summary>
		System.ComponentModel.Container components;

		/// <summary>
		/// Runs only designer initialization. No collection field or native pointer gets a value
		/// here, so each starts at its default null.
		/// </summary>
		public TAPIExCtl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Browsable(false) keeps the property out of the designer's property grid. The value is
		/// runtime data, not a design-time setting.
		/// </summary>
		[Browsable(false)]
		public EnumTAPILine Lines	{ get { return m_pLines; } }

		/// <summary>
		/// Lazy getter: on the first read m_pLocations is null, so it constructs an
		/// EnumLocationInfo and stores it. A second read finds the field set and returns that same
		/// object, so all callers share one instance.
		/// </summary>
		[Browsable(false)]
		public EnumLocationInfo LocationInfos
		{
			get
			{
				if (m_pLocations == null)
				{
					m_pLocations = new EnumLocationInfo();
				}
				return m_pLocations;
			}
		}

		/// <summary>
		/// Unlike LocationInfos, this getter creates nothing: it returns m_pPhones as it is, null
		/// until assigned.
		/// </summary>
		[Browsable(false)]
		public EnumTAPIPhone Phones { get { return m_pPhones; } }

		#region Event Definitions

		#region Events

		/// <summary>
		/// Field-like events: code outside the class can only add or remove handlers, and only the
		/// class itself can invoke them. The protected raise_ methods give derived classes a way to
		/// fire them.
		/// </summary>
		public event __Delegate_OnRing OnRing;
		public event __Delegate_OnDTMF OnDTMF;
		public event __Delegate_OnDTMFTimeOut OnDTMFTimeOut;
		public event __Delegate_OnConnected OnConnected;
		public event __Delegate_OnIdle OnIdle;
		public event __Delegate_OnDebug OnDebug;
		public event __Delegate_OnError OnError;
		public event __Delegate_OnDisConnected OnDisConnected;
		public event __Delegate_OnCallStateChange OnCallStateChange;
		public event __Delegate_OnCallerID OnCallerID;
		public event __Delegate_OnHold OnHold;
		public event __Delegate_OnInfo OnInfo;
		public event __Delegate_OnGenerateComplete OnGenerateComplete;
		public event __Delegate_OnMonitorMedia OnMonitorMedia;
		public event __Delegate_OnPlayBackComplete OnPlayBackComplete;
		public event __Delegate_OnNewCall OnNewCall;
		public event __Delegate_OnRecordComplete OnRecordComplete;
		public event __Delegate_OnBusy OnBusy;
		public event __Delegate_OnDialTone OnDialTone;
		public event __Delegate_OnOffering OnOffering;
		public event __Delegate_OnRecordTimeOut OnRecordTimeOut;
		public event __Delegate_OnSpeakState OnSpeakState;
		public event __Delegate_OnSpeechRecognition OnSpeechRecognition;
		public event __Delegate_OnCallInfoChanged OnCallInfoChanged;
		public event __Delegate_OnSetupTransferExComplete OnSetupTransferExComplete;
		public event __Delegate_OnGatherDigitsTerminated OnGatherDigitsTerminated;
		public event __Delegate_OnSilence OnSilence;
		public event __Delegate_OnWaveInBuffer OnWaveInBuffer;
		public event __Delegate_OnWaveOutBuffer OnWaveOutBuffer;
		public event __Delegate_OnPhoneDevSpecific OnPhoneDevSpecific;
		public event __Delegate_OnDevSpecific OnDevSpecific;
		public event __Delegate_OnDevSpecificFeature OnDevSpecificFeature;
		public event __Delegate_OnRequestMakeCall OnRequestMakeCall;
		public event __Delegate_OnDataPassThrough OnDataPassThrough;
		public event __Delegate_OnDeviceStateChanged OnDeviceStateChanged;
		public event __Delegate_OnSilenceStart OnSilenceStart;
		public event __Delegate_OnSilenceEnd OnSilenceEnd;
		public event __Delegate_OnFrequencyDetected OnFrequencyDetected;
		public event __Delegate_OnFrequencyData OnFrequencyData;
		public event __Delegate_OnPhoneStateChanged OnPhoneStateChanged;
		public event __Delegate_OnTTYDetection OnTTYDetection;
		public event __Delegate_OnLineReply OnLineReply;
		public event __Delegate_OnToneDetected OnToneDetected;
		public event __Delegate_OnEndCall OnEndCall;
		public event __Delegate_OnSpecialInfo OnSpecialInfo;
		public event __Delegate_OnPhoneButton OnPhoneButton;
		public event __Delegate_OnLineDynamicCreate OnLineDynamicCreate;
		public event __Delegate_OnLineDynamicRemove OnLineDynamicRemove;
		public event __Delegate_OnPhoneDynamicCreate OnPhoneDynamicCreate;
		public event __Delegate_OnPhoneDynamicRemove OnPhoneDynamicRemove;
		public event __Delegate_OnAddressStateChange OnAddressStateChange;

		#endregion

		#region Delegate Definitions

		/// <summary>
		/// event sent on ringing event of the call
		/// </summary>
		public delegate void __Delegate_OnRing(object Sender, OnRingArgs e);
		/// <summary>
		/// Nested in the class, so outside code names it TAPIExCtl.__Delegate_OnDTMF. Every
		/// delegate here has the same shape: a sender object plus one typed argument object.
		/// </summary>
		public delegate void __Delegate_OnDTMF(object Sender, OnDTMFArgs e);
		/// <summary>
		/// event sent on DTMF time out event
		/// </summary>
		public delegate void __Delegate_OnDTMFTimeOut(object Sender, OnReferCallArgs e);
		/// <summary>
		/// event sent on connected event of the call
		/// </summary>
		public delegate void __Delegate_OnConnected(object Sender, OnConnectedArgs e);
		/// <summary>
		/// event sent when call is idle
		/// </summary>
		public delegate void __Delegate_OnIdle(object Sender, OnReferCallArgs e);
		/// <summary>
		/// Debug and Error each get their own argument types, separate from the call-level
		/// OnReferCallArgs that several other events share.
		/// </summary>
		public delegate void __Delegate_OnDebug(object Sender, OnDebugArgs e);
		public delegate void __Delegate_OnError(object Sender, OnErrorArgs e);
		/// <summary>
		/// event sent when call is disconnected
		/// </summary>
		public delegate void __Delegate_OnDisConnected(object Sender, OnDisConnectedArgs e);
		public delegate void __Delegate_OnCallStateChange(object Sender, OnCallStateChangeArgs e);
		/// <summary>
		/// Caller ID data arrives in its own OnCallerIDArgs type, separate from the connect and
		/// state-change argument types.
		/// </summary>
		public delegate void __Delegate_OnCallerID(object Sender, OnCallerIDArgs e);
		/// <summary>
		/// event sent when call is hold
		/// </summary>
		public delegate void __Delegate_OnHold(object Sender, OnReferCallArgs e);
		public delegate void __Delegate_OnInfo(object Sender, OnInfoArgs e);
		/// <summary>
		/// event sent on generate complete event
		/// </summary>
		public delegate void __Delegate_OnGenerateComplete(object Sender, OnGenerateCompleteArgs e);
		public delegate void __Delegate_OnMonitorMedia(object Sender, OnMonitorMediaArgs e);
		/// <summary>
		/// event send on play back completion event
		/// </summary>
		public delegate void __Delegate_OnPlayBackComplete(object Sender, OnReferCallArgs e);
		/// <summary>
		/// event send when new call received
		/// </summary>
		public delegate void __Delegate_OnNewCall(object Sender, OnReferCallArgs e);
		/// <summary>
		/// event send on record complete event
		/// </summary>
		public delegate void __Delegate_OnRecordComplete(object Sender, OnReferCallArgs e);
		/// <summary>
		/// event sent when call is busy
		/// </summary>
		public delegate void __Delegate_OnBusy(object Sender, OnBusyArgs e);
		/// <summary>
		/// event sent on dial tone event
		/// </summary>
		public delegate void __Delegate_OnDialTone(object Sender, OnDialToneArgs e);
		/// <summary>
		/// Offering has its own argument type, while NewCall uses the shared OnReferCallArgs.
		/// </summary>
		public delegate void __Delegate_OnOffering(object Sender, OnOfferingArgs e);
		/// <summary>
		/// event sent on record time out event
		/// </summary>
		public delegate void __Delegate_OnRecordTimeOut(object Sender, OnReferCallArgs e);
		/// <summary>
		/// event sent on speak state changed
		/// </summary>
		public delegate void __Delegate_OnSpeakState(object Sender, OnSpeakStateArgs e);
		/// <summary>
		/// event sent on speech recognition event
		/// </summary>
		public delegate void __Delegate_OnSpeechRecognition(object Sender, OnSpeechRecognitionArgs e);
		/// <summary>
		/// event sent on call info changed event
		/// </summary>
		public delegate void __Delegate_OnCallInfoChanged(object Sender, OnCallInfoChangedArgs e);
		/// <summary>
		/// event sent on setup transfer complete event
		/// </summary>
		public delegate void __Delegate_OnSetupTransferExComplete(object Sender, OnSetupTransferExCompleteArgs e);
		/// <summary>
		/// GatherDigitsTerminated has its own argument type, while DTMFTimeOut uses the shared
		/// OnReferCallArgs.
		/// </summary>
		public delegate void __Delegate_OnGatherDigitsTerminated(object Sender, OnGatherDigitsTerminatedArgs e);
		/// <summary>
		/// event sent on silence event
		/// </summary>
		public delegate void __Delegate_OnSilence(object Sender, OnReferCallArgs e);
		/// <summary>
		/// event send buffer is available
		/// </summary>
		public delegate void __Delegate_OnWaveInBuffer(object Sender, OnWaveInBufferArgs e);
		/// <summary>
		/// event send buffer is available
		/// </summary>
		public delegate void __Delegate_OnWaveOutBuffer(object Sender, OnWaveOutBufferArgs e);
		/// <summary>
		/// PhoneDevSpecific, DevSpecific and DevSpecificFeature each take a distinct argument type,
		/// so one handler method cannot be attached to all three.
		/// </summary>
		public delegate void __Delegate_OnPhoneDevSpecific(object Sender, OnPhoneDevSpecificArgs e);
		public delegate void __Delegate_OnDevSpecific(object Sender, OnDevSpecificArgs e);
		public delegate void __Delegate_OnDevSpecificFeature(object Sender, OnDevSpecificFeatureArgs e);
		/// <summary>
		/// event sent on make call event
		/// </summary>
		public delegate void __Delegate_OnRequestMakeCall(object Sender, OnRequestMakeCallArgs e);
		public delegate void __Delegate_OnDataPassThrough(object Sender, OnDataPassThroughArgs e);
		/// <summary>
		/// event send on device change event
		/// </summary>
		public delegate void __Delegate_OnDeviceStateChanged(object Sender, OnDeviceStateChangedArgs e);
		/// <summary>
		/// event sent on silence start event
		/// </summary>
		public delegate void __Delegate_OnSilenceStart(object Sender, OnSilenceStartArgs e);
		/// <summary>
		/// event sent on silence end event
		/// </summary>
		public delegate void __Delegate_OnSilenceEnd(object Sender, OnSilenceEndArgs e);
		/// <summary>
		/// event send frequency detected event
		/// </summary>
		public delegate void __Delegate_OnFrequencyDetected(object Sender, OnFrequencyDetectedArgs e);
		/// <summary>
		/// FrequencyData uses OnReferCallArgs, the same type as Idle, Hold, Silence and several
		/// other events. A handler attached to more than one of them cannot tell them apart from
		/// the argument alone.
		/// </summary>
		public delegate void __Delegate_OnFrequencyData(object Sender, OnReferCallArgs e);
		/// <summary>
		/// event sent on phone state changed event
		/// </summary>
		public delegate void __Delegate_OnPhoneStateChanged(object Sender, OnPhoneStateChangedArgs e);
		/// <summary>
		/// event sent on TTY detection event
		/// </summary>
		public delegate void __Delegate_OnTTYDetection(object Sender, OnTTYDetectionArgs e);
		/// <summary>
		/// event sent on reply
		/// </summary>
		public delegate void __Delegate_OnLineReply(object Sender, OnLineReplyArgs e);
		/// <summary>
		/// event sent on tone detected event
		/// </summary>
		public delegate void __Delegate_OnToneDetected(object Sender, OnToneDetectedArgs e);
		/// <summary>
		/// EndCall shares OnReferLineArgs with LineDynamicCreate and LineDynamicRemove, so its
		/// argument refers to a line rather than a call.
		/// </summary>
		public delegate void __Delegate_OnEndCall(object Sender, OnReferLineArgs e);
		/// <summary>
		/// event sent on special info event
		/// </summary>
		public delegate void __Delegate_OnSpecialInfo(object Sender, OnSpecialInfoArgs e);
		/// <summary>
		/// event send on phone button event
		/// </summary>
		public delegate void __Delegate_OnPhoneButton(object Sender, OnPhoneButtonArgs e);
		/// <summary>
		/// event send on line create
		/// </summary>
		public delegate void __Delegate_OnLineDynamicCreate(object Sender, OnReferLineArgs e);
		/// <summary>
		/// event send on line remove
		/// </summary>
		public delegate void __Delegate_OnLineDynamicRemove(object Sender, OnReferLineArgs e);
		/// <summary>
		/// event send on dynamic phone create
		/// </summary>
		public delegate void __Delegate_OnPhoneDynamicCreate(object Sender, OnPhoneDynamicCreateArgs e);
		/// <summary>
		/// event send on phone remove event
		/// </summary>
		public delegate void __Delegate_OnPhoneDynamicRemove(object Sender, OnPhoneDynamicRemoveArgs e);
		/// <summary>
		/// event send on line address state change
		/// </summary>
		public delegate void __Delegate_OnAddressStateChange(object Sender, OnAddressStateChangeArgs e);

		#endregion

		#region Object Events

		/// <summary>
		/// Every raise_ method follows this pattern. If no handler is attached, the event is null
		/// and the call does nothing. Otherwise the multicast delegate runs each handler in the
		/// order it was added, synchronously on the calling thread. If a handler throws, the
		/// handlers after it are skipped and the exception reaches the caller of raise_.
		/// </summary>
		protected void raise_OnAddressStateChange(object Sender, OnAddressStateChangeArgs e)
		{
			if (OnAddressStateChange != null)
			{
				OnAddressStateChange(Sender, e);
			}
		}

		/// <summary>
		/// Example of the pattern: with no handlers, raise_OnBusy returns at once; with two
		/// handlers, both run before it returns.
		/// </summary>
		protected void raise_OnBusy(object Sender, OnBusyArgs e)
		{
			if (OnBusy != null)
			{
				OnBusy(Sender, e);
			}
		}

		protected void raise_OnCallInfoChanged(object Sender, OnCallInfoChangedArgs e)
		{
			if (OnCallInfoChanged != null)
			{
				OnCallInfoChanged(Sender, e);
			}
		}

		protected void raise_OnCallStateChange(object Sender, OnCallStateChangeArgs e)
		{
			if (OnCallStateChange != null)
			{
				OnCallStateChange(Sender, e);
			}
		}

		protected void raise_OnCallerID(object Sender, OnCallerIDArgs e)
		{
			if (OnCallerID != null)
			{
				OnCallerID(Sender, e);
			}
		}

		protected void raise_OnConnected(object Sender, OnConnectedArgs e)
		{
			if (OnConnected != null)
			{
				OnConnected(Sender, e);
			}
		}

		protected void raise_OnDTMF(object Sender, OnDTMFArgs e)
		{
			if (OnDTMF != null)
			{
				OnDTMF(Sender, e);
			}
		}

		/// <summary>
		/// Passes OnReferCallArgs, unlike raise_OnDTMF, which passes OnDTMFArgs.
		/// </summary>
		protected void raise_OnDTMFTimeOut(object Sender, OnReferCallArgs e)
		{
			if (OnDTMFTimeOut != null)
			{
				OnDTMFTimeOut(Sender, e);
			}
		}

		protected void raise_OnDataPassThrough(object Sender, OnDataPassThroughArgs e)
		{
			if (OnDataPassThrough != null)
			{
				OnDataPassThrough(Sender, e);
			}
		}

		protected void raise_OnDebug(object Sender, OnDebugArgs e)
		{
			if (OnDebug != null)
			{
				OnDebug(Sender, e);
			}
		}

		protected void raise_OnDevSpecific(object Sender, OnDevSpecificArgs e)
		{
			if (OnDevSpecific != null)
			{
				OnDevSpecific(Sender, e);
			}
		}

		protected void raise_OnDevSpecificFeature(object Sender, OnDevSpecificFeatureArgs e)
		{
			if (OnDevSpecificFeature != null)
			{
				OnDevSpecificFeature(Sender, e);
			}
		}

		protected void raise_OnDeviceStateChanged(object Sender, OnDeviceStateChangedArgs e)
		{
			if (OnDeviceStateChanged != null)
			{
				OnDeviceStateChanged(Sender, e);
			}
		}

		protected void raise_OnToneDetected(object Sender, OnToneDetectedArgs e)
		{
			if (OnToneDetected != null)
			{
				OnToneDetected(Sender, e);
			}
		}

		protected void raise_OnDialTone(object Sender, OnDialToneArgs e)
		{
			if (OnDialTone != null)
			{
				OnDialTone(Sender, e);
			}
		}

		protected void raise_OnDisConnected(object Sender, OnDisConnectedArgs e)
		{
			if (OnDisConnected != null)
			{
				OnDisConnected(Sender, e);
			}
		}

		/// <summary>
		/// Takes OnReferLineArgs to match __Delegate_OnEndCall; the compiler rejects call-level
		/// args here.
		/// </summary>
		protected void raise_OnEndCall(object Sender, OnReferLineArgs e)
		{
			if (OnEndCall != null)
			{
				OnEndCall(Sender, e);
			}
		}

		/// <summary>
		/// An exception thrown by an OnError handler is not caught here. It leaves this method and
		/// reaches whoever raised the error.
		/// </summary>
		protected void raise_OnError(object Sender, OnErrorArgs e)
		{
			if (OnError != null)
			{
				OnError(Sender, e);
			}
		}

		protected void raise_OnFrequencyData(object Sender, OnReferCallArgs e)
		{
			if (OnFrequencyData != null)
			{
				OnFrequencyData(Sender, e);
			}
		}

		protected void raise_OnFrequencyDetected(object Sender, OnFrequencyDetectedArgs e)
		{
			if (OnFrequencyDetected != null)
			{
				OnFrequencyDetected(Sender, e);
			}
		}

		protected void raise_OnGatherDigitsTerminated(object Sender, OnGatherDigitsTerminatedArgs e)
		{
			if (OnGatherDigitsTerminated != null)
			{
				OnGatherDigitsTerminated(Sender, e);
			}
		}

		protected void raise_OnGenerateComplete(object Sender, OnGenerateCompleteArgs e)
		{
			if (OnGenerateComplete != null)
			{
				OnGenerateComplete(Sender, e);
			}
		}

		protected void raise_OnHold(object Sender, OnReferCallArgs e)
		{
			if (OnHold != null)
			{
				OnHold(Sender, e);
			}
		}

		protected void raise_OnIdle(object Sender, OnReferCallArgs e)
		{
			if (OnIdle != null)
			{
				OnIdle(Sender, e);
			}
		}

		protected void raise_OnInfo(object Sender, OnInfoArgs e)
		{
			if (OnInfo != null)
			{
				OnInfo(Sender, e);
			}
		}

		protected void raise_OnLineDynamicCreate(object Sender, OnReferLineArgs e)
		{
			if (OnLineDynamicCreate != null)
			{
				OnLineDynamicCreate(Sender, e);
			}
		}

		protected void raise_OnLineDynamicRemove(object Sender, OnReferLineArgs e)
		{
			if (OnLineDynamicRemove != null)
			{
				OnLineDynamicRemove(Sender, e);
			}
		}

		protected void raise_OnLineReply(object Sender, OnLineReplyArgs e)
		{
			if (OnLineReply != null)
			{
				OnLineReply(Sender, e);
			}
		}

		protected void raise_OnMonitorMedia(object Sender, OnMonitorMediaArgs e)
		{
			if (OnMonitorMedia != null)
			{
				OnMonitorMedia(Sender, e);
			}
		}

		/// <summary>
		/// Passes OnReferCallArgs, the same type other call-level events carry, so handlers learn
		/// of a new call from which event fired.
		/// </summary>
		protected void raise_OnNewCall(object Sender, OnReferCallArgs e)
		{
			if (OnNewCall != null)
			{
				OnNewCall(Sender, e);
			}
		}

		protected void raise_OnOffering(object Sender, OnOfferingArgs e)
		{
			if (OnOffering != null)
			{
				OnOffering(Sender, e);
			}
		}

		protected void raise_OnPhoneButton(object Sender, OnPhoneButtonArgs e)
		{
			if (OnPhoneButton != null)
			{
				OnPhoneButton(Sender, e);
			}
		}

		protected void raise_OnPhoneDevSpecific(object Sender, OnPhoneDevSpecificArgs e)
		{
			if (OnPhoneDevSpecific != null)
			{
				OnPhoneDevSpecific(Sender, e);
			}
		}

		protected void raise_OnPhoneDynamicCreate(object Sender, OnPhoneDynamicCreateArgs e)
		{
			if (OnPhoneDynamicCreate != null)
			{
				OnPhoneDynamicCreate(Sender, e);
			}
		}

		protected void raise_OnPhoneDynamicRemove(object Sender, OnPhoneDynamicRemoveArgs e)
		{
			if (OnPhoneDynamicRemove != null)
			{
				OnPhoneDynamicRemove(Sender, e);
			}
		}

		protected void raise_OnPhoneStateChanged(object Sender, OnPhoneStateChangedArgs e)
		{
			if (OnPhoneStateChanged != null)
			{
				OnPhoneStateChanged(Sender, e);
			}
		}

		protected void raise_OnPlayBackComplete(object Sender, OnReferCallArgs e)
		{
			if (OnPlayBackComplete != null)
			{
				OnPlayBackComplete(Sender, e);
			}
		}

		protected void raise_OnRecordComplete(object Sender, OnReferCallArgs e)
		{
			if (OnRecordComplete != null)
			{
				OnRecordComplete(Sender, e);
			}
		}

		protected void raise_OnRecordTimeOut(object Sender, OnReferCallArgs e)
		{
			if (OnRecordTimeOut != null)
			{
				OnRecordTimeOut(Sender, e);
			}
		}

		protected void raise_OnRequestMakeCall(object Sender, OnRequestMakeCallArgs e)
		{
			if (OnRequestMakeCall != null)
			{
				OnRequestMakeCall(Sender, e);
			}
		}

		/// <summary>
		/// Handlers finish before this returns, so a slow OnRing handler delays whatever code
		/// raised the ring.
		/// </summary>
		protected void raise_OnRing(object Sender, OnRingArgs e)
		{
			if (OnRing != null)
			{
				OnRing(Sender, e);
			}
		}

		protected void raise_OnSetupTransferExComplete(object Sender, OnSetupTransferExCompleteArgs e)
		{
			if (OnSetupTransferExComplete != null)
			{
				OnSetupTransferExComplete(Sender, e);
			}
		}

		protected void raise_OnSilence(object Sender, OnReferCallArgs e)
		{
			if (OnSilence != null)
			{
				OnSilence(Sender, e);
			}
		}

		protected void raise_OnSilenceEnd(object Sender, OnSilenceEndArgs e)
		{
			if (OnSilenceEnd != null)
			{
				OnSilenceEnd(Sender, e);
			}
		}

		protected void raise_OnSilenceStart(object Sender, OnSilenceStartArgs e)
		{
			if (OnSilenceStart != null)
			{
				OnSilenceStart(Sender, e);
			}
		}

		protected void raise_OnSpeakState(object Sender, OnSpeakStateArgs e)
		{
			if (OnSpeakState != null)
			{
				OnSpeakState(Sender, e);
			}
		}

		protected void raise_OnSpeechRecognition(object Sender, OnSpeechRecognitionArgs e)
		{
			if (OnSpeechRecognition != null)
			{
				OnSpeechRecognition(Sender, e);
			}
		}

		protected void raise_OnSpecialInfo(object Sender, OnSpecialInfoArgs e)
		{
			if (OnSpecialInfo != null)
			{
				OnSpecialInfo(Sender, e);
			}
		}

		protected void raise_OnTTYDetection(object Sender, OnTTYDetectionArgs e)
		{
			if (OnTTYDetection != null)
			{
				OnTTYDetection(Sender, e);
			}
		}

		/// <summary>
		/// Handlers run synchronously, so the caller waits until each has finished with the buffer
		/// arguments before going on.
		/// </summary>
		protected void raise_OnWaveInBuffer(object Sender, OnWaveInBufferArgs e)
		{
			if (OnWaveInBuffer != null)
			{
				OnWaveInBuffer(Sender, e);
			}
		}

		/// <summary>
		/// Same synchronous delivery as raise_OnWaveInBuffer, but for the output-side buffer
		/// arguments.
		/// </summary>
		protected void raise_OnWaveOutBuffer(object Sender, OnWaveOutBufferArgs e)
		{
			if (OnWaveOutBuffer != null)
			{
				OnWaveOutBuffer(Sender, e);
			}
		}
		#endregion

		#endregion

		/// <summary>
		/// Passes 2 to ShowPropertyPage and returns the native result unchanged.
		/// </summary>
		public int ShowSRConfigureDialog()
		{
			return ShowPropertyPage(2);
		}

		/// <summary>
		/// Passes 1 to ShowPropertyPage and returns the native result unchanged.
		/// </summary>
		public int ShowTTSConfigureDialog()
		{
			return ShowPropertyPage(1);
		}

		/// <summary>
		/// Hands flag straight to the native object without checking it, so any int reaches the
		/// native call, and returns its int result as is. m_pTAPIEx must point to a live native
		/// object first, because it is dereferenced without a check.
		/// </summary>
		public int ShowPropertyPage(int flag)
		{
			return this.m_pTAPIEx->ShowPropertyPage(flag);
		}
	}
}
