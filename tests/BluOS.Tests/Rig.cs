using System.Text;
using BluOSPlayer;
using Newtonsoft.Json.Linq;
using SimplHost;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BluOS.Tests
{
    /// <summary>
    /// One module started as the host starts it, against its own player stand-in: each rig takes the
    /// next zone, so its player has a port of its own.
    /// </summary>
    public sealed class Rig : IDisposable
    {
        private static int lastZone = 1;
        private readonly List<string> fromDevice = new List<string>();

        public Rig(string playerName = "Kitchen", params string[] parameters)
        {
            Zone = Interlocked.Increment(ref lastZone);
            Player = new Player(playerName, 11000 + 10 * (Zone - 1));
            Player.Start();
            Host = new Host(new[] { "NAMEORIP=127.0.0.1", "ZONE=" + Zone, "CRPCPORT=0", "ADAPTER=0", "LANGUAGE=en" }.Concat(parameters), (name, value) =>
            {
                if (name == "CRPC_FROM_DEVICE$") lock (fromDevice) fromDevice.Add(value);
            });
        }

        public int Zone { get; }
        public Player Player { get; private set; }
        public Host Host { get; }
        public string this[string name] => Host[name];

        public Rig Online()
        {
            Host.Apply("INITIALISE");
            return WaitFor("IS_OFFLINE_FB", "0");
        }

        /// <summary>Applies each line, as a person types them in the host.</summary>
        public Rig Do(params string[] lines)
        {
            foreach (var line in lines) Host.Apply(line);
            return this;
        }

        public Rig WaitFor(string name, string value, int seconds = 6)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (Host[name] != value && DateTime.UtcNow < until) Thread.Sleep(20);
            Assert.Equal(value, Host[name]);
            return this;
        }

        public void Restart()
        {
            Player = new Player(Player.Name, Player.Port);
            Player.Start();
        }

        /// <summary>Sends one CRPC message on the serial join, whole, under a tag.</summary>
        public void Crpc(string tag, string json) => Host.Apply("CRPC_TO_DEVICE$=2" + tag + "e" + json.Length.ToString("x4") + json);

        /// <summary>The messages the module sent on the serial join under a tag, joined from their pieces.</summary>
        public List<JObject> Messages(string tag)
        {
            var messages = new List<JObject>();
            var buffer = "";
            lock (fromDevice)
                foreach (var frame in fromDevice.Where(f => f.Substring(1, 2) == tag))
                {
                    Assert.Equal(Convert.ToInt32(frame.Substring(4, 4), 16), frame.Length - 8);
                    buffer += frame.Substring(8);
                    if (frame[3] == 'c') continue;
                    messages.Add(JObject.Parse(Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(buffer))));
                    buffer = "";
                }
            return messages;
        }

        /// <summary>Waits for the message under a tag that answers an id, or is the first event that matches.</summary>
        public JObject Answer(string tag, Func<JObject, bool> match)
        {
            var until = DateTime.UtcNow.AddSeconds(6);
            JObject found;
            while ((found = Messages(tag).FirstOrDefault(match)) == null && DateTime.UtcNow < until) Thread.Sleep(20);
            Assert.NotNull(found);
            return found;
        }

        public JObject Answer(string tag, int id) => Answer(tag, m => (int?)m["id"] == id && m["method"] == null);

        public void Dispose() => Player.Stop();
    }
}
