// Stand-in for FMOD Ex's System: opens sounds and hands out channels. There is no sound device,
// so init, update, release and close have nothing to do.
using System;
using System.Threading;

namespace FMOD
{
    public class System
    {
        public RESULT setSpeakerMode(SPEAKERMODE speakermode)
        {
            return RESULT.OK;
        }

        public RESULT init(int maxchannels, INITFLAG flags, IntPtr extradriverdata)
        {
            return RESULT.OK;
        }

        public RESULT update()
        {
            return RESULT.OK;
        }

        /// <summary>
        /// Opens a local file or an http:// URL. Without MODE.NONBLOCKING a failure is returned
        /// here; with it the call succeeds and the failure comes back through getOpenState.
        /// </summary>
        public RESULT createStream(string name, MODE mode, ref Sound sound)
        {
            Sound opening = new Sound(name);
            sound = opening;
            if ((mode & MODE.NONBLOCKING) != 0)
            {
                Thread thread = new Thread(new ThreadStart(delegate { opening.Open(); }));
                thread.IsBackground = true;
                thread.Start();
                return RESULT.OK;
            }
            return opening.Open();
        }

        public RESULT playSound(CHANNELINDEX channelid, Sound sound, bool paused, ref Channel channel)
        {
            channel = new Channel(sound, paused);
            return RESULT.OK;
        }

        public RESULT release()
        {
            return RESULT.OK;
        }

        public RESULT close()
        {
            return RESULT.OK;
        }
    }
}
