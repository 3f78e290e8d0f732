/*
 * Drives the main window and its command-line handling with generated WAV tones, and checks the
 * enable flags that follow the player's state. The window test pumps Application.DoEvents while
 * waiting, because the form's timer drives the player. The EnableHelper test calls player.Update
 * itself instead.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SmartPlay.Core;
using Xunit;

namespace SmartPlay.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void WindowPlaysItsArgumentsInTurn()
        {
            string folder = TestAudio.NewFolder();
            string[] args = { TestAudio.Tone(folder, "a.wav", 300), TestAudio.Tone(folder, "b.wav", 300) };
            // Arguments given to the constructor are played in turn once the form is shown, and
            // the handler records each started file's path.
            MainForm form = new MainForm(new ReadOnlyCollection<string>(args));
            List<string> started = new List<string>();
            form.player.OnStartPlayableObject += (sender, o) => started.Add(((AudioFile)o).Path);

            form.Show();
            TestAudio.WaitUntil(() => started.Count == 2, Application.DoEvents);
            form.Close();

            Assert.Equal(args, started);
        }

        [Fact]
        public void CommandLineSkipsWhatCannotBeOpened()
        {
            string folder = TestAudio.NewFolder();
            TestAudio.Tone(folder, "a.wav", 300);
            TestAudio.Tone(folder, "b.wav", 300);
            File.WriteAllText(Path.Combine(folder, "list.m3u"), "a.wav\nb.wav\n");
            MainForm form = new MainForm(new ReadOnlyCollection<string>(new string[0]));

            // The missing file is skipped and a log entry names it. The m3u then adds its two
            // entries, and the first of them becomes current.
            form.ProcessCommandLineArgs(new ReadOnlyCollection<string>(new[] { Path.Combine(folder, "missing.wav"), Path.Combine(folder, "list.m3u") }));

            Assert.Equal(2, form.player.Playlist.Count);
            Assert.Same(form.player.Playlist[0], form.player.CurrentPlayableObject);
            Assert.Contains(Log.History, entry => entry.Contains("missing.wav"));
            form.Dispose();
        }

        [Fact]
        public void EnableHelperFollowsThePlayer()
        {
            PlayerCore player = TestAudio.NewPlayer();
            EnableHelper enable = player.EnableHelper;
            // With nothing loaded, all six flags are false.
            Assert.False(enable.Play || enable.Pause || enable.Stop || enable.Next || enable.Previous || enable.Seek);

            string folder = TestAudio.NewFolder();
            AudioFile first = new AudioFile(player, TestAudio.Tone(folder, "a.wav", 3000));
            AudioFile last = new AudioFile(player, TestAudio.Tone(folder, "b.wav", 3000));
            player.StartPlaying(new PlayableObject[] { first, last });
            TestAudio.WaitUntil(() => player.State == PlayerCore.CoreState.Playing, player.Update);
            // Playing the first of two files gives Play false, Pause, Stop and Next true, Previous
            // false because nothing comes before it, and Seek true.
            Assert.Equal(new[] { false, true, true, true, false, true }, Flags(enable));

            player.Paused = true;
            // Pausing turns Play back on.
            Assert.True(enable.Play);

            player.StartPlayingFromPlaylist(last);
            TestAudio.WaitUntil(() => player.State == PlayerCore.CoreState.Playing, player.Update);
            // On the last entry Next turns false and Previous turns true.
            Assert.Equal(new[] { false, true, true, false, true, true }, Flags(enable));

            player.StopPlaying();
            // After stopping, only Play stays true.
            Assert.Equal(new[] { true, false, false, false, false, false }, Flags(enable));
        }

        /// <summary>
        /// Play, Pause, Stop, Next, Previous, Seek.
        /// </summary>
        private static bool[] Flags(EnableHelper enable)
        {
            return new[] { enable.Play, enable.Pause, enable.Stop, enable.Next, enable.Previous, enable.Seek };
        }
    }
}
