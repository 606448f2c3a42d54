/*
 * Checks the tree the main window builds at start from raw registry values, and the conversion of
 * OPOS result and status-update codes to their constant names, with codes that have no name given
 * back as decimal text.
 */
using System.Linq;
using Xunit;

namespace POS_Manager_v2.Tests
{
    public class StartTests : ProgramTest
    {
        [Fact]
        public void MainWindowBuildsTheTreeOfAllFiveTypes()
        {
            // Values are written raw with Set instead of OPOS.Add, so the tree is built from the
            // registry alone.
            Set(@"Scanner\SCR1", "", "Opticon.ServiceObject");
            Set("Scanner", "ScannerLDN", "SCR1");
            Set(@"MSR\MSR1", "", "GIGATMS.OPOSMSR.Service");

            StartMain();

            // All five type nodes appear in this order, though only Scanner and MSR have keys.
            Assert.Equal(new[] { "CashDrawer", "LineDisplay", "MSR", "POSPrinter", "Scanner" }, Tree.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text));
            Assert.Equal("ScannerLDN", Tree.Nodes["Scanner"].Nodes["SCR1"].Nodes[0].Text);
            Assert.Single(Tree.Nodes["MSR"].Nodes);
        }

        [Fact]
        public void ResultAndStatusCodesAreNamedOrGivenAsNumbers()
        {
            Assert.Equal("OPOS_SUCCESS", OPOS.Result.ToStringCode(0));
            Assert.Equal("OPOS_E_NOEXIST", OPOS.Result.ToStringCode(109));
            Assert.Equal("OPOS_E_DEPRECATED", OPOS.Result.ToStringCode(115));
            // A code with no name, such as -1, comes back as its number in text.
            Assert.Equal("-1", OPOS.Result.ToStringCode(-1));
            Assert.Equal("CASH_SUE_DRAWEROPEN", OPOS.CD_StatusUpdate.ToStringCode(1));
            Assert.Equal("OPOS_SUE_POWER_OFF_OFFLINE", OPOS.CD_StatusUpdate.ToStringCode(2004));
            Assert.Equal("OPOS_SUE_POWER_ONLINE", OPOS.MSR_StatusUpdate.ToStringCode(2001));
            // Each table has its own codes: 1 names a cash-drawer status but not an MSR one, and
            // 101 names no printer status.
            Assert.Equal("1", OPOS.MSR_StatusUpdate.ToStringCode(1));
            Assert.Equal("PTR_SUE_REC_EMPTY", OPOS.PPR_StatusUpdate.ToStringCode(24));
            Assert.Equal("PTR_SUE_IDLE", OPOS.PPR_StatusUpdate.ToStringCode(1001));
            Assert.Equal("101", OPOS.PPR_StatusUpdate.ToStringCode(101));
        }
    }
}
