/*
 * Discovers BluOS players over LSDP. One UDP socket on port 11430 sends a query-all packet to the
 * adapter's broadcast address on a fixed schedule and also receives announcements. A background
 * thread parses each packet, stores every announced player under its address and port for
 * ListDiscoveredDevices, and sets baseUrl from the first player whose name matches wantedName.
 * Both sides lock the shared players dictionary.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Crestron.SimplSharp;

namespace Ultamation.SimplSharp.BluOS
{
    /// <summary>Finding players on the network with LSDP (UDP port 11430).</summary>
    public partial class BluOSClient
    {
        private const int LsdpPort = 11430;
        /// <summary>
        /// Uses the framing that Announced parses: header length 6, then "LSDP", then at offset 6 a
        /// message whose first byte is its length (5) and whose second byte is its type 'Q'.
        /// </summary>
        private static readonly byte[] LsdpQueryAll = { 6, (byte)'L', (byte)'S', (byte)'D', (byte)'P', 1, 5, (byte)'Q', 1, 0xFF, 0xFF };
        private static readonly int[] QuerySeconds = { 0, 1, 2, 3, 5, 7, 10 };
        /// <summary>
        /// Keyed by address:port, so a repeated announcement replaces its entry and two players on
        /// one host at different ports stay separate.
        /// </summary>
        private readonly Dictionary<string, string> players = new Dictionary<string, string>();
        private string wantedName;

        /// <summary>Prints every player discovered so far.</summary>
        public void ListDiscoveredDevices()
        {
            lock (players)
            {
                if (players.Count == 0) CrestronConsole.PrintLine("BluOS: no players discovered");
                foreach (var player in players.Values) CrestronConsole.PrintLine("BluOS: discovered " + player);
            }
        }

        /// <summary>Listens for announcements and sends queries to the broadcast address of the adapter's network.</summary>
        private void StartDiscovery()
        {
            var udp = new UdpClient();
            // ReuseAddress must be set before Bind so that another socket on this host can share
            // port 11430.
            udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udp.EnableBroadcast = true;
            udp.Client.Bind(new IPEndPoint(IPAddress.Any, LsdpPort));
            var mask = IPAddress.Parse(adapterMask).GetAddressBytes();
            var broadcast = new IPEndPoint(new IPAddress(IPAddress.Parse(adapterAddress).GetAddressBytes().Select((b, i) => (byte)(b | ~mask[i])).ToArray()), LsdpPort);
            new Thread(() =>
            {
                while (true)
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    var packet = udp.Receive(ref from);
                    Guard(() => Announced(packet));
                }
            }) { IsBackground = true, Name = "LSDP" }.Start();
            new Thread(() =>
            {
                for (var i = 0; i < QuerySeconds.Length; i++)
                {
                    Thread.Sleep(1000 * (QuerySeconds[i] - (i == 0 ? 0 : QuerySeconds[i - 1])));
                    Guard(() => udp.Send(LsdpQueryAll, LsdpQueryAll.Length, broadcast));
                }
            }) { IsBackground = true, Name = "LSDP queries" }.Start();
        }

        /// <summary>Reads the announcements in one LSDP packet and keeps the players they name.</summary>
        private void Announced(byte[] packet)
        {
            if (packet.Length < 6 || packet[0] != 6 || Encoding.ASCII.GetString(packet, 1, 4) != "LSDP") return;
            // Each message starts with its own length, counted from that byte. A zero length ends
            // the loop, which would otherwise never advance.
            for (var at = 6; at + 1 < packet.Length && packet[at] > 0; at += packet[at])
            {
                if (packet[at + 1] != 'A') continue;
                var i = at + 2;
                // Skips the first length-prefixed field after the type byte. The next field holds
                // the address bytes, for example 4,127,0,0,1 for 127.0.0.1.
                i += packet[i] + 1;
                var address = new IPAddress(packet.AsSpan(i + 1, packet[i]));
                i += packet[i] + 1;
                var records = packet[i++];
                for (var r = 0; r < records; r++)
                {
                    var recordClass = packet[i] << 8 | packet[i + 1];
                    var pairs = packet[i + 2];
                    i += 3;
                    var values = new Dictionary<string, string>();
                    // C# evaluates the indexer argument before the right-hand side, so the first
                    // Field call reads the key and the second reads its value.
                    for (var p = 0; p < pairs; p++) values[Field(packet, ref i)] = Field(packet, ref i);
                    // Records of other classes are still read through so that i lands on the next
                    // record.
                    if (recordClass == 1) Discovered(address.ToString(), values);
                }
            }
        }

        /// <summary>
        /// Reads a length byte followed by that many UTF-8 bytes and moves i past both. For
        /// example, 4,'n','a','m','e' gives "name" and advances i by 5.
        /// </summary>
        private static string Field(byte[] packet, ref int i)
        {
            var text = Encoding.UTF8.GetString(packet, i + 1, packet[i]);
            i += packet[i] + 1;
            return text;
        }

        private void Discovered(string address, Dictionary<string, string> values)
        {
            var name = values.GetValueOrDefault("name", "");
            var port = values.GetValueOrDefault("port", "11000");
            lock (players)
                players[address + ":" + port] = $"{name} at {address}:{port}, model {values.GetValueOrDefault("model")}, version {values.GetValueOrDefault("version")}";
            // Only the first matching player, compared without regard to case, sets baseUrl; later
            // matches leave it unchanged.
            if (baseUrl == null && string.Equals(name, wantedName, StringComparison.OrdinalIgnoreCase))
                baseUrl = "http://" + address + ":" + port;
        }
    }
}
