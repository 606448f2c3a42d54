namespace POS_Manager_v2
{
    /// <summary>
    /// Adds a POS printer, or changes the setting of the one named.
    /// </summary>
    public class frmNewPPR : frmNewDevice
    {
        public frmNewPPR() : this(null)
        {
        }

        public frmNewPPR(string DeviceName) : base("POSPrinter", DeviceName,
            new Model("MiniPOS", "RiPAC.Printer.1", "", true, null, false))
        {
        }

        protected override void Save(int Model, string DeviceName)
        {
            OPOS.Add.POSPrinter_MiniPOS(DeviceName, Port);
        }
    }
}
