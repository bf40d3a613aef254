/*
 * Checks how the module lists and picks the player's inputs, how the language setting changes the
 * browse list, and how a player is found by name or stays offline. A last test checks that the
 * debug setting traces requests only while it is on. Each test is driven through a Rig and waits
 * on host joins.
 */
namespace BluOS.Tests
{
    /// <summary>Inputs, language, a player found by name, and the debug trace.</summary>
    public class InputsAndDiscoveryTests
    {
        [Fact]
        public void InputsAreListedAndPlayedByNumberOrName()
        {
            // Three inputs are listed; the empty fourth slot shows that the list ends there.
            using var rig = new Rig().Online().WaitFor("INPUT$[3]", "Bluetooth").WaitFor("INPUT$[4]", "").WaitFor("INPUT_ICON_VISIBILITY[3]", "1");
            // Icon paths are made absolute against the player's own address and port.
            Assert.Equal($"http://127.0.0.1:{rig.Player.Port}/images/OpticalIcon.png", rig["INPUT_ICON$[2]"]);
            rig.Do("INDEXEDINPUTSELECT#=2").WaitFor("NOW_PLAYING_LINE1$", "Optical").WaitFor("IS_STREAMING_FB", "1");
            // "bluetooth" matches "Bluetooth", so names are compared without case.
            rig.Do("NAMEDINPUTSELECT$=bluetooth").WaitFor("NOW_PLAYING_LINE1$", "Bluetooth");
        }

        [Fact]
        public void WrongInputsChangeNothing()
        {
            using var rig = new Rig().Online().WaitFor("INPUT$[1]", "Analog").WaitFor("NOW_PLAYING_LINE1$", "Night Ride");
            // Index 0 and index 4 fall outside 1 to 3, and neither name is an input.
            rig.Do("INDEXEDINPUTSELECT#=0", "INDEXEDINPUTSELECT#=4", "NAMEDINPUTSELECT$=Spotify", "NAMEDINPUTSELECT$=Radio");
            // A fixed wait is used because a rejected command gives no feedback to wait for.
            Thread.Sleep(300);
            Assert.Equal("Night Ride", rig["NOW_PLAYING_LINE1$"]);
        }

        [Fact]
        public void LanguageGoesWithBrowsingAndReloadsTheList()
        {
            // LANGUAGE=de makes the first top-level item show in German.
            using var rig = new Rig("Kitchen", "LANGUAGE=de").Online().Do("BROWSE_TOP").WaitFor("BROWSE_ITEM$[1]", "Radiosender");
            // Changing the language loads the list again without a new BROWSE_TOP.
            rig.Do("LANGUAGE_CODE$=en").WaitFor("BROWSE_ITEM$[2]", "Library");
            rig.Do("LANGUAGE_CODE$=de").WaitFor("BROWSE_ITEM$[2]", "Bibliothek");
        }

        [Fact]
        public void FindsAPlayerByName()
        {
            // The name is lowercase, so it is matched against "Study" regardless of case.
            using var rig = new Rig("Study", "NAMEORIP=study", "ZONE=1").Online();
            rig.WaitFor("PLAYER_NAME$", "Study");
            Assert.Equal($"http://127.0.0.1:{rig.Player.Port}/images/players/N130_nt.png", rig["PLAYER_ICON_URL$"]);
        }

        [Fact]
        public void AnUnknownNameStaysOffline()
        {
            // Online is not called here, because it would fail waiting for the module to come
            // online.
            using var rig = new Rig("Study", "NAMEORIP=Nobody").Do("INITIALISE");
            Thread.Sleep(3000);
            Assert.Equal("1", rig["IS_OFFLINE_FB"]);
        }

        [Fact]
        public void DebugTracesWhileHeldAndListsDiscoveredPlayers()
        {
            using var rig = new Rig("Den").Online();
            var console = new StringWriter();
            var before = Console.Out;
            Console.SetOut(console);
            try
            {
                // DEBUG=0 comes before MUTE_OFF, so the mute=0 request must not be traced.
                rig.Do("DEBUG=1", "MUTE_ON").WaitFor("MUTE_ON_FB", "1").Do("DEBUG=0", "MUTE_OFF").WaitFor("MUTE_OFF_FB", "1");
            }
            finally { Console.SetOut(before); }
            var text = console.ToString();
            Assert.Contains($"Den at 127.0.0.1:{rig.Player.Port}, model N130", text);
            Assert.Contains($"GET http://127.0.0.1:{rig.Player.Port}/Volume?mute=1", text);
            Assert.DoesNotContain("mute=0", text);
        }
    }
}
