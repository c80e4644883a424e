using System;
using System.Windows.Forms;

namespace LHApplication
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            MisaFen.SoldeTec.start(args);
            // Mono aborts the sync thread at exit and its catch would wait on a message box
            Environment.Exit(0);
        }
    }
}
