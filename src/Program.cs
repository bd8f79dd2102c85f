using System;
using System.Windows.Forms;

namespace HumiCalc
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SplashScreenForm.SplashScreen.ShowSplashScreen();
            Application.Run(new HumiForm());
        }
    }
}
