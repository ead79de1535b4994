/*
 * Keeps a tray-resident, always-on-top history of clipboard text, lets the user search it and
 * paste an entry into the window that was in front before this one, and runs extension scripts on
 * selected entries. The constructor builds the status-strip search and opacity controls and the
 * tools menu from the extension folder, and Form1_Load restores settings and history and starts
 * the hot-key and clipboard watchers. Each clipboard change goes through cbw_DrawClipBoard into
 * listBox1, newest first, while timer2 keeps beforeHwnd pointing at the last other foreground
 * window, which paste sends keystrokes to. A user close only hides the form; any other close saves
 * history and settings and releases the watchers.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using ClipBoardViewer.Properties;
using ClipboardExtender;
using ToolStripTextBox = ClipboardExtender.ToolStripTextBox;

namespace ClipBoardViewer {
    public partial class Form1 : Form {
        /// <summary>
        /// Polled by timer2_Tick to learn which window the user is working in.
        /// </summary>
        [DllImport( "user32.dll" )]
        static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Brings the remembered target window back to the front before the Ctrl+V keystroke is
        /// sent.
        /// </summary>
        [DllImport( "user32.dll" )]
        public static extern bool SetForegroundWindow( IntPtr hWnd );

        /// <summary>
        /// Walked repeatedly in timer2_Tick to climb from a child window to its top-level window.
        /// </summary>
        [DllImport( "user32.dll" )]
        static extern IntPtr GetParent( IntPtr hwnd );

        private ClipBoardWatcher cbw;
        private HotKeyWatcher hotKey;
        private IniFile setting_ini;

        /// <summary>
        /// Pool of menu access keys handed out in this order to extension items whose names carry
        /// no '&amp;' key of their own.
        /// </summary>
        private string accessKeys = "ASDFGHJKLQWERTYUIOPZXCVBNM1234567890";
        private ToolStripNumericUpDown opacityToolStripNumericUpDown = new ToolStripNumericUpDown();
        private ToolStripTextBox searchTextBox = new ToolStripTextBox();
        /// <summary>
        /// Last position and size seen while visible; Save writes these, so moves made while hidden
        /// are not stored.
        /// </summary>
        private System.Drawing.Rectangle lastBounds;
        /// <summary>
        /// Top-level window that was in front before this form, refreshed every 200 ms by
        /// timer2_Tick and used as the paste target.
        /// </summary>
        private IntPtr beforeHwnd;

        /// <summary>
        /// Frames of the tray-icon spin, with index 0 as the resting icon that NotifyIconAnimation
        /// returns to.
        /// </summary>
        private Icon[] icons = new Icon[ ] {
            Properties.Resources._0,
            Properties.Resources._90,
            Properties.Resources._180,
            Properties.Resources._270,
        };

        /// <summary>
        /// Kept as read so Save writes it back unchanged.
        /// </summary>
        private string hotKeyString;

        private Migemo migemo;
        private AllLineViewForm allLineViewForm;

        public Form1() {
            InitializeComponent();

            searchTextBox.AutoSize = false;
            searchTextBox.TextBox.ShortcutsEnabled = true;
            searchTextBox.TextBox.TextChanged += new EventHandler( TextBox_TextChanged );
            searchTextBox.TextBox.PreviewKeyDown += new PreviewKeyDownEventHandler( TextBox_PreviewKeyDown );
            searchTextBox.TextBox.KeyPress += new KeyPressEventHandler( TextBox_KeyPress );

            statusStrip1.Items.Add( new ToolStripStatusLabel( "検索(&S)" ) );
            statusStrip1.Items.Add( searchTextBox );
            // Opacity can be set from 0.3 to 1.0 in steps of 0.1, and each change is applied to
            // the form at once.
            opacityToolStripNumericUpDown.NumericUpDown.Minimum = 0.3M;
            opacityToolStripNumericUpDown.NumericUpDown.Maximum = 1;
            opacityToolStripNumericUpDown.NumericUpDown.DecimalPlaces = 1;
            opacityToolStripNumericUpDown.NumericUpDown.Increment = 0.1M;
            statusStrip1.Items.Add( new ToolStripStatusLabel( "不透明度(&O)" ) );
            opacityToolStripNumericUpDown.NumericUpDown.ValueChanged += ( sender, e ) => { Opacity = (double)opacityToolStripNumericUpDown.NumericUpDown.Value; };
            statusStrip1.Items.Add( opacityToolStripNumericUpDown );

            // Every file path in this class is relative, so the working directory is moved to the
            // executable's folder before the extension menu and the settings file are read.
            System.Environment.CurrentDirectory = System.Windows.Forms.Application.StartupPath;

            notifyIcon1.Icon = icons[ 0 ];

            // Needs the working directory set just above, since the extension folder path is
            // relative.
            addMenuItem();

            setting_ini = new IniFile( settingFilePath );
        }
        #region MenuItem
        /// <summary>
        /// Puts a fixed delete item first, then the extension tree; D is taken out of the pool
        /// because the delete item already uses it.
        /// </summary>
        private void addMenuItem() {
            contextMenuStrip2.Items.Add( new ToolStripMenuItem( "削除(&D)", null,
                (sender_, e_)=>{ selectedItemDelete(); }
            ) );
            contextMenuStrip2.Items.Add( "-" );
            addMenuItem( scriptFolderPath, contextMenuStrip2.Items, accessKeys.Replace( "D", "" ) );
        }

        /// <summary>
        /// Builds menu items for one extension folder and recurses into subfolders. Two scans first
        /// remove from the pool every access key that visible folders and files already name with
        /// '&amp;', and then the same entries are added, folders before files, with unlabelled ones
        /// taking the next free key. For example, with a folder "Tools(&amp;T)" and a file "Sort",
        /// T leaves the pool and the file becomes "Sort(&amp;A)". Entries whose names start with
        /// '.', hidden entries and .txt files are skipped.
        /// </summary>
        private void addMenuItem( string path, ToolStripItemCollection itemList, string accessKeys ) {

            string[ ] directories = Directory.GetDirectories( path );
            string[ ] files = Directory.GetFiles( path );

            //使うアクセスキーを除く
            foreach ( string f in directories ) {
                string dirName = Path.GetFileName( f );
                FileAttributes attr = File.GetAttributes( f );
                // OR-ing in Hidden changes the value only when the Hidden bit is clear, so this
                // keeps visible folders.
                if ( !dirName.StartsWith( "." ) && (attr | FileAttributes.Hidden) != attr ) {
                    string accessKey = getAccessKey( dirName );
                    if ( accessKey != "" ) {
                        accessKeys = accessKeys.Replace( accessKey, "" );
                    }
                }
            }

            foreach ( string f in files ) {
                string fileExt = Path.GetExtension( f ).TrimStart( '.' ).ToLower();
                FileAttributes attr = File.GetAttributes( f );
                if ( fileExt != "txt" && !Path.GetFileName( f ).StartsWith( "." ) && (attr | FileAttributes.Hidden) != attr ) {
                    string fileName = Path.GetFileNameWithoutExtension( f );
                    string accessKey = getAccessKey( fileName );
                    if ( accessKey != "" ) {
                        accessKeys = accessKeys.Replace( accessKey, "" );
                    }
                }
            }

            foreach ( string f in directories ) {
                string dirName = Path.GetFileName( f );
                FileAttributes attr = File.GetAttributes( f );
                if ( !dirName.StartsWith( "." ) && (attr | FileAttributes.Hidden) != attr ) {
                    string accessKey = getAccessKey( dirName );
                    if ( accessKeys.Length > 0 && accessKey == "" ) {
                        dirName += "(&" + accessKeys[ 0 ] + ")";
                        accessKeys = accessKeys.Remove( 0, 1 );
                    }
                    ToolStripMenuItem item = new ToolStripMenuItem( dirName );
                    // Subfolders start from the full field pool, not from the keys left at this
                    // level.
                    addMenuItem( f, item.DropDown.Items, this.accessKeys );
                    itemList.Add( item );
                }
            }

            foreach ( string f in files ) {
                string fileExt = Path.GetExtension( f ).TrimStart( '.' ).ToLower();
                FileAttributes attr = File.GetAttributes( f );
                if ( fileExt != "txt" && !Path.GetFileName( f ).StartsWith( "." ) && (attr | FileAttributes.Hidden) != attr ) {
                    string fileName = Path.GetFileNameWithoutExtension( f );
                    string accessKey = getAccessKey( fileName );
                    // A "^X" in a file name asks for Ctrl+X; for "Upper^U" the label shown is
                    // "Upper(&A)" and the shortcut is Ctrl+U.
                    string shortcutKey = getShortcutKey( fileName );
                    if ( accessKeys.Length > 0 && accessKey == "" ) {
                        fileName += "(&" + accessKeys[ 0 ] + ")";
                        accessKeys = accessKeys.Remove( 0, 1 );
                    }
                    if ( shortcutKey != "" ) {
                        fileName = fileName.Replace( '^' + shortcutKey, "" );
                    }
                    ExtensionToolStripItem newItem = null;
                    try {
                        newItem = new ExtensionToolStripItem( f, fileName, contextMenuStrip2 );
                    } catch ( Exception e ) {
                        // A script that fails to load is reported with its path and left out of
                        // the menu, and the other items are still built.
                        MessageBox.Show( f + Environment.NewLine + e.Message, "ClipboardExtender" );
                        if ( newItem != null ) {
                            newItem.Dispose();
                        }
                        continue;
                    }
                    if ( shortcutKey != "" ) {
                        // Keys values for letters match the uppercase character codes, which is
                        // why the letter is uppercased before the cast.
                        newItem.ShortcutKeys = Keys.Control | (Keys)Char.ToUpper( shortcutKey[ 0 ] );
                    }
                    // Collects the texts of all selected entries in selection order, then runs the
                    // script on a thread-pool thread so the UI stays responsive while it works.
                    newItem.Click += ( sender, e ) => {
                        ExtensionArgs args = new ExtensionArgs();
                        args.IsPasteCancel = false;
                        args.Out = "";
                        args.Version = Application.ProductVersion;
                        args.Values = new string[ listBox1.SelectedIndices.Count ];
                        for ( int i = 0; i < listBox1.SelectedIndices.Count; i++ ) {
                            args.Values[ i ] = ((ClipBoardItem)listBox1.Items[ listBox1.SelectedIndices[ i ] ]).Text;
                        }

                        Action ac = () => {
                            // The target window is read when the script starts, so a later change
                            // of foreground window does not redirect the paste.
                            IntPtr myhwnd = beforeHwnd;
                            string temp;
                            if ( newItem.Execute( args, out temp ) ) {
                                // Execute returns true when its output should be pasted; the paste
                                // runs on the UI thread through Invoke, since it touches the list
                                // and the clipboard.
                                this.Invoke( new Action<IntPtr, string>( paste ), myhwnd, temp );
                            }

                            // Holding Ctrl keeps the window open for further picks, as with
                            // double-click and Enter.
                            if ( (ModifierKeys & Keys.Control) != Keys.Control ) {
                                this.Invoke( new Action( Close ) );
                            }
                        };
                        ac.BeginInvoke( null, null );
                    };
                    itemList.Add( newItem );
                }
            }
        }
        #endregion

        #region getAccessKey
        /// <summary>
        /// Returns the uppercase letter after the first '&amp;', or an empty string when there is
        /// no '&amp;', the '&amp;' is last, or the next character is not an ASCII letter (so
        /// "&amp;1" yields nothing).
        /// </summary>
        private String getAccessKey( String menuText ) {
            try {
                int idx = menuText.IndexOf( '&' );
                if ( idx == -1 ) {
                    return "";
                }
                char accessKey = menuText[ idx + 1 ];
                if ( accessKey >= 'a' && accessKey <= 'z' || (accessKey >= 'A' && accessKey <= 'Z') ) {
                    return "" + Char.ToUpper( accessKey );
                } else {
                    return "";
                }
            } catch ( IndexOutOfRangeException ) {
                return "";
            }
        }
        /// <summary>
        /// Same scan for '^', but the letter keeps its case; the caller uppercases it when building
        /// the shortcut.
        /// </summary>
        private String getShortcutKey( String menuText ) {
            try {
                int idx = menuText.IndexOf( '^' );
                if ( idx == -1 ) {
                    return "";
                }
                char ShortcutKey = menuText[ idx + 1 ];
                if ( ShortcutKey >= 'a' && ShortcutKey <= 'z' || (ShortcutKey >= 'A' && ShortcutKey <= 'Z') ) {
                    return "" + ShortcutKey;
                } else {
                    return "";
                }
            } catch ( IndexOutOfRangeException ) {
                return "";
            }
        }
        #endregion

        #region 起動,終了
        /// <summary>
        /// Restores window placement, opacity and the hot key from setting.ini, defaulting to 300
        /// px and full opacity. The watchers need this.Handle, so they are created here once the
        /// window exists.
        /// </summary>
        private void Form1_Load( object sender, EventArgs e ) {

            this.Top = int.Parse( setting_ini.GetValue( "location", "y", "300" ) );
            this.Left = int.Parse( setting_ini.GetValue( "location", "x", "300" ) );
            this.Width = int.Parse( setting_ini.GetValue( "size", "x", "300" ) );
            this.Height = int.Parse( setting_ini.GetValue( "size", "y", "300" ) );
            opacityToolStripNumericUpDown.NumericUpDown.Value = decimal.Parse( setting_ini.GetValue( "Form", "Opacity", "1.0" ) );

            hotKeyString = setting_ini.GetValue( "HOTKEY", "HOTKEY", "CTRL + SHIFT + V" );

            MOD_KEY mod_key = MOD_KEY.NONE;
            // Modifiers are found by substring and only the last character names the key, so "CTRL
            // + SHIFT + V" gives Control|Shift with V.
            mod_key |= hotKeyString.Contains( "CTRL" ) ? MOD_KEY.CONTROL : 0;
            mod_key |= hotKeyString.Contains( "SHIFT" ) ? MOD_KEY.SHIFT : 0;
            mod_key |= hotKeyString.Contains( "ALT" ) ? MOD_KEY.ALT : 0;
            Keys key = (Keys)Enum.Parse( typeof( Keys ), hotKeyString[ hotKeyString.Length - 1 ].ToString(), true );
            hotKey = new HotKeyWatcher( this.Handle, mod_key, key );
            hotKey.HotKeyPush += new EventHandler( hotKey_HotKeyPush );
            cbw = new ClipBoardWatcher( this.Handle );
            cbw.DrawClipBoard += new EventHandler( cbw_DrawClipBoard );

            //シリアライズから履歴を取得する
            ArrayList arrayList;
            BinaryFormatter f = new BinaryFormatter();
            // The binder limits what the history file may deserialize to an ArrayList and strings.
            f.Binder = new HistoryBinder();
            try {
                // A missing history file just means an empty start; any other read failure is
                // rethrown with a message asking the user to continue without history.
                using ( Stream s = new FileStream( historyFilePath, FileMode.Open, FileAccess.Read ) ) {
                    arrayList = (ArrayList)f.Deserialize( s );
                }
                foreach ( string str in arrayList ) {
                    listBox1.Items.Add( new ClipBoardItem( str ) );
                }
            } catch ( FileNotFoundException ) {
                //あきらめる
            } catch ( Exception e2 ) {
                //乱れていれば、メッセージを表示する。
                throw new Exception( "履歴ファイル(" + Path.GetFileName( historyFilePath ) + ")が壊れてるかも。\n" +
                                                            "続行を押して下さい。履歴を読み込まずに起動します。", e2 );
            }

            //テーブルが空かもしれないので一度チェックする(嘘。クリップボードは普通文字が入っている)
            cbw_DrawClipBoard( null, null );

            // Migemo is loaded only when both the DLL and the dictionary exist; if loading throws,
            // the field stays null and searches fall back to plain substring matching.
            migemoDllPath = setting_ini.GetValue( "Migemo", "DLL", migemoDllPath );
            migemoDictionaryPath = setting_ini.GetValue( "Migemo", "Dictionary", migemoDictionaryPath );
            if ( File.Exists( migemoDllPath ) && File.Exists( migemoDictionaryPath ) ) {
                try {
                    migemo = new Migemo( migemoDllPath, migemoDictionaryPath );
                } catch {
                    if ( migemo != null ) {
                        migemo.Dispose();
                    }
                    migemo = null;
                }
            }

            // Read after the startup clipboard check above, so that first check trims with the
            // default of 1000.
            historySize = int.Parse( setting_ini.GetValue( "History", "MaxCount", historySize.ToString() ) );
        }

        /// <summary>
        /// 履歴ファイルから文字列のリスト以外を読み込まない
        /// </summary>
        private sealed class HistoryBinder : SerializationBinder {
            /// <summary>
            /// Any type other than ArrayList or string stops deserialization with a
            /// SerializationException, which Form1_Load reports as a damaged file.
            /// </summary>
            public override Type BindToType( string assemblyName, string typeName ) {
                if ( typeName == typeof( ArrayList ).FullName ) {
                    return typeof( ArrayList );
                }
                if ( typeName == typeof( string ).FullName ) {
                    return typeof( string );
                }
                throw new SerializationException( typeName );
            }
        }

        /// <summary>
        /// The form is hidden as soon as it first appears, leaving only the tray icon until the hot
        /// key or an icon click shows it.
        /// </summary>
        private void Form1_Shown( object sender, EventArgs e ) {
            this.Hide();
        }
        private void 保存SToolStripMenuItem_Click( object sender, EventArgs e ) {
            Save();
        }

        /// <summary>
        /// Emptying the clipboard adds nothing to the history, since cbw_DrawClipBoard returns on
        /// empty text.
        /// </summary>
        private void クリアCToolStripMenuItem_Click( object sender, EventArgs e ) {
            Clipboard.Clear();
        }

        /// <summary>
        /// Replaces the clipboard watcher with a fresh one and reads the clipboard once, so
        /// anything copied meanwhile is picked up.
        /// </summary>
        private void 再登録RToolStripMenuItem_Click( object sender, EventArgs e ) {
            cbw.Dispose();
            cbw = new ClipBoardWatcher( this.Handle );
            cbw.DrawClipBoard += new EventHandler( cbw_DrawClipBoard );
            cbw_DrawClipBoard( null, EventArgs.Empty );
        }

        private void 終了XToolStripMenuItem_Click( object sender, EventArgs e ) {
            Application.Exit();
        }
        #endregion

        #region 編集

        private void 検索SToolStripMenuItem_Click( object sender, EventArgs e ) {
            searchTextBox.TextBox.Focus();
        }

        /// <summary>
        /// Searches downward from the entry after the selection; with nothing selected
        /// SelectedIndex is -1, so the search starts at the top. With no hit the selection stays
        /// where it was.
        /// </summary>
        private void 次を検索NToolStripMenuItem_Click( object sender, EventArgs e ) {
            if ( searchTextBox.TextBox.Text.Length > 0 ) {
                // At the last item the selection is stepped back one, so the search starts at the
                // last item again instead of past the end. With 10 items and 9 selected, the
                // search starts at 9. A single item is only deselected, and an empty list has
                // nothing to step back to.
                if ( listBox1.SelectedIndex == listBox1.Items.Count - 1 ) {
                    listBox1.SelectedIndices.Clear();
                    if ( listBox1.Items.Count > 1 ) {
                        listBox1.SelectedIndices.Add(listBox1.Items.Count - 2);
                    }
                }
                
                search( searchTextBox.TextBox.Text, listBox1.SelectedIndex + 1, listBox1.Items.Count - 1, 1 );
            } else {
                listBox1.SelectedIndices.Clear();
            }
        }

        private void 前を検索PToolStripMenuItem_Click( object sender, EventArgs e ) {
            if ( searchTextBox.TextBox.Text.Length > 0 ) {
                // With nothing selected, the search starts from the last entry itself, so it can
                // match too.
                if ( listBox1.SelectedIndex == -1 ) {
                    listBox1.SelectedIndices.Clear();
                    listBox1.SelectedIndices.Add(listBox1.Items.Count - 1);
                    search( searchTextBox.TextBox.Text, listBox1.SelectedIndex, 0, -1 );
                } else {
                    // Starts one above the selection; at the top this is -1 and search does
                    // nothing.
                    search( searchTextBox.TextBox.Text, listBox1.SelectedIndex - 1, 0, -1 );
                }

            } else {
                listBox1.SelectedIndices.Clear();
            }
        }

        /// <summary>
        /// Creates the full-text view on first use, placed from the AllLineView section of the
        /// settings, then toggles its visibility and reactivates this form so keyboard focus stays
        /// in the list.
        /// </summary>
        private void 全文表示AToolStripMenuItem_Click( object sender, EventArgs e ) {
            if ( allLineViewForm == null ) {

                allLineViewForm = new AllLineViewForm( this, listBox1, opacityToolStripNumericUpDown );
                Rectangle rect = new Rectangle( int.Parse( setting_ini.GetValue( "AllLineView", "X", "300" ) ),
                    int.Parse( setting_ini.GetValue( "AllLineView", "Y", "300" ) ),
                    int.Parse( setting_ini.GetValue( "AllLineView", "Width", "300" ) ),
                     int.Parse( setting_ini.GetValue( "AllLineView", "Height", "300" ) )
                    );
                allLineViewForm.Bounds = rect;

            }
            allLineViewForm.Visible = !allLineViewForm.Visible;
            this.Activate();
        }

        /// <summary>
        /// The first call to the toggle handler already shows the view, and it is shown and
        /// activated here either way, so this never hides it.
        /// </summary>
        private void 全文表示フォーカス移動AToolStripMenuItem_Click( object sender, EventArgs e ) {
            if ( allLineViewForm == null ) {
                全文表示AToolStripMenuItem_Click( null, EventArgs.Empty );
            }
            allLineViewForm.Visible = true;
            allLineViewForm.Activate();
        }

        private void バージョン情報AToolStripMenuItem_Click( object sender, EventArgs e ) {
            string message = "Ver " + Application.ProductVersion;
            MessageBox.Show( message, "ClipboardExtender" );
        }

        private void TextBox_PreviewKeyDown( object sender, PreviewKeyDownEventArgs e ) {
            // Escape returns focus from the search box to the list.
            if ( e.KeyCode == Keys.Escape ) {
                listBox1.Focus();
                e.IsInputKey = false;
            }
        }

        private void TextBox_KeyPress( object sender, KeyPressEventArgs e ) {
            // Shift+Enter searches upward and Enter downward; marking the key handled stops the
            // box from taking the Enter itself.
            if ( ModifierKeys == Keys.Shift && e.KeyChar == '\r' ) {
                前を検索PToolStripMenuItem_Click( null, EventArgs.Empty );
                e.Handled = true;
                return;
            } else if ( e.KeyChar == '\r' ) {
                次を検索NToolStripMenuItem_Click( null, EventArgs.Empty );
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Incremental search: each edit starts again from the top entry, and clearing the box
        /// clears the selection.
        /// </summary>
        private void TextBox_TextChanged( object sender, EventArgs e ) {
            if ( searchTextBox.TextBox.Text.Length > 0 ) {
                search( searchTextBox.TextBox.Text, 0, listBox1.Items.Count - 1, 1 );
            } else {
                listBox1.SelectedIndices.Clear();
            }
        }

        /// <summary>
        /// These three handlers back hidden menu items that carry Ctrl+A, Ctrl+C and Ctrl+V, and
        /// act only while the search box has focus.
        /// </summary>
        private void searchTextBoxSelectAllToolStripMenuItem_Click( object sender, EventArgs e ) {
            if ( searchTextBox.TextBox.Focused ) {
                searchTextBox.TextBox.SelectAll();
            }
        }

        private void searchTextBoxCopyToolStripMenuItem_Click( object sender, EventArgs e ) {
            if ( searchTextBox.TextBox.Focused ) {
                searchTextBox.TextBox.Copy();
            }
        }

        private void searchTextBoxPasteToolStripMenuItem_Click( object sender, EventArgs e ) {
            if ( searchTextBox.TextBox.Focused ) {
                searchTextBox.TextBox.Paste();
            }

        }
        #endregion
        
        #region event

        /// <summary>
        /// The hot key cycles through three states: a hidden form is shown with the list focused, a
        /// shown form without list focus gets it back, and a form whose list already has focus is
        /// hidden.
        /// </summary>
        private void hotKey_HotKeyPush( object sender, EventArgs e ) {
            if ( !Visible ) {
                Show();
                this.Activate();
                listBox1.Focus();
            } else if ( !listBox1.Focused ) {
                this.Activate();
                listBox1.Focus();
            } else {
                Visible = false;
            }
        }

        /// <summary>
        /// KeyPreview is on, so Escape hides the form from any of its controls.
        /// </summary>
        private void Form1_KeyDown( object sender, KeyEventArgs e ) {
            if ( e.KeyCode == Keys.Escape ) {
                this.Hide();
            }
        }

        /// <summary>
        /// 履歴アイテムをクリップボードに登録する
        /// </summary>
        private void listBox1_MouseDoubleClick( object sender, MouseEventArgs e ) {
            // Holding Ctrl keeps the window open after pasting; otherwise Close goes through
            // Form1_FormClosing, where a user close only hides the form.
            if ( e.Button == MouseButtons.Left && listBox1.SelectedItem != null ) {
                paste( ((ClipBoardItem)listBox1.SelectedItem).Text );
                if ( (ModifierKeys & Keys.Control) != Keys.Control ) {
                    this.Invoke( new Action( Close ) );
                }
            }
        }

        /// <summary>
        /// 履歴アイテムをクリップボードに登録する
        /// </summary>
        private void listBox1_KeyPress( object sender, KeyPressEventArgs e ) {
            // Enter, space and line feed all paste the lowest selected entry.
            if ( e.KeyChar == '\r' || e.KeyChar == ' ' || e.KeyChar == '\n' ) {
                if ( listBox1.SelectedItem != null ) {
                    paste( ((ClipBoardItem)listBox1.SelectedItem).Text );
                    if ( (ModifierKeys & Keys.Control) != Keys.Control ) {
                        this.Invoke( new Action( Close ) );
                    }
                    e.Handled = true;
                }
            }
        }

        private void listBox1_KeyDown( object sender, KeyEventArgs e ) {
            if ( e.KeyCode == Keys.Delete ) {
                selectedItemDelete();
            }
        }

        /// <summary>
        /// Finds the entry under the cursor and selects it alone unless it is already selected, so
        /// a right-click on part of a multi-selection keeps the whole selection for the extension
        /// menu.
        /// </summary>
        private void listBox1_MouseDown( object sender, MouseEventArgs e ) {
            int selectIndex = -1;
            for ( int i = 0; i < listBox1.Items.Count; i++ ) {
                Rectangle rect = listBox1.GetItemRectangle( i );
                Point mouse = listBox1.PointToClient( Control.MousePosition );
                if ( rect.Contains( mouse ) ) {
                    selectIndex = i;
                }
            }
            if ( !listBox1.SelectedIndices.Contains(selectIndex) ) {
                listBox1.SelectedIndices.Clear();
                listBox1.SelectedIndices.Add(selectIndex);
            }

        }

        /// <summary>
        /// アイテム選択中のみコンテキストメニューを開く
        /// </summary>
        private void listBox1_SelectedIndexChanged( object sender, EventArgs e ) {
            // With nothing selected, both the list's context menu and the Tools menu are turned
            // off, so scripts never run on an empty selection.
            if ( listBox1.SelectedIndex == -1 ) {
                listBox1.ContextMenuStrip = null;
                // An empty drop-down in place of null, which Mono's setter does not take.
                ツールTToolStripMenuItem.DropDown = new ToolStripDropDownMenu();
                ツールTToolStripMenuItem.Enabled = false;
            } else {
                listBox1.ContextMenuStrip = contextMenuStrip2;
                ツールTToolStripMenuItem.DropDown = contextMenuStrip2;
                ツールTToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on every clipboard change and on the calls from Form1_Load and re-registration.
        /// Non-empty text goes to the top of the list, and text already present moves there instead
        /// of being added twice, going by ClipBoardItem equality. The selection is then moved so
        /// that it stays on the same entry, and the list is cut back to historySize.
        /// </summary>
        private void cbw_DrawClipBoard( object sender, EventArgs e ) {
            // The tray icon spins on every notification, including changes that add nothing.
            NotifyIconAnimation();

            string text = Clipboard.GetText();
            int preIndex = listBox1.SelectedIndex;

            // A file list adds one path per line. The final line break is trimmed, so a single
            // file gives just its path. Mono answers true for any clipboard, then gives no list.
            StringCollection files = Clipboard.ContainsFileDropList() ? Clipboard.GetFileDropList() : null;
            if ( files != null ) {
                foreach ( string s in files ) {
                    text += s + Environment.NewLine;
                }
                text = text.TrimEnd( '\n', '\r' );
            }

            if ( text == null || text == "" ) {
                return;
            }

            if ( !listBox1.Items.Contains(new ClipBoardItem(text)) ) {
                listBox1.Items.Insert( 0, new ClipBoardItem( text ) );
            } else {
                int i = listBox1.Items.IndexOf(new ClipBoardItem(text));
                listBox1.Items.RemoveAt(i);
                listBox1.Items.Insert(0, new ClipBoardItem(text));
                // Entries below the moved one keep their places, and the moved one is the new top.
                if ( preIndex >= i ) {
                    preIndex = preIndex == i ? 0 : preIndex - 1;
                }
            }

            // A selection on any entry but the top is shifted down one for the new top entry, and
            // -1 becomes 0. For example, with entry 3 selected and new text, entry 4 is selected,
            // the same item. A selection on the top entry follows the new top instead.
            listBox1.SelectedIndices.Clear();
            if ( preIndex != 0 ) {
                preIndex++;
            }
            listBox1.SelectedIndices.Add(preIndex);
            
            // Removes from the end back to historySize, so with a limit of 1000 and 1001 entries
            // only index 1000 goes.
            if ( listBox1.Items.Count > historySize ) {
                for ( int i = listBox1.Items.Count - 1; i >= historySize; i-- ) {
                    listBox1.Items.RemoveAt( i );
                }
            }
        }

        #endregion

        /// <summary>
        /// Walks from startIndex toward endIndex and selects only the first match. The bounds keep
        /// i between the two ends and inside the list, so a start of -1 or an empty list runs no
        /// iterations. With no match the selection is left unchanged.
        /// </summary>
        private void search( string value, int startIndex, int endIndex, int step ) { //startIndex から endIndex へstep移動させながら検索

            for ( int i = startIndex;
                 i >= Math.Min( startIndex, endIndex ) &&
                 i <= Math.Max( startIndex, endIndex ) &&
                 i >= 0 && i < listBox1.Items.Count; i += step ) {
                if ( IsHit( value, ((ClipBoardItem)listBox1.Items[ i ]).Text ) ) {
                    listBox1.SelectedIndices.Clear();
                    listBox1.SelectedIndices.Add(i);
                    break;
                }
            }
        }

        /// <summary>
        /// 空白区切りのAnd(先頭が-なら否定)で文字列の一致を検出します。
        /// migemoに対応しています。
        /// </summary>
        /// <param name="searchValues" ></param>
        /// <param name="text" ></param>
        /// <returns></returns>
        private bool IsHit( string searchValues, string text ) {


            // All terms must match. With no terms, as for a string of spaces, the result is true.
            bool isHit = true;
            // Line breaks are removed, so a term can match across the lines of an entry, and
            // lowercasing makes plain matching case-insensitive.
            text = text.ToLower().Replace( Environment.NewLine, "" );

            // Terms are separated by ASCII or full-width spaces, and a leading '-' turns a term
            // into an exclusion, so "abc -xyz" hits text that contains abc and not xyz.
            string[ ] searchSplits = searchValues.Split( new char[ ] { ' ', '　' }, StringSplitOptions.RemoveEmptyEntries );
            foreach ( string str in searchSplits ) {
                bool not = str.StartsWith( "-" );

                // Every leading dash is stripped, so "--x" is the same exclusion as "-x".
                string value = str.TrimStart( '-' );
                // Migemo is used only for terms of three or more characters starting with an
                // uppercase ASCII letter; the check is made before the term is lowercased.
                bool useMigemo = (migemo != null && migemo.IsEnable && value.Length >= 3 && (value[ 0 ] >= 'A' && value[ 0 ] <= 'Z'));
                value = value.ToLower();
                bool isMatch;
                if ( useMigemo ) {
                    // Full-width digits are shifted by the distance between the two digit ranges,
                    // so the Migemo query sees ASCII digits.
                    int diff = '０' - '0';
                    for ( char c = '０'; c <= '９'; c++ ) {
                        value = value.Replace( c, (char)(c - diff) );
                    }
                    try {
                        isMatch = migemo.GetRegex( value ).IsMatch( text );
                    } catch ( ArgumentException ) {
                        isMatch = false;
                    }
                } else {
                    isMatch = text.Contains( value );
                }

                isMatch = not ? !isMatch : isMatch;

                if ( !isMatch ) {
                    isHit = false;
                    break;
                }
            }
            return isHit;
        }

        /// <summary>
        /// Spins the tray icon on a background thread so the clipboard handler returns at once: two
        /// rounds through frames 1, 2, 3 and back to 0, 250 ms apart, about two seconds in all.
        /// Each change is made on the UI thread through Invoke.
        /// </summary>
        private void NotifyIconAnimation() {
            new Thread( new ThreadStart(
            () => {
                try {
                    for ( int i = 0; i < 2; i++ ) {
                        for ( int j = 1; j <= icons.Length; j++ ) {
                            if ( j == icons.Length ) {
                                this.Invoke( new Action<Icon>(
                                    ( icon ) => { notifyIcon1.Icon = icon; } ),
                                    icons[ 0 ] );
                            } else {

                                this.Invoke( new Action<Icon>(
                                    ( icon ) => { notifyIcon1.Icon = icon; } ),
                                    icons[ j ] );
                            }
                            Thread.Sleep( 250 );
                        }

                    }
                } catch ( InvalidOperationException ) {
                    // The form was closed on exit while the icon turned, so the turning ends here.
                }
            }
            ) ) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Showing the form selects the newest entry, so the hot key followed by Enter pastes the
        /// latest text.
        /// </summary>
        private void Form1_VisibleChanged( object sender, EventArgs e ) {

            Form1_BoundsChanged( sender, e );
            if ( this.Visible && listBox1.Items.Count > 0 ) {

                listBox1.SelectedIndices.Clear();
                listBox1.SelectedIndices.Add(0);
            }
        }

        private void Form1_BoundsChanged( object sender, EventArgs e ) {
            if ( this.Visible ) {
                lastBounds = Bounds;
            }
        }

        /// <summary>
        /// Records the top-level window of whatever is in front, unless that is this form, its
        /// context menu or the full-text view, so paste can return to the window the user came
        /// from.
        /// </summary>
        private void timer2_Tick( object sender, EventArgs e ) {
            IntPtr foreHWnd = GetForegroundWindow();
            if ( foreHWnd != this.Handle && foreHWnd != IntPtr.Zero && foreHWnd != contextMenuStrip2.Handle ) {
                if ( allLineViewForm == null || foreHWnd != allLineViewForm.Handle ) {
                    while ( GetParent( foreHWnd ) != IntPtr.Zero ) {
                        foreHWnd = GetParent( foreHWnd );
                    }
                    beforeHwnd = foreHWnd;
                }
            }
        }

        private void notifyIcon1_MouseClick( object sender, MouseEventArgs e ) {
            if ( e.Button == MouseButtons.Left ) {
                Visible = !Visible;
                Activate();
            }
        }

        /// <summary>
        /// テーブル上の選択中のアイテムをテーブルから削除する。
        /// </summary>
        private void selectedItemDelete() {

            // Only the lowest selected entry is removed. Removing the top entry also empties the
            // clipboard, and the change that follows adds nothing because the text is then empty.
            if ( listBox1.SelectedItem != null ) {
                if ( listBox1.SelectedIndex == 0 ) {
                    Clipboard.Clear();
                }
                listBox1.Items.RemoveAt( listBox1.SelectedIndex );
            }
        }

        /// <summary>
        /// オーバーロード。一時的に別のアプリにフォーカスし、貼り付けした後、元の位置に戻る
        /// </summary>
        private void paste( string text ) {
            paste( beforeHwnd, text );
        }

        /// <summary>
        /// オーバーロード。一時的に別のアプリにフォーカスし、貼り付けした後、元の位置に戻る
        /// </summary>
        private void paste( IntPtr hWnd, string text ) {
            // Puts the text on the clipboard and narrows a multi-selection to its lowest entry.
            // Unless Shift is held, the target window is brought forward and, after a 300 ms pause
            // for it to take focus, sent Ctrl+V; with Shift the text is only placed on the
            // clipboard.
            lock ( this ) {
                if ( string.IsNullOrEmpty( text ) ) {
                    return;
                }

                int index = listBox1.SelectedIndex;
                Clipboard.SetText( text );
                listBox1.SelectedIndices.Clear();
                listBox1.SelectedIndices.Add(index);
                if ( (ModifierKeys & Keys.Shift) != Keys.Shift ) {
                    SetForegroundWindow( hWnd );
                    Thread.Sleep( 300 );
                    SendKeys.Send( "^v" );
                }
            }
        }

        private void Form1_FormClosing( object sender, FormClosingEventArgs e ) {
            // Closes by the user only hide the form; closes for other reasons, such as
            // Application.Exit, save and release resources.
            if ( e.CloseReason == CloseReason.UserClosing ) {
                this.Hide();
                e.Cancel = true;
            } else {
                Save();
                hotKey.Dispose();
                cbw.Dispose();
                // Mono's NotifyIcon( IContainer ) stays out of components, which would dispose it.
                notifyIcon1.Dispose();
                if ( migemo != null ) {
                    migemo.Dispose();
                }

            }
        }

        /// <summary>
        /// Writes history as an ArrayList of strings, the only shape HistoryBinder accepts when it
        /// is read back, replacing the old file. Then writes every setting Form1_Load reads, with
        /// placement taken from lastBounds; the full-text view's bounds are written only if the
        /// view was ever created.
        /// </summary>
        private void Save() {
            //シリアライズテーブルの保存
            ArrayList arrListString = new ArrayList();
            foreach ( ClipBoardItem item in listBox1.Items ) {
                arrListString.Add( item.Text );

            }
            BinaryFormatter f = new BinaryFormatter();
            using ( Stream s = new FileStream( historyFilePath, FileMode.Create, FileAccess.Write ) ) {
                f.Serialize( s, arrListString );
            }

            setting_ini[ "location", "y" ] = lastBounds.Y.ToString();
            setting_ini[ "location", "x" ] = lastBounds.X.ToString();
            setting_ini[ "size", "x" ] = lastBounds.Width.ToString();
            setting_ini[ "size", "y" ] = lastBounds.Height.ToString();
            setting_ini[ "HOTKEY", "HOTKEY" ] = hotKeyString;
            setting_ini[ "Form", "Opacity" ] = opacityToolStripNumericUpDown.NumericUpDown.Value.ToString();
            setting_ini[ "History", "MaxCount" ] = historySize.ToString();
            setting_ini[ "Migemo", "DLL" ] = migemoDllPath;
            setting_ini[ "Migemo", "Dictionary" ] = migemoDictionaryPath;
            if ( allLineViewForm != null ) {
                setting_ini[ "AllLineView", "X" ] = allLineViewForm.Left.ToString();
                setting_ini[ "AllLineView", "Y" ] = allLineViewForm.Top.ToString();
                setting_ini[ "AllLineView", "Width" ] = allLineViewForm.Width.ToString();
                setting_ini[ "AllLineView", "Height" ] = allLineViewForm.Height.ToString();
            }
        }
    }
}
