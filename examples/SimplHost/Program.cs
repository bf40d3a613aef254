// The processor's part for the module, at a console: parameters as arguments (NAMEORIP=127.0.0.1 ZONE=1
// CRPCPORT=0 ADAPTER=0 LANGUAGE=en), then one signal change a line from standard input.
using SimplHost;

var host = new Host(args, (name, value) => Console.WriteLine($"{name} = {value}"));
string line;
while ((line = Console.ReadLine()) != null)
{
    if (line.Trim() == "") continue;
    try { host.Apply(line); }
    catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
    {
        Console.WriteLine("error: " + e.Message);
    }
}
