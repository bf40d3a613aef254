/*
 * Keeps one BluOS player and the module in step. Initialise sets the player's address and starts a
 * status thread that long-polls /Status. On the first answer of each connection it reads the
 * player's name and inputs. After that, each status becomes callbacks, but only for values that
 * differ from those last sent. Module calls become paths queued for a separate command thread, and
 * both threads share Get and its language header. The sent table is cleared on each connection, so
 * a reconnect sends every value again.
 */
using System.Collections.Concurrent;
using System.Globalization;
using System.Net;
using System.Xml.Linq;
using Crestron.SimplSharp;

namespace Ultamation.SimplSharp.BluOS
{
    public delegate void UShortDelegate(ushort value);
    public delegate void StringDelegate(SimplSharpString value);
    public delegate void RowStateDelegate(ushort index, ushort state);
    /// <summary>
    /// One list row: its 0-based index, label, image URL and second line. It is used for both the
    /// browse rows and the input rows.
    /// </summary>
    public delegate void RowDelegate(ushort index, SimplSharpString label, SimplSharpString url, SimplSharpString info);

    /// <summary>
    /// The client of one BluOS player: it keeps a long poll of the player's status, turns each status
    /// into the module's callbacks, and turns the module's calls into the player's HTTP commands.
    /// </summary>
    public partial class BluOSClient
    {
        /// <summary>
        /// Pause after a failed status request before the next try, so an unreachable player is
        /// asked again every two seconds.
        /// </summary>
        private const int RetryMilliseconds = 2000;
        /// <summary>
        /// Paths waiting for the command thread; Command adds them and the constructor's thread
        /// takes them in order.
        /// </summary>
        private readonly BlockingCollection<string> commands = new BlockingCollection<string>();
        /// <summary>
        /// There is no overall timeout because the status long poll waits longer than usual
        /// requests; Get gives each request its own limit instead.
        /// </summary>
        private readonly HttpClient http = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        /// <summary>
        /// Last value sent per status key, shared by both overloads of Send and compared with
        /// Equals, so a boxed 5 matches a later 5.
        /// </summary>
        private readonly Dictionary<string, object> sent = new Dictionary<string, object>();
        private string baseUrl;
        private string adapterAddress;
        private string adapterMask;
        private string language = "";
        /// <summary>
        /// 0 until the first Initialise, then 1; it is set atomically so only one call starts the
        /// threads.
        /// </summary>
        private int started;
        /// <summary>
        /// True between a connection's first answer and the next failed status request.
        /// </summary>
        private bool online;
        private bool debug;
        /// <summary>
        /// The last status answer, read by Text and Number; it starts empty, so those give "" and
        /// null before any status arrives.
        /// </summary>
        private XElement status = new XElement("status");
        /// <summary>
        /// The player's capture inputs from the last connection; ReadInputs replaces the whole list
        /// at once.
        /// </summary>
        private List<BrowseItem> inputs = new List<BrowseItem>();

        /// <summary>Commands go to the player one after another from a thread of their own, so that the
        /// module's event does not wait for the player's answer.</summary>
        public BluOSClient()
        {
            // The CRPC menu browser is made here, so it exists before any panel request; the
            // joins' browser waits for InitialiseBrowser.
            menu = NewMenu();
            new Thread(() =>
            {
                // Each command is guarded, so a failed request is printed and the loop moves on;
                // the loop blocks while the queue is empty.
                foreach (var command in commands.GetConsumingEnumerable()) Guard(() => Get(command));
            }) { IsBackground = true, Name = "BluOS commands" }.Start();
        }

        public UShortDelegate UpdateConnectionState { get; set; }
        public StringDelegate CrpcMessageOut { get; set; }
        public UShortDelegate UpdateDeviceInfo { get; set; }
        public UShortDelegate UpdateDeviceState { get; set; }
        public UShortDelegate UpdateDeviceVolume { get; set; }
        public UShortDelegate UpdateDeviceVolumeDb { get; set; }
        public UShortDelegate UpdateDeviceVolumeFixed { get; set; }
        public UShortDelegate UpdateDeviceMute { get; set; }
        public UShortDelegate UpdateDeviceRepeat { get; set; }
        public UShortDelegate UpdateDeviceShuffle { get; set; }
        public UShortDelegate UpdateDevicePosition { get; set; }
        public UShortDelegate UpdateDeviceLength { get; set; }
        public StringDelegate UpdateDeviceLine1 { get; set; }
        public StringDelegate UpdateDeviceLine2 { get; set; }
        public StringDelegate UpdateDeviceLine3 { get; set; }
        public StringDelegate UpdateDeviceUrl { get; set; }
        public RowDelegate InputItemUpdate { get; set; }
        public RowStateDelegate InputIconVisibilityUpdate { get; set; }

        public string SpPlayerName { get; private set; } = "";
        public string SpPlayerIconUrl { get; private set; } = "";

        /// <summary>
        /// Connects to the player at an IP address (zone n on port 11000 + 10·(n−1)), or to the player
        /// of that name once discovery finds it, and starts the CRPC listener when the port is not 0.
        /// </summary>
        public void Initialise(ushort crpcPort, ushort adapter, string nameOrIp, ushort zone, string lang)
        {
            // The language is taken on every call, even a repeated one that returns on the next
            // line.
            language = lang ?? "";
            // Only the first call gets past here.
            if (Interlocked.Exchange(ref started, 1) == 1) return;
            // Zone 1 uses port 11000, zone 3 uses 11020, and zone 0 counts as 1. With a name
            // instead of an address, baseUrl stays null and Get refuses to send until it is set.
            if (IPAddress.TryParse(nameOrIp, out var address))
                baseUrl = "http://" + address + ":" + (11000 + 10 * (Math.Max((int)zone, 1) - 1));
            else
                wantedName = nameOrIp;
            // These are read before StartCrpc, which listens on this address and reports it with
            // the mask to panels.
            adapterAddress = CrestronEthernetHelper.GetEthernetParameter(CrestronEthernetHelper.ETHERNET_PARAMETER_TO_GET.GET_CURRENT_IP_ADDRESS, (short)adapter);
            adapterMask = CrestronEthernetHelper.GetEthernetParameter(CrestronEthernetHelper.ETHERNET_PARAMETER_TO_GET.GET_CURRENT_IP_MASK, (short)adapter);
            // Each start-up step is guarded, so a failing step is printed and the status thread
            // below still starts.
            Guard(StartDiscovery);
            Guard(() => StartCrpc(crpcPort));
            new Thread(Poll) { IsBackground = true, Name = "BluOS status" }.Start();
        }

        public void Debug(ushort on) => debug = on != 0;

        public void DirectPlay() => Command("/Play");
        public void DirectPause() => Command("/Pause");
        public void DirectSkipBack() => Command("/Back");
        public void DirectSkipFwd() => Command("/Skip");
        public void DirectVolume(ushort level) => Command("/Volume?level=" + level);
        public void DirectMute(ushort on) => Command("/Volume?mute=" + on);
        public void DirectRepeat(ushort state) => Command("/Repeat?state=" + state);
        public void DirectShuffle(ushort on) => Command("/Shuffle?state=" + on);

        /// <summary>Plays input n of the player's inputs (1-based); any other number does nothing.</summary>
        public void InputSelect(ushort number) => PlayInput(inputs.ElementAtOrDefault(number - 1));

        /// <summary>
        /// Names match ignoring case; the first matching input is played, and no match sends
        /// nothing.
        /// </summary>
        public void InputSelectByName(string name) =>
            PlayInput(inputs.FirstOrDefault(i => string.Equals(i.Text, name, StringComparison.OrdinalIgnoreCase)));

        /// <summary>The language goes with every request; the lists being shown are loaded again in it.</summary>
        public void SetLanguage(string code)
        {
            language = code ?? "";
            // Both browsers reload their shown list with the new Accept-Language; a failure in one
            // does not stop the other.
            Guard(browser.Reload);
            Guard(menu.Reload);
        }

        private void PlayInput(BrowseItem input)
        {
            if (input != null) Command(input.PlayUrl);
        }

        /// <summary>
        /// This only queues the path; the player is called later on the command thread, in queue
        /// order.
        /// </summary>
        private void Command(string pathAndQuery) => commands.Add(pathAndQuery);

        /// <summary>Runs one job for the module; a failure is printed, never thrown back at the module.</summary>
        private void Guard(Action job)
        {
            try { job(); }
            catch (Exception e) { CrestronConsole.PrintLine("BluOS: " + e.Message); }
        }

        private void Trace(string text)
        {
            if (debug) CrestronConsole.PrintLine("BluOS: " + text);
        }

        /// <summary>Sends one GET to the player and returns its XML answer; an error answer throws.</summary>
        internal XElement Get(string pathAndQuery, int timeoutSeconds = 10)
        {
            // Until an address is known, every request fails here, and the poll loop treats that
            // like an unreachable player.
            var target = baseUrl ?? throw new InvalidOperationException("no player is known yet");
            Trace("GET " + target + pathAndQuery);
            using var request = new HttpRequestMessage(HttpMethod.Get, target + pathAndQuery);
            // Sends the module's language so the player can answer in it; an empty language sends
            // no header.
            if (language != "") request.Headers.TryAddWithoutValidation("Accept-Language", language);
            // Each request has its own limit, 10 s by default and 20 s for the status poll; when
            // it runs out, the send or read throws.
            using var cancel = new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSeconds));
            using var response = http.Send(request, cancel.Token);
            var text = new StreamReader(response.Content.ReadAsStream(cancel.Token)).ReadToEnd();
            Trace("<- " + (int)response.StatusCode + " " + (text.Length > 120 ? text.Substring(0, 120) + "..." : text));
            // The HTTP status is only traced. Success depends on the body, which must parse as XML
            // and must not be an error element.
            var xml = XElement.Parse(text);
            // An error answer throws with its message text, or with the whole body when it has no
            // message.
            if (xml.Name == "error") throw new InvalidOperationException((string)xml.Element("message") ?? text);
            return xml;
        }

        /// <summary>Resolves a relative URL of the player's against the player's own address.</summary>
        internal string Absolute(string url)
        {
            // Null or empty gives "", and a URL that has a scheme is kept as is.
            if (string.IsNullOrEmpty(url) || url.Contains("://")) return url ?? "";
            // "Artwork?x" and "/Artwork?x" both become baseUrl + "/Artwork?x"; with no address
            // known, only the path is left.
            return baseUrl + (url.StartsWith("/") ? url : "/" + url);
        }

        /// <summary>
        /// Keeps a long poll of /Status running. The first answer brings the player online; a failure
        /// takes it offline, and the poll is tried again every few seconds.
        /// </summary>
        private void Poll()
        {
            // Null asks for the full status at once. After that, the player's etag is sent back
            // with timeout=10, so the player holds the request until the status changes or 10 s
            // pass, inside the 20 s limit given to Get.
            string etag = null;
            while (true)
            {
                try
                {
                    var answer = Get(etag == null ? "/Status" : "/Status?timeout=10&etag=" + Uri.EscapeDataString(etag), 20);
                    // The first answer after an offline spell connects first, so the name, inputs
                    // and cleared sent table are ready before this status is applied.
                    if (!online) Connected();
                    etag = (string)answer.Attribute("etag");
                    ApplyStatus(answer);
                }
                catch (Exception e)
                {
                    // No trace is written while there is no address, so waiting for one does not
                    // flood the console every two seconds.
                    if (baseUrl != null) Trace("status: " + e.Message);
                    // After any failure, the next request asks for the full status again.
                    etag = null;
                    // Only the change from online to offline is reported, and only once; repeated
                    // failures just wait and retry.
                    if (online)
                    {
                        online = false;
                        Guard(() => UpdateConnectionState?.Invoke(0));
                        // Lets panels see MediaReady turn false.
                        PlayerStateChanged();
                    }
                    Thread.Sleep(RetryMilliseconds);
                }
            }
        }

        private void Connected()
        {
            // If this throws, the exception reaches Poll's catch with online still false, so the
            // next success tries again.
            var player = Get("/SyncStatus");
            SpPlayerName = (string)player.Attribute("name") ?? "";
            SpPlayerIconUrl = Absolute((string)player.Attribute("icon"));
            // Forgetting what was sent makes the status applied right after this one send every
            // value again.
            lock (sent) sent.Clear();
            online = true;
            Guard(() => UpdateDeviceInfo?.Invoke(1));
            Guard(() => UpdateConnectionState?.Invoke(1));
            // Guarded, so a failure reading the inputs still leaves the player online.
            Guard(ReadInputs);
        }

        /// <summary>Reads the player's inputs and fills the 20 input rows; rows past the list are blanked.</summary>
        private void ReadInputs()
        {
            // Only items whose unescaped URL begins with "Capture:" are kept; each is played by
            // escaping that URL again into /Play?url=.
            inputs = Get("/RadioBrowse?service=Capture").Elements("item")
                .Select(item => new { item, url = Uri.UnescapeDataString((string)item.Attribute("URL") ?? "") })
                .Where(i => i.url.StartsWith("Capture:"))
                .Select(i => new BrowseItem(i.item) { PlayUrl = "/Play?url=" + Uri.EscapeDataString(i.url) })
                .ToList();
            // All 20 rows are written; with 3 inputs, rows 3 to 19 get empty text and no icon.
            for (ushort row = 0; row < 20; row++)
            {
                var input = inputs.ElementAtOrDefault(row);
                Guard(() => InputItemUpdate?.Invoke(row, input?.Text ?? "", Absolute(input?.Image), ""));
                Guard(() => InputIconVisibilityUpdate?.Invoke(row, (ushort)(string.IsNullOrEmpty(input?.Image) ? 0 : 1)));
            }
        }

        /// <summary>Turns one status into the callbacks whose values changed.</summary>
        private void ApplyStatus(XElement answer)
        {
            // Kept for Text and Number, and for PlayerProperties, which builds the panels' view
            // from the same status.
            status = answer;
            // play gives 1, pause 2, stop 3, stream 4 and connecting 5; any other or missing state
            // gives 0.
            var state = Array.IndexOf(new[] { "play", "pause", "stop", "stream", "connecting" }, Text("state")) + 1;
            Send(UpdateDeviceState, "state", state);
            // A volume of -1 sends fixed as 1 and no level; a missing volume sends neither.
            if (Number("volume") is int volume)
            {
                Send(UpdateDeviceVolumeFixed, "fixed", volume == -1 ? 1 : 0);
                if (volume >= 0) Send(UpdateDeviceVolume, "volume", volume);
            }
            // Decibels are rounded and then wrapped by Send: "-20.4" gives -20, which reaches the
            // module as 65516.
            if (double.TryParse(Text("db"), NumberStyles.Float, CultureInfo.InvariantCulture, out var db))
                Send(UpdateDeviceVolumeDb, "db", (short)Math.Round(db));
            // A missing mute, repeat or shuffle sends nothing, while a missing position or length
            // sends 0.
            Send(UpdateDeviceMute, "mute", Number("mute"));
            Send(UpdateDeviceRepeat, "repeat", Number("repeat"));
            Send(UpdateDeviceShuffle, "shuffle", Number("shuffle"));
            Send(UpdateDevicePosition, "secs", Number("secs") ?? 0);
            Send(UpdateDeviceLength, "totlen", Number("totlen") ?? 0);
            Send(UpdateDeviceLine1, "title1", Text("title1"));
            Send(UpdateDeviceLine2, "title2", Text("title2"));
            Send(UpdateDeviceLine3, "title3", Text("title3"));
            // Relative image paths become full URLs; a missing image sends "".
            Send(UpdateDeviceUrl, "image", Absolute(Text("image")));
            // The same status also updates the CRPC panels.
            PlayerStateChanged();
        }

        private string Text(string name) => (string)status.Element(name) ?? "";

        /// <summary>
        /// Parsed as a double and truncated, so "12.7" gives 12; empty or non-numeric text gives
        /// null.
        /// </summary>
        private int? Number(string name) =>
            double.TryParse(Text(name), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? (int)value : null;

        private void Send(UShortDelegate callback, string key, int? value)
        {
            // Nothing is sent for null or for an unchanged value; the cast wraps, so -1 becomes
            // 65535.
            if (value is int number && Changed(key, number)) Guard(() => callback?.Invoke(unchecked((ushort)number)));
        }

        private void Send(StringDelegate callback, string key, string value)
        {
            if (Changed(key, value)) Guard(() => callback?.Invoke(value));
        }

        /// <summary>
        /// Returns true, and remembers the value, when the key has no value yet or a different one.
        /// </summary>
        private bool Changed(string key, object value)
        {
            lock (sent)
            {
                if (sent.TryGetValue(key, out var last) && Equals(last, value)) return false;
                sent[key] = value;
                return true;
            }
        }
    }
}
