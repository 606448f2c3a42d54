/*
 * Wraps five OPOS device controls (cash drawer, line display, MSR, POS printer and scanner) in one
 * Windows Forms user control. Its methods and properties switch on a stored device type and
 * forward to the matching control field. SetDeviceType must run and the matching public control
 * field must be assigned before anything else is called. Each forwarded method then logs its call
 * and result through the NewLog event and calls updateProp, which reads the selected control's
 * public properties by reflection. It writes them into the Labels held in PropList and highlights
 * labels whose text changed, while Load and visibility changes blank those labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using OposCashDrawer_CCO;
using OposLineDisplay_CCO;
using OposMSR_CCO;
using OposPOSPrinter_CCO;
using OposScanner_CCO;
using System.Management;

namespace POS_Manager_v2
{
    /// <summary>
    /// Base user control whose shared state is _DeviceType, the five control fields, PropList and
    /// the tooltip; the forwarding members and updateProp all read this state.
    /// </summary>
    public class uDeviceBase : UserControl
    {
        /// <summary>
        /// Back color that updateProp gives a label whose value did not change, and that Load and
        /// VisibleChanged reset every label to.
        /// </summary>
        public Color DefaultColor { get; set; }
        /// <summary>
        /// Back color that updateProp gives a label whose text it has just replaced with a new
        /// value.
        /// </summary>
        public Color HighlightColor { get; set; }

        public uDeviceBase()
        {
            InitializeComponent();
            // Created after InitializeComponent; the Load and VisibleChanged handlers wired there
            // only read PropList when they fire.
            PropList = new System.Collections.ArrayList();
        }

        //ログ記録用イベント
        public delegate void LogEvent(string type, string description, string data, string result, DateTime logTime);
        /// <summary>
        /// Raised through NewLogEvent with a kind ("Event", "Method" or "Properity"), the member
        /// name, the input in brackets, the result text and the local time.
        /// </summary>
        public event LogEvent NewLog;

        /// <summary>
        /// Does nothing when no handler is attached, so the forwarding members can log without
        /// checking for subscribers.
        /// </summary>
        protected virtual void NewLogEvent(string type, string description, string data, string result, DateTime logTime)
        {
            if (NewLog != null)
                this.NewLog(type, description, data, result, logTime);
        }

        //イベント
        public virtual void StatusUpdateEvent(int Data)
        {
            // Only cash drawer, MSR and POS printer have a status-code formatter here; for the
            // other device types nothing is logged, but the labels are still refreshed below.
            switch (this._DeviceType)
            {
                case OPOS.DeviceType.CashDrawer:
                    this.NewLogEvent("Event", "StatusUpdateEvent", string.Format("[{0}]", Data), OPOS.CD_StatusUpdate.ToStringCode(Data), DateTime.Now);
                    break;
                case OPOS.DeviceType.MSR:
                    this.NewLogEvent("Event", "StatusUpdateEvent", string.Format("[{0}]", Data), OPOS.MSR_StatusUpdate.ToStringCode(Data), DateTime.Now);
                    break;
                case OPOS.DeviceType.POSPrinter:
                    this.NewLogEvent("Event", "StatusUpdateEvent", string.Format("[{0}]", Data), OPOS.PPR_StatusUpdate.ToStringCode(Data), DateTime.Now);
                    break;
            }
            this.updateProp();
        }
        public virtual void DataEvent(int Data)
        {
            // The raw value is logged in brackets as both data and result, so 5 gives "[5]" in
            // both columns.
            this.NewLogEvent("Event", "DataEvent", string.Format("[{0}]", Data), string.Format("[{0}]", Data), DateTime.Now);
            this.updateProp();
        }

        //共通プロパティ・メソッド
        public void SetDeviceType(OPOS.DeviceType deviceType)
        {
            // Selects which control field every later switch uses; if it changes, later calls go
            // to the other control.
            this._DeviceType = deviceType;
        }
        /// <summary>
        /// Until SetDeviceType runs, this holds the enum's default value. For any value that
        /// matches no case, methods return -1 and getters return "", false or -1.
        /// </summary>
        private OPOS.DeviceType _DeviceType;

        /// <summary>
        /// Forwards to the selected control's Open. rc starts at -1, so an unmatched device type
        /// still returns and logs -1. The selected control field must already be assigned, or the
        /// call throws NullReferenceException.
        /// </summary>
        public virtual int Open(string DeviceName)
        {
            int rc = -1;
            switch (this._DeviceType)
            {
                case OPOS.DeviceType.CashDrawer:
                    rc = this.CD.Open(DeviceName);
                    break;
                case OPOS.DeviceType.LineDisplay:
                    rc = this.LD.Open(DeviceName);
                    break;
                case OPOS.DeviceType.MSR:
                    rc = this.MSR.Open(DeviceName);
                    break;
                case OPOS.DeviceType.POSPrinter:
                    rc = this.PPR.Open(DeviceName);
                    break;
                case OPOS.DeviceType.Scanner:
                    rc = this.SCR.Open(DeviceName);
                    break;
            }
            // The call is logged before the refresh, so a NewLog handler sees it before any label
            // changes.
            this.NewLogEvent("Method", "Open", string.Format("[{0}]", DeviceName), OPOS.Result.ToStringCode(rc), DateTime.Now);
            this.updateProp();
            return rc;
        }
        /// <summary>
        /// Uses the same forwarding, logging and refresh pattern as Open; with no argument, the
        /// log's data column is empty.
        /// </summary>
        public int Close()
        {
            int rc = -1;
            switch (this._DeviceType)
            {
                case OPOS.DeviceType.CashDrawer:
                    rc = this.CD.Close();
                    break;
                case OPOS.DeviceType.LineDisplay:
                    rc = this.LD.Close();
                    break;
                case OPOS.DeviceType.MSR:
                    rc = this.MSR.Close();
                    break;
                case OPOS.DeviceType.POSPrinter:
                    rc = this.PPR.Close();
                    break;
                case OPOS.DeviceType.Scanner:
                    rc = this.SCR.Close();
                    break;
            }
            this.NewLogEvent("Method", "Close", "", OPOS.Result.ToStringCode(rc), DateTime.Now);
            this.updateProp();
            return rc;
        }
        /// <summary>
        /// Passes Timeout unchanged to the selected control's ClaimDevice and logs it in brackets
        /// next to the result text.
        /// </summary>
        public int ClaimDevice(int Timeout)
        {
            int rc = -1;
            switch (this._DeviceType)
            {
                case OPOS.DeviceType.CashDrawer:
                    rc = this.CD.ClaimDevice(Timeout);
                    break;
                case OPOS.DeviceType.LineDisplay:
                    rc = this.LD.ClaimDevice(Timeout);
                    break;
                case OPOS.DeviceType.MSR:
                    rc = this.MSR.ClaimDevice(Timeout);
                    break;
                case OPOS.DeviceType.POSPrinter:
                    rc = this.PPR.ClaimDevice(Timeout);
                    break;
                case OPOS.DeviceType.Scanner:
                    rc = this.SCR.ClaimDevice(Timeout);
                    break;
            }
            this.NewLogEvent("Method", "ClaimDevice", string.Format("[{0}]", Timeout), OPOS.Result.ToStringCode(rc), DateTime.Now);
            this.updateProp();
            return rc;
        }
        /// <summary>
        /// Forwards like Close; because labels are refreshed afterwards, a label named Claimed
        /// shows the new claim state.
        /// </summary>
        public int ReleaseDevice()
        {
            int rc = -1;
            switch (this._DeviceType)
            {
                case OPOS.DeviceType.CashDrawer:
                    rc = this.CD.ReleaseDevice();
                    break;
                case OPOS.DeviceType.LineDisplay:
                    rc = this.LD.ReleaseDevice();
                    break;
                case OPOS.DeviceType.MSR:
                    rc = this.MSR.ReleaseDevice();
                    break;
                case OPOS.DeviceType.POSPrinter:
                    rc = this.PPR.ReleaseDevice();
                    break;
                case OPOS.DeviceType.Scanner:
                    rc = this.SCR.ReleaseDevice();
                    break;
            }
            this.NewLogEvent("Method", "ReleaseDevice", "", OPOS.Result.ToStringCode(rc), DateTime.Now);
            this.updateProp();
            return rc;
        }
        /// <summary>
        /// Passes Level unchanged to the selected control; the text the check produces can be read
        /// afterwards through CheckHealthText.
        /// </summary>
        public int CheckHealth(int Level)
        {
            int rc = -1;
            switch (this._DeviceType)
            {
                case OPOS.DeviceType.CashDrawer:
                    rc = this.CD.CheckHealth(Level);
                    break;
                case OPOS.DeviceType.LineDisplay:
                    rc = this.LD.CheckHealth(Level);
                    break;
                case OPOS.DeviceType.MSR:
                    rc = this.MSR.CheckHealth(Level);
                    break;
                case OPOS.DeviceType.POSPrinter:
                    rc = this.PPR.CheckHealth(Level);
                    break;
                case OPOS.DeviceType.Scanner:
                    rc = this.SCR.CheckHealth(Level);
                    break;
            }
            this.NewLogEvent("Method", "CheckHealth", string.Format("[{0}]", Level), OPOS.Result.ToStringCode(rc), DateTime.Now);
            this.updateProp();
            return rc;
        }
        /// <summary>
        /// Read-only passthrough; like the other plain getters below, it neither logs nor refreshes
        /// labels.
        /// </summary>
        public String CheckHealthText
        {
            get
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        return this.CD.CheckHealthText;
                    case OPOS.DeviceType.LineDisplay:
                        return this.LD.CheckHealthText;
                    case OPOS.DeviceType.MSR:
                        return this.MSR.CheckHealthText;
                    case OPOS.DeviceType.POSPrinter:
                        return this.PPR.CheckHealthText;
                    case OPOS.DeviceType.Scanner:
                        return this.SCR.CheckHealthText;
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Returns false both when the device is not claimed and when no device type matches.
        /// </summary>
        public Boolean Claimed
        {
            get
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        return this.CD.Claimed;
                    case OPOS.DeviceType.LineDisplay:
                        return this.LD.Claimed;
                    case OPOS.DeviceType.MSR:
                        return this.MSR.Claimed;
                    case OPOS.DeviceType.POSPrinter:
                        return this.PPR.Claimed;
                    case OPOS.DeviceType.Scanner:
                        return this.SCR.Claimed;
                    default:
                        return false;
                }
            }
        }
        public String ControlObjectDescription
        {
            get
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        return this.CD.ControlObjectDescription;
                    case OPOS.DeviceType.LineDisplay:
                        return this.LD.ControlObjectDescription;
                    case OPOS.DeviceType.MSR:
                        return this.MSR.ControlObjectDescription;
                    case OPOS.DeviceType.POSPrinter:
                        return this.PPR.ControlObjectDescription;
                    case OPOS.DeviceType.Scanner:
                        return this.SCR.ControlObjectDescription;
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Returns the control's integer as is, or -1 when no device type matches;
        /// ServiceObjectVersion below follows the same rule.
        /// </summary>
        public int ControlObjectVersion
        {
            get
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        return this.CD.ControlObjectVersion;
                    case OPOS.DeviceType.LineDisplay:
                        return this.LD.ControlObjectVersion;
                    case OPOS.DeviceType.MSR:
                        return this.MSR.ControlObjectVersion;
                    case OPOS.DeviceType.POSPrinter:
                        return this.PPR.ControlObjectVersion;
                    case OPOS.DeviceType.Scanner:
                        return this.SCR.ControlObjectVersion;
                    default:
                        return -1;
                }
            }
        }
        public String DeviceDescription
        {
            get
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        return this.CD.DeviceDescription;
                    case OPOS.DeviceType.LineDisplay:
                        return this.LD.DeviceDescription;
                    case OPOS.DeviceType.MSR:
                        return this.MSR.DeviceDescription;
                    case OPOS.DeviceType.POSPrinter:
                        return this.PPR.DeviceDescription;
                    case OPOS.DeviceType.Scanner:
                        return this.SCR.DeviceDescription;
                    default:
                        return "";
                }
            }
        }
        public Boolean DeviceEnabled
        {
            get
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        return this.CD.DeviceEnabled;
                    case OPOS.DeviceType.LineDisplay:
                        return this.LD.DeviceEnabled;
                    case OPOS.DeviceType.MSR:
                        return this.MSR.DeviceEnabled;
                    case OPOS.DeviceType.POSPrinter:
                        return this.PPR.DeviceEnabled;
                    case OPOS.DeviceType.Scanner:
                        return this.SCR.DeviceEnabled;
                    default:
                        return false;
                }
            }
            set
            {
                // Writes the value, reads the property back, then takes the control's ResultCode
                // and logs it with the requested value, so the log shows the outcome of the set.
                int rc = -1;
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        this.CD.DeviceEnabled = value;
                        Boolean dummy = this.CD.DeviceEnabled;
                        rc = this.CD.ResultCode;
                        break;
                    case OPOS.DeviceType.LineDisplay:
                        this.LD.DeviceEnabled = value;
                        dummy = this.LD.DeviceEnabled;
                        rc = this.LD.ResultCode;
                        break;
                    case OPOS.DeviceType.MSR:
                        this.MSR.DeviceEnabled = value;
                        dummy = this.MSR.DeviceEnabled;
                        rc = this.MSR.ResultCode;
                        break;
                    case OPOS.DeviceType.POSPrinter:
                        this.PPR.DeviceEnabled = value;
                        dummy = this.PPR.DeviceEnabled;
                        rc = this.PPR.ResultCode;
                        break;
                    case OPOS.DeviceType.Scanner:
                        this.SCR.DeviceEnabled = value;
                        dummy = this.SCR.DeviceEnabled;
                        rc = this.SCR.ResultCode;
                        break;
                }
                // The kind is the same "Properity" string that SetProp uses, so a handler
                // filtering on kind sees one value for all property logs.
                this.NewLogEvent("Properity", "DeviceEnabled", string.Format("[{0}]", value), OPOS.Result.ToStringCode(rc), DateTime.Now);
                this.updateProp();
            }
        }
        public String DeviceName
        {
            get
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        return this.CD.DeviceName;
                    case OPOS.DeviceType.LineDisplay:
                        return this.LD.DeviceName;
                    case OPOS.DeviceType.MSR:
                        return this.MSR.DeviceName;
                    case OPOS.DeviceType.POSPrinter:
                        return this.PPR.DeviceName;
                    case OPOS.DeviceType.Scanner:
                        return this.SCR.DeviceName;
                    default:
                        return "";
                }
            }
        }
        public Boolean FreezeEvents
        {
            get
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        return this.CD.FreezeEvents;
                    case OPOS.DeviceType.LineDisplay:
                        return this.LD.FreezeEvents;
                    case OPOS.DeviceType.MSR:
                        return this.MSR.FreezeEvents;
                    case OPOS.DeviceType.POSPrinter:
                        return this.PPR.FreezeEvents;
                    case OPOS.DeviceType.Scanner:
                        return this.SCR.FreezeEvents;
                    default:
                        return false;
                }
            }
            // Follows the same sequence as the DeviceEnabled setter: set, read back, read
            // ResultCode, log, then refresh.
            set
            {
                int rc = -1;
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        this.CD.FreezeEvents = value;
                        Boolean dummy = this.CD.FreezeEvents;
                        rc = this.CD.ResultCode;
                        break;
                    case OPOS.DeviceType.LineDisplay:
                        this.LD.FreezeEvents = value;
                        dummy = this.LD.FreezeEvents;
                        rc = this.LD.ResultCode;
                        break;
                    case OPOS.DeviceType.MSR:
                        this.MSR.FreezeEvents = value;
                        dummy = this.MSR.FreezeEvents;
                        rc = this.MSR.ResultCode;
                        break;
                    case OPOS.DeviceType.POSPrinter:
                        this.PPR.FreezeEvents = value;
                        dummy = this.PPR.FreezeEvents;
                        rc = this.PPR.ResultCode;
                        break;
                    case OPOS.DeviceType.Scanner:
                        this.SCR.FreezeEvents = value;
                        dummy = this.SCR.FreezeEvents;
                        rc = this.SCR.ResultCode;
                        break;
                }
                this.NewLogEvent("Properity", "FreezeEvents", string.Format("[{0}]", value), OPOS.Result.ToStringCode(rc), DateTime.Now);
                this.updateProp();
            }
        }
        /// <summary>
        /// Passthrough of the control's OpenResult; after an Open call with an unmatched device
        /// type, this also reads -1.
        /// </summary>
        public int OpenResult
        {
            get
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        return this.CD.OpenResult;
                    case OPOS.DeviceType.LineDisplay:
                        return this.LD.OpenResult;
                    case OPOS.DeviceType.MSR:
                        return this.MSR.OpenResult;
                    case OPOS.DeviceType.POSPrinter:
                        return this.PPR.OpenResult;
                    case OPOS.DeviceType.Scanner:
                        return this.SCR.OpenResult;
                    default:
                        return -1;
                }
            }
        }
        public int PowerNotify
        {
            get
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        return this.CD.PowerNotify;
                    case OPOS.DeviceType.LineDisplay:
                        return this.LD.PowerNotify;
                    case OPOS.DeviceType.MSR:
                        return this.MSR.PowerNotify;
                    case OPOS.DeviceType.POSPrinter:
                        return this.PPR.PowerNotify;
                    case OPOS.DeviceType.Scanner:
                        return this.SCR.PowerNotify;
                    default:
                        return -1;
                }
            }
            // Unlike DeviceEnabled and FreezeEvents, this setter writes through without reading
            // ResultCode, logging or refreshing the labels.
            set
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        this.CD.PowerNotify = value;
                        break;
                    case OPOS.DeviceType.LineDisplay:
                        this.LD.PowerNotify = value;
                        break;
                    case OPOS.DeviceType.MSR:
                        this.MSR.PowerNotify = value;
                        break;
                    case OPOS.DeviceType.POSPrinter:
                        this.PPR.PowerNotify = value;
                        break;
                    case OPOS.DeviceType.Scanner:
                        this.SCR.PowerNotify = value;
                        break;
                }
            }
        }
        public int PowerState
        {
            get
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        return this.CD.PowerState;
                    case OPOS.DeviceType.LineDisplay:
                        return this.LD.PowerState;
                    case OPOS.DeviceType.MSR:
                        return this.MSR.PowerState;
                    case OPOS.DeviceType.POSPrinter:
                        return this.PPR.PowerState;
                    case OPOS.DeviceType.Scanner:
                        return this.SCR.PowerState;
                    default:
                        return -1;
                }
            }
        }
        /// <summary>
        /// Reads the control's current ResultCode, which reflects its most recent operation,
        /// including sets made through the setters above.
        /// </summary>
        public int ResultCode
        {
            get
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        return this.CD.ResultCode;
                    case OPOS.DeviceType.LineDisplay:
                        return this.LD.ResultCode;
                    case OPOS.DeviceType.MSR:
                        return this.MSR.ResultCode;
                    case OPOS.DeviceType.POSPrinter:
                        return this.PPR.ResultCode;
                    case OPOS.DeviceType.Scanner:
                        return this.SCR.ResultCode;
                    default:
                        return -1;
                }
            }
        }
        /// <summary>
        /// Formats the current ResultCode as text; with no matching device type, it formats -1.
        /// </summary>
        public String ResultCodeString
        {
            get
            {
                return OPOS.Result.ToStringCode(ResultCode);
            }
        }

        public int ResultCodeExtended
        {
            get
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        return this.CD.ResultCodeExtended;
                    case OPOS.DeviceType.LineDisplay:
                        return this.LD.ResultCodeExtended;
                    case OPOS.DeviceType.MSR:
                        return this.MSR.ResultCodeExtended;
                    case OPOS.DeviceType.POSPrinter:
                        return this.PPR.ResultCodeExtended;
                    case OPOS.DeviceType.Scanner:
                        return this.SCR.ResultCodeExtended;
                    default:
                        return -1;
                }
            }
        }
        public String ServiceObjectDescription
        {
            get
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        return this.CD.ServiceObjectDescription;
                    case OPOS.DeviceType.LineDisplay:
                        return this.LD.ServiceObjectDescription;
                    case OPOS.DeviceType.MSR:
                        return this.MSR.ServiceObjectDescription;
                    case OPOS.DeviceType.POSPrinter:
                        return this.PPR.ServiceObjectDescription;
                    case OPOS.DeviceType.Scanner:
                        return this.SCR.ServiceObjectDescription;
                    default:
                        return "";
                }
            }
        }
        public int ServiceObjectVersion
        {
            get
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        return this.CD.ServiceObjectVersion;
                    case OPOS.DeviceType.LineDisplay:
                        return this.LD.ServiceObjectVersion;
                    case OPOS.DeviceType.MSR:
                        return this.MSR.ServiceObjectVersion;
                    case OPOS.DeviceType.POSPrinter:
                        return this.PPR.ServiceObjectVersion;
                    case OPOS.DeviceType.Scanner:
                        return this.SCR.ServiceObjectVersion;
                    default:
                        return -1;
                }
            }
        }
        /// <summary>
        /// Passthrough of the control's State; -1 means no device type matched, not a device state.
        /// </summary>
        public int State
        {
            get
            {
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        return this.CD.State;
                    case OPOS.DeviceType.LineDisplay:
                        return this.LD.State;
                    case OPOS.DeviceType.MSR:
                        return this.MSR.State;
                    case OPOS.DeviceType.POSPrinter:
                        return this.PPR.State;
                    case OPOS.DeviceType.Scanner:
                        return this.SCR.State;
                    default:
                        return -1;
                }
            }
        }

        /// <summary>
        /// Collects the selected control's public properties into a name-to-value map by
        /// reflection. A new map is built on every read, so callers get a fresh snapshot each time.
        /// </summary>
        public Dictionary<String, Object> Properties
        {
            get
            {
                // Placeholder for an unmatched device type; a plain Object has no public
                // properties, so the map is then empty.
                Object o = new Object();
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        o = this.CD;
                        break;
                    case OPOS.DeviceType.LineDisplay:
                        o = this.LD;
                        break;
                    case OPOS.DeviceType.MSR:
                        o = this.MSR;
                        break;
                    case OPOS.DeviceType.POSPrinter:
                        o = this.PPR;
                        break;
                    case OPOS.DeviceType.Scanner:
                        o = this.SCR;
                        break;
                }
                Dictionary<String, Object> prop = new Dictionary<string, object>();
                foreach (PropertyInfo p in o.GetType().GetProperties())
                {
                    // A name is kept only if it contains neither "Cap" nor "IOP" anywhere. For
                    // example, "DeviceName" is kept and "CapPowerReporting" is not.
                    String name = p.Name;
                    //イベント名などを除外条件にしているが、イベントもプロパティという認識になる。
                    //これを除外する為にIndexOf("IOP")条件を入れている→VisualStudioベースの命名にしているものを除外しているだけ。
                    if (name.IndexOf("Cap") == -1 && name.IndexOf("IOP") == -1)
                    {
                        // GetValue reads the live property from the control, so every read of
                        // Properties queries the device control once for each kept property.
                        prop.Add(name, p.GetValue(o, null));
                    }
                }

                return prop;
            }
        }

        /// <summary>
        /// Runs the same reflection pass as Properties but keeps only names starting with "Cap". A
        /// name holding "Cap" later in the string appears in neither map.
        /// </summary>
        public Dictionary<String, Object> Capability
        {
            get
            {
                Object o = new Object();
                switch (this._DeviceType)
                {
                    case OPOS.DeviceType.CashDrawer:
                        o = this.CD;
                        break;
                    case OPOS.DeviceType.LineDisplay:
                        o = this.LD;
                        break;
                    case OPOS.DeviceType.MSR:
                        o = this.MSR;
                        break;
                    case OPOS.DeviceType.POSPrinter:
                        o = this.PPR;
                        break;
                    case OPOS.DeviceType.Scanner:
                        o = this.SCR;
                        break;
                }
                Dictionary<String, Object> prop = new Dictionary<string, object>();
                foreach (PropertyInfo p in o.GetType().GetProperties())
                {
                    String name = p.Name;
                    // IndexOf equal to 0 means a prefix match: "CapPowerReporting" is kept, while
                    // a name such as "DeviceCapX" is not.
                    if (name.IndexOf("Cap") == 0)
                    {
                        prop.Add(name, p.GetValue(o, null));
                    }
                }

                return prop;
            }
        }

        /// <summary>
        /// Refreshes each Label in PropList whose Name equals a key of Properties; labels with
        /// other names are left unchanged.
        /// </summary>
        public void updateProp()
        {
            // Clearing all tooltips first means that, after this call, only the labels changed in
            // this pass carry a tooltip.
            this.tip.RemoveAll();
            // Each element is cast to Label, so PropList must hold only Labels or the loop throws
            // InvalidCastException.
            foreach (Label l in this.PropList)
            {
                //プロパティ一覧にあれば値を記入。
                if (this.Properties.ContainsKey(l.Name) == true)
                {
                    // Properties is read here and again in the check above, so each label costs
                    // two full reflection passes over the control.
                    String val = Properties[l.Name].ToString();
                    //値が違えばハイライト
                    if (l.Text != val)
                    {
                        // For example, a label named State shows "1" and State is now 2: it turns
                        // HighlightColor with text "2" and tooltip "2". On the next call, with
                        // State still 2, it returns to DefaultColor.
                        l.BackColor = HighlightColor;
                        //値更新
                        l.Text = val;
                        //チップ上書き
                        this.tip.SetToolTip(l, val);
                    }
                    else
                    {
                        // When the value is unchanged, any highlight from an earlier pass is
                        // removed and the tooltip stays cleared.
                        l.BackColor = DefaultColor;
                    }
                }
            }
        }
        //可視状態が変化したら、ハイライト解除＋値初期化する
        private void uDeviceBase_VisibleChanged(object sender, EventArgs e)
        {
            // Blanking the text makes the next updateProp see every matched value as changed and
            // highlight it, unless that value's text is itself empty.
            foreach (Label l in this.PropList)
            {
                l.BackColor = this.DefaultColor;
                l.Text = "";
            }
        }

        //Loadの場合
        private void uDeviceBase_Load(object sender, EventArgs e)
        {
            // Applies the same reset as a visibility change, once, when the control first loads.
            foreach (Label l in this.PropList)
            {
                l.BackColor = this.DefaultColor;
                l.Text = "";
            }
        }

        /// <summary>
        /// Labels to fill; a label is updated only if its Name equals a property name of the
        /// selected control. Callers add the labels after construction.
        /// </summary>
        public System.Collections.ArrayList PropList;

        //
        //デバイスのイベントから呼び出す
        //
        public void SetProp(Object obj, string name, Boolean value)
        {
            // Called from device event handlers: logs the property name, with value and obj in
            // brackets, then refreshes the labels. The value is only logged, not written to the
            // device.
            this.NewLogEvent("Properity", name, string.Format("[{0}]", value), string.Format("[{0}]", obj), DateTime.Now);
            this.updateProp();
        }

        /// <summary>
        /// Integer overload with the same log-and-refresh behavior as the Boolean one.
        /// </summary>
        public void SetProp(Object obj, string name, int value)
        {
            this.NewLogEvent("Properity", name, string.Format("[{0}]", value), string.Format("[{0}]", obj), DateTime.Now);
            this.updateProp();
        }

        #region デバイスへの接続
        /// <summary>
        /// Only the field matching _DeviceType is used by the switches, so the others may stay
        /// unassigned; nothing in this class creates these controls.
        /// </summary>
        public OPOSCashDrawer CD;
        public OPOSLineDisplay LD;
        public OPOSMSR MSR;
        public OPOSPOSPrinter PPR;
        public OPOSScanner SCR;
        #endregion デバイスへの接続

        #region コントロールの実装
        /// <summary>
        /// Container that owns the tooltip; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Owned by components and disposed with it; updateProp sets and clears its tooltips.
        /// </summary>
        private System.Windows.Forms.ToolTip tip;

        #region IDisposable Support
        /// <summary>
        /// Disposing components also disposes the tooltip created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion IDisposable Support

        /// <summary>
        /// Creates the tooltip inside components and wires the Load and VisibleChanged handlers
        /// that blank the labels in PropList.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "uDeviceBase";
            this.Size = new System.Drawing.Size(460, 200);
            this.Load += new EventHandler(this.uDeviceBase_Load);
            this.VisibleChanged += new EventHandler(this.uDeviceBase_VisibleChanged);
            this.ResumeLayout(false);
        }
        #endregion コントロールの実装
    }
}
