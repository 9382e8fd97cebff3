using System;
using System.Windows.Forms;

namespace GirisKontrol
{
    static class Program
    {
        #region Main

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new DeviceInformation());
        }

        #endregion
    }
}
