/*
 * Exercises the station finder, and loading a station into the playlist, against the directory
 * service started by the test command. Search results arrive through OnStationSearchCompleted, so
 * a ManualResetEvent with a 10 s limit lets the test wait for them. The offline half replaces the
 * process-wide WebRequest.DefaultWebProxy and puts the old one back in finally.
 */
using System.Linq;
using System.Net;
using System.Threading;
using SmartPlay.Core;
using Xunit;

namespace SmartPlay.Tests
{
    /// <summary>
    /// Against the directory stand-in that the test command starts, with its stations.tsv.
    /// </summary>
    public class OnlineStationTests
    {
        [Fact]
        public void FinderListsGenresAndFindsStations()
        {
            OnlineStationFinder finder = new OnlineStationFinder();
            // The genre list fills in without any call from the test, so the step does nothing and
            // only the condition is polled.
            TestAudio.WaitUntil(() => finder.GenreList.Length > 0, () => { });
            Assert.Equal(new[] { "Jazz", "Rock", "Talk" }, finder.GenreList);

            OnlineStation[] found = null;
            ManualResetEvent completed = new ManualResetEvent(false);
            finder.OnStationSearchCompleted += (sender, stations) =>
            {
                found = stations;
                completed.Set();
            };
            finder.StartFindingStations("rock", "Rock");

            Assert.True(completed.WaitOne(10000));
            // The names are compared in the order given, so the order of the results matters.
            Assert.Equal(new[] { "Rock Antenna", "Classic Rock Radio" }, found.Select(s => s.Name));
            Assert.Equal("Guitar Hour", found[0].CurPlaying);

            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Every request now goes to a proxy that cannot connect. A search must then report an
            // empty array instead of throwing, and a new finder ends with no genres.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
            try
            {
                OnlineStationFinder offline = new OnlineStationFinder();
                completed.Reset();
                offline.OnStationSearchCompleted += (sender, stations) =>
                {
                    found = stations;
                    completed.Set();
                };
                offline.StartFindingStations("rock", "");
                Assert.True(completed.WaitOne(10000));
                Assert.Empty(found);
                Assert.Empty(offline.GenreList);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        [Fact]
        public void StationLoadsIntoThePlaylistAndPlays()
        {
            PlayerCore player = TestAudio.NewPlayer();
            int changes = 0;
            player.Playlist.OnChanged += sender => changes++;

            // Loading one station raises OnChanged once and leaves a single OnlineStream holding
            // the station's stream URL.
            player.Playlist.LoadFromOnlineStation(new OnlineStation(1, "Rock Antenna", "Rock", ""));
            Assert.Equal(1, changes);
            Assert.Equal("http://rock-antenna.example.org:8000/stream", ((OnlineStream)player.Playlist.ToArray().Single()).URL);

            player.StartPlaying();
            // Calls Update until the stream's icy-name value shows up among the current object's
            // tags.
            TestAudio.WaitUntil(() => player.CurrentPlayableObject.TagInfomation.InternalList.ContainsKey("icy-name"), player.Update);
            Assert.Equal("Rock Antenna", player.CurrentPlayableObject.TagInfomation.InternalList["icy-name"]);
            Assert.True(player.IsPlaying);

            changes = 0;
            // An unknown station id makes the load throw WebException, yet the counter still goes
            // from 0 to 1, so one change is raised even though the load fails.
            Assert.Throws<WebException>(() => player.Playlist.LoadFromOnlineStation(new OnlineStation(99, "Unknown", "Rock", "")));
            Assert.Equal(1, changes);
        }
    }
}
