/*
 * Loads a key=value text file into case-insensitive section and key dictionaries, answers lookups
 * from them with a caller default, and on every assignment rewrites the file from those
 * dictionaries alone. The constructor parses the file once, and getSection is shared by parsing
 * and assignment, so both create sections on demand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ClipBoardViewer {
    /// <summary>
    /// Plain ini text of [section] lines and key=value lines. Names ignore case, as on Windows.
    /// Setting a value writes the whole file at once.
    /// </summary>
    class IniFile {
        private string path;
        private Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>( StringComparer.OrdinalIgnoreCase );

        public IniFile( string path ) {
            this.path = path;
            // With no file the sections stay empty, and the first assignment creates the file.
            if ( !File.Exists( path ) ) {
                return;
            }
            Dictionary<string, string> section = null;
            foreach ( string line in File.ReadAllLines( path ) ) {
                string text = line.Trim();
                int idx = text.IndexOf( '=' );
                // The header test comes first, so "[a=b]" names section "a=b" rather than setting
                // a key.
                if ( text.StartsWith( "[" ) && text.EndsWith( "]" ) ) {
                    section = getSection( text.Substring( 1, text.Length - 2 ).Trim() );
                } else if ( section != null && idx > 0 ) {
                    // Splits at the first '=', so "k=a=b" stores "a=b" under "k"; a repeated key
                    // keeps the later value, and lines before any header or starting with '=' are
                    // dropped.
                    section[ text.Substring( 0, idx ).Trim() ] = text.Substring( idx + 1 ).Trim();
                }
            }
        }

        private Dictionary<string, string> getSection( string name ) {
            Dictionary<string, string> section;
            if ( !sections.TryGetValue( name, out section ) ) {
                section = new Dictionary<string, string>( StringComparer.OrdinalIgnoreCase );
                sections.Add( name, section );
            }
            return section;
        }

        public string GetValue( string section, string key, string defaultValue ) {
            Dictionary<string, string> keys;
            string value;
            if ( sections.TryGetValue( section, out keys ) && keys.TryGetValue( key, out value ) ) {
                return value;
            }
            return defaultValue;
        }

        public string this[ string section, string key ] {
            set {
                getSection( section )[ key ] = value;
                StringBuilder text = new StringBuilder();
                // Output holds only the parsed sections and keys, so dropped lines and blank lines
                // are lost on save.
                foreach ( KeyValuePair<string, Dictionary<string, string>> s in sections ) {
                    text.AppendLine( "[" + s.Key + "]" );
                    foreach ( KeyValuePair<string, string> pair in s.Value ) {
                        text.AppendLine( pair.Key + "=" + pair.Value );
                    }
                }
                File.WriteAllText( path, text.ToString() );
            }
        }
    }
}
