/*
 * Checks reading and writing m3u and pls playlists, and the recursive folder scan of
 * AudioSourceSelector. Relative entries are read against the playlist's folder. URL entries become
 * OnlineStream objects and paths become AudioFile objects.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SmartPlay.Core;
using Xunit;

namespace SmartPlay.Tests
{
    public class PlaylistTests
    {
        [Fact]
        public void LoadsM3uAndPlsInAnyCase()
        {
            string folder = TestAudio.NewFolder();
            string a = TestAudio.Tone(folder, "a.wav", 300);
            TestAudio.Tone(folder, "b.wav", 300);
            // The m3u has an upper-case extension, blank and comment lines, and an entry padded
            // with spaces; only the three real entries are expected to remain.
            File.WriteAllText(Path.Combine(folder, "MIX.M3U"), "#EXTM3U\n\n# comment\na.wav\n  b.wav  \nhttp://radio.example.org/stream\n");
            // In the pls only the FileN keys give entries, matched in any case as file2 shows,
            // while NumberOfEntries and Title1 add nothing.
            File.WriteAllText(Path.Combine(folder, "list.pls"), "[playlist]\nNumberOfEntries=2\nFile1=" + a + "\nTitle1=A\nfile2=http://radio.example.org/stream\n");
            Playlist list = TestAudio.NewPlayer().Playlist;

            list.LoadFromFile(Path.Combine(folder, "MIX.M3U"));
            Assert.Equal(3, list.Count);
            Assert.Equal("a.wav", list[0].DisplayTitle);
            Assert.Equal(300, ((AudioFile)list[1]).Length);
            Assert.Equal("http://radio.example.org/stream", ((OnlineStream)list[2]).URL);

            list.LoadFromFile(Path.Combine(folder, "list.pls"));
            // Loading a second file replaces the entries, so the count drops from 3 to 2.
            Assert.Equal(2, list.Count);
            Assert.Equal(a, ((AudioFile)list[0]).Path);
            Assert.IsType<OnlineStream>(list[1]);
        }

        [Fact]
        public void SavesNamesInItsFolderBare()
        {
            string folder = TestAudio.NewFolder();
            string other = TestAudio.Tone(TestAudio.NewFolder(), "other.wav", 300);
            Playlist list = TestAudio.NewPlayer().Playlist;
            // GetPlayableObjectFromFilePath gets null as its second argument and still builds both
            // file and URL entries.
            list.Add(list.GetPlayableObjectFromFilePath(TestAudio.Tone(folder, "a.wav", 300), null));
            list.Add(list.GetPlayableObjectFromFilePath(other, null));
            list.Add(list.GetPlayableObjectFromFilePath("http://radio.example.org/stream", null));

            list.SaveToFile(Path.Combine(folder, "OUT.M3U"));

            // A file in the playlist's own folder is written by its name alone, one elsewhere by
            // its full path, and a URL unchanged.
            Assert.Equal(new[] { "a.wav", other, "http://radio.example.org/stream" }, File.ReadAllLines(Path.Combine(folder, "OUT.M3U")));
        }

        [Fact]
        public void FolderScanFindsAudioFilesAndShowsTheFolder()
        {
            string folder = TestAudio.NewFolder();
            string a = TestAudio.Tone(folder, "a.wav", 300);
            string sub = Directory.CreateDirectory(Path.Combine(folder, "sub")).FullName;
            string b = TestAudio.Tone(sub, "B.WAV", 300);
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not audio");
            AudioSourceSelector selector = new AudioSourceSelector(TestAudio.NewPlayer());
            PleaseWaitForm waitForm = new PleaseWaitForm();
            BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            // The private waitForm field is set by reflection because the scan reports its
            // progress on that form.
            typeof(AudioSourceSelector).GetField("waitForm", hidden).SetValue(selector, waitForm);

            // The scan's own thread starts it before the wait form has a window.
            typeof(AudioSourceSelector).GetMethod("AddFilesFromFolder", hidden).Invoke(selector, new object[] { folder });

            // The scan goes down into sub, keeps B.WAV despite its upper-case extension and skips
            // notes.txt, with a listed before b.
            Assert.Equal(new[] { a, b }, selector.PlayableObjectList.Select(o => ((AudioFile)o).Path));
            // After the scan, the status label holds the full path of sub.
            Assert.Equal(sub, ((Label)typeof(PleaseWaitForm).GetField("labelStatus", hidden).GetValue(waitForm)).Text);
        }
    }
}
