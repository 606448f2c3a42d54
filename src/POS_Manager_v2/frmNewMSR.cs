/*
 * Offers five MSR models and saves through the OPOS.Add helper of the one chosen; only the GIGATMS
 * COM model takes a port.
 */
namespace POS_Manager_v2
{
    /// <summary>
    /// Adds a MSR, or changes the setting of the one named.
    /// </summary>
    public class frmNewMSR : frmNewDevice
    {
        public frmNewMSR() : this(null)
        {
        }

        /// <summary>
        /// The three GIGATMS models share one service object, so change mode tells them apart by
        /// their descriptions. None of the five uses a baud rate or a drawer ID.
        /// </summary>
        public frmNewMSR(string DeviceName) : base("MSR", DeviceName,
            new Model("IDT USB-KB", "IDTechMMII.USBKB", "IDT KB MSR", false, null, false),
            new Model("IDT USB-HID", "IDTechMMII.USBHID", "IDT HID MSR", false, null, false),
            new Model("GIGATMS COM", "GIGATMS.OPOSMSR.Service", "GIGATMS COM MSR", true, null, false),
            new Model("GIGATMS USB-KB", "GIGATMS.OPOSMSR.Service", "GIGATMS USB-KB MSR", false, null, false),
            new Model("GIGATMS USB-HID", "GIGATMS.OPOSMSR.Service", "GIGATMS USB-HID MSR", false, null, false))
        {
        }

        /// <summary>
        /// Index 2 is the only case that passes Port; the others write the name alone.
        /// </summary>
        protected override void Save(int Model, string DeviceName)
        {
            switch (Model)
            {
                case 0:
                    OPOS.Add.MSR_IDT_KB(DeviceName);
                    break;
                case 1:
                    OPOS.Add.MSR_IDT_HID(DeviceName);
                    break;
                case 2:
                    OPOS.Add.MSR_GIGA_COM(DeviceName, Port);
                    break;
                case 3:
                    OPOS.Add.MSR_GIGA_KB(DeviceName);
                    break;
                case 4:
                    OPOS.Add.MSR_GIGA_HID(DeviceName);
                    break;
            }
        }
    }
}
