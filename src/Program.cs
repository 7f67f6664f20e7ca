/*
 * Starts the application: turns on visual styles and GDI+ text rendering defaults, then runs
 * frmMain until it closes.
 */
using System;
using System.Windows.Forms;

namespace jalmetro
{
    public class Program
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
