/*
 * Drives the module's CRPC side as a control panel would, sending JSON-RPC requests through a Rig
 * and reading its replies back per panel tag. Requests go in on the serial join, where Rig frames
 * them, or as raw JSON over a TCP socket. Answers are matched by id, and events are matched by
 * what they carry. The tests cover registering a panel, reading properties, driving transport,
 * browsing the menu object, errors and long or non-ASCII replies. They also check that each panel
 * hears only the events it registered for.
 */
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;

namespace BluOS.Tests
{
    /// <summary>A panel's media player object over CRPC.</summary>
    public class CrpcTests
    {
        /// <summary>
        /// Uses id 1, so the reply is found with Answer(tag, 1).
        /// </summary>
        private const string Register = @"{""jsonrpc"":""2.0"",""id"":1,""method"":""Crpc.Register"",""params"":{""ver"":""1.0"",""uuid"":""panel"",""name"":""Panel""}}";

        /// <summary>
        /// The parameters text is inserted raw, so it must already be JSON; the default puts a JSON
        /// null in params.
        /// </summary>
        private static string Call(int id, string method, string parameters = "null") =>
            $@"{{""jsonrpc"":""2.0"",""id"":{id},""method"":""{method}"",""params"":{parameters}}}";

        [Fact]
        public void HandshakeAndAPropertyRead()
        {
            // The test waits for the title first so that the Title property read at the end is not
            // still empty.
            using var rig = new Rig("Lounge").Online().WaitFor("NOW_PLAYING_LINE1$", "Night Ride");
            rig.Crpc("1A", Register);
            var registered = rig.Answer("1A", 1);
            Assert.Equal("Lounge", (string)registered["result"]["name"]);
            // A panel on the serial join has no socket, so the register reply lists no
            // connections.
            Assert.Empty((JArray)registered["result"]["connectionslist"]);
            Assert.Equal(JTokenType.Null, registered["error"].Type);
            rig.Crpc("1A", Call(2, "Crpc.GetObjects"));
            // The second entry in the object list is the menu object.
            Assert.Equal("MediaPlayerMenu1", (string)rig.Answer("1A", 2)["result"]["objects"]["object"][1]["instanceName"]);
            rig.Crpc("1A", Call(3, "MediaPlayer1.GetProperty", @"{""propName"":""Title""}"));
            Assert.Equal("Night Ride", (string)rig.Answer("1A", 3)["result"]["Title"]);
        }

        [Fact]
        public void TransportReachesThePlayerAndStateChangedFollows()
        {
            using var rig = new Rig().Online();
            // A panel that starts again registers again, and still hears each change once.
            for (var i = 0; i < 2; i++) rig.Crpc("2B", Call(1, "MediaPlayer1.RegisterEvent", @"{""ev"":""StateChanged"",""handle"":""h1""}"));
            rig.Crpc("2B", Call(2, "MediaPlayer1.Play"));
            Assert.Equal("success", (string)rig.Answer("2B", 2)["result"]);
            rig.WaitFor("IS_PLAYING_FB", "1");
            // This is an event, not an answer, so it is found by its PlayerState rather than by an
            // id.
            var changed = rig.Answer("2B", m => (string)m["params"]?["parameters"]?["PlayerState"] == "playing");
            Assert.Equal("MediaPlayer1.Event", (string)changed["method"]);
            Assert.Equal("h1", (string)changed["params"]["handle"]);
            rig.Crpc("2B", Call(3, "MediaPlayer1.Repeat"));
            rig.WaitFor("REPEAT_ALL_FB", "1");
            // The count also includes whatever the Repeat change sends, so the test fails on a
            // doubled registration and on a repeated "playing" report.
            Assert.Single(rig.Messages("2B"), m => (string)m["params"]?["parameters"]?["PlayerState"] == "playing");
        }

        [Fact]
        public void MenuBrowsesOnItsOwn()
        {
            using var rig = new Rig().Online();
            rig.Crpc("3C", Call(1, "MediaPlayerMenu1.RegisterEvent", @"{""ev"":""StateChanged"",""handle"":""m""}"));
            rig.Crpc("3C", Call(2, "MediaPlayerMenu1.GetData", @"{""item"":1,""count"":5}"));
            // The panel asks for items from 1, and index 1 of the returned array is the second
            // item.
            Assert.Equal("Library", (string)rig.Answer("3C", 2)["result"][1]["L1"]);
            rig.Crpc("3C", Call(3, "MediaPlayerMenu1.Select", @"{""item"":1}"));
            // Select answers at once, but the new list only counts once the StateChanged event
            // reports 45 items.
            rig.Answer("3C", m => (int?)m["params"]?["parameters"]?["ItemCnt"] == 45);
            rig.Crpc("3C", Call(4, "MediaPlayerMenu1.GetData", @"{""item"":21,""count"":2}"));
            var data = (JArray)rig.Answer("3C", 4)["result"];
            // Asking for item 21 with count 2 returns items 21 and 22, and each Id matches its
            // item number.
            Assert.Equal(new[] { "Jazz Radio 21", "Rock Radio 22" }, data.Select(i => (string)i["L1"]));
            Assert.Equal("21", (string)data[0]["Id"]);
            rig.Crpc("3C", Call(5, "MediaPlayerMenu1.GetProperty", @"{""propName"":""ListSpecificFunctions""}"));
            Assert.Equal(new[] { "BackToTop", "Find" }, rig.Answer("3C", 5)["result"]["ListSpecificFunctions"].Select(f => (string)f));
            rig.Crpc("3C", Call(6, "MediaPlayerMenu1.Back"));
            rig.Crpc("3C", Call(7, "MediaPlayerMenu1.GetProperty", @"{""propName"":""Level""}"));
            Assert.Equal(1, (int)rig.Answer("3C", 7)["result"]["Level"]);
            // Browsing through CRPC leaves the host's own browse joins empty.
            Assert.Equal("", rig["BROWSE_ITEM$[1]"]);
        }

        [Fact]
        public void PiecesPanelsAndErrors()
        {
            using var rig = new Rig("Lounge").Online();
            // One Apply carries three frames: 16 characters of Register under tag 1A marked 'c', a
            // whole "{bad}" under 4D, then the rest of Register under 1A. The 1A pieces must still
            // join around the 4D frame.
            rig.Host.Apply("CRPC_TO_DEVICE$=21Ac0010" + Register.Substring(0, 16) + "24De0005{bad}" + "21Ae" + (Register.Length - 16).ToString("x4") + Register.Substring(16));
            Assert.Equal("Lounge", (string)rig.Answer("1A", 1)["result"]["name"]);
            // -32700 is the JSON-RPC parse error for "{bad}".
            Assert.Equal(-32700, (int)rig.Answer("4D", m => true)["error"]["code"]);
            rig.Crpc("1A", Call(2, "MediaPlayer1.Fly"));
            // An unknown method gets -32601.
            Assert.Equal(-32601, (int)rig.Answer("1A", 2)["error"]["code"]);
            rig.Crpc("1A", Call(3, "MediaPlayer1.GetProperty", @"{""propName"":""Colour""}"));
            // An unknown property name gets -32001.
            Assert.Equal(-32001, (int)rig.Answer("1A", 3)["error"]["code"]);
            rig.Crpc("1A", Call(4, "MediaPlayer1.RegisterEvent", @"{""ev"":""StateChanged"",""handle"":""a""}"));
            rig.Crpc("4D", Call(5, "MediaPlayerMenu1.GetData", @"{""item"":1,""count"":100}"));
            rig.Answer("4D", 5);
            rig.Do("PLAY").WaitFor("IS_PLAYING_FB", "1");
            // Only 1A registered for events, so only 1A hears the change that PLAY causes.
            rig.Answer("1A", m => m["method"] != null);
            Assert.DoesNotContain(rig.Messages("4D"), m => m["method"] != null);
        }

        [Fact]
        public void LongAnswersComeInPiecesAndTextAsUtf8()
        {
            // The player's name is not ASCII, so the register reply shows whether text is sent as
            // UTF-8 bytes.
            using var rig = new Rig("Küche").Online();
            rig.Crpc("5E", Call(1, "MediaPlayer1.GetProperty", @"{""propName"":""PropertiesSupported""}"));
            Assert.Contains("TrackSec", rig.Answer("5E", 1)["result"]["PropertiesSupported"].Select(p => (string)p));
            rig.Crpc("5E", Register);
            // Id 1 was already answered by the property read, so the match also needs a name in
            // the result.
            Assert.Equal("Küche", (string)rig.Answer("5E", m => (int?)m["id"] == 1 && m["result"]?["name"] != null)["result"]["name"]);
        }

        [Fact]
        public void PanelsOverTcp()
        {
            // Panels connect to this port over TCP instead of the serial join.
            using var rig = new Rig("Lounge", "CRPCPORT=50011").Online();
            using var tcp = new TcpClient("127.0.0.1", 50011);
            var stream = tcp.GetStream();
            // Both requests are sent in one write with no framing between them.
            stream.Write(Encoding.UTF8.GetBytes(Register + Call(2, "MediaPlayer1.GetProperty", @"{""propName"":""PlayerName""}")));
            // The replies come back as JSON objects one after another, so the reader must accept
            // more than one top-level value.
            var reader = new Newtonsoft.Json.JsonTextReader(new StreamReader(stream)) { SupportMultipleContent = true };
            // Read moves onto the object's start so that Load can read the object.
            reader.Read();
            var registered = JObject.Load(reader);
            // Over TCP the register reply lists the panel's connection with its ip and port.
            Assert.Equal(50011, (int)registered["result"]["connectionslist"][0]["port"]);
            Assert.Equal("127.0.0.1", (string)registered["result"]["connectionslist"][0]["ip"]);
            reader.Read();
            Assert.Equal("Lounge", (string)JObject.Load(reader)["result"]["PlayerName"]);
        }
    }
}
