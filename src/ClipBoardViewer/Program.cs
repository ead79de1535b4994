/*
 * Runs Form1 under the Windows Forms message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace ClipBoardViewer {
    static class Program {
        [STAThread]
        static void Main() {
            Application.Run( new Form1() );
        }
    }
}
