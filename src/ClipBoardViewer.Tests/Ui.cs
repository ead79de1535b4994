using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace ClipBoardViewer.Tests {
    /// <summary>
    /// Runs every test on one UI thread, as the program runs, and reaches Form1's parts by name.
    /// </summary>
    static class Ui {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        /// <summary>What Form1 let escape to Application.ThreadException, as the program reports it.</summary>
        public static Exception Reported;

        static Ui() {
            Application.ThreadException += ( sender, e ) => { Reported = e.Exception; };
            Thread thread = new Thread( () => { foreach ( Action action in work.GetConsumingEnumerable() ) action(); } );
            thread.SetApartmentState( ApartmentState.STA );
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Run( Action test ) {
            ExceptionDispatchInfo error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add( () => {
                try {
                    Reported = null;
                    test();
                    Assert.Null( Reported );
                } catch ( Exception e ) {
                    error = ExceptionDispatchInfo.Capture( e );
                }
                done.Set();
            } );
            done.Wait();
            if ( error != null ) error.Throw();
        }

        public static string Beside( string name ) {
            return Path.Combine( Application.StartupPath, name );
        }

        /// <summary>Starts Form1 as Program does, on a fresh history and settings.</summary>
        public static Form1 Start( bool fresh = true ) {
            if ( fresh ) {
                File.Delete( Beside( "history.dat" ) );
                File.Delete( Beside( "setting.ini" ) );
                Clipboard.Clear();
            }
            Form1 form = new Form1();
            form.Show();
            Pump( () => !form.Visible );
            return form;
        }

        /// <summary>Waits until the tray icon, which turns for 2 s after a copy on a thread that
        /// needs the form, has rested on its first icon for a second.</summary>
        public static void Rest( Form1 form ) {
            NotifyIcon tray = Get<NotifyIcon>( form, "notifyIcon1" );
            System.Drawing.Icon first = Get<System.Drawing.Icon[ ]>( form, "icons" )[ 0 ], shown = null;
            DateTime still = DateTime.Now;
            Pump( () => {
                if ( tray.Icon != shown ) {
                    shown = tray.Icon;
                    still = DateTime.Now;
                }
                return tray.Icon == first && DateTime.Now >= still.AddSeconds( 1 );
            }, 10 );
        }

        /// <summary>Ends the program as 終了 does, without ending the test run's message loop.</summary>
        public static void Exit( Form1 form ) {
            Rest( form );
            Call( form, "Form1_FormClosing", form, new FormClosingEventArgs( CloseReason.ApplicationExitCall, false ) );
            form.Dispose();
        }

        public static void Pump( Func<bool> until, int seconds = 5 ) {
            DateTime end = DateTime.Now.AddSeconds( seconds );
            while ( !until() && DateTime.Now < end ) {
                Application.DoEvents();
                Thread.Sleep( 20 );
            }
            Assert.True( until() );
        }

        /// <summary>Lets the program run a while, for what should not happen.</summary>
        public static void Idle( int milliseconds = 700 ) {
            DateTime end = DateTime.Now.AddMilliseconds( milliseconds );
            while ( DateTime.Now < end ) {
                Application.DoEvents();
                Thread.Sleep( 20 );
            }
        }

        /// <summary>Does what shows a message box, closes the box and gives its text.</summary>
        public static string MessageOf( Action action ) {
            string text = null;
            using ( System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() ) {
                timer.Interval = 100;
                timer.Tick += ( sender, e ) => {
                    foreach ( Form box in Application.OpenForms ) {
                        if ( box.GetType().Name == "MessageBoxForm" ) {
                            text = (string)box.GetType().GetField( "msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( box );
                            box.Close();
                            break;
                        }
                    }
                };
                timer.Start();
                action();
            }
            return text;
        }

        /// <summary>Puts an extension into the program's extension folder for the test's time.</summary>
        public static string Extension( string name, string source ) {
            string path = Beside( Path.Combine( "extension", name ) );
            Directory.CreateDirectory( Path.GetDirectoryName( path ) );
            File.WriteAllText( path, source );
            return path;
        }

        public static void RemoveExtensions() {
            foreach ( string path in Directory.GetFileSystemEntries( Beside( "extension" ) ) ) {
                if ( Directory.Exists( path ) ) Directory.Delete( path, true );
                else if ( Path.GetFileName( path ) != "README.txt" ) File.Delete( path );
            }
        }

        public static void WriteHistory( object history ) {
            using ( Stream s = File.Create( Beside( "history.dat" ) ) ) {
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize( s, history );
            }
        }

        public static T Get<T>( Form1 form, string name ) {
            return (T)typeof( Form1 ).GetField( name, BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( form );
        }

        public static object Call( Form1 form, string name, params object[ ] args ) {
            try {
                return typeof( Form1 ).GetMethod( name, BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( form, args );
            } catch ( TargetInvocationException e ) {
                ExceptionDispatchInfo.Capture( e.InnerException ).Throw();
                throw;
            }
        }

        public static string[ ] Texts( Form1 form ) {
            ListBox list = Get<ListBox>( form, "listBox1" );
            string[ ] texts = new string[ list.Items.Count ];
            for ( int i = 0; i < texts.Length; i++ ) texts[ i ] = ((ClipboardExtender.ClipBoardItem)list.Items[ i ]).Text;
            return texts;
        }

        /// <summary>Copies as another program would, and waits until the list has taken it.</summary>
        public static void Copy( Form1 form, string text ) {
            Clipboard.SetText( text );
            Pump( () => Texts( form ).Length > 0 && Texts( form )[ 0 ] == text );
        }
    }
}
