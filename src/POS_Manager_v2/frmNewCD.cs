/*
 * Offers three cash drawer models and, on OK, calls the OPOS.Add helper for the chosen one,
 * passing only the fields that model uses.
 */
namespace POS_Manager_v2
{
    /// <summary>
    /// Adds a cash drawer, or changes the setting of the one named.
    /// </summary>
    public class frmNewCD : frmNewDevice
    {
        public frmNewCD() : this(null)
        {
        }

        /// <summary>
        /// MiniPOS and CPOS share one service object and differ only by description. Only the DV
        /// model stores a baud rate (as Baud_Rate) and a drawer ID.
        /// </summary>
        public frmNewCD(string DeviceName) : base("CashDrawer", DeviceName,
            new Model("DV", "DVCashDrawer.CCashDrawerServiceObject", "Cash Drawer for Ralnodex", true, "Baud_Rate", true),
            new Model("MiniPOS", "Q.CashDrawer.1", "Cash Drawer for MiniPOS", false, null, false),
            new Model("CPOS", "Q.CashDrawer.1", "CPOS CashDrawer(COM)", true, null, false))
        {
        }

        /// <summary>
        /// Model is the list index, so the cases follow the order of the models above.
        /// </summary>
        protected override void Save(int Model, string DeviceName)
        {
            switch (Model)
            {
                case 0:
                    OPOS.Add.CashDrawer_DV(DeviceName, Port, BaudRate, CashDrawerID);
                    break;
                case 1:
                    OPOS.Add.CashDrawer_MiniPOS(DeviceName);
                    break;
                case 2:
                    OPOS.Add.CashDrawer_CPOS(DeviceName, Port);
                    break;
            }
        }
    }
}
