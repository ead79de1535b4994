using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace ClipBoardViewer {
    /// <summary>
    /// C/Migemo: turns a word typed in romaji into a regex that also finds it written in kana and
    /// kanji. Strings cross as UTF-8, the encoding of the dictionary.
    /// </summary>
    class Migemo : IDisposable {
        [DllImport( "migemo.dll" )]
        static extern IntPtr migemo_open( byte[ ] dict );

        [DllImport( "migemo.dll" )]
        static extern void migemo_close( IntPtr obj );

        [DllImport( "migemo.dll" )]
        static extern IntPtr migemo_query( IntPtr obj, byte[ ] query );

        [DllImport( "migemo.dll" )]
        static extern void migemo_release( IntPtr obj, IntPtr str );

        [DllImport( "migemo.dll" )]
        static extern int migemo_is_enable( IntPtr obj );

        private IntPtr migemoObject;

        /// <summary>
        /// The library is bound by name to migemo.dll, which is where dllPath points by default.
        /// </summary>
        public Migemo( string dllPath, string dictionaryPath ) {
            // The C library opens the file itself, so the path takes this system's separator.
            migemoObject = migemo_open( toBytes( dictionaryPath.Replace( '\\', Path.DirectorySeparatorChar ) ) );
        }

        public bool IsEnable {
            get { return migemoObject != IntPtr.Zero && migemo_is_enable( migemoObject ) != 0; }
        }

        public Regex GetRegex( string word ) {
            IntPtr answer = migemo_query( migemoObject, toBytes( word ) );
            List<byte> bytes = new List<byte>();
            for ( byte b; (b = Marshal.ReadByte( answer, bytes.Count )) != 0; ) {
                bytes.Add( b );
            }
            migemo_release( migemoObject, answer );
            return new Regex( Encoding.UTF8.GetString( bytes.ToArray() ) );
        }

        private static byte[ ] toBytes( string text ) {
            return Encoding.UTF8.GetBytes( text + "\0" );
        }

        public void Dispose() {
            if ( migemoObject != IntPtr.Zero ) {
                migemo_close( migemoObject );
                migemoObject = IntPtr.Zero;
            }
        }
    }
}
