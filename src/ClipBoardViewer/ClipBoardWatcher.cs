/*
 * Hooks an existing window handle, puts it into the Win32 clipboard viewer chain, and raises
 * DrawClipBoard on each WM_DRAWCLIPBOARD before passing the message on to the next viewer.
 * WM_CHANGECBCHAIN keeps nextHandle current, and Dispose leaves the chain before releasing the
 * handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ClipBoardViewer {
    /// <summary>
    /// Joins the clipboard viewer chain with a window and raises DrawClipBoard on every clipboard
    /// change.
    /// </summary>
    class ClipBoardWatcher : NativeWindow, IDisposable {
        [DllImport( "user32.dll" )]
        static extern IntPtr SetClipboardViewer( IntPtr hWndNewViewer );

        [DllImport( "user32.dll" )]
        static extern bool ChangeClipboardChain( IntPtr hWndRemove, IntPtr hWndNewNext );

        [DllImport( "user32.dll" )]
        static extern IntPtr SendMessage( IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam );

        private const int WM_DRAWCLIPBOARD = 0x0308;
        private const int WM_CHANGECBCHAIN = 0x030D;

        private IntPtr nextHandle;

        public event EventHandler DrawClipBoard;

        public ClipBoardWatcher( IntPtr hWnd ) {
            AssignHandle( hWnd );
            // The first viewer before this one becomes the next; it is Zero when the chain was
            // empty.
            nextHandle = SetClipboardViewer( hWnd );
        }

        protected override void WndProc( ref Message m ) {
            if ( m.Msg == WM_DRAWCLIPBOARD ) {
                if ( DrawClipBoard != null ) {
                    DrawClipBoard( this, EventArgs.Empty );
                }
                if ( nextHandle != IntPtr.Zero ) {
                    // Passing the message on keeps the later viewers in the chain informed.
                    SendMessage( nextHandle, m.Msg, m.WParam, m.LParam );
                }
            } else if ( m.Msg == WM_CHANGECBCHAIN ) {
                // The viewer after this one leaves: the one after it becomes the next.
                if ( m.WParam == nextHandle ) {
                    // LParam holds the viewer after the one that leaves.
                    nextHandle = m.LParam;
                } else if ( nextHandle != IntPtr.Zero ) {
                    SendMessage( nextHandle, m.Msg, m.WParam, m.LParam );
                }
            }
            // The window's own processing still runs for every message.
            base.WndProc( ref m );
        }

        public void Dispose() {
            // Must come before ReleaseHandle, which makes Handle Zero.
            ChangeClipboardChain( Handle, nextHandle );
            ReleaseHandle();
        }
    }
}
