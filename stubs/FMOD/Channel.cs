// Stand-in for FMOD Ex's Channel. There is no sound device: the position runs with real time from
// playSound, holds while paused and ends at the sound's length; a stream runs until stopped.
using System;
using System.Diagnostics;
using NAudio.Dsp;

namespace FMOD
{
    public class Channel
    {
        private Sound sound;
        private Stopwatch clock = new Stopwatch();
        private long startPosition;
        private bool stopped;
        private float volume = 1;
        private float[] speakerMix;

        internal Channel(Sound sound, bool paused)
        {
            this.sound = sound;
            if (!paused)
            {
                this.clock.Start();
            }
        }

        /// <summary>
        /// Milliseconds played, unbounded.
        /// </summary>
        private long Elapsed
        {
            get
            {
                return this.startPosition + this.clock.ElapsedMilliseconds;
            }
        }

        private uint Position
        {
            get
            {
                uint length = this.sound.Length;
                return length > 0 && this.Elapsed > length ? length : (uint)this.Elapsed;
            }
        }

        public RESULT stop()
        {
            this.stopped = true;
            this.clock.Stop();
            return RESULT.OK;
        }

        public RESULT setSpeakerMix(float frontleft, float frontright, float center, float lfe, float backleft, float backright, float sideleft, float sideright)
        {
            this.speakerMix = new float[] { frontleft, frontright, center, lfe, backleft, backright, sideleft, sideright };
            return RESULT.OK;
        }

        /// <summary>
        /// The volume is only stored and nothing here reads it, whereas FMOD scales the channel's
        /// output by it.
        /// </summary>
        public RESULT setVolume(float volume)
        {
            this.volume = volume;
            return RESULT.OK;
        }

        public RESULT setPaused(bool paused)
        {
            if (paused || this.stopped)
            {
                this.clock.Stop();
            }
            else
            {
                this.clock.Start();
            }
            return RESULT.OK;
        }

        /// <summary>
        /// postype is ignored and the position is always in milliseconds, whereas FMOD returns it
        /// in the requested unit.
        /// </summary>
        public RESULT getPosition(ref uint position, TIMEUNIT postype)
        {
            position = this.Position;
            return RESULT.OK;
        }

        public RESULT setPosition(uint position, TIMEUNIT postype)
        {
            this.startPosition = position;
            if (this.clock.IsRunning)
            {
                this.clock.Restart();
            }
            else
            {
                this.clock.Reset();
            }
            return RESULT.OK;
        }

        public RESULT isPlaying(ref bool isplaying)
        {
            uint length = this.sound.Length;
            isplaying = !this.stopped && (length == 0 || this.Elapsed < length);
            return RESULT.OK;
        }

        public RESULT getWaveData(float[] wavearray, int numvalues, int channeloffset)
        {
            Array.Copy(this.sound.ReadChannel(this.Position, numvalues, channeloffset), wavearray, numvalues);
            return RESULT.OK;
        }

        /// <summary>
        /// Magnitudes of an FFT over 2 * numvalues samples from the current position; numvalues
        /// is a power of two.
        /// </summary>
        public RESULT getSpectrum(float[] spectrumarray, int numvalues, int channeloffset, DSP_FFT_WINDOW windowtype)
        {
            // windowtype is ignored and no window is applied before the transform, unlike FMOD,
            // which windows the samples as asked.
            float[] samples = this.sound.ReadChannel(this.Position, numvalues * 2, channeloffset);
            Complex[] data = new Complex[samples.Length];
            for (int i = 0; i < samples.Length; i++)
            {
                data[i].X = samples[i];
            }
            FastFourierTransform.FFT(true, (int)Math.Round(Math.Log(samples.Length, 2)), data);
            for (int i = 0; i < numvalues; i++)
            {
                spectrumarray[i] = (float)Math.Sqrt(data[i].X * data[i].X + data[i].Y * data[i].Y);
            }
            return RESULT.OK;
        }
    }
}
