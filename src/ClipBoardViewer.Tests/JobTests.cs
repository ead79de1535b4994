/*
 * Drives Form1 end to end: each test runs on the shared UI thread through Run, starts the form
 * (usually on a fresh history, settings and clipboard), feeds it clipboard changes, and reaches
 * private controls and handlers by reflection. It then checks the list, the clipboard, visibility
 * and setting.ini. Tests end with Exit, so a later Start(false) reads what the earlier form left
 * behind.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClipboardExtender;
using Xunit;
using static ClipBoardViewer.Tests.Ui;

namespace ClipBoardViewer.Tests {
    /// <summary>One test for each thing the program does, through Form1 as Program starts it.</summary>
    public class JobTests {
        /// <summary>
        /// Extension source that reverses Values in place and joins them with commas into Out; with
        /// b and a selected in that order, Out becomes "a,b".
        /// </summary>
        public const string Reverse = "public class Reverse { public static void Run( ClipBoardViewer.ExtensionArgs args ) {"
            + " System.Array.Reverse( args.Values ); args.Out = string.Join( \",\", args.Values ); } }";

        [Fact]
        public void Start() {
            Run( () => {
                // A fresh start deletes history.dat and setting.ini and clears the clipboard, so
                // the files written next are the only state the second start sees.
                Exit( Ui.Start() );
                WriteHistory( new ArrayList { "h1", "h2" } );
                // The [size] x key is expected to set the form's width, checked as 222 below.
                File.WriteAllText( Beside( "setting.ini" ), "[size]\nx=222\n" );
                Extension( "Reverse.cs", Reverse );
                // Set before the form starts, so the test expects the current clipboard on top,
                // ahead of the saved history.
                Clipboard.SetText( "now" );
                try {
                    // false keeps the files just written instead of deleting them.
                    Form1 form = Ui.Start( false );
                    Assert.Equal( new[ ] { "now", "h1", "h2" }, Texts( form ) );
                    Assert.Equal( 222, form.Width );
                    Assert.True( Get<NotifyIcon>( form, "notifyIcon1" ).Visible );
                    // The first two items of contextMenuStrip2 are fixed entries, so the first
                    // extension sits at index 2 and is expected to get access key A.
                    Assert.Equal( "Reverse(&A)", Get<ContextMenuStrip>( form, "contextMenuStrip2" ).Items[ 2 ].Text );
                    Exit( form );
                } finally {
                    // In finally, so Reverse.cs cannot leak into later tests even when an
                    // assertion fails.
                    RemoveExtensions();
                }
            } );
        }

        [Fact]
        public void RecordTheClipboard() {
            Run( () => {
                Form1 form = Ui.Start();
                Copy( form, "one" );
                Copy( form, "two" );
                // Copying a text already in the list is expected to move it to the top, not add a
                // duplicate: one, two, one gives [one, two].
                Copy( form, "one" );
                Assert.Equal( new[ ] { "one", "two" }, Texts( form ) );
                Exit( form );
            } );
        }

        [Fact]
        public void ShowAndHide() {
            Run( () => {
                Form1 form = Ui.Start();
                // Sends the global hotkey through the X display, so this test needs xdotool and a
                // display. The key arrives through the message loop, hence the Pump calls that
                // follow.
                Action hotKey = () => Process.Start( "xdotool", "key ctrl+shift+v" ).WaitForExit();
                hotKey();
                Pump( () => form.Visible );
                Assert.True( Get<ListBox>( form, "listBox1" ).Focused );
                hotKey();
                Pump( () => !form.Visible );
                Call( form, "notifyIcon1_MouseClick", null, new MouseEventArgs( MouseButtons.Left, 1, 0, 0, 0 ) );
                Assert.True( form.Visible );
                Call( form, "Form1_KeyDown", null, new KeyEventArgs( Keys.Escape ) );
                Assert.False( form.Visible );
                // Close from code carries CloseReason.UserClosing, which the test expects only to
                // hide the form, not dispose it.
                form.Show();
                form.Close();
                Assert.False( form.Visible || form.IsDisposed );
                // Exit still works on the hidden form because its closing handler is invoked with
                // ApplicationExitCall.
                Exit( form );
            } );
        }

        [Fact]
        public void PasteAnEntry() {
            Run( () => {
                Form1 form = Ui.Start();
                Copy( form, "first" );
                Copy( form, "second" );
                form.Show();
                ListBox list = Get<ListBox>( form, "listBox1" );
                list.SelectedIndices.Clear();
                // The list is [second, first], so index 1 is "first".
                list.SelectedIndices.Add( 1 );
                // '\r' is Enter; it is expected to put the selected entry on the clipboard and
                // hide the form.
                Call( form, "listBox1_KeyPress", list, new KeyPressEventArgs( '\r' ) );
                Assert.Equal( "first", Clipboard.GetText() );
                Assert.False( form.Visible );
                Exit( form );
            } );
        }

        [Fact]
        public void DeleteEntries() {
            Run( () => {
                Form1 form = Ui.Start();
                Copy( form, "a" );
                Copy( form, "b" );
                Copy( form, "c" );
                ListBox list = Get<ListBox>( form, "listBox1" );
                list.SelectedIndices.Clear();
                list.SelectedIndices.Add( 1 );
                // Items[0] of contextMenuStrip2 deletes the selection: b goes from [c, b, a], and
                // the clipboard keeps "c" because the top entry is unchanged.
                Get<ContextMenuStrip>( form, "contextMenuStrip2" ).Items[ 0 ].PerformClick();
                Assert.Equal( new[ ] { "c", "a" }, Texts( form ) );
                Assert.Equal( "c", Clipboard.GetText() );
                list.SelectedIndices.Clear();
                list.SelectedIndices.Add( 0 );
                // Deleting the top entry is expected to clear the clipboard, not to put the new
                // top "a" there.
                Call( form, "listBox1_KeyDown", list, new KeyEventArgs( Keys.Delete ) );
                Assert.Equal( new[ ] { "a" }, Texts( form ) );
                Assert.Equal( "", Clipboard.GetText() );
                Exit( form );
            } );
        }

        [Fact]
        public void Search() {
            Run( () => {
                Form1 form = Ui.Start();
                ListBox list = Get<ListBox>( form, "listBox1" );
                // Fully qualified because ClipboardExtender's ToolStripTextBox shares its name
                // with the Windows Forms one.
                TextBox box = Get<ClipboardExtender.ToolStripTextBox>( form, "searchTextBox" ).TextBox;
                box.Text = "検索";
                Call( form, "次を検索NToolStripMenuItem_Click", null, EventArgs.Empty );
                // A search over an empty list leaves no selection.
                Assert.Equal( -1, list.SelectedIndex );
                // Each copy goes on top, so the list ends as [bar, 検索 1, foo, 検索 3].
                foreach ( string text in new[ ] { "検索 3", "foo", "検索 1", "bar" } ) Copy( form, text );
                box.Text = "Kensaku";
                // Setting the text alone selects the first hit, with no search call. The
                // capitalized term is expected to match 検索 (see the rule test on IsHit).
                Assert.Equal( 1, list.SelectedIndex );
                Call( form, "次を検索NToolStripMenuItem_Click", null, EventArgs.Empty );
                // Searching next goes from 1 past foo to 3; searching previous goes back to 1.
                Assert.Equal( 3, list.SelectedIndex );
                Call( form, "前を検索PToolStripMenuItem_Click", null, EventArgs.Empty );
                Assert.Equal( 1, list.SelectedIndex );
                Exit( form );
            } );
        }

        [Fact]
        public void FullTextView() {
            Run( () => {
                Form1 form = Ui.Start();
                Copy( form, "line1\nline2\nline3" );
                Copy( form, "single" );
                ListBox list = Get<ListBox>( form, "listBox1" );
                form.Show();
                ToolStripMenuItem toggle = Get<ToolStripMenuItem>( form, "全文表示AToolStripMenuItem" );
                // The list is [single, line1…], and the toggle shows allLineViewForm, which
                // follows the selection.
                toggle.PerformClick();
                Form view = Get<Form>( form, "allLineViewForm" );
                list.SelectedIndices.Clear();
                list.SelectedIndices.Add( 1 );
                Assert.True( view.Visible );
                Assert.Equal( "line1\nline2\nline3", view.Controls[ 0 ].Text );
                list.SelectedIndices.Clear();
                list.SelectedIndices.Add( 0 );
                Assert.Equal( "single", view.Controls[ 0 ].Text );
                // A Close from code is a user close, which the view only hides, so the toggle can
                // show the same instance again.
                view.Close();
                Assert.False( view.Visible );
                toggle.PerformClick();
                Assert.True( view.Visible );
                view.Bounds = new System.Drawing.Rectangle( 40, 50, 260, 270 );
                // Lets the bounds-change handlers run before Exit, which is expected to write them
                // under [AllLineView].
                Idle();
                Exit( form );
                IniFile ini = new IniFile( Beside( "setting.ini" ) );
                Assert.Equal( "40,50,260,270", string.Join( ",", new[ ] { "X", "Y", "Width", "Height" }.Select( key => ini.GetValue( "AllLineView", key, "" ) ) ) );
            } );
        }

        [Fact]
        public void Extensions() {
            Run( () => {
                Extension( "Reverse.cs", Reverse );
                // A ^r in the file name is expected to give Ctrl+R as the shortcut and to drop out
                // of the shown name.
                Extension( "Upper^r.cs", Reverse.Replace( "class Reverse", "class Upper" ) );
                Extension( "Broken.cs", "not C#" );
                try {
                    Form1 form = null;
                    // The broken file is reported in a message box at start, which MessageOf
                    // closes and reads. Run's final Assert.Null then proves that nothing escaped
                    // to ThreadException.
                    Assert.Contains( "Broken.cs", MessageOf( () => form = Ui.Start() ) );
                    // Sorted by text because the access-key letters are not fixed; the regexes
                    // below accept any letter.
                    ToolStripItem[ ] items = Get<ContextMenuStrip>( form, "contextMenuStrip2" ).Items.Cast<ToolStripItem>().Skip( 2 ).OrderBy( item => item.Text ).ToArray();
                    Assert.Equal( 2, items.Length );
                    Assert.Matches( @"^Reverse\(&[A-Z]\)$", items[ 0 ].Text );
                    Assert.Matches( @"^Upper\(&[A-Z]\)$", items[ 1 ].Text );
                    Assert.Equal( Keys.Control | Keys.R, ((ToolStripMenuItem)items[ 1 ]).ShortcutKeys );
                    Copy( form, "a" );
                    Copy( form, "b" );
                    ListBox list = Get<ListBox>( form, "listBox1" );
                    // No Clear here: the copy left index 0 selected, so both b and a are selected
                    // and Reverse yields "a,b".
                    list.SelectedIndices.Add( 1 );
                    items[ 0 ].PerformClick();
                    Pump( () => Clipboard.GetText() == "a,b" );
                    Exit( form );
                } finally {
                    RemoveExtensions();
                }
            } );
        }

        [Fact]
        public void SaveAndReadBack() {
            Run( () => {
                Form1 form = Ui.Start();
                Copy( form, "kept" );
                form.Show();
                form.Bounds = new System.Drawing.Rectangle( 60, 70, 280, 290 );
                // Setting the spinner is expected to change the form's opacity at once; Idle lets
                // its handlers run before saving.
                Get<ToolStripNumericUpDown>( form, "opacityToolStripNumericUpDown" ).NumericUpDown.Value = 0.7M;
                Idle();
                // The save menu item is expected to write [Form] Opacity as "0.7" right away.
                Get<ToolStripMenuItem>( form, "保存SToolStripMenuItem" ).PerformClick();
                Assert.Equal( "0.7", new IniFile( Beside( "setting.ini" ) ).GetValue( "Form", "Opacity", "" ) );
                Exit( form );
                // Written between the two runs, so the restarted form's historySize field shows
                // that MaxCount is read at start.
                new IniFile( Beside( "setting.ini" ) )[ "History", "MaxCount" ] = "7";
                // false keeps history.dat and setting.ini, so the entry, bounds and opacity are
                // expected back.
                form = Ui.Start( false );
                Assert.Equal( new[ ] { "kept" }, Texts( form ) );
                Assert.Equal( new System.Drawing.Rectangle( 60, 70, 280, 290 ), form.Bounds );
                Assert.Equal( 0.7, form.Opacity, 3 );
                Assert.Equal( 7, Get<int>( form, "historySize" ) );
                Exit( form );
            } );
        }

        [Fact]
        public void FileAndTrayMenu() {
            Run( () => {
                Form1 form = Ui.Start();
                Copy( form, "x" );
                // toolStripMenuItem4 is expected to empty the clipboard.
                Get<ToolStripMenuItem>( form, "toolStripMenuItem4" ).PerformClick();
                Assert.Equal( "", Clipboard.GetText() );
                Get<ToolStripMenuItem>( form, "再登録RToolStripMenuItem" ).PerformClick();
                // A copy after 再登録R is still expected to reach the list.
                Copy( form, "after" );
                // Waits for the tray icon animation after the copy to settle before the program is
                // ended.
                Rest( form );
                // toolStripMenuItem6 is expected to end the program, dispose the form and leave
                // history.dat behind. That is why this test does not call Exit.
                Get<ToolStripMenuItem>( form, "toolStripMenuItem6" ).PerformClick();
                Pump( () => form.IsDisposed );
                Assert.True( File.Exists( Beside( "history.dat" ) ) );
            } );
        }

        [Fact]
        public void Opacity() {
            Run( () => {
                Form1 form = Ui.Start();
                Get<ToolStripNumericUpDown>( form, "opacityToolStripNumericUpDown" ).NumericUpDown.Value = 0.5M;
                // The third argument is the number of decimal places compared.
                Assert.Equal( 0.5, form.Opacity, 3 );
                Exit( form );
            } );
        }

        [Fact]
        public void Version() {
            Run( () => {
                Form1 form = Ui.Start();
                // ヘルプ(&H) is past the right edge of the window at its first width.
                string message = MessageOf( () => Call( form, "バージョン情報AToolStripMenuItem_Click", null, EventArgs.Empty ) );
                // The message is "Ver " followed by the product version.
                Assert.Equal( "Ver " + Application.ProductVersion, message );
                Exit( form );
            } );
        }
    }
}
