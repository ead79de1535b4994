/*
 * Registers one global hotkey for a window under an id of its own and raises HotKeyPush on
 * WM_HOTKEY messages carrying that id. Dispose unregisters it before releasing the handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ClipBoardViewer {
    /// <summary>
    /// Modifier flags, with the values RegisterHotKey takes.
    /// </summary>
    [Flags]
    enum MOD_KEY {
        NONE = 0,
        ALT = 1,
        CONTROL = 2,
        /// <summary>
        /// Values combine as flags; CONTROL | SHIFT is 6.
        /// </summary>
        SHIFT = 4,
    }

    /// <summary>
    /// Registers a global hotkey for a window and raises HotKeyPush when it is pressed.
    /// </summary>
    class HotKeyWatcher : NativeWindow, IDisposable {
        [DllImport( "user32.dll" )]
        static extern bool RegisterHotKey( IntPtr hWnd, int id, MOD_KEY modKey, Keys key );

        [DllImport( "user32.dll" )]
        static extern bool UnregisterHotKey( IntPtr hWnd, int id );

        private const int WM_HOTKEY = 0x0312;

        private static int lastId;
        /// <summary>
        /// Each instance takes the next number of a shared counter, the first being 1, so watchers
        /// on one window have different ids.
        /// </summary>
        private int id = ++lastId;

        public event EventHandler HotKeyPush;

        public HotKeyWatcher( IntPtr hWnd, MOD_KEY modKey, Keys key ) {
            AssignHandle( hWnd );
            RegisterHotKey( hWnd, id, modKey, key );
        }

        protected override void WndProc( ref Message m ) {
            // WParam carries the id given at registration, so other hotkeys on the same window are
            // ignored.
            if ( m.Msg == WM_HOTKEY && (int)m.WParam == id && HotKeyPush != null ) {
                HotKeyPush( this, EventArgs.Empty );
            }
            base.WndProc( ref m );
        }

        public void Dispose() {
            // Uses Handle before ReleaseHandle clears it.
            UnregisterHotKey( Handle, id );
            ReleaseHandle();
        }
    }
}
