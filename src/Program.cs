/*
 * Enables visual styles and runs Form1 as the application's main window.
 */
using System;
using System.Windows.Forms;

namespace Tileset_Merger {
    static class Program {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }
    }
}
