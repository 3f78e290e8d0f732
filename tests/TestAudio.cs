using System;
using System.IO;
using System.Threading;
using NAudio.Wave;
using SmartPlay.Core;
using Xunit;

// Config, Language and the Windows Forms controls are shared by all tests.
[assembly: Xunit.v3.Parallelization(Mode = Xunit.Sdk.ParallelMode.None)]

namespace SmartPlay.Tests
{
    /// <summary>
    /// Makes short test tones and drives the player as the main window's timer does.
    /// </summary>
    static class TestAudio
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "player-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A mono 440 Hz WAV tone of the given length in ms.
        /// </summary>
        public static string Tone(string folder, string name, int ms)
        {
            string path = Path.Combine(folder, name);
            using (WaveFileWriter writer = new WaveFileWriter(path, new WaveFormat(22050, 16, 1)))
            {
                for (int i = 0; i < 22050 * ms / 1000; i++)
                {
                    writer.WriteSample((float)(0.5 * Math.Sin(2 * Math.PI * 440 * i / 22050)));
                }
            }
            return path;
        }

        public static PlayerCore NewPlayer()
        {
            PlayerCore player = new PlayerCore();
            player.Init();
            return player;
        }

        /// <summary>
        /// Runs step every 20 ms until done holds; fails after 10 s.
        /// </summary>
        public static void WaitUntil(Func<bool> done, Action step)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                step();
                Thread.Sleep(20);
            }
        }
    }
}
