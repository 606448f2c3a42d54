// Stand-in for the OPOS control objects of the cash drawer, POS printer, MSR and scanner; see
// OposDevice.cs.
using OposStub;

namespace OposCashDrawer_CCO
{
    public class OPOSCashDrawer : OposDevice
    {
        public OPOSCashDrawer() : base("CashDrawer", false) { }
    }
}

namespace OposPOSPrinter_CCO
{
    public class OPOSPOSPrinter : OposDevice
    {
        public OPOSPOSPrinter() : base("POSPrinter", true) { }
    }
}

namespace OposMSR_CCO
{
    public class OPOSMSR : OposDevice
    {
        public OPOSMSR() : base("MSR", true)
        {
            Track1Data = Track2Data = Track3Data = "";
        }

        public string Track1Data { get; private set; }
        public string Track2Data { get; private set; }
        public string Track3Data { get; private set; }
        // The GIGATMS helpers write these to the device key as "0" or "1".
        public bool CapISO { get { return Setting("CapISO", "1") == "1"; } }
        public bool CapJISOne { get { return Setting("CapJISOne", "0") == "1"; } }
        public bool CapJISTwo { get { return Setting("CapJISTwo", "0") == "1"; } }
        public bool CapTransmitSentinels { get { return Setting("CapTransmitSentinels", "0") == "1"; } }

        /// <summary>
        /// The device's side: a card swiped. The DataEvent status holds the track lengths, one
        /// byte each, track 1 lowest.
        /// </summary>
        public void Swipe(string Track1, string Track2, string Track3)
        {
            Input(delegate
            {
                Track1Data = Track1;
                Track2Data = Track2;
                Track3Data = Track3;
            }, Track1.Length | Track2.Length << 8 | Track3.Length << 16);
        }

        /// <summary>
        /// A typed line is a swipe: its tracks 1, 2 and 3 are split at '|', a missing one empty.
        /// </summary>
        protected override void Typed(string Line)
        {
            string[] tracks = (Line + "||").Split('|');
            Swipe(tracks[0], tracks[1], tracks[2]);
        }
    }
}

namespace OposScanner_CCO
{
    public class OPOSScanner : OposDevice
    {
        public OPOSScanner() : base("Scanner", true)
        {
            ScanData = "";
        }

        public string ScanData { get; private set; }

        /// <summary>
        /// The device's side: a label scanned. A scanner's DataEvent status is always 0.
        /// </summary>
        public void Scan(string Data)
        {
            Input(delegate { ScanData = Data; }, 0);
        }

        /// <summary>
        /// A typed line is a scanned label.
        /// </summary>
        protected override void Typed(string Line)
        {
            Scan(Line);
        }
    }
}
