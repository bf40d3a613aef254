// Stand-in for a BluOS network player (a device): a plain HTTP server on 127.0.0.1 that answers the
// player's HTTP API, with made-up tracks, stations, presets and inputs,
// and that announces itself with LSDP on UDP 11430. Not the maker's software.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;

namespace BluOSPlayer
{
    public class Player
    {
        private const int LsdpPort = 11430;
        private static readonly string[] Genres = { "Jazz", "Rock", "Classic", "News", "Talk" };
        private static readonly (string Title, int Length)[] Tracks = { ("Night Ride", 185), ("Slow River", 240), ("Last Light", 200) };
        private static readonly (string Name, string Url)[] Inputs =
        {
            ("Analog", "Capture:hw:1,0/1/25/2"), ("Optical", "Capture:hw:2,0/1/25/2"), ("Bluetooth", "Capture:bluez:bluetooth"), ("Spotify", "Spotify:play")
        };

        private readonly HttpListener listener = new HttpListener();
        private readonly object gate = new object();
        private UdpClient udp;
        private string state = "stop";
        private int volume = 20, mute, repeat = 2, shuffle, track;
        private double position;
        private DateTime since = DateTime.UtcNow;
        private XElement[] playing;
        private int length;

        public Player(string name, int port)
        {
            Name = name;
            Port = port;
            PlayTrack(0, "stop");
        }

        public string Name { get; }
        public int Port { get; }
        public bool FixedVolume { get; set; }

        public void Start()
        {
            listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch (Exception) { return; }
                    new Thread(() => Serve(context)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            StartLsdp();
        }

        public void Stop()
        {
            listener.Close();
            udp?.Close();
        }

        private void Serve(HttpListenerContext context)
        {
            var request = context.Request;
            var query = request.QueryString;
            XElement answer;
            try
            {
                answer = Answer(request.Url.AbsolutePath, query, request.Headers["Accept-Language"] ?? "");
            }
            catch (Exception e)
            {
                answer = new XElement("error", new XElement("message", e.Message));
            }
            try
            {
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(answer.ToString(SaveOptions.DisableFormatting)));
                context.Response.Close();
            }
            catch (Exception) { }
        }

        private XElement Answer(string path, System.Collections.Specialized.NameValueCollection query, string language)
        {
            int Arg(string name) => int.Parse(query[name] ?? throw new ArgumentException("missing " + name));
            lock (gate)
            {
                switch (path)
                {
                    case "/Status":
                        return LongPoll(query["etag"], query["timeout"] == null ? 0 : Arg("timeout"));
                    case "/SyncStatus":
                        return new XElement("SyncStatus", new XAttribute("name", Name), new XAttribute("icon", "/images/players/N130_nt.png"),
                            new XAttribute("model", "N130"), new XAttribute("volume", volume), new XAttribute("db", Db()));
                    case "/Play":
                        if (query["url"] != null) PlayUrl(query["url"]);
                        else if (query["seek"] != null) { position = Arg("seek"); since = DateTime.UtcNow; }
                        else Move(length > 0 ? "play" : "stream");
                        return new XElement("state", state);
                    case "/Pause":
                        Move(query["toggle"] == "1" && state == "pause" ? (length > 0 ? "play" : "stream") : "pause");
                        return new XElement("state", state);
                    case "/Stop":
                        Move("stop");
                        return new XElement("state", state);
                    case "/Skip":
                    case "/Back":
                        PlayTrack((track + (path == "/Skip" ? 1 : Tracks.Length - 1)) % Tracks.Length, "play");
                        return new XElement("id", track);
                    case "/Volume":
                        if (query["level"] != null) volume = Math.Clamp(Arg("level"), 0, 100);
                        if (query["mute"] != null) mute = Arg("mute");
                        return new XElement("volume", new XAttribute("db", Db()), new XAttribute("mute", mute), volume);
                    case "/Repeat":
                        repeat = Arg("state");
                        return new XElement("playlist", new XAttribute("repeat", repeat));
                    case "/Shuffle":
                        shuffle = Arg("state");
                        return new XElement("playlist", new XAttribute("shuffle", shuffle));
                    case "/Presets":
                        return new XElement("presets", Enumerable.Range(1, 3).Select(i => new XElement("preset", new XAttribute("id", i),
                            new XAttribute("name", Station(i)), new XAttribute("url", "Radio:" + i), new XAttribute("image", $"/images/station{i}.png"))));
                    case "/Preset":
                        PlayUrl("Radio:" + Math.Clamp(Arg("id"), 1, 3));
                        return new XElement("state", state);
                    case "/RadioBrowse":
                        return new XElement("radiotime", new XAttribute("service", "Capture"), Inputs.Select(i => new XElement("item",
                            new XAttribute("text", i.Name), new XAttribute("image", $"/images/{i.Name}Icon.png"),
                            new XAttribute("URL", Uri.EscapeDataString(i.Url)), new XAttribute("type", "audio"))));
                    case "/Browse":
                        return Browse(query["key"], query["q"], language.StartsWith("de"));
                    default:
                        throw new ArgumentException("unknown command " + path);
                }
            }
        }

        /// <summary>Answers at once without an etag, else when the status differs from it or the timeout passes.</summary>
        private XElement LongPoll(string etag, int timeout)
        {
            var until = DateTime.UtcNow.AddSeconds(timeout);
            while (true)
            {
                var status = Status();
                if (etag == null || (string)status.Attribute("etag") != etag || DateTime.UtcNow >= until) return status;
                Monitor.Wait(gate, 100);
            }
        }

        private XElement Status()
        {
            var secs = (int)(position + (state == "play" || state == "stream" ? (DateTime.UtcNow - since).TotalSeconds : 0));
            if (length > 0 && secs >= length)
            {
                PlayTrack((track + 1) % Tracks.Length, "play");
                secs = 0;
            }
            var status = new XElement("status",
                new XElement("state", state), new XElement("volume", FixedVolume ? -1 : volume), new XElement("db", Db()),
                new XElement("mute", mute), new XElement("repeat", repeat), new XElement("shuffle", shuffle),
                playing, new XElement("secs", secs), length > 0 ? new XElement("totlen", length) : null);
            status.SetAttributeValue("etag", status.ToString().GetHashCode().ToString("x8"));
            return status;
        }

        private string Db() => (volume == 0 ? -80.0 : (volume - 100) * 0.6).ToString("0.0", CultureInfo.InvariantCulture);

        private void Move(string newState)
        {
            if (newState != "stop") position += state == "play" || state == "stream" ? (DateTime.UtcNow - since).TotalSeconds : 0;
            else position = 0;
            since = DateTime.UtcNow;
            state = newState;
        }

        private void Now(string title1, string title2, string title3, string image, int totlen, string newState)
        {
            playing = new[] { new XElement("title1", title1), new XElement("title2", title2), new XElement("title3", title3), new XElement("image", image) };
            length = totlen;
            position = 0;
            since = DateTime.UtcNow;
            state = newState;
        }

        private void PlayTrack(int index, string newState)
        {
            track = index;
            Now(Tracks[index].Title, "The Made-Up Band", "Night Album", "/Artwork?track=" + index, Tracks[index].Length, newState);
        }

        private void PlayUrl(string url)
        {
            var input = Inputs.FirstOrDefault(i => i.Url == url);
            if (url.StartsWith("Radio:")) Now(Station(int.Parse(url.Substring(6))), "Radio", "", $"/images/station{url.Substring(6)}.png", 0, "stream");
            else if (url.StartsWith("Track:")) PlayTrack(int.Parse(url.Substring(6)), "play");
            else if (input.Name != null) Now(input.Name, "", "", $"/images/{input.Name}Icon.png", 0, "stream");
            else throw new ArgumentException("cannot play " + url);
        }

        private static string Station(int i) => $"{Genres[(i - 1) % Genres.Length]} Radio {i}";

        /// <summary>
        /// A top menu (German when asked), 45 searchable stations sent in parts of 20 with nextKey, and
        /// a library with one album of three tracks.
        /// </summary>
        private static XElement Browse(string key, string words, bool german)
        {
            XElement Item(string text, string text2, string image, string attribute, string value) => new XElement("item",
                new XAttribute("text", text), new XAttribute("text2", text2), new XAttribute("image", image), new XAttribute(attribute, value));
            if (key == null)
                return new XElement("browse", new XAttribute("type", "menu"),
                    Item(german ? "Radiosender" : "Radio Stations", "", "/images/radio.png", "browseKey", "Radio:0"),
                    Item(german ? "Bibliothek" : "Library", "", "", "browseKey", "Library:"));
            if (key == "Library:")
                return new XElement("browse", new XAttribute("serviceName", "Library"), Item("Night Album", "The Made-Up Band", "/Artwork?album=1", "browseKey", "Album:1"));
            if (key == "Album:1")
                return new XElement("browse", new XAttribute("serviceName", "Library"),
                    Tracks.Select((t, i) => Item(t.Title, "The Made-Up Band", "/Artwork?track=" + i, "playURL", "/Play?url=Track%3A" + i)));
            var stations = Enumerable.Range(1, 45).Where(i => key != "RadioSearch:" || Station(i).Contains(words ?? "", StringComparison.OrdinalIgnoreCase));
            var offset = key.StartsWith("Radio:") ? int.Parse(key.Substring(6)) : key == "RadioSearch:" ? 0 : throw new ArgumentException("unknown key " + key);
            var answer = new XElement("browse", new XAttribute("serviceName", "Radio"), new XAttribute("searchKey", "RadioSearch:"),
                stations.Skip(offset).Take(key == "RadioSearch:" ? 45 : 20).Select(i => Item(Station(i), Genres[(i - 1) % Genres.Length], $"/images/station{i}.png", "playURL", "/Play?url=Radio%3A" + i)));
            if (key.StartsWith("Radio:") && offset + 20 < 45) answer.SetAttributeValue("nextKey", "Radio:" + (offset + 20));
            return answer;
        }

        /// <summary>Announces itself once at start and again on every LSDP query.</summary>
        private void StartLsdp()
        {
            udp = new UdpClient();
            udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udp.EnableBroadcast = true;
            udp.Client.Bind(new IPEndPoint(IPAddress.Any, LsdpPort));
            Announce();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var from = new IPEndPoint(IPAddress.Any, 0);
                        var packet = udp.Receive(ref from);
                        if (packet.Length > 7 && packet[7] == 'Q') Announce();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        private void Announce()
        {
            var message = new List<byte> { (byte)'A', 6, 0x90, 0x56, 0x82, 0, (byte)(Port >> 8), (byte)Port, 4, 127, 0, 0, 1, 1, 0, 1, 4 };
            foreach (var (key, value) in new[] { ("name", Name), ("port", Port.ToString()), ("model", "N130"), ("version", "4.2.0") })
                foreach (var text in new[] { key, value })
                {
                    message.Add((byte)Encoding.UTF8.GetByteCount(text));
                    message.AddRange(Encoding.UTF8.GetBytes(text));
                }
            var packet = new byte[] { 6, (byte)'L', (byte)'S', (byte)'D', (byte)'P', 1, (byte)(message.Count + 1) }.Concat(message).ToArray();
            udp.Send(packet, packet.Length, new IPEndPoint(IPAddress.Parse("127.255.255.255"), LsdpPort));
        }
    }
}
