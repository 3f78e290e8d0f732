/*
 * Turns an FMOD system into a playlist player that is driven by polling. Init must create the FMOD
 * system before anything else, and Update must be called repeatedly. Each Update call pumps FMOD,
 * finishes a pending load by starting a channel, reports position changes, moves on to the next
 * playlist item when the channel stops, and refreshes tag information. Every StartPlaying overload
 * ends in StartPlayingFromPlaylist, which stops the current item and begins a load whose
 * completion Update detects through the sound's open state. The state moves Stopped, Loading,
 * Playing, Stopped, raising an event at each transition, and Close releases FMOD.
 */
using System;
using System.Collections.Generic;

using FMOD;

namespace SmartPlay
{
    namespace Core
    {
        public class PlayerCore
        {
            public enum CoreState
            {
                Stopped,
                Playing,
                Loading
            }

            //Events
            public delegate void StartPlayableObjectEvent(object sender, PlayableObject playableObject);
            public event StartPlayableObjectEvent OnStartPlayableObject;

            public delegate void StopPlayableObjectEvent(object sender, PlayableObject playableObject);
            public event StopPlayableObjectEvent OnStopPlayableObject;

            public delegate void StartLoadingPlayableObjectEvent(object sender, PlayableObject playableObject);
            public event StartLoadingPlayableObjectEvent OnStartLoadingPlayableObject;

            public delegate void StopLoadingPlayableObjectEvent(object sender, PlayableObject playableObject);
            public event StopLoadingPlayableObjectEvent OnStopLoadingPlayableObject;

            public delegate void PlayPositionChangedEvent(object sender, int playPosition);
            public event PlayPositionChangedEvent OnPlayPositionChanged;

            public delegate void PausedChangedEvent(object sender, bool newState);
            public event PausedChangedEvent OnPausedChanged;

            public delegate void VolumneChangedEvent(object sender, int volumne);
            public event VolumneChangedEvent OnVolumneChanged;

            public delegate void CurrentPlayableObjectTagInformationChangedEvent(object sender, PlayableObject playableObject);
            public event CurrentPlayableObjectTagInformationChangedEvent OnCurrentPlayableObjectTagInformationChanged;

            //Vars
            private Playlist curPlaylist;
            /// <summary>
            /// Holds the item being loaded or played; StopPlaying sets it back to null.
            /// </summary>
            private PlayableObject curPlayableObject;
            /// <summary>
            /// Kept in the range 0 to 100 by the setter, and remembered while no channel exists so
            /// that Update can apply it to each new channel.
            /// </summary>
            private int volumne = 100;
            private bool paused;

            /// <summary>
            /// Starts as Stopped, the first enum member.
            /// </summary>
            private CoreState curState;

            private FMOD.System fmodSystem;
            private Sound fmodSound;
            /// <summary>
            /// Exists only after the sound reports READY and playSound has run; it is null while
            /// loading and while stopped.
            /// </summary>
            private Channel fmodChannel;
            /// <summary>
            /// Starts at -1, so the first Playing poll raises OnPlayPositionChanged even when the
            /// position is 0.
            /// </summary>
            private int oldPlayPos = -1;

            /// <summary>
            /// Initalisiert ein neues Objekt vom Typ PlayerCore
            /// </summary>
            public PlayerCore()
            {
                curPlaylist = new Playlist(this);
            }

            /// <summary>
            /// Spielt das angegebene PlayableObject ab.
            /// </summary>
            /// <param name="playableObject">Das abzuspielende PlayableObject</param>
            public void StartPlaying(PlayableObject playableObject)
            {
                // Replaces the whole playlist with this single item before starting it.
                curPlaylist.Clear();
                curPlaylist.Add(playableObject);
                StartPlayingFromPlaylist(playableObject);
            }

            /// <summary>
            /// Setzt die aktuell Playlist ab das angegebene Objekt
            /// </summary>
            public void StartPlaying(Playlist playlist)
            {
                // Replaces the playlist contents with a snapshot of the given list, taken before
                // the clear so the player's own playlist works too, and plays it from the start.
                this.StartPlaying(playlist.ToArray());
            }

            /// <summary>
            /// Startet die Wiedergabe der in der aktuellen Playlist definierten PlayableObjects 
            /// beginnend mit dem angegebenen AudioMedia Objekt.
            /// </summary>
            /// <param name="playableObject">Ein Objkt vom Typ PlayableObject, der sich in der aktuellen Playlist
            /// befindet.</param>
            public void StartPlayingFromPlaylist(PlayableObject playableObject)
            {
                if (curPlaylist.Contains(playableObject))
                {
                    // Stopping first releases the previous sound and raises its stop event before
                    // the new loading event fires.
                    StopPlaying();

                    curPlayableObject = playableObject;
                    // Clears any error left over from an earlier failed load of the same object.
                    curPlayableObject.LoadException = null;
                    // The sound is not ready yet; Update polls its open state until it reports
                    // READY or ERROR.
                    fmodSound = curPlayableObject.CreateSound(fmodSystem);
                    curState = CoreState.Loading;
                    if (OnStartLoadingPlayableObject != null)
                    {
                        OnStartLoadingPlayableObject(this, curPlayableObject);
                    }
                }
                else
                {
                    throw new ArgumentException("Das übergebene AudioFile Objekt ist nicht in der aktuellen Playlist enthalten");
                }
            }

            /// <summary>
            /// Stopt die Wiedergabe
            /// </summary>
            public void StopPlaying()
            {
                // Does nothing in Stopped, so repeated calls release nothing twice.
                if (curState == CoreState.Playing ||
                    curState == CoreState.Loading)
                {
                    // Goes through the property so that OnPausedChanged fires if playback was
                    // paused.
                    this.Paused = false;
                    // During Loading there is no channel yet, only a sound.
                    if (fmodChannel != null)
                    {
                        fmodChannel.stop();
                        fmodChannel = null;
                    }

                    fmodSound.release();
                    fmodSound = null;

                    // Remembers the interrupted state so that the matching event is raised:
                    // OnStopPlayableObject after Playing, OnStopLoadingPlayableObject after
                    // Loading.
                    CoreState oldState = curState;
                    curState = CoreState.Stopped;
                    if (oldState == CoreState.Playing
                        && OnStopPlayableObject != null)
                    {
                        OnStopPlayableObject(this, curPlayableObject);
                    }
                    if (oldState == CoreState.Loading && OnStopLoadingPlayableObject != null)
                    {
                        OnStopLoadingPlayableObject(this, curPlayableObject);
                    }
                    // Cleared only after the events, so handlers can still read the object they
                    // receive.
                    curPlayableObject = null;
                }
            }

            /// <summary>
            /// Gibt den Zustand des PlayerCore wieder.
            /// </summary>
            public CoreState State
            {
                get
                {
                    return curState;
                }
            }

            /// <summary>
            /// Updated den PlayerCore
            /// </summary>
            internal void Update()
            {
                // Lets FMOD process pending work, including the open that is checked below.
                fmodSystem.update();

                if (curState == CoreState.Loading)
                {
                    OPENSTATE loadState = OPENSTATE.READY;
                    uint progressPercent = 0;
                    bool buffering = false;
                    RESULT result;
                    // The result code is kept so that a failed open can be wrapped into the load
                    // exception.
                    result = fmodSound.getOpenState(ref loadState, ref progressPercent, ref buffering);

                    if (loadState == OPENSTATE.READY)
                    {
                        // Starts the sound unpaused on a free channel and fills fmodChannel
                        // through the reference.
                        fmodSystem.playSound(CHANNELINDEX.FREE, fmodSound, false, ref fmodChannel);
                        fmodChannel.setSpeakerMix(1, 1, 1, 1, 1, 1, 1, 1);
                        // Re-applies the stored volume through the setter now that a channel
                        // exists; this also raises OnVolumneChanged.
                        this.Volumne = volumne;

                        curPlayableObject.LoadException = null;

                        curState = CoreState.Playing;
                        // Handlers always see the end of loading before the start of playback.
                        if (OnStopLoadingPlayableObject != null)
                        {
                            OnStopLoadingPlayableObject(this, curPlayableObject);
                        }
                        if (OnStartPlayableObject != null)
                        {
                            OnStartPlayableObject(this, curPlayableObject);
                        }
                    }

                    // On failure the item is left holding a LoadException, so
                    // OnStopLoadingPlayableObject handlers can inspect it; the state is set
                    // directly, without going through StopPlaying.
                    if (loadState == OPENSTATE.ERROR)
                    {
                        fmodSound.release();
                        fmodSound = null;
                        fmodChannel = null;

                        curPlayableObject.LoadException = new Core.PlayableObjectLoadException(result);

                        curState = CoreState.Stopped;
                        if (OnStopLoadingPlayableObject != null)
                        {
                            OnStopLoadingPlayableObject(this, curPlayableObject);
                        }
                    }
                }

                // After a READY transition above, this block already runs in the same Update call.
                if (curState == CoreState.Playing)
                {
                    // Compared with the value from the previous poll, so the event fires only when
                    // the millisecond position moves.
                    int playPos = this.PlayPosition;

                    if (playPos != this.oldPlayPos)
                    {
                        if (OnPlayPositionChanged != null)
                            OnPlayPositionChanged(this, this.PlayPosition);
                    }

                    oldPlayPos = playPos;

                    //PlayChainCode
                    bool startnext = false;
                    PlayableObject prevPlayableObject = null;

                    if (fmodChannel != null)
                    {
                        // A channel that stopped on its own, for example at the end of the track,
                        // counts as finished.
                        if (!IsPlaying)
                        {
                            prevPlayableObject = curPlayableObject;

                            // StopPlaying raises OnStopPlayableObject and releases the sound, so
                            // prevPlayableObject is the only remaining reference to the finished
                            // item.
                            StopPlaying();
                            startnext = true;
                            curPlayableObject = null;
                        }
                    }

                    if (startnext)
                    {
                        int index = -1;
                        // Reference comparison finds the finished item; if it occurs more than
                        // once, the last occurrence wins.
                        for (int i = 0; i < this.Playlist.Count; i++)
                        {
                            if (this.Playlist[i] == prevPlayableObject)
                            {
                                index = i;
                            }
                        }

                        // If the finished item was last, playback ends. If it was no longer in the
                        // list, index stays -1 and playback restarts at item 0: with 3 items, -1
                        // is not 2, so Playlist[0] starts. With an empty list, -1 equals Count - 1
                        // and nothing starts.
                        if (index != this.Playlist.Count - 1)
                        {
                            // This only begins loading; a later Update call turns it into
                            // playback.
                            this.StartPlayingFromPlaylist(this.Playlist[index + 1]);
                        }
                    }

                    // After advancing, this is the newly loading item; after the last item it is
                    // null and no tag update happens.
                    if (curPlayableObject != null)
                    {
                        // The tag refresh returns true when something changed, and only then is
                        // the event raised.
                        if (curPlayableObject.TagInfomation.Update(fmodSound))
                        {
                            if (OnCurrentPlayableObjectTagInformationChanged != null)
                                OnCurrentPlayableObjectTagInformationChanged(this, curPlayableObject);
                        }
                    }
                }
            }

            /// <summary>
            /// Liefert die aktuelle Playlist
            /// </summary>
            public Playlist Playlist
            {
                get
                {
                    return curPlaylist;
                }
            }

            /// <summary>
            /// Gibt das aktuelle PlayableObject wieder.
            /// </summary>
            public PlayableObject CurrentPlayableObject
            {
                get
                {
                    return curPlayableObject;
                }
            }

            /// <summary>
            /// Initalisiert den PlayerCore und muss als zweites immer aufgerufen werden.
            /// </summary>
            internal void Init()
            {
                // Must run before any playback or Update call, because every FMOD call here goes
                // through fmodSystem.
                FMOD.Factory.System_Create(ref fmodSystem);

                // The speaker mode is set before init, and init is called with 1 as its channel
                // count.
                fmodSystem.setSpeakerMode(SPEAKERMODE.STEREO);
                fmodSystem.init(1, INITFLAG.NORMAL, System.IntPtr.Zero);
            }

            internal void Close()
            {
                // After Close the system is released, so the core cannot play again.
                fmodSystem.close();
                fmodSystem.release();
            }

            /// <summary>
            /// Startet die Wiedergabe der Playlist von Anfang an
            /// </summary>
            public void StartPlaying()
            {
                if (this.Playlist.Count == 0)
                {
                    // StartPlaying() needs at least one playlist entry.
                    throw new Exception("Es befinden sich keine Objekte in der Playlist");
                }

                this.StartPlayingFromPlaylist(Playlist[0]);
            }

            /// <summary>
            /// Spielt die angegebenen PlayableObjects ab.
            /// </summary>
            /// <param name="list">Die Liste der abzuspielenden Objekte</param>
            public void StartPlaying(PlayableObject[] list)
            {
                this.Playlist.Clear();
                // An empty array only clears the playlist; an item that is already playing keeps
                // going and stops at its end, because the empty list has no next entry.
                if (list.Length > 0)
                {
                    this.Playlist.AddRange(list);
                    this.StartPlaying();
                }
            }

            /// <summary>
            /// Definiert die Lautstärke
            /// </summary>
            public int Volumne
            {
                get
                {
                    return volumne;
                }

                set
                {
                    volumne = value;
                    // Out-of-range values are clamped: 150 becomes 100 and -5 becomes 0.
                    if (volumne < 0)
                        volumne = 0;
                    if (volumne > 100)
                        volumne = 100;

                    // Fires on every assignment, even when the value is unchanged.
                    if (OnVolumneChanged != null)
                        OnVolumneChanged(this, volumne);

                    if (fmodChannel != null)
                    {
                        // Logarithmic mapping: 0 gives 1 - 2/2 = 0, 90 gives 1 - 1/2 = 0.5 and 99
                        // gives 1 - 0/2 = 1. At 100, Log10(0) is negative infinity and the result
                        // would be positive infinity, hence the special case that sets 1.
                        double volResult = 1-Math.Log10(100-(double)volumne)/2;
                        if (volumne == 100)
                            volResult = 1;

                        Log.Write("Set internal volumne to: "+volResult.ToString()+" (extern: "+volumne.ToString()+")");

                        fmodChannel.setVolume((float)volResult);
                    }
                }
            }
            /// <summary>
            /// Gibt an, ob die aktuellen Wiedergabe pausiert wird.
            /// </summary>
            public bool Paused
            {
                get
                {
                    return paused;
                }

                set
                {
                    // The channel receives every assignment, but the event fires only when the
                    // flag actually flips.
                    bool oldValue = paused;
                    paused = value;
                    if (fmodChannel != null)
                    {
                        fmodChannel.setPaused(value);
                    }
                    if (paused != oldValue)
                    {
                        if (OnPausedChanged != null)
                            OnPausedChanged(this, value);
                    }
                }
            }

            /// <summary>
            /// Liefert die Gesamtlänge des Tracks.
            /// </summary>
            public int PlayLength
            {
                get
                {
                    // Returns 0 when no sound exists; otherwise the length in milliseconds.
                    uint length = 0;
                    if (fmodSound != null)
                    {
                        fmodSound.getLength(ref length, TIMEUNIT.MS);
                    }
                    return (int)length;
                }
            }

            /// <summary>
            /// Gibt die aktuelle Playposition in ms an.
            /// </summary>
            public int PlayPosition
            {
                get
                {
                    // Returns 0 while loading or stopped, because no channel exists then.
                    uint pos = 0;
                    if (this.fmodChannel != null)
                    {
                        this.fmodChannel.getPosition(ref pos, TIMEUNIT.MS);
                    }
                    return (int)pos;
                }

                set
                {
                    if (this.fmodChannel != null)
                    {
                        // Seeking needs a channel, so it throws during Loading as well as in
                        // Stopped.
                        fmodChannel.setPosition((uint)value, TIMEUNIT.MS);
                    }
                    else
                    {
                        throw new InvalidOperationException("Es kann keine PlayPosition festgelegt werden solange kein PlayableObjekt aktiv ist.");
                    }
                }
            }

            /// <summary>
            /// Gibt an, ob ein PlayableObject abgespielt wird, oder nicht.
            /// Wird das PlayableObject zwischendurch durch StopPlaying gestoppt, wird trotzdem false zurückgegeben
            /// </summary>
            public bool IsPlaying
            {
                get
                {
                    bool playing = false;
                    // Returns false when there is no channel, including while a sound is still
                    // loading.
                    if (fmodChannel != null)
                    {
                        fmodChannel.isPlaying(ref playing);
                    }
                    return playing;
                }
            }
            
            /// <summary>
            /// Gibt das aktuelle Wavedata des CurrentPlayableObject wieder
            /// </summary>
            public float[] WaveData
            {
                get
                {
                    // A fresh 512-sample buffer is created on each read; it stays all zeros when
                    // there is no channel.
                    float[] wavedata = new float[512];
                    if (fmodChannel != null)
                    {
                        fmodChannel.getWaveData(wavedata, wavedata.Length, 0);
                    }
                    return wavedata;
                }
            }

            /// <summary>
            /// Gibt das aktuelle Spektrum des CurrentPlayableObject wieder.
            /// </summary>
            public float[] Spectrum
            {
                get
                {
                    // Returns 512 spectrum values from a rectangular FFT window, or zeros when
                    // there is no channel.
                    float[] spectrum = new float[512];
                    if (fmodChannel != null)
                    {
                        fmodChannel.getSpectrum(spectrum, spectrum.Length, 0, DSP_FFT_WINDOW.RECT);
                    }

                    return spectrum;
                }
            }

            public EnableHelper EnableHelper
            {
                get
                {
                    // Each read creates a new helper bound to this core.
                    return new EnableHelper(this);
                }
            }

            internal FMOD.System FMODSystem
            {
                get
                {
                    return fmodSystem;
                }
            }
        }
    }
}
