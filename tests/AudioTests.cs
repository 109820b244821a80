/*
 * Tests how the game applies volumes saved as key=value lines in playerprefs.txt. Saved levels
 * must reach the effects source and the playlist at start. Pause and resume must mute and unmute
 * the effects, the intro music and the playlist together. setVolumes must set each volume and keep
 * it after a frame. A volume missing from the file keeps its starting level.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class AudioTests : Play
    {
        /// <summary>
        /// Writes the lines as the prefs file. PlayerPrefs reads that file anew on each call, so
        /// the tests write it before NewGame or Enter loads the scene that reads it.
        /// </summary>
        void Prefs(params string[] lines)
        {
            Directory.CreateDirectory(saves);
            File.WriteAllLines(Path.Combine(saves, "playerprefs.txt"), lines);
        }

        [Fact]
        public void SavedVolumesAreAppliedThenPausedResumedAndSet()
        {
            Prefs("fxVolume=0.3", "musicVolume=0.6");
            NewGame();
            AudioController audio = Get<AudioController>("Audio Controller");
            AudioSource fx = Get<AudioSource>("Audio Controller"), intro = Get<AudioSource>("Start Music");
            PlaylistController music = Get<PlaylistController>("PlaylistController");
            Assert.Equal(0.3f, fx.volume);
            Assert.Equal(0.6f, music.playlistVolume);

            audio.Pause();
            Assert.True(fx.mute && intro.mute && music.isPaused);
            audio.Resume();
            Assert.False(fx.mute || intro.mute || music.isPaused);

            audio.setVolumes(0.5f, 0.4f);
            Assert.Equal(0.5f, fx.volume);
            Assert.Equal(0.4f, music.playlistVolume);
            Assert.Equal(0.4f, intro.volume);
            // One frame after setVolumes the effects volume is still 0.5, so the saved 0.3 is not
            // applied again in a later frame.
            game.Run(1);
            Assert.Equal(0.5f, fx.volume);
        }

        [Fact]
        public void EachVolumeNotSavedIsTheStartingVolume()
        {
            Prefs("fxVolume=0.3");
            Enter("MailScene", 3);
            Assert.Equal(0.3f, Get<AudioSource>("Audio Controller").volume);
            Assert.Equal(0.8f, Get<PlaylistController>("PlaylistController").playlistVolume);
        }
    }
}
