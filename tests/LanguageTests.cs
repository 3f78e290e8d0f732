/*
 * Checks that captions follow the general/language setting, and that the playlist control follows
 * a language change and accepts dropped files. Tests that switch the language set english again in
 * a finally block, because Config is shared by every test and the others expect English captions.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SmartPlay.Core;
using Xunit;

namespace SmartPlay.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void CaptionComesFromTheConfiguredLanguage()
        {
            try
            {
                Config.SetValue("general/language", "english");
                Assert.Equal("Add", Language.GetCaption("mainform/tab/playlist/add"));
                Assert.Equal("Add File...", Language.GetCaption("mainform/tab/playlist/add/file"));
                // A key with no caption comes back as the key itself rather than failing.
                Assert.Equal("mainform/unknown", Language.GetCaption("mainform/unknown"));
                Config.SetValue("general/language", "deutsch");
                Assert.Equal("Hinzufügen", Language.GetCaption("mainform/tab/playlist/add"));
            }
            finally
            {
                Config.SetValue("general/language", "english");
            }
        }

        [Fact]
        public void PlaylistControlFollowsALanguageChange()
        {
            PlaylistControl control = new PlaylistControl();
            control.Init(TestAudio.NewPlayer());
            // Single throws unless exactly one ListView is among the control's direct children.
            ListView list = control.Controls.OfType<ListView>().Single();
            try
            {
                Assert.Equal("Title", list.Columns[1].Text);
                // No refresh is called, so the column header has to change from the setting alone.
                Config.SetValue("general/language", "deutsch");
                Assert.Equal("Titel", list.Columns[1].Text);
            }
            finally
            {
                Config.SetValue("general/language", "english");
            }
        }

        [Fact]
        public void DroppedAudioFilesAreAdded()
        {
            PlayerCore player = TestAudio.NewPlayer();
            PlaylistControl control = new PlaylistControl();
            control.Init(player);
            string folder = TestAudio.NewFolder();
            string a = TestAudio.Tone(folder, "a.wav", 300);
            string b = TestAudio.Tone(folder, "b.wav", 300);
            string notes = Path.Combine(folder, "notes.txt");
            File.WriteAllText(notes, "not audio");
            DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { a, notes, b }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);

            // The private drop handler is invoked by reflection with a null sender. The text file
            // among the three dropped paths must be left out, and the two WAVs must keep their
            // order.
            typeof(PlaylistControl).GetMethod("listView_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { null, drop });

            Assert.Equal(new[] { a, b }, player.Playlist.ToArray().Select(o => ((AudioFile)o).Path));
        }
    }
}
