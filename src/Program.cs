/*
 * Configures basic logging and runs the form on the UDP port given first, otherwise 12000.
 */
using System;
using System.Windows.Forms;
using log4net.Config;

namespace Client
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            BasicConfigurator.Configure();
            Application.Run(new MainForm(args.Length > 0 ? int.Parse(args[0]) : 12000));
        }
    }
}
