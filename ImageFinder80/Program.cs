/*
 * Starts the main form, passing an optional data folder and batch number from the command line,
 * zero when absent.
 */
using System;
using System.Windows.Forms;

namespace ImageFinder80
{
    static class Program
    {
        // ImageFinder80.exe [dataFolder [batchNumber]]
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm(args.Length > 0 ? args[0] : null, args.Length > 1 ? int.Parse(args[1]) : 0));
        }
    }
}
