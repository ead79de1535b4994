/*
 * Checks the rules under the program's features one at a time. These are search matching through
 * the private IsHit, recording limits, reporting of unreadable history, how extension files become
 * menu entries, extension compile errors, IniFile defaults, and ClipBoardItem's preview and null
 * equality. Tests that need the form go through Run and the Ui helpers; the others build the
 * objects directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClipboardExtender;
using Xunit;
using static ClipBoardViewer.Tests.Ui;

namespace ClipBoardViewer.Tests {
    /// <summary>The rules and error paths that what the program does rests on.</summary>
    public class RuleTests {
        [Fact]
        public void SearchTermsAreAndedNegatedCaseFreeAndUpperCaseOnesGoThroughMigemo() {
            Run( () => {
                Form1 form = Ui.Start();
                // IsHit is private, so it is reached by reflection, with the query and the text as
                // its two arguments.
                Func<string, string, bool> isHit = ( query, text ) => (bool)Call( form, "IsHit", query, text );
                // Terms are ANDed, match regardless of case, and match across line breaks.
                Assert.True( isHit( "foo BAR", "Bar and\r\nfoo" ) );
                Assert.False( isHit( "foo baz", "foo bar" ) );
                // A leading minus excludes texts that contain the term.
                Assert.False( isHit( "foo -bar", "foo bar" ) );
                Assert.True( isHit( "foo -baz", "foo bar" ) );
                Assert.True( isHit( "Kensaku", "全文検索" ) );
                // Only the capitalized term matches the kanji, so lower-case terms are matched as
                // plain text.
                Assert.False( isHit( "kensaku", "全文検索" ) );
                // An empty query hits every text.
                Assert.True( isHit( "", "anything" ) );
                Exit( form );
            } );
        }

        [Fact]
        public void RecordingTakesFileListsSkipsNoTextKeepsMaxCountAndTheSelection() {
            Run( () => {
                // A fresh start and exit wipes the old files, so MaxCount below is the only
                // setting.
                Exit( Ui.Start() );
                new IniFile( Beside( "setting.ini" ) )[ "History", "MaxCount" ] = "3";
                Form1 form = Ui.Start( false );
                Copy( form, "a" );
                Copy( form, "b" );
                ListBox list = Get<ListBox>( form, "listBox1" );
                list.SelectedIndices.Clear();
                list.SelectedIndices.Add( 1 );
                Copy( form, "a" );
                // The list was [b, a] with "a" selected; recopying "a" moves it to the top, and
                // the selection is expected at 0.
                Assert.Equal( 0, list.SelectedIndex );
                Clipboard.SetFileDropList( new StringCollection { "/tmp/x", "/tmp/y" } );
                // A file drop list becomes one entry, its paths joined by Environment.NewLine.
                Pump( () => Texts( form )[ 0 ] == "/tmp/x" + Environment.NewLine + "/tmp/y" );
                Copy( form, "c" );
                // With MaxCount 3, "b" has fallen off the end.
                Assert.Equal( new[ ] { "c", "/tmp/x" + Environment.NewLine + "/tmp/y", "a" }, Texts( form ) );
                Clipboard.SetImage( new Bitmap( 2, 2 ) );
                Idle();
                // An image has no text, so nothing is added; Idle gives the program time to do so
                // if it were going to.
                Assert.Equal( 3, Texts( form ).Length );
                Exit( form );
            } );
        }

        [Fact]
        public void BrokenOrForeignHistoryIsReported() {
            // One file that is not serialized data at all, and one that is validly serialized but
            // of another type.
            foreach ( Action write in new Action[ ] { () => File.WriteAllText( Beside( "history.dat" ), "broken" ), () => WriteHistory( new List<int> { 1 } ) } ) {
                Run( () => {
                    Exit( Ui.Start() );
                    write();
                    Form1 form = Ui.Start( false );
                    // Each case is expected to reach Application.ThreadException with a message
                    // naming history.dat.
                    Assert.Contains( "history.dat", Reported.Message );
                    // Cleared so that Run's final Assert.Null passes.
                    Reported = null;
                    Assert.Empty( Texts( form ) );
                    Exit( form );
                } );
            }
        }

        [Fact]
        public void MenuGivesFreeAccessKeysAndShortcutsAndLeavesOutTextAndHiddenFiles() {
            Run( () => {
                string empty = "public class E { public static void Run( ClipBoardViewer.ExtensionArgs args ) { } }";
                // An access key already in the file name is kept as it stands.
                Extension( "Sort(&A).cs", empty );
                Extension( "Trim^t.cs", empty );
                Extension( "notes.txt", "" );
                Extension( ".hidden.cs", empty );
                // A folder becomes a submenu, where access keys start again from A.
                Extension( Path.Combine( "Sub", "Inner.cs" ), empty );
                try {
                    Form1 form = Ui.Start();
                    ToolStripItem[ ] items = Get<ContextMenuStrip>( form, "contextMenuStrip2" ).Items.Cast<ToolStripItem>().Skip( 2 ).ToArray();
                    // notes.txt and .hidden.cs are expected not to appear; ordinal order puts
                    // Sort, Sub, Trim.
                    Assert.Equal( new[ ] { "Sort(&A)", "Sub(&S)", "Trim(&F)" }, items.Select( item => item.Text ).OrderBy( text => text, StringComparer.Ordinal ) );
                    Assert.Equal( Keys.Control | Keys.T, ((ToolStripMenuItem)items.Single( item => item.Text.StartsWith( "Trim" ) )).ShortcutKeys );
                    // items is in menu order here, so this expects the folder entry first.
                    Assert.Equal( "Inner(&A)", ((ToolStripMenuItem)items[ 0 ]).DropDownItems[ 0 ].Text );
                    Exit( form );
                } finally {
                    RemoveExtensions();
                }
            } );
        }

        [Fact]
        public void ExtensionThatCannotRunSaysWhy() {
            string path = Path.Combine( Path.GetTempPath(), "extension-test" );
            Directory.CreateDirectory( path );
            Func<string, string, string> error = ( name, source ) => {
                File.WriteAllText( Path.Combine( path, name ), source );
                // Built with a null owner, outside any form, so only the constructor's checks run.
                return Assert.ThrowsAny<Exception>( () => new ExtensionToolStripItem( Path.Combine( path, name ), name, null ) ).Message;
            };
            // .xyz has no CodeDom provider, so a NotSupportedException names the extension.
            Assert.Contains( ".xyz", error( "a.xyz", "" ) );
            // A syntax error gives the compiler errors, whose codes start with CS.
            Assert.Contains( "CS", error( "b.cs", "class {" ) );
            // Compiles, but has no public static method taking a single ExtensionArgs.
            Assert.Contains( "ExtensionArgs", error( "c.cs", "public class C { public static void Run( string s ) { } }" ) );
        }

        [Fact]
        public void IniFileGivesDefaultsAndWritesEachValueAtOnce() {
            string path = Path.Combine( Path.GetTempPath(), "ini-test.ini" );
            // Deleting a missing file does not throw, so the first read sees no file.
            File.Delete( path );
            Assert.Equal( "d", new IniFile( path ).GetValue( "s", "k", "d" ) );
            // The indexer writes at once: a new IniFile reads the value back with no save call.
            new IniFile( path )[ "s", "k" ] = "v";
            IniFile read = new IniFile( path );
            Assert.Equal( "v", read.GetValue( "s", "k", "d" ) );
            // Defaults apply per key and per section.
            Assert.Equal( "d", read.GetValue( "s", "other", "d" ) );
            Assert.Equal( "d", read.GetValue( "other", "k", "d" ) );
        }

        [Fact]
        public void PreviewIsTheFirstLineCutAt256() {
            Assert.Equal( "a", new ClipBoardItem( "a\r\nb" ).ViewText );
            // Only the first line is kept, and 300 characters are cut to 256 followed by "...".
            Assert.Equal( new string( 'x', 256 ) + "...", new ClipBoardItem( new string( 'x', 300 ) ).ViewText );
        }

        [Fact]
        public void ItemsAreNeverEqualToNull() {
            ClipBoardItem item = new ClipBoardItem( "a" ), none = null;
            // The equality operators handle null on either side without throwing.
            Assert.False( item == none );
            Assert.False( none == item );
            Assert.True( item != none );
        }
    }
}
