using System.Reflection;
using Crestron.Logos.SplusObjects;
using UserModule_BLUOS_UNIFIED_DRIVER_V1_5_3;

namespace SimplHost
{
    /// <summary>
    /// Does the processor's part for the module: creates it, sets its parameters, runs its start-up,
    /// and reaches its joins by their names (# and $ for __POUND__ and __DOLLAR__, [i] for array members).
    /// </summary>
    public class Host
    {
        private readonly Dictionary<string, Signal> joins = new Dictionary<string, Signal>();
        private readonly Dictionary<Signal, string> names = new Dictionary<Signal, string>();

        /// <summary>Starts the module with parameters given as NAME=value; changed hears each output change
        /// as its name and new value.</summary>
        public Host(IEnumerable<string> parameters, Action<string, string> changed)
        {
            var module = new UserModuleClass_BLUOS_UNIFIED_DRIVER_V1_5_3("BLUOS", "1", CrestronStringEncoding.eEncodingASCII);
            var type = module.GetType();
            foreach (var parameter in parameters.Select(p => p.Split('=', 2)))
            {
                var number = type.GetField(parameter[0] + "__Parameter__", BindingFlags.NonPublic | BindingFlags.Static)
                    ?? throw new ArgumentException("unknown parameter " + parameter[0]);
                module.SetParameter((uint)number.GetRawConstantValue(), parameter.ElementAtOrDefault(1) ?? "");
            }
            module.LogosSplusInitialize();
            foreach (var field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                var name = field.Name.Replace("__POUND__", "#").Replace("__DOLLAR__", "$");
                var value = field.GetValue(module);
                if (value is Signal signal) joins[name] = signal;
                if (value is IEnumerable<Signal> array)
                    foreach (var (member, i) in array.Select((s, i) => (s, i + 1))) joins[$"{name}[{i}]"] = member;
            }
            foreach (var join in joins) names[join.Value] = join.Key;
            module.OutputChanged += output => changed(names[output], output.ToString());
            module.LogosSimplSharpInitialize();
            module.FunctionMain(null);
        }

        /// <summary>An output's present value.</summary>
        public string this[string name] => joins[name].ToString();

        /// <summary>
        /// Takes one line: NAME pulses a digital input, NAME=1 or NAME=0 presses or releases it,
        /// NAME#=n sets an analog input and NAME$=text a serial input.
        /// </summary>
        public void Apply(string line)
        {
            var parts = line.Split('=', 2);
            var name = parts[0].Trim();
            if (!joins.TryGetValue(name, out var join)) throw new ArgumentException("unknown signal " + name);
            var value = parts.ElementAtOrDefault(1);
            switch (join)
            {
                case DigitalInput digital when value == null:
                    digital.Value = 1;
                    digital.Value = 0;
                    break;
                case DigitalInput digital:
                    digital.Value = ushort.Parse(value);
                    break;
                case AnalogInput analog:
                    analog.UshortValue = ushort.Parse(value ?? "");
                    break;
                case StringInput serial:
                    serial.Value = value ?? "";
                    break;
                default:
                    throw new ArgumentException(name + " is not an input");
            }
        }
    }
}
