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
        }
    }
}
