// Stand-in for FMOD Ex's C# wrapper: the result codes, flags and the TAG struct that the player
// calls, and Factory. There is no native library behind it; see Sound.cs and Channel.cs.
using System;

namespace FMOD
{
    /// <summary>
    /// Result of every call. Besides OK only the errors this stand-in gives.
    /// </summary>
    public enum RESULT
    {
        OK,
        ERR_FILE_NOTFOUND,
        ERR_FORMAT,
        ERR_HTTP,
        ERR_NET_CONNECT,
        ERR_TAGNOTFOUND
    }

    public enum OPENSTATE
    {
        READY,
        LOADING,
        ERROR
    }

    public enum TAGDATATYPE
    {
        STRING
    }

    /// <summary>
    /// One tag of a sound; data points to an ANSI string that stays valid until the sound is
    /// released.
    /// </summary>
    public struct TAG
    {
        public TAGDATATYPE datatype;
        public string name;
        public IntPtr data;
    }

    public enum CHANNELINDEX
    {
        FREE = -1
    }

    public enum SPEAKERMODE
    {
        STEREO
    }

    public enum INITFLAG
    {
        NORMAL
    }

    public enum TIMEUNIT
    {
        MS
    }

    public enum DSP_FFT_WINDOW
    {
        RECT
    }

    /// <summary>
    /// NONBLOCKING makes System.createStream return at once and open the sound in the background;
    /// its outcome is then read through Sound.getOpenState.
    /// </summary>
    [Flags]
    public enum MODE
    {
        DEFAULT = 0,
        NONBLOCKING = 0x10000
    }

    public class Factory
    {
        public static RESULT System_Create(ref System system)
        {
            system = new System();
            return RESULT.OK;
        }
    }
}
