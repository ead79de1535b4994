using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ClipBoardViewer {
    /// <summary>
    /// The menu entry of one extension: a source file, compiled when the entry is made, with a
    /// public static method that takes an ExtensionArgs.
    /// </summary>
    class ExtensionToolStripItem : ToolStripMenuItem {
        private MethodInfo method;
        // The menu that holds the extensions.
        private ContextMenuStrip owner;

        public ExtensionToolStripItem( string path, string text, ContextMenuStrip owner )
            : base( text ) {
            this.owner = owner;
            string extension = Path.GetExtension( path );
            if ( !CodeDomProvider.IsDefinedExtension( extension ) ) {
                throw new NotSupportedException( extension + " をコンパイルできません。" );
            }
            CompilerParameters parameters = new CompilerParameters( new string[ ] { "System.dll", Assembly.GetExecutingAssembly().Location } );
            parameters.GenerateInMemory = true;
            CompilerResults results;
            using ( CodeDomProvider provider = CodeDomProvider.CreateProvider( CodeDomProvider.GetLanguageFromExtension( extension ) ) ) {
                results = provider.CompileAssemblyFromFile( parameters, path );
            }
            if ( results.Errors.HasErrors ) {
                string message = "コンパイルエラー:";
                foreach ( CompilerError error in results.Errors ) {
                    message += Environment.NewLine + error.ToString();
                }
                throw new InvalidOperationException( message );
            }
            foreach ( Type type in results.CompiledAssembly.GetTypes() ) {
                foreach ( MethodInfo m in type.GetMethods( BindingFlags.Public | BindingFlags.Static ) ) {
                    ParameterInfo[ ] parameterInfos = m.GetParameters();
                    if ( parameterInfos.Length == 1 && parameterInfos[ 0 ].ParameterType == typeof( ExtensionArgs ) ) {
                        method = m;
                        return;
                    }
                }
            }
            throw new MissingMethodException( "ExtensionArgs を一つ取る public static メソッドがありません。" );
        }

        /// <summary>
        /// Runs the extension. result is what it put in Out; false when it cancels the paste.
        /// </summary>
        public bool Execute( ExtensionArgs args, out string result ) {
            method.Invoke( null, new object[ ] { args } );
            result = args.Out;
            return !args.IsPasteCancel;
        }
    }
}
