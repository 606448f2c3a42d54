// Stand-in for the OPOS control objects (OposCashDrawer_CCO, OposLineDisplay_CCO, OposMSR_CCO,
// OposPOSPrinter_CCO, OposScanner_CCO), Windows COM components that cannot be had here, together
// with the devices behind them. A device is what the registry configures under
// HKLM\SOFTWARE\OLEforRetail\ServiceOPOS\<class>; the stand-in follows the OPOS rules for
// opening, claiming, enabling and events, and has only the members POS_Manager_v2 uses.
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32;

namespace OposStub
{
    public delegate void StatusUpdateEventHandler(int Data);
    public delegate void DataEventHandler(int Status);

    public abstract class OposDevice
    {
        public const int OPOS_SUCCESS = 0;
        public const int OPOS_E_CLOSED = 101;
        public const int OPOS_E_NOTCLAIMED = 103;
        public const int OPOS_E_DISABLED = 105;
        public const int OPOS_E_ILLEGAL = 106;
        public const int OPOS_E_NOEXIST = 109;
        public const int OPOS_S_CLOSED = 1;
        public const int OPOS_S_IDLE = 2;
        public const int OPOS_PS_UNKNOWN = 2000;
        public const int OPOS_PS_ONLINE = 2001;

        private readonly string _DeviceClass;
        private readonly bool _Exclusive;
        private string _DeviceKey;
        private bool _DeviceEnabled;
        private bool _FreezeEvents;
        private readonly List<Action> _Held = new List<Action>();
        // The thread that created the control object gets its input, as a COM control raises its
        // events on its own thread.
        private readonly SynchronizationContext _Context = SynchronizationContext.Current ?? new SynchronizationContext();
        // The open devices, which are given each typed line, and the thread that reads the lines.
        private static readonly List<OposDevice> _Typing = new List<OposDevice>();
        private static Thread _Reader;

        public event StatusUpdateEventHandler StatusUpdateEvent;
        public event DataEventHandler DataEvent;

        /// <summary>
        /// An exclusive device must be claimed before it is enabled; a cash drawer is sharable.
        /// </summary>
        protected OposDevice(string DeviceClass, bool Exclusive)
        {
            _DeviceClass = DeviceClass;
            _Exclusive = Exclusive;
            State = OPOS_S_CLOSED;
            PowerState = OPOS_PS_UNKNOWN;
            DeviceName = "";
            CheckHealthText = "";
        }

        public int State { get; private set; }
        public bool Claimed { get; private set; }
        public string DeviceName { get; private set; }
        public int OpenResult { get; private set; }
        public int ResultCode { get; private set; }
        public int ResultCodeExtended { get; private set; }
        public string CheckHealthText { get; private set; }
        public int PowerState { get; private set; }
        public string ControlObjectDescription { get { return "OPOS " + _DeviceClass + " Control (stand-in)"; } }
        public int ControlObjectVersion { get { return 1014000; } }
        public string DeviceDescription { get { return Setting("DeviceDesc", ""); } }
        public string ServiceObjectDescription { get { return Setting("Description", Setting("", "")); } }
        public int ServiceObjectVersion { get { return State == OPOS_S_CLOSED ? 0 : 1014000; } }

        /// <summary>
        /// OPOS_PR_STANDARD (1) unless the device key says otherwise.
        /// </summary>
        public int CapPowerReporting { get { return Convert.ToInt32(Setting("CapPowerReporting", "1")); } }

        private int _PowerNotify;
        public int PowerNotify
        {
            get { return _PowerNotify; }
            set
            {
                // Power reporting can only be switched while the device is disabled.
                if (Done(Opened(_DeviceEnabled || (value != 0 && CapPowerReporting == 0))))
                {
                    _PowerNotify = value;
                }
            }
        }

        public bool DeviceEnabled
        {
            get { return _DeviceEnabled; }
            set
            {
                if (Done(Check(false)))
                {
                    _DeviceEnabled = value;
                    PowerState = OPOS_PS_UNKNOWN;
                    if (value && _PowerNotify == 1 && CapPowerReporting != 0)
                    {
                        PowerState = OPOS_PS_ONLINE;
                        Raise(delegate { if (StatusUpdateEvent != null) StatusUpdateEvent(OPOS_PS_ONLINE); });
                    }
                }
            }
        }

        /// <summary>
        /// While events are frozen they are held, and delivered in order when they thaw.
        /// </summary>
        public bool FreezeEvents
        {
            get { return _FreezeEvents; }
            set
            {
                if (Done(Opened(false)))
                {
                    _FreezeEvents = value;
                    while (!_FreezeEvents && _Held.Count > 0)
                    {
                        Action e = _Held[0];
                        _Held.RemoveAt(0);
                        e();
                    }
                }
            }
        }

        /// <summary>
        /// Opens a device by its key name, or by an LDN that names one.
        /// </summary>
        public int Open(string DeviceName)
        {
            if (State != OPOS_S_CLOSED)
            {
                Done(OPOS_E_ILLEGAL);
                return ResultCode;
            }
            string typeKey = @"SOFTWARE\OLEforRetail\ServiceOPOS\" + _DeviceClass;
            string name = DeviceName;
            using (RegistryKey rkey = Registry.LocalMachine.OpenSubKey(typeKey))
            {
                // An LDN is a value of the type key whose data is the device's key name.
                if (rkey != null && name != "" && rkey.OpenSubKey(name) == null && rkey.GetValue(name) != null)
                {
                    name = rkey.GetValue(name).ToString();
                }
                if (rkey == null || name == "" || rkey.OpenSubKey(name) == null)
                {
                    name = null;
                }
            }
            if (Done(name == null ? OPOS_E_NOEXIST : OPOS_SUCCESS))
            {
                _DeviceKey = @"HKEY_LOCAL_MACHINE\" + typeKey + @"\" + name;
                this.DeviceName = name;
                State = OPOS_S_IDLE;
                TakeTypedInput();
                OnOpen();
            }
            OpenResult = ResultCode;
            return ResultCode;
        }

        public int Close()
        {
            if (Done(Opened(false)))
            {
                _DeviceEnabled = false;
                _FreezeEvents = false;
                _Held.Clear();
                Claimed = false;
                PowerState = OPOS_PS_UNKNOWN;
                State = OPOS_S_CLOSED;
                lock (_Typing) _Typing.Remove(this);
            }
            return ResultCode;
        }

        public int ClaimDevice(int Timeout)
        {
            if (Done(Opened(false)))
            {
                Claimed = true;
            }
            return ResultCode;
        }

        public int ReleaseDevice()
        {
            if (Done(Opened(!Claimed)))
            {
                _DeviceEnabled = false;
                Claimed = false;
            }
            return ResultCode;
        }

        /// <summary>
        /// Level 1 internal, 2 external, 3 interactive.
        /// </summary>
        public int CheckHealth(int Level)
        {
            string[] levels = { "Internal", "External", "Interactive" };
            if (Done(Check(true, Level < 1 || Level > 3)))
            {
                CheckHealthText = levels[Level - 1] + " HCheck: Successful";
            }
            return ResultCode;
        }

        /// <summary>
        /// The code a call gets from the device's state: it must be open, claimed when the device
        /// is exclusive, and enabled where the call needs it; then Illegal arguments are refused.
        /// </summary>
        protected int Check(bool NeedEnabled, bool Illegal = false)
        {
            if (State == OPOS_S_CLOSED) return OPOS_E_CLOSED;
            if (_Exclusive && !Claimed) return OPOS_E_NOTCLAIMED;
            if (NeedEnabled && !_DeviceEnabled) return OPOS_E_DISABLED;
            return Illegal ? OPOS_E_ILLEGAL : OPOS_SUCCESS;
        }

        /// <summary>
        /// The code of a call that needs only the device open.
        /// </summary>
        protected int Opened(bool Illegal)
        {
            return State == OPOS_S_CLOSED ? OPOS_E_CLOSED : Illegal ? OPOS_E_ILLEGAL : OPOS_SUCCESS;
        }

        /// <summary>
        /// Keeps the code as ResultCode and tells whether the call succeeded.
        /// </summary>
        protected bool Done(int Code)
        {
            ResultCode = Code;
            return Code == OPOS_SUCCESS;
        }

        /// <summary>
        /// A value of the open device's key, or Default when it has none.
        /// </summary>
        protected string Setting(string Name, string Default)
        {
            object value = _DeviceKey == null ? null : Registry.GetValue(_DeviceKey, Name, null);
            return value == null ? Default : value.ToString();
        }

        protected virtual void OnOpen()
        {
        }

        /// <summary>
        /// The device's side: input reaches the application as a DataEvent while the device is
        /// enabled; Deliver sets the data properties just before the event.
        /// </summary>
        protected void Input(Action Deliver, int Status)
        {
            if (_DeviceEnabled)
            {
                Raise(delegate
                {
                    Deliver();
                    if (DataEvent != null) DataEvent(Status);
                });
            }
        }

        /// <summary>
        /// While the device is open, each line read from standard input goes to Typed; the line
        /// is read on a thread of its own and handed to the thread that created the device.
        /// </summary>
        private void TakeTypedInput()
        {
            lock (_Typing)
            {
                _Typing.Add(this);
                if (_Reader == null)
                {
                    _Reader = new Thread(ReadLines);
                    _Reader.IsBackground = true;
                    _Reader.Start();
                }
            }
        }

        /// <summary>
        /// A typed line as the device's input; only an MSR and a scanner take it.
        /// </summary>
        protected virtual void Typed(string Line)
        {
        }

        private static void ReadLines()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                lock (_Typing)
                {
                    string typed = line;
                    foreach (OposDevice device in _Typing)
                    {
                        device._Context.Post(delegate { device.Typed(typed); }, null);
                    }
                }
            }
        }

        private void Raise(Action Event)
        {
            if (_FreezeEvents)
                _Held.Add(Event);
            else
                Event();
        }
    }
}
