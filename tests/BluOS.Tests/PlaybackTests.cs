/*
 * Checks the player-facing joins of the module: connecting, going offline and back, transport,
 * volume, mute, repeat, shuffle and now-playing text. Each test starts a Rig, calls Online, sends
 * host commands with Do and waits for the matching feedback joins to change.
 */
namespace BluOS.Tests
{
    /// <summary>Connecting by address, transport, volume, mute, repeat, shuffle and now playing.</summary>
    public class PlaybackTests
    {
        [Fact]
        public void ConnectsByAddressAndShowsThePlayer()
        {
            using var rig = new Rig("Lounge");
            // Before INITIALISE the module reports itself offline.
            Assert.Equal("1", rig["IS_OFFLINE_FB"]);
            rig.Online().WaitFor("PLAYER_NAME$", "Lounge");
            Assert.Equal($"http://127.0.0.1:{rig.Player.Port}/images/players/N130_nt.png", rig["PLAYER_ICON_URL$"]);
        }

        [Fact]
        public void ZoneNoughtCountsAsZoneOne()
        {
            // Port 11000 is zone 1's port (11000 + 10 × 0). Rig zones start at 2, so no rig's own
            // player ever uses 11000.
            var player = new BluOSPlayer.Player("Zone one", 11000);
            player.Start();
            using var rig = new Rig("Other", "ZONE=0");
            // With ZONE=0 the module must reach the zone-1 player named "Zone one", not the rig's
            // own player named "Other".
            try { rig.Online().WaitFor("PLAYER_NAME$", "Zone one"); }
            finally { player.Stop(); }
        }

        [Fact]
        public void GoesOfflineWhenThePlayerStopsAndBackWhenItReturns()
        {
            using var rig = new Rig().Online();
            rig.Player.Stop();
            // The module gets up to 15 seconds to notice the player has gone.
            rig.WaitFor("IS_OFFLINE_FB", "1", 15);
            // A new player starts on the same name and port, which the module should find again.
            rig.Restart();
            rig.WaitFor("IS_OFFLINE_FB", "0", 10);
        }

        [Fact]
        public void TransportFollowsThePlayersState()
        {
            using var rig = new Rig().Online().WaitFor("IS_STOPPED_FB", "1");
            rig.Do("PLAY").WaitFor("IS_PLAYING_FB", "1").WaitFor("IS_STOPPED_FB", "0");
            rig.Do("PAUSE").WaitFor("IS_PAUSED_FB", "1").WaitFor("IS_PLAYING_FB", "0");
            // Skipping forward moves to the next track and starts playback.
            rig.Do("SKIP_FWD").WaitFor("NOW_PLAYING_LINE1$", "Slow River").WaitFor("IS_PLAYING_FB", "1");
            rig.Do("SKIP_BACK").WaitFor("NOW_PLAYING_LINE1$", "Night Ride");
            // A preset starts a stream, and playback reports as streaming instead of playing.
            rig.Do("RECALL_PRESET#=1").WaitFor("IS_STREAMING_FB", "1").WaitFor("IS_PLAYING_FB", "0");
        }

        [Fact]
        public void PlayPauseChoosesFromTheFeedback()
        {
            using var rig = new Rig().Online().WaitFor("IS_STOPPED_FB", "1");
            rig.Do("PLAYPAUSE").WaitFor("IS_PLAYING_FB", "1");
            // Because the last feedback was playing, PLAYPAUSE pauses.
            rig.Do("PLAYPAUSE").WaitFor("IS_PAUSED_FB", "1");
            rig.Do("RECALL_PRESET#=2").WaitFor("IS_STREAMING_FB", "1");
            // While streaming, PLAYPAUSE also pauses.
            rig.Do("PLAYPAUSE").WaitFor("IS_PAUSED_FB", "1");
        }

        [Fact]
        public void VolumeReachesThePlayerAndComesBack()
        {
            // The decibel join holds a negative value as an unsigned 16-bit number, so -48 dB at
            // volume 20 reads 65488.
            using var rig = new Rig().Online().WaitFor("VOLUME_FB#", "20").WaitFor("VOLUME_DB_FB#", (65536 - 48).ToString());
            rig.Do("VOLUME#=45").WaitFor("VOLUME_FB#", "45").WaitFor("VOLUME_DB_FB#", (65536 - 33).ToString());
            Assert.Equal("0", rig["VOLUME_IS_FIXED_FB"]);
            rig.Player.FixedVolume = true;
            // MUTE_ON is only a later command after the player's change; the fixed-volume flag
            // appears once the module reads the player again.
            rig.Do("MUTE_ON").WaitFor("VOLUME_IS_FIXED_FB", "1");
        }

        [Fact]
        public void VolumeFeedbackIsHeldUntilHalfASecondAfterTheLastChange()
        {
            using var rig = new Rig().Online().WaitFor("VOLUME_FB#", "20");
            rig.Do("VOLUME#=30");
            Thread.Sleep(300);
            rig.Do("VOLUME#=35");
            Thread.Sleep(350);
            // The check comes about 650 ms after the first change but only 350 ms after the last
            // one, so the old value must still show.
            Assert.Equal("20", rig["VOLUME_FB#"]);
            rig.WaitFor("VOLUME_FB#", "35");
        }

        [Fact]
        public void Mute()
        {
            using var rig = new Rig().Online().WaitFor("MUTE_OFF_FB", "1");
            rig.Do("MUTE_ON").WaitFor("MUTE_ON_FB", "1").WaitFor("MUTE_OFF_FB", "0");
            rig.Do("MUTE_OFF").WaitFor("MUTE_ON_FB", "0").WaitFor("MUTE_OFF_FB", "1");
        }

        [Fact]
        public void Repeat()
        {
            using var rig = new Rig().Online().WaitFor("REPEAT_OFF_FB", "1");
            rig.Do("REPEAT_ALL").WaitFor("REPEAT_ALL_FB", "1").WaitFor("REPEAT_OFF_FB", "0");
            rig.Do("REPEAT_TRACK").WaitFor("REPEAT_TRACK_FB", "1").WaitFor("REPEAT_ALL_FB", "0");
            rig.Do("REPEAT_OFF").WaitFor("REPEAT_OFF_FB", "1").WaitFor("REPEAT_TRACK_FB", "0");
        }

        [Fact]
        public void Shuffle()
        {
            using var rig = new Rig().Online().WaitFor("SHUFFLE_OFF_FB", "1");
            rig.Do("SHUFFLE_ON").WaitFor("SHUFFLE_ON_FB", "1").WaitFor("SHUFFLE_OFF_FB", "0");
            rig.Do("SHUFFLE_OFF").WaitFor("SHUFFLE_ON_FB", "0").WaitFor("SHUFFLE_OFF_FB", "1");
        }

        [Fact]
        public void NowPlaying()
        {
            using var rig = new Rig().Online().Do("PLAY");
            rig.WaitFor("NOW_PLAYING_LINE1$", "Night Ride").WaitFor("NOW_PLAYING_LINE2$", "The Made-Up Band")
                .WaitFor("NOW_PLAYING_LINE3$", "Night Album").WaitFor("TOTAL_SECS_FB#", "185").WaitFor("CURRENT_SECS_FB#", "2");
            Assert.Equal($"http://127.0.0.1:{rig.Player.Port}/Artwork?track=0", rig["NOW_PLAYING_URL$"]);
        }
    }
}
