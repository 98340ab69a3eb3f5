/*
 * Entry point that starts the launcher with Form1 as the main window.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
namespace DVlauncher
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
