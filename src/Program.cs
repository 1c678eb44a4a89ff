/*
 * Runs the converter's main window in a single-threaded apartment message loop.
 */
using System;
using System.Windows.Forms;

namespace WddFileConverter
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new WddFileConverter());
        }
    }
}
