/*
 * Lets Crestron panels drive the player through CRPC, JSON-RPC 2.0 messages that arrive framed on
 * the serial join or as raw JSON over TCP. Both routes end in Handle, which parses a request, runs
 * it through Call and replies through the panel's Send action. That same panel object also keys
 * its event registrations. Call maps MediaPlayer1 requests to queued player commands and
 * MediaPlayerMenu1 requests to a separate menu browser. Events flow the other way: player property
 * changes after each status, and menu busy and state changes.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ultamation.SimplSharp.BluOS
{
    /// <summary>A panel's media player object, reached over the serial join (by its tag) or over TCP.</summary>
    internal class CrpcPanel
    {
        /// <summary>
        /// The Send action is all a panel is; the object's identity ties event registrations to one
        /// tag or connection.
        /// </summary>
        public CrpcPanel(Action<string> send) { Send = send; }

        public Action<string> Send { get; }
    }

    /// <summary>The driver side of CRPC: MediaPlayer1 and its menu, MediaPlayerMenu1.</summary>
    public partial class BluOSClient
    {
        /// <summary>
        /// Pieces are at most 247 characters, so a frame with its 8-character header is at most
        /// 255.
        /// </summary>
        private const int PieceLength = 247;
        /// <summary>
        /// Reported as both supported and available, whatever the player's state.
        /// </summary>
        private static readonly string[] Actions = { "Play", "Pause", "NextTrack", "PreviousTrack", "Seek", "Shuffle", "Repeat" };
        /// <summary>
        /// The menu properties carried in each menu StateChanged event.
        /// </summary>
        private static readonly string[] MenuState = { "Title", "Subtitle", "Level", "ItemCnt", "IsMenuAvailable" };
        /// <summary>
        /// Returned unchanged by Crpc.GetObjects.
        /// </summary>
        private const string Objects = @"{""objects"":{""object"":[
            {""name"":""MediaPlayer"",""instanceName"":""MediaPlayer1"",""instancename"":""MediaPlayer1"",""interfaces"":[""IMediaPlayer""]},
            {""name"":""MediaPlayerMenu"",""instanceName"":""MediaPlayerMenu1"",""instancename"":""MediaPlayerMenu1"",""interfaces"":[""IMenu""]}]}}";
        /// <summary>
        /// A new identifier for each client object, returned as uuid by Crpc.Register.
        /// </summary>
        private readonly string clientId = Guid.NewGuid().ToString();
        /// <summary>
        /// The text of a message still arriving, per 2-character tag, until its 'e' piece.
        /// </summary>
        private readonly Dictionary<string, StringBuilder> pieces = new Dictionary<string, StringBuilder>();
        /// <summary>
        /// One panel per tag, made when the tag's first whole message arrives and kept for replies;
        /// it is also the lock that keeps framed messages whole.
        /// </summary>
        private readonly Dictionary<string, CrpcPanel> joinPanels = new Dictionary<string, CrpcPanel>();
        /// <summary>
        /// Event subscriptions; each exact (panel, object, event, handle) appears at most once.
        /// </summary>
        private readonly List<(CrpcPanel Panel, string Object, string Event, string Handle)> registrations = new List<(CrpcPanel, string, string, string)>();
        private readonly Browser menu;
        /// <summary>
        /// Empty until a CRPC port is opened; then it holds the one TCP route that Crpc.Register
        /// advertises.
        /// </summary>
        private JArray connections = new JArray();
        /// <summary>
        /// Empty at first, so the first PlayerStateChanged sends every property.
        /// </summary>
        private JObject lastPlayerProperties = new JObject();

        /// <summary>
        /// The menu reports loading as BusyChanged with a 10 s timeout, and each shown list as
        /// StateChanged with the MenuState subset of MenuProperties.
        /// </summary>
        private Browser NewMenu() => new Browser(this, on => Event("MediaPlayerMenu1", "BusyChanged", new JObject { ["on"] = on, ["timeoutSec"] = 10 }), () =>
        {
            var all = MenuProperties();
            Event("MediaPlayerMenu1", "StateChanged", new JObject(MenuState.Select(all.Property)));
        });

        /// <summary>
        /// Takes the serial join's text: headers of 8 characters (version, tag, c or e, length in hex)
        /// each followed by a piece; at the last piece of a tag its message is handled.
        /// </summary>
        public void CrpcMessageIn(string text)
        {
            // A header is: char 0 the version (ignored), chars 1–2 the tag, char 3 'e' for the
            // last piece or anything else for more, and chars 4–7 the length in hex.
            // "201e0005hello" gives tag "01", last piece, length 5, piece "hello". Fewer than 8
            // characters left ends the loop.
            for (var at = 0; at + 8 <= text.Length;)
            {
                var tag = text.Substring(at + 1, 2);
                var last = text[at + 3] == 'e';
                var length = Convert.ToInt32(text.Substring(at + 4, 4), 16);
                // A piece cut short by the end of the text is taken as far as it goes; the loop
                // then stops, because at moves past the end.
                var piece = text.Substring(at + 8, Math.Min(length, text.Length - at - 8));
                at += 8 + length;
                StringBuilder buffer;
                CrpcPanel panel;
                lock (pieces)
                {
                    if (!pieces.TryGetValue(tag, out buffer)) pieces[tag] = buffer = new StringBuilder();
                    buffer.Append(piece);
                    // continue leaves the lock, and the piece waits in its buffer for the rest of
                    // the message.
                    if (!last) continue;
                    pieces.Remove(tag);
                    // Replies for this tag go back framed with the same tag.
                    if (!joinPanels.TryGetValue(tag, out panel)) joinPanels[tag] = panel = new CrpcPanel(json => SendFramed(tag, json));
                }
                // Handled outside the lock. Each join character carries one byte, so Latin-1 turns
                // the characters back into bytes, which are then read as UTF-8: "é" arrives as the
                // two characters Ã and ©.
                Handle(panel, Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(buffer.ToString())));
            }
        }

        /// <summary>Sends one message in pieces; replies and events come from several threads, so the
        /// pieces of one message go out together, never between the pieces of another.</summary>
        private void SendFramed(string tag, string json)
        {
            // The reverse of the decoding in CrpcMessageIn: the UTF-8 bytes, one per character.
            var text = Encoding.Latin1.GetString(Encoding.UTF8.GetBytes(json));
            // One lock for all tags, so no two messages interleave on the join, even when they are
            // for different tags.
            lock (joinPanels)
                for (var at = 0; at < text.Length; at += PieceLength)
                {
                    var piece = text.Substring(at, Math.Min(PieceLength, text.Length - at));
                    // A 600-character text goes out as 247 and 247 marked c, then 106 marked e
                    // with length 006a.
                    var frame = "2" + tag + (at + PieceLength < text.Length ? "c" : "e") + piece.Length.ToString("x4") + piece;
                    Guard(() => CrpcMessageOut?.Invoke(frame));
                }
        }

        /// <summary>Listens on the CRPC port at the adapter's address, when the port is not 0.</summary>
        private void StartCrpc(ushort port)
        {
            if (port == 0) return;
            // Listens only on the chosen adapter's address; an address that cannot be parsed
            // throws, and Initialise's Guard prints it.
            var listener = new TcpListener(IPAddress.Parse(adapterAddress), port);
            listener.Start();
            // The address, mask and port that Crpc.Register hands to panels as the single
            // connection entry.
            connections = new JArray(new JObject { ["type"] = "cip-direct/json-rpc", ["ip"] = adapterAddress, ["subnet"] = adapterMask, ["port"] = port });
            new Thread(() =>
            {
                while (true)
                {
                    // Each accepted panel gets its own thread, so one slow panel does not hold up
                    // the others.
                    var tcp = listener.AcceptTcpClient();
                    new Thread(() => Serve(tcp)) { IsBackground = true, Name = "CRPC panel" }.Start();
                }
            }) { IsBackground = true, Name = "CRPC" }.Start();
        }

        /// <summary>Serves one TCP panel: JSON messages one after another, without headers.</summary>
        private void Serve(TcpClient tcp)
        {
            var stream = tcp.GetStream();
            // Writes are locked because replies and events for this panel come from several
            // threads.
            var panel = new CrpcPanel(json =>
            {
                var bytes = Encoding.UTF8.GetBytes(json);
                lock (stream) stream.Write(bytes);
            });
            try
            {
                // SupportMultipleContent lets one reader take JSON values one after another from
                // the stream; each is re-serialized compactly and handled as a string.
                using var reader = new JsonTextReader(new StreamReader(stream, new UTF8Encoding(false))) { SupportMultipleContent = true };
                while (reader.Read()) Handle(panel, JToken.ReadFrom(reader).ToString(Formatting.None));
            }
            catch (Exception e)
            {
                Trace("CRPC connection: " + e.Message);
                // Malformed JSON gets a parse error with a null id before the connection closes;
                // other failures just close it.
                if (e is JsonException) Guard(() => Reply(panel, Error(null, -32700, "parse error")));
            }
            finally
            {
                // A closed panel's event registrations are removed with it, so no more events are
                // built for it.
                lock (registrations) registrations.RemoveAll(r => r.Panel == panel);
                tcp.Close();
            }
        }

        private void Handle(CrpcPanel panel, string json)
        {
            Trace("CRPC in: " + json);
            // Kept outside the try, so an error reply after parsing still carries the request's
            // id.
            JToken id = null;
            JObject answer;
            try
            {
                var request = JObject.Parse(json);
                id = request["id"];
                // A missing method becomes "" and so gets "method not found"; missing params act
                // as an empty object.
                var result = Call((string)request["method"] ?? "", request["params"] as JObject ?? new JObject(), panel);
                // A success reply carries both the result and an error of null.
                answer = new JObject { ["jsonrpc"] = "2.0", ["result"] = result, ["error"] = null, ["id"] = id };
            }
            catch (JsonException) { answer = Error(id, -32700, "parse error"); }
            catch (MissingMethodException) { answer = Error(id, -32601, "method not found"); }
            catch (KeyNotFoundException) { answer = Error(id, -32001, "property not found"); }
            Reply(panel, answer);
        }

        /// <summary>
        /// -32700 and -32601 are JSON-RPC 2.0's parse and method-not-found codes; -32001 falls in
        /// its range for server errors.
        /// </summary>
        private static JObject Error(JToken id, int code, string message) => new JObject
        {
            ["jsonrpc"] = "2.0",
            ["error"] = new JObject { ["code"] = code, ["message"] = message, ["data"] = null },
            ["id"] = id
        };

        private void Reply(CrpcPanel panel, JObject message)
        {
            var json = message.ToString(Formatting.None);
            Trace("CRPC out: " + json);
            panel.Send(json);
        }

        private JToken Call(string method, JObject parameters, CrpcPanel panel)
        {
            // The object name before the first dot, such as MediaPlayerMenu1; it is also stored as
            // the registration's object.
            var target = method.Split('.')[0];
            // A first menu request loads the top list before it is answered.
            if (target == "MediaPlayerMenu1" && menu.Current == null) Guard(menu.Top);
            switch (method)
            {
                case "Crpc.Register":
                    // Register answers with the player's name, this client's uuid and the TCP
                    // route, if there is one.
                    return new JObject
                    {
                        ["ver"] = "1.0", ["name"] = SpPlayerName, ["uuid"] = clientId, ["maxPacketSize"] = 65535,
                        ["encoding"] = "UTF-8", ["format"] = "JSON", ["connectionslist"] = connections
                    };
                case "Crpc.GetObjects":
                    return JObject.Parse(Objects);
                case "Crpc.RegisterEvent":
                case "MediaPlayer1.RegisterEvent":
                case "MediaPlayerMenu1.RegisterEvent":
                    // A registration is keyed by panel, object, event and handle; registering the
                    // same four again changes nothing.
                    var registration = (panel, target, (string)parameters["ev"], (string)parameters["handle"]);
                    lock (registrations) if (!registrations.Contains(registration)) registrations.Add(registration);
                    break;
                case "Crpc.DeregisterEvent":
                case "MediaPlayer1.DeregisterEvent":
                case "MediaPlayerMenu1.DeregisterEvent":
                    // Removes only an exact match of all four.
                    lock (registrations) registrations.Remove((panel, target, (string)parameters["ev"], (string)parameters["handle"]));
                    break;
                case "MediaPlayer1.GetProperty":
                    return Property(PlayerProperties(), parameters);
                case "MediaPlayer1.Play": DirectPlay(); break;
                case "MediaPlayer1.Pause": DirectPause(); break;
                case "MediaPlayer1.NextTrack": DirectSkipFwd(); break;
                case "MediaPlayer1.PreviousTrack": DirectSkipBack(); break;
                // time is cast to a whole number for the player's seek.
                case "MediaPlayer1.Seek": Command("/Play?seek=" + (int)parameters["time"]); break;
                // Toggles against the last status: shuffle 1 sends 0, and anything else, including
                // no value, sends 1.
                case "MediaPlayer1.Shuffle": DirectShuffle((ushort)(Number("shuffle") == 1 ? 0 : 1)); break;
                // Steps repeat 2→0→1→2 from the last status; a missing value counts as 2.
                case "MediaPlayer1.Repeat": DirectRepeat((ushort)(((Number("repeat") ?? 2) + 1) % 3)); break;
                case "MediaPlayer1.GetMenu":
                    return new JObject { ["instanceName"] = "MediaPlayerMenu1" };
                case "MediaPlayerMenu1.GetProperty":
                    return Property(MenuProperties(), parameters);
                case "MediaPlayerMenu1.GetData":
                    // Ids number the whole list from 1 before paging, so item 21 with count 10
                    // gives the items with Ids 21 to 30. With no list, the answer is an empty
                    // array.
                    return new JArray(menu.Current?.Items.Select((item, i) => new JObject
                    {
                        ["L1"] = item.Text, ["L2"] = item.Text2, ["URL"] = Absolute(item.Image), ["Id"] = (i + 1).ToString()
                    }).Skip((int)parameters["item"] - 1).Take((int)parameters["count"]) ?? Enumerable.Empty<JObject>());
                // item is 1-based like Id, while Select takes a 0-based index; a number out of
                // range does nothing.
                case "MediaPlayerMenu1.Select": Guard(() => menu.Select((int)parameters["item"] - 1)); break;
                case "MediaPlayerMenu1.Back": Guard(menu.Back); break;
                case "MediaPlayerMenu1.BackToTop":
                // Reset does the same as BackToTop.
                case "MediaPlayerMenu1.Reset": Guard(menu.Top); break;
                case "MediaPlayerMenu1.Find": Guard(() => menu.Search((string)parameters["query"])); break;
                // Any other method, including an unknown method of a known object, gets "method
                // not found".
                default: throw new MissingMethodException(method);
            }
            // Calls without a result of their own answer "success".
            return "success";
        }

        private static JObject Property(JObject all, JObject parameters)
        {
            // Answers only the property asked for; a missing or unknown name gets "property not
            // found".
            var name = (string)parameters["propName"] ?? "";
            if (!all.TryGetValue(name, out var value)) throw new KeyNotFoundException(name);
            return new JObject { [name] = value };
        }

        /// <summary>The MediaPlayer1 properties, from the player's last status.</summary>
        private JObject PlayerProperties()
        {
            var state = Text("state");
            var length = Number("totlen");
            // PlayerState counts stream as playing. Title, Artist and Album prefer name, artist
            // and album, and fall back to title1–3. TrackSec is -1 when there is no length, which
            // also turns ProgressBar off. RepeatState swaps repeat 0 and 2 and keeps 1.
            var properties = new JObject
            {
                ["PlayerState"] = state == "play" || state == "stream" ? "playing" : state == "pause" ? "paused" : "stopped",
                ["StreamState"] = state == "stream" ? "streaming" : "idle",
                ["PlayerName"] = SpPlayerName,
                ["PlayerIconURL"] = SpPlayerIconUrl,
                ["ProviderName"] = Text("service"),
                ["Title"] = Text(status.Element("name") != null ? "name" : "title1"),
                ["Artist"] = Text(status.Element("artist") != null ? "artist" : "title2"),
                ["Album"] = Text(status.Element("album") != null ? "album" : "title3"),
                ["AlbumArtUrl"] = Absolute(Text("image")),
                ["TextLines"] = new JArray(Text("title1"), Text("title2"), Text("title3")),
                ["ElapsedSec"] = Number("secs") ?? 0,
                ["TrackSec"] = length ?? -1,
                ["ProgressBar"] = length != null,
                ["ShuffleState"] = Number("shuffle") ?? 0,
                ["RepeatState"] = 2 - (Number("repeat") ?? 2),
                ["ActionsSupported"] = new JArray(Actions),
                ["ActionsAvailable"] = new JArray(Actions),
                ["MediaReady"] = online,
                ["Instance"] = 1,
                ["Language"] = language
            };
            // Taken after the object is built so that it lists every property; PropertiesSupported
            // is appended by name because it is not yet among them.
            properties["PropertiesSupported"] = new JArray(properties.Properties().Select(p => p.Name).Append("PropertiesSupported"));
            return properties;
        }

        private JObject MenuProperties()
        {
            // Find is offered only when this list, or one it was opened from, has a search key.
            var functions = new JArray("BackToTop");
            if (menu.Searchable() != null) functions.Add("Find");
            // IsMenuAvailable is true only below the top list, where Level is 2 or more.
            return new JObject
            {
                ["Version"] = 1,
                ["MaxReqItems"] = 100,
                ["Level"] = menu.Level,
                ["ItemCnt"] = menu.Current?.Items.Count ?? 0,
                ["Title"] = menu.Current?.Title ?? "",
                ["Subtitle"] = menu.Current?.Subtitle ?? "",
                ["IsMenuAvailable"] = menu.Level > 1,
                ["ListSpecificFunctions"] = functions,
                ["Instance"] = 1
            };
        }

        /// <summary>Sends the MediaPlayer1 properties that changed to the panels that asked for StateChanged.</summary>
        private void PlayerStateChanged()
        {
            // Runs after each status and when the player goes offline.
            var now = PlayerProperties();
            // Each property is compared with the last set by deep equality; a property absent
            // before compares with null and so counts as changed.
            var changed = new JObject(now.Properties().Where(p => !JToken.DeepEquals(p.Value, lastPlayerProperties[p.Name])));
            lastPlayerProperties = now;
            // No event is sent when nothing changed.
            if (changed.HasValues) Event("MediaPlayer1", "StateChanged", changed);
        }

        private void Event(string target, string name, JObject parameters)
        {
            List<(CrpcPanel Panel, string Object, string Event, string Handle)> targets;
            // Takes a copy under the lock, so the lock is not held while sending.
            lock (registrations) targets = registrations.Where(r => r.Object == target && r.Event == name).ToList();
            // Each registration gets its own event with its handle; a failed send to one panel is
            // printed and the others still get theirs.
            foreach (var registration in targets)
                Guard(() => Reply(registration.Panel, new JObject
                {
                    ["jsonrpc"] = "2.0",
                    ["method"] = target + ".Event",
                    ["params"] = new JObject { ["ev"] = name, ["handle"] = registration.Handle, ["parameters"] = parameters },
                    ["id"] = 1
                }));
        }
    }
}
