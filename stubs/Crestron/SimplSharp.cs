// Stand-in for the control processor's SIMPL# runtime (Crestron.SimplSharp): only the members that the
// module and the client call, so that they run on an ordinary machine. Not the processor's own code.
using System.Net;

namespace Crestron.SimplSharp
{
    /// <summary>The runtime's string that crosses between S+ and SIMPL#.</summary>
    public class SimplSharpString
    {
        private readonly string value;

        public SimplSharpString(string value) { this.value = value ?? ""; }

        public static implicit operator SimplSharpString(string value) => new SimplSharpString(value);
        public static implicit operator string(SimplSharpString value) => value?.value;
        public override string ToString() => value;
    }

    public class CCriticalSection
    {
    }

    public class CEvent
    {
        private readonly AutoResetEvent handle = new AutoResetEvent(false);

        public void Close() => handle.Close();
        public bool Reset() => handle.Reset();
        public bool Set() => handle.Set();
        public bool Wait(int timeOutInMs) => handle.WaitOne(timeOutInMs);
    }

    public class CMutex
    {
        private readonly SemaphoreSlim handle = new SemaphoreSlim(1, 1);

        public void Close() => handle.Dispose();
        public void ReleaseMutex() => handle.Release();
        public bool WaitForMutex() { handle.Wait(); return true; }
    }

    /// <summary>The processor's console: here, standard output.</summary>
    public static class CrestronConsole
    {
        public static void PrintLine(string message) => Console.WriteLine(message);
    }

    /// <summary>The processor's network adapters: every adapter here is this machine's loopback.</summary>
    public static class CrestronEthernetHelper
    {
        public enum ETHERNET_PARAMETER_TO_GET { GET_CURRENT_IP_ADDRESS, GET_CURRENT_IP_MASK }

        public static string GetEthernetParameter(ETHERNET_PARAMETER_TO_GET parameter, short adapter) =>
            parameter == ETHERNET_PARAMETER_TO_GET.GET_CURRENT_IP_ADDRESS ? IPAddress.Loopback.ToString() : "255.0.0.0";
    }
}
