/*
 * Wraps an FMOD result code in an exception whose Message is simply that code's enum name.
 */
using System;

namespace SmartPlay.Core
{
    public class PlayableObjectLoadException : Exception
    {
        FMOD.RESULT result;
        public PlayableObjectLoadException(FMOD.RESULT result)
        {
            this.result = result;
        }
        public override string Message
        {
            get
            {
                return (result.ToString());
            }
        }
    }
}
