/*
 * Starts the program by running the main window on a single-threaded apartment thread, as Windows
 * Forms requires.
 */
using System;
using System.Windows.Forms;

namespace POS_Manager_v2
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
