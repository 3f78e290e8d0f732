/*
 * Plays short generated WAV tones through PlayerCore. It checks the event order, load failures,
 * tag updates, and the rules for volume, seeking, pausing and starting. Each test makes its own
 * player and folder, and moves playback on by calling player.Update inside TestAudio.WaitUntil,
 * which gives up after 10 seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SmartPlay.Core;
using Xunit;

namespace SmartPlay.Tests
{
    public class PlayerCoreTests
    {
        [Fact]
        public void PlaylistOfTwoFilesPlaysOneAfterTheOther()
        {
            string folder = TestAudio.NewFolder();
            PlayerCore player = TestAudio.NewPlayer();
            AudioFile first = new AudioFile(player, TestAudio.Tone(folder, "a.wav", 300));
            AudioFile second = new AudioFile(player, TestAudio.Tone(folder, "b.wav", 300));
            List<string> events = new List<string>();
            // Events are recorded with the display title, which for an untagged file is its file
            // name.
            player.OnStartLoadingPlayableObject += (sender, o) => events.Add("loading " + o.DisplayTitle);
            player.OnStopLoadingPlayableObject += (sender, o) => events.Add("loaded " + o.DisplayTitle);
            player.OnStartPlayableObject += (sender, o) => events.Add("start " + o.DisplayTitle);
            player.OnStopPlayableObject += (sender, o) => events.Add("stop " + o.DisplayTitle);

            player.StartPlaying(new PlayableObject[] { first, second });
            TestAudio.WaitUntil(() => player.CurrentPlayableObject == second && player.State == PlayerCore.CoreState.Playing, player.Update);

            Assert.Equal(300, first.Length);
            // Each file is loaded before it starts, and the first file stops before the second
            // begins loading.
            Assert.Equal(new[] { "loading a.wav", "loaded a.wav", "start a.wav", "stop a.wav", "loading b.wav", "loaded b.wav", "start b.wav" }, events);

            // Starting from the player's own playlist keeps its two entries and goes back to the
            // first one.
            player.StartPlaying(player.Playlist);
            Assert.Equal(2, player.Playlist.Count);
            Assert.Same(first, player.CurrentPlayableObject);
        }

        [Fact]
        public void FileThatCannotBeOpenedFails()
        {
            string folder = TestAudio.NewFolder();
            PlayerCore player = TestAudio.NewPlayer();
            // A missing path already fails in the constructor, with the FMOD result name as the
            // message.
            PlayableObjectLoadException missing = Assert.Throws<PlayableObjectLoadException>(() => new AudioFile(player, Path.Combine(folder, "missing.wav")));
            Assert.Equal("ERR_FILE_NOTFOUND", missing.Message);

            string path = TestAudio.Tone(folder, "gone.wav", 300);
            AudioFile file = new AudioFile(player, path);
            // This file exists when it is constructed and is deleted before playing, so the
            // failure comes later. The player stops, the exception is kept on the object, and its
            // title gains the result name in brackets.
            File.Delete(path);
            player.StartPlaying(file);
            TestAudio.WaitUntil(() => player.State == PlayerCore.CoreState.Stopped, player.Update);

            Assert.Equal("ERR_FILE_NOTFOUND", file.LoadException.Message);
            Assert.Equal("gone.wav (ERR_FILE_NOTFOUND)", file.DisplayTitle);
        }

        [Fact]
        public void TagsArriveWhilePlaying()
        {
            string path = TestAudio.Tone(TestAudio.NewFolder(), "tagged.wav", 1000);
            // TagLib writes an ID3v2 title and performer into the WAV. Before playing, the title
            // is still the file name; after the tag-change event it becomes artist, then title:
            // "Band - Song".
            using (TagLib.File tagged = TagLib.File.Create(path))
            {
                TagLib.Tag tag = tagged.GetTag(TagLib.TagTypes.Id3v2, true);
                tag.Title = "Song";
                tag.Performers = new[] { "Band" };
                tagged.Save();
            }
            PlayerCore player = TestAudio.NewPlayer();
            AudioFile file = new AudioFile(player, path);
            Assert.Equal("tagged.wav", file.DisplayTitle);
            int changes = 0;
            player.OnCurrentPlayableObjectTagInformationChanged += (sender, o) => changes++;

            player.StartPlaying(file);
            TestAudio.WaitUntil(() => changes > 0, player.Update);

            Assert.Equal("Song", file.TagInfomation.Title);
            Assert.Equal("Band", file.TagInfomation.Artist);
            Assert.Equal("Band - Song", file.DisplayTitle);
        }

        [Fact]
        public void RulesWhileStopped()
        {
            PlayerCore player = TestAudio.NewPlayer();
            // The volume is kept within 0 to 100, so 150 gives 100 and -5 gives 0.
            player.Volumne = 150;
            Assert.Equal(100, player.Volumne);
            player.Volumne = -5;
            Assert.Equal(0, player.Volumne);
            // Seeking with nothing playing throws InvalidOperationException. Starting from an
            // object that was never added to the playlist throws ArgumentException.
            Assert.Throws<InvalidOperationException>(() => player.PlayPosition = 10);
            Assert.Throws<ArgumentException>(() => player.StartPlayingFromPlaylist(new OnlineStream(player, "http://radio.example.org/")));
        }

        [Fact]
        public void RulesWhilePlaying()
        {
            PlayerCore player = TestAudio.NewPlayer();
            player.StartPlaying(new AudioFile(player, TestAudio.Tone(TestAudio.NewFolder(), "tone.wav", 3000)));
            TestAudio.WaitUntil(() => player.State == PlayerCore.CoreState.Playing, player.Update);

            // The 3 s tone gives non-zero values in both the wave data and the spectrum.
            Assert.Contains(player.WaveData, v => v != 0);
            Assert.Contains(player.Spectrum, v => v != 0);

            int pausedChanges = 0;
            player.OnPausedChanged += (sender, paused) => pausedChanges++;
            player.Paused = true;
            // Setting Paused to the value it already has raises no event, so true, true, false
            // counts 2.
            player.Paused = true;
            player.Paused = false;
            Assert.Equal(2, pausedChanges);

            player.Volumne = -5;
            // While playing, a volume change is logged, and -5 is clamped to 0 before it is
            // logged.
            Assert.StartsWith("Set internal volumne to: 0 ", Log.History.Last());
        }
    }
}
