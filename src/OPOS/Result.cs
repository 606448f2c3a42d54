using System.Collections.Generic;

namespace OPOS
{
    /// <summary>
    /// OPOS device classes that a panel can drive; SetDeviceType picks the control object field.
    /// </summary>
    public enum DeviceType
    {
        CashDrawer,
        LineDisplay,
        MSR,
        POSPrinter,
        Scanner
    }

    /// <summary>
    /// Names of the OPOS result codes that every method and property set returns.
    /// </summary>
    public static class Result
    {
        private static readonly Dictionary<int, string> Codes = new Dictionary<int, string>
        {
            { 0, "OPOS_SUCCESS" },
            { 101, "OPOS_E_CLOSED" },
            { 102, "OPOS_E_CLAIMED" },
            { 103, "OPOS_E_NOTCLAIMED" },
            { 104, "OPOS_E_NOSERVICE" },
            { 105, "OPOS_E_DISABLED" },
            { 106, "OPOS_E_ILLEGAL" },
            { 107, "OPOS_E_NOHARDWARE" },
            { 108, "OPOS_E_OFFLINE" },
            { 109, "OPOS_E_NOEXIST" },
            { 110, "OPOS_E_EXISTS" },
            { 111, "OPOS_E_FAILURE" },
            { 112, "OPOS_E_TIMEOUT" },
            { 113, "OPOS_E_BUSY" },
            { 114, "OPOS_E_EXTENDED" },
            { 115, "OPOS_E_DEPRECATED" }
        };

        /// <summary>
        /// The name of the code, or the code itself as text when it has no name (such as -1).
        /// </summary>
        public static string ToStringCode(int Code)
        {
            return Name(Codes, Code);
        }

        internal static string Name(Dictionary<int, string> Table, int Code)
        {
            string name;
            return Table.TryGetValue(Code, out name) ? name : Code.ToString();
        }

        /// <summary>
        /// Power codes of StatusUpdateEvent, common to every device class.
        /// </summary>
        internal static Dictionary<int, string> PowerCodes(params KeyValuePair<int, string>[] Own)
        {
            Dictionary<int, string> table = new Dictionary<int, string>
            {
                { 2001, "OPOS_SUE_POWER_ONLINE" },
                { 2002, "OPOS_SUE_POWER_OFF" },
                { 2003, "OPOS_SUE_POWER_OFFLINE" },
                { 2004, "OPOS_SUE_POWER_OFF_OFFLINE" }
            };
            foreach (KeyValuePair<int, string> code in Own)
            {
                table.Add(code.Key, code.Value);
            }
            return table;
        }
    }

    /// <summary>
    /// StatusUpdateEvent codes of the cash drawer.
    /// </summary>
    public static class CD_StatusUpdate
    {
        private static readonly Dictionary<int, string> Codes = Result.PowerCodes(
            new KeyValuePair<int, string>(0, "CASH_SUE_DRAWERCLOSED"),
            new KeyValuePair<int, string>(1, "CASH_SUE_DRAWEROPEN"));

        public static string ToStringCode(int Code)
        {
            return Result.Name(Codes, Code);
        }
    }

    /// <summary>
    /// StatusUpdateEvent codes of the MSR, which has only the power codes.
    /// </summary>
    public static class MSR_StatusUpdate
    {
        private static readonly Dictionary<int, string> Codes = Result.PowerCodes();

        public static string ToStringCode(int Code)
        {
            return Result.Name(Codes, Code);
        }
    }

    /// <summary>
    /// StatusUpdateEvent codes of the POS printer.
    /// </summary>
    public static class PPR_StatusUpdate
    {
        private static readonly Dictionary<int, string> Codes = Result.PowerCodes(
            new KeyValuePair<int, string>(11, "PTR_SUE_COVER_OPEN"),
            new KeyValuePair<int, string>(12, "PTR_SUE_COVER_OK"),
            new KeyValuePair<int, string>(21, "PTR_SUE_JRN_EMPTY"),
            new KeyValuePair<int, string>(22, "PTR_SUE_JRN_NEAREMPTY"),
            new KeyValuePair<int, string>(23, "PTR_SUE_JRN_PAPEROK"),
            new KeyValuePair<int, string>(24, "PTR_SUE_REC_EMPTY"),
            new KeyValuePair<int, string>(25, "PTR_SUE_REC_NEAREMPTY"),
            new KeyValuePair<int, string>(26, "PTR_SUE_REC_PAPEROK"),
            new KeyValuePair<int, string>(27, "PTR_SUE_SLP_EMPTY"),
            new KeyValuePair<int, string>(28, "PTR_SUE_SLP_NEAREMPTY"),
            new KeyValuePair<int, string>(29, "PTR_SUE_SLP_PAPEROK"),
            new KeyValuePair<int, string>(1001, "PTR_SUE_IDLE"));

        public static string ToStringCode(int Code)
        {
            return Result.Name(Codes, Code);
        }
    }
}
