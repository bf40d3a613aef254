// Starts the player stand-in: --name (default Kitchen) and --port (default 11000), on 127.0.0.1 only.
using BluOSPlayer;

var name = "Kitchen";
var port = 11000;
for (var i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--name") name = args[i + 1];
    else if (args[i] == "--port") port = int.Parse(args[i + 1]);
}
new Player(name, port).Start();
Console.WriteLine($"Player stand-in {name} on http://127.0.0.1:{port}/");
Thread.Sleep(Timeout.Infinite);
