/*
 * Named integer codes for telephony call states, digit, tone and transfer modes, speech dialogs
 * and events, voice command sources, wave formats and log levels. Every value is set explicitly
 * and members are listed alphabetically rather than by value, so reordering members leaves the
 * numbers unchanged.
 */
namespace TAPIEx
{
    public enum SR_UI_DIALOG
    {
        SR_UI_AddRemoveWord = 0,
        SR_UI_AudioProperties = 4,
        SR_UI_AudioVolume = 5,
        SR_UI_EngineProperties = 6,
        SR_UI_MicTraining = 2,
        SR_UI_RecoProfileProperties = 3,
        SR_UI_UserTraining = 1
    }

    /// <summary>
    /// Each state is a distinct single bit from 0x1 to 0x8000, so several states can be OR-ed into
    /// one mask and tested with a bitwise AND.
    /// </summary>
    public enum TAPI_CALLSTATE
    {
        CALLSTATE_ACCEPTED = 4,
        CALLSTATE_BUSY = 0x40,
        CALLSTATE_CONFERENCED = 0x800,
        CALLSTATE_CONNECTED = 0x100,
        CALLSTATE_DIALING = 0x10,
        CALLSTATE_DIALTONE = 8,
        CALLSTATE_DISCONNECTED = 0x4000,
        CALLSTATE_IDLE = 1,
        CALLSTATE_OFFERING = 2,
        CALLSTATE_ONHOLD = 0x400,
        CALLSTATE_ONHOLDPENDCONF = 0x1000,
        CALLSTATE_ONHOLDPENDTRANSFER = 0x2000,
        CALLSTATE_PROCEEDING = 0x200,
        CALLSTATE_RINGBACK = 0x20,
        CALLSTATE_SPECIALINFO = 0x80,
        CALLSTATE_UNKNOWN = 0x8000
    }

    public enum TAPI_DIGITMODE
    {
        DIGITMODE_DTMF = 2,
        DIGITMODE_DTMFEND = 4,
        DIGITMODE_MF = 5,
        DIGITMODE_PULSE = 1
    }

    public enum TAPI_TONEMODE
    {
        /// <summary>
        /// These are also single bits: 2, 4, 8 and 0x10.
        /// </summary>
        TTM_BEEP = 8,
        TTM_BILLING = 0x10,
        TTM_BUSY = 4,
        TTM_RINGBACK = 2
    }

    public enum TRANSFERMODE
    {
        TRANSFERMODE_CONFERENCE = 2,
        TRANSFERMODE_TRANSFER = 1
    }

    public enum TTS_SPEAK_STATE
    {
        TTS_SPEAK_BOOKMARK = 4,
        TTS_SPEAK_COMPLETE = 2,
        TTS_SPEAK_START = 1
    }

    public enum VOICECMD_SOURCE
    {
        VCMD_SOURCE_CFGXML = 2,
        VCMD_SOURCE_LIST = 1,
        /// <summary>
        /// 3 equals VCMD_SOURCE_LIST (1) OR-ed with VCMD_SOURCE_CFGXML (2).
        /// </summary>
        VCMD_SOURCE_LISTANDCFGXML = 3
    }

    public enum WAVEFORMAT_INDEX
    {
        ADPCM_11KHZ_MONO = 15,
        ADPCM_8KHZ_MONO = 14,
        ALAW_11KHz_8BITS_MONO = 13,
        ALAW_6KHz_8BITS_MONO = 11,
        ALAW_8KHz_8BITS_MONO = 12,
        DIALOGIC_OKI_ADPCM_6KHz_4BITS_MONO = 6,
        DIALOGIC_OKI_ADPCM_8KHz_4BITS_MONO = 7,
        MULAW_11KHz_8BITS_MONO = 10,
        MULAW_6KHz_8BITS_MONO = 8,
        MULAW_8KHz_8BITS_MONO = 9,
        PCM_11KHz_16BITS_MONO = 4,
        PCM_11KHz_8BITS_MONO = 1,
        PCM_22KHz_16BITS_MONO = 5,
        PCM_22KHz_8BITS_MONO = 2,
        PCM_8KHz_16BITS_MONO = 3,
        PCM_8KHz_8BITS_MONO = 0,
        /// <summary>
        /// Shares 15 with ADPCM_11KHZ_MONO, so the two names compare equal and converting 15 back
        /// to this enum gives only one name.
        /// </summary>
        TRUESPEECH_8KHZ1BITMONO = 15
    }

    /// <summary>
    /// Values rise from LOG_TRACE at 0 to LOG_ERROR at 4, so comparing values ranks severity.
    /// </summary>
    public enum log_level_t
    {
        LOG_DEBUG = 1,
        LOG_ERROR = 4,
        LOG_INFO = 2,
        LOG_TRACE = 0,
        LOG_WARN = 3
    }
}
