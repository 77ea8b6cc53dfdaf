/*
 * Starts the application by enabling visual styles and GDI+ default text rendering. It then runs
 * IxveMexForm on the single-threaded apartment thread that Windows Forms needs, and returns when
 * that form closes.
 */
using System;
using System.Windows.Forms;
using System.IO.Compression;
using System.Resources;
using System.Security.Cryptography;
using System.Security.Permissions;
using Licensing;

namespace Licensing
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new IxveMex.IxveMexForm());
        }
    }
}
