namespace POS_Manager_v2
{
    /// <summary>
    /// Adds a scanner, or changes the setting of the one named.
    /// </summary>
    public class frmNewSCR : frmNewDevice
    {
        public frmNewSCR() : this(null)
        {
        }

        public frmNewSCR(string DeviceName) : base("Scanner", DeviceName,
            new Model("Opticon", "Opticon.ServiceObject", "OPOS RS232 Scanner Control, (c) 2002-2007 Opticon Sensors Europe B.V.", true, "BaudRate", false))
        {
        }

        protected override void Save(int Model, string DeviceName)
        {
            OPOS.Add.Scanner_Opticon(DeviceName, Port, BaudRate);
        }
    }
}
