// Stand-in for the control processor's S+ object runtime (Crestron.Logos.SplusObjects): the signals,
// parameters, waits and start-up of an S+ module, with only the members the module calls, behaving as
// the processor does for what the module relies on. Not the processor's own code.
using Crestron.SimplSharp;

namespace Crestron.Logos.SplusObjects
{
    /// <summary>
    /// Lets an S+ module run off the processor by modelling its joins. Setting an input runs the
    /// handlers registered on it; a digital input does so only when its level changes. Outputs
    /// report to the host through SplusObject.OutputChanged: digital and analog outputs only on a
    /// change, serial outputs on every update. Parameters read, when they are built, the value set
    /// for their number before start-up. Named waits run their function once on a timer thread
    /// unless they are cancelled first.
    /// </summary>
    public enum CrestronStringEncoding { eEncodingASCII }

    public class SplusExecutionContext
    {
        public int SourceCodeLine { get; set; }
    }

    public delegate object InputChangeHandler(object eventInfo);

    public delegate void WaitFunction(object stateInfo);

    public class InputChangeHandlerWrapper
    {
        private readonly InputChangeHandler handler;

        public InputChangeHandlerWrapper(InputChangeHandler handler, bool unused) { this.handler = handler; }

        internal void Invoke(SignalEventArgs args) => handler(args);
    }

    public class SignalEventArgs : EventArgs
    {
        public SignalEventArgs(Signal signal) { Signal = signal; }

        public Signal Signal { get; }
    }

    /// <summary>One join of the module. Members of an array share the array's first number as ArrayBase.</summary>
    public abstract class Signal
    {
        protected Signal(uint number, uint arrayBase, SplusObject owner)
        {
            Number = number;
            ArrayBase = arrayBase;
            Owner = owner;
        }

        public uint Number { get; }
        public uint ArrayBase { get; }
        protected SplusObject Owner { get; }

        protected void Run(List<InputChangeHandlerWrapper> handlers)
        {
            foreach (var handler in handlers.ToArray())
                handler.Invoke(new SignalEventArgs(this));
        }
    }

    public class DigitalInput : Signal
    {
        private ushort value;

        public DigitalInput(uint number, SplusObject owner) : this(number, number, owner) { }
        public DigitalInput(uint number, uint arrayBase, SplusObject owner) : base(number, arrayBase, owner) { }

        public List<InputChangeHandlerWrapper> OnDigitalPush { get; } = new List<InputChangeHandlerWrapper>();
        public List<InputChangeHandlerWrapper> OnDigitalRelease { get; } = new List<InputChangeHandlerWrapper>();

        /// <summary>A change from 0 to 1 runs the push handlers, from 1 to 0 the release handlers.</summary>
        public ushort Value
        {
            get => value;
            set
            {
                var level = (ushort)(value == 0 ? 0 : 1);
                if (level == this.value) return;
                this.value = level;
                Run(level == 1 ? OnDigitalPush : OnDigitalRelease);
            }
        }
    }

    public class AnalogInput : Signal
    {
        private ushort value;

        public AnalogInput(uint number, SplusObject owner) : base(number, number, owner) { }

        public List<InputChangeHandlerWrapper> OnAnalogChange { get; } = new List<InputChangeHandlerWrapper>();

        public ushort UshortValue
        {
            get => value;
            set { this.value = value; Run(OnAnalogChange); }
        }
    }

    public class StringInput : Signal
    {
        private readonly int maxLength;
        private string value = "";

        public StringInput(uint number, int maxLength, SplusObject owner) : base(number, number, owner) { this.maxLength = maxLength; }

        public List<InputChangeHandlerWrapper> OnSerialChange { get; } = new List<InputChangeHandlerWrapper>();

        /// <summary>Keeps at most the declared length, as the processor does.</summary>
        public string Value
        {
            get => value;
            set { this.value = value.Length > maxLength ? value.Substring(0, maxLength) : value; Run(OnSerialChange); }
        }

        public static explicit operator CrestronString(StringInput input) => new CrestronString(input.value);
    }

    public class DigitalOutput : Signal
    {
        private ushort value;

        public DigitalOutput(uint number, SplusObject owner) : base(number, number, owner) { }

        public ushort Value
        {
            get => value;
            set { var level = (ushort)(value == 0 ? 0 : 1); if (level != this.value) { this.value = level; Owner.Changed(this); } }
        }

        public override string ToString() => value.ToString();
    }

    public class AnalogOutput : Signal
    {
        private ushort value;

        public AnalogOutput(uint number, SplusObject owner) : base(number, number, owner) { }

        public ushort Value
        {
            get => value;
            set { if (value != this.value) { this.value = value; Owner.Changed(this); } }
        }

        public override string ToString() => value.ToString();
    }

    /// <summary>A serial output passes on every update, also one that repeats the last value.</summary>
    public class StringOutput : Signal
    {
        private string value = "";

        public StringOutput(uint number, SplusObject owner) : base(number, number, owner) { }

        public void UpdateValue(CrestronString value) { this.value = value.ToString(); Owner.Changed(this); }

        public override string ToString() => value;
    }

    /// <summary>Parameters take the value that the host set for their number before start-up.</summary>
    public class UShortParameter : Signal
    {
        public UShortParameter(uint number, SplusObject owner) : base(number, number, owner) { Value = ushort.Parse(owner.ParameterValue(number) ?? "0"); }

        public ushort Value { get; }
    }

    public class StringParameter : Signal
    {
        public StringParameter(uint number, SplusObject owner) : base(number, number, owner) { Value = owner.ParameterValue(number) ?? ""; }

        public string Value { get; }

        public static explicit operator CrestronString(StringParameter parameter) => new CrestronString(parameter.Value);
    }

    /// <summary>An array of joins, numbered from 1.</summary>
    public class InOutArray<T> : IEnumerable<T> where T : Signal
    {
        private readonly T[] items;

        public InOutArray(int size, SplusObject owner) { items = new T[size]; }

        public T this[uint index] { get => items[index - 1]; set => items[index - 1] = value; }
        public T this[int index] { get => items[index - 1]; set => items[index - 1] = value; }

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)items).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class CrestronString
    {
        private readonly string value;

        public CrestronString(CrestronStringEncoding encoding, int maxLength, SplusObject owner) { value = ""; }
        public CrestronString(string value) { this.value = value ?? ""; }

        public static implicit operator CrestronString(string value) => new CrestronString(value);

        public SimplSharpString ToSimplSharpString() => new SimplSharpString(value);
        public override string ToString() => value;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int size, bool isNvram, bool isGlobal) { }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject caller) { }

        public void PopulateCustomAttributeList(bool isNvram) { }
    }

    /// <summary>A running named wait of a module.</summary>
    public class Wait
    {
        private readonly SplusObject owner;

        internal Wait(SplusObject owner, string name) { this.owner = owner; Name = name; }

        internal string Name { get; }
        internal Timer Timer { get; set; }
        internal bool Cancelled { get; set; }

        /// <summary>Frees the wait's name, so that a wait of that name can be created again.</summary>
        public void RemoveFromList() => owner.RemoveWait(this);
    }

    /// <summary>
    /// The base of an S+ module. The processor creates the module, sets its parameters, calls
    /// LogosSplusInitialize, LogosSimplSharpInitialize and FunctionMain, then drives its inputs;
    /// OutputChanged tells the host of each output change.
    /// </summary>
    public abstract class SplusObject
    {
        protected Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        protected Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        protected Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        protected Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        protected Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        protected Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected Dictionary<uint, Signal> m_ParameterList = new Dictionary<uint, Signal>();
        private readonly Dictionary<string, Wait> waits = new Dictionary<string, Wait>();
        private readonly Dictionary<uint, string> parameterValues = new Dictionary<uint, string>();

        protected SplusObject(string instanceName, string referenceId, CrestronStringEncoding encoding) { }

        public event Action<Signal> OutputChanged;

        /// <summary>
        /// This stub only holds the object and never stores anything between runs, unlike the
        /// processor's nonvolatile memory, which keeps its values through a restart.
        /// </summary>
        public SplusStructureBase NVRAM { get; set; }

        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();
        public abstract object FunctionMain(object obj);

        /// <summary>Sets a parameter by its number, as the processor does before start-up.</summary>
        public void SetParameter(uint number, string value) => parameterValues[number] = value;

        internal string ParameterValue(uint number) => parameterValues.GetValueOrDefault(number);

        internal void Changed(Signal output) => OutputChanged?.Invoke(output);

        protected SplusExecutionContext SplusThreadStartCode(object eventInfo) => new SplusExecutionContext();
        protected SplusExecutionContext SplusSimplSharpDelegateThreadStartCode() => new SplusExecutionContext();
        protected SplusExecutionContext SplusFunctionMainStartCode() => new SplusExecutionContext();

        protected void ObjectCatchHandler(Exception e) => CrestronConsole.PrintLine("S+ exception: " + e);
        protected void ObjectFinallyHandler() { }
        protected void ObjectFinallyHandler(SignalEventArgs args) { }

        /// <summary>Calls the function once after the time, in hundredths of a second, unless cancelled;
        /// a wait whose name is still in use is not started again.</summary>
        protected void CreateWait(string name, int hundredths, WaitFunction function)
        {
            lock (waits)
            {
                if (waits.ContainsKey(name)) return;
                var wait = new Wait(this, name);
                waits[name] = wait;
                wait.Timer = new Timer(_ =>
                {
                    lock (waits) if (wait.Cancelled) return;
                    try { function(wait); }
                    catch (Exception e) { ObjectCatchHandler(e); }
                }, null, hundredths * 10, Timeout.Infinite);
            }
        }

        protected void CancelWait(string name)
        {
            lock (waits)
            {
                if (!waits.Remove(name, out var wait)) return;
                wait.Cancelled = true;
                wait.Timer.Dispose();
            }
        }

        internal void RemoveWait(Wait wait)
        {
            lock (waits) if (waits.TryGetValue(wait.Name, out var held) && held == wait) waits.Remove(wait.Name);
        }
    }
}
