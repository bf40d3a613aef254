// Stand-in for the control processor's S+ function library (Crestron.Logos.SplusLibrary): only the
// functions that the module calls. Not the processor's own code.
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue(int value) => value != 0;

        public static int BoolToInt(bool value) => value ? 1 : 0;

        /// <summary>The 1-based place, in its array, of the input that raised the event.</summary>
        public static int GetLastModifiedArrayIndex(SignalEventArgs args) =>
            (int)(args.Signal.Number - args.Signal.ArrayBase) + 1;
    }
}
