// Stand-in for FMOD Ex's Sound. A local file's length and tags come from TagLibSharp and its
// samples from NAudio.Core (WAV, AIFF), NLayer (MP3, MP2) or NVorbis (Ogg); other formats play
// as silence. An http:// stream is opened with a GET: its tags are the icy-* headers and it has
// no length.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using NAudio.Wave;
using NLayer;
using NVorbis;

namespace FMOD
{
    public class Sound
    {
        private delegate int ReadAtEvent(TimeSpan time, float[] buffer);

        private string name;
        private OPENSTATE openState = OPENSTATE.LOADING;
        private RESULT openResult = RESULT.OK;
        private uint length;
        private List<KeyValuePair<string, string>> tags = new List<KeyValuePair<string, string>>();
        private int tagsHandedOut;
        private List<IntPtr> tagData = new List<IntPtr>();

        private bool decoderOpened;
        private IDisposable decoder;
        private ReadAtEvent readAt;
        private int channels;
        private int sampleRate;

        internal Sound(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Reads what the sound needs to be played, then sets the open state.
        /// </summary>
        internal RESULT Open()
        {
            RESULT result = this.name.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ? this.OpenStream() : this.OpenFile();
            lock (this)
            {
                this.openResult = result;
                this.openState = result == RESULT.OK ? OPENSTATE.READY : OPENSTATE.ERROR;
            }
            return result;
        }

        private RESULT OpenFile()
        {
            if (!File.Exists(this.name))
            {
                return RESULT.ERR_FILE_NOTFOUND;
            }
            try
            {
                using (TagLib.File file = TagLib.File.Create(this.name))
                {
                    this.length = (uint)file.Properties.Duration.TotalMilliseconds;
                    // Only ID3v2 text frames and Vorbis comment fields become tags, whereas FMOD
                    // also reports other tag kinds such as ID3v1.
                    TagLib.Id3v2.Tag id3 = (TagLib.Id3v2.Tag)file.GetTag(TagLib.TagTypes.Id3v2);
                    if (id3 != null)
                    {
                        foreach (TagLib.Id3v2.Frame frame in id3)
                        {
                            if (frame is TagLib.Id3v2.TextInformationFrame)
                            {
                                this.tags.Add(new KeyValuePair<string, string>(frame.FrameId.ToString(), frame.ToString()));
                            }
                        }
                    }
                    TagLib.Ogg.XiphComment xiph = (TagLib.Ogg.XiphComment)file.GetTag(TagLib.TagTypes.Xiph);
                    if (xiph != null)
                    {
                        foreach (string field in xiph)
                        {
                            this.tags.Add(new KeyValuePair<string, string>(field.ToUpperInvariant(), string.Join("; ", xiph.GetField(field))));
                        }
                    }
                }
                return RESULT.OK;
            }
            catch (Exception)
            {
                return RESULT.ERR_FORMAT;
            }
        }

        private RESULT OpenStream()
        {
            try
            {
                using (WebResponse response = WebRequest.Create(this.name).GetResponse())
                {
                    foreach (string header in response.Headers.AllKeys)
                    {
                        if (header.StartsWith("icy-", StringComparison.OrdinalIgnoreCase))
                        {
                            // The icy- headers are read once, at open, whereas FMOD also reports
                            // tags that arrive in a stream's metadata while it plays.
                            this.tags.Add(new KeyValuePair<string, string>(header, response.Headers[header]));
                        }
                    }
                }
                return RESULT.OK;
            }
            catch (WebException e)
            {
                return e.Status == WebExceptionStatus.ProtocolError ? RESULT.ERR_HTTP : RESULT.ERR_NET_CONNECT;
            }
        }

        public RESULT getOpenState(ref OPENSTATE openstate, ref uint percentbuffered, ref bool starving)
        {
            lock (this)
            {
                openstate = this.openState;
                // Buffering is reported as all or nothing and starving as never, whereas FMOD
                // reports how full a net stream's buffer is and whether it is starving.
                percentbuffered = this.openState == OPENSTATE.READY ? 100u : 0u;
                starving = false;
                return this.openState == OPENSTATE.ERROR ? this.openResult : RESULT.OK;
            }
        }

        /// <summary>
        /// 0 for a stream and while the sound is still opening.
        /// </summary>
        public RESULT getLength(ref uint length, TIMEUNIT lengthtype)
        {
            // lengthtype is ignored and the length is always in milliseconds, whereas FMOD returns
            // it in the requested unit.
            length = this.Length;
            return RESULT.OK;
        }

        internal uint Length
        {
            get
            {
                lock (this)
                {
                    return this.openState == OPENSTATE.READY ? this.length : 0;
                }
            }
        }

        /// <summary>
        /// Only the form (null, -1) is served: each call hands out the next tag not yet handed
        /// out, and ERR_TAGNOTFOUND once there is none.
        /// </summary>
        public RESULT getTag(string name, int index, ref TAG tag)
        {
            lock (this)
            {
                // name and index are ignored, whereas FMOD looks a tag up by name and by a
                // non-negative index.
                if (this.openState != OPENSTATE.READY || this.tagsHandedOut >= this.tags.Count)
                {
                    return RESULT.ERR_TAGNOTFOUND;
                }
                KeyValuePair<string, string> next = this.tags[this.tagsHandedOut++];
                // type and datalen are left as passed in, whereas FMOD fills them, so callers can
                // only read data as a null-terminated ANSI string.
                tag.name = next.Key;
                tag.datatype = TAGDATATYPE.STRING;
                tag.data = Marshal.StringToHGlobalAnsi(next.Value);
                this.tagData.Add(tag.data);
                return RESULT.OK;
            }
        }

        public RESULT release()
        {
            lock (this)
            {
                foreach (IntPtr data in this.tagData)
                {
                    Marshal.FreeHGlobal(data);
                }
                this.tagData.Clear();
                if (this.decoder != null)
                {
                    this.decoder.Dispose();
                    this.decoder = null;
                }
                this.readAt = null;
                return RESULT.OK;
            }
        }

        /// <summary>
        /// count decoded samples of one channel from the given position on; zeros where nothing
        /// is decoded.
        /// </summary>
        internal float[] ReadChannel(uint position, int count, int channel)
        {
            float[] samples = new float[count];
            lock (this)
            {
                if (!this.decoderOpened && this.openState == OPENSTATE.READY)
                {
                    this.decoderOpened = true;
                    this.OpenDecoder();
                }
                if (this.readAt != null && channel < this.channels)
                {
                    // Decoding starts up to 100 ms early, since a decoder's first frame after a
                    // seek comes out damped.
                    uint preroll = Math.Min(position, 100);
                    int skip = (int)(preroll * this.sampleRate / 1000) * this.channels;
                    float[] frames = new float[skip + count * this.channels];
                    int read;
                    try
                    {
                        read = this.readAt(TimeSpan.FromMilliseconds(position - preroll), frames);
                    }
                    catch (Exception)
                    {
                        // A window the decoder cannot move to or read gives silence.
                        read = 0;
                    }
                    for (int i = 0; i < count && skip + i * this.channels + channel < read; i++)
                    {
                        samples[i] = frames[skip + i * this.channels + channel];
                    }
                }
            }
            return samples;
        }

        private void OpenDecoder()
        {
            string extension = Path.GetExtension(this.name).ToLowerInvariant();
            try
            {
                if (extension == ".wav" || extension == ".aiff" || extension == ".aif")
                {
                    WaveStream wave = extension == ".wav" ? (WaveStream)new WaveFileReader(this.name) : new AiffFileReader(this.name);
                    ISampleProvider provider = wave.ToSampleProvider();
                    this.decoder = wave;
                    this.channels = wave.WaveFormat.Channels;
                    this.sampleRate = wave.WaveFormat.SampleRate;
                    this.readAt = delegate(TimeSpan time, float[] buffer)
                    {
                        wave.CurrentTime = time;
                        return provider.Read(buffer, 0, buffer.Length);
                    };
                }
                if (extension == ".mp3" || extension == ".mp2")
                {
                    MpegFile mpeg = new MpegFile(this.name);
                    this.decoder = mpeg;
                    this.channels = mpeg.Channels;
                    this.sampleRate = mpeg.SampleRate;
                    this.readAt = delegate(TimeSpan time, float[] buffer)
                    {
                        mpeg.Time = time;
                        return mpeg.ReadSamples(buffer, 0, buffer.Length);
                    };
                }
                if (extension == ".ogg")
                {
                    VorbisReader vorbis = new VorbisReader(this.name);
                    this.decoder = vorbis;
                    this.channels = vorbis.Channels;
                    this.sampleRate = vorbis.SampleRate;
                    this.readAt = delegate(TimeSpan time, float[] buffer)
                    {
                        vorbis.TimePosition = time;
                        return vorbis.ReadSamples(buffer, 0, buffer.Length);
                    };
                }
            }
            catch (Exception)
            {
                // A file the decoder cannot read plays as silence.
                this.readAt = null;
            }
        }
    }
}
