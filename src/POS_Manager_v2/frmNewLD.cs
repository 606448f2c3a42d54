/*
 * Offers two line display models, both on a serial port with a baud rate, and saves through the
 * matching OPOS.Add helper.
 */
namespace POS_Manager_v2
{
    /// <summary>
    /// Adds a line display, or changes the setting of the one named.
    /// </summary>
    public class frmNewLD : frmNewDevice
    {
        public frmNewLD() : this(null)
        {
        }

        /// <summary>
        /// Both models store the baud rate under Baudrate and take no drawer ID.
        /// </summary>
        public frmNewLD(string DeviceName) : base("LineDisplay", DeviceName,
            new Model("WinPOS", "WinPOS.LineDisplay.SO.22", "VFD LineDisplay 20 Chars by 2 Rows", true, "Baudrate", false),
            new Model("CPOS", "LineDisplay.CPOS.1", "CPOS 2x20 LineDisplay", true, "Baudrate", false))
        {
        }

        /// <summary>
        /// The cases follow the model order above.
        /// </summary>
        protected override void Save(int Model, string DeviceName)
        {
            switch (Model)
            {
                case 0:
                    OPOS.Add.LineDisplay_WinPOS(DeviceName, Port, BaudRate);
                    break;
                case 1:
                    OPOS.Add.LineDisplay_CPOS(DeviceName, Port, BaudRate);
                    break;
            }
        }
    }
}
