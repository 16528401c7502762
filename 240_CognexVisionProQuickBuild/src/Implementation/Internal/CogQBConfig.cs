/*
 * Keeps an application's window size, position, maximized state, UI language and a
 * most-recently-used file list in an XML config file in the parent folder of the user's
 * application data path. Load reads that file into the XmlDocument held in _dom, first creating it
 * from CreateTemplate when it is missing, and rewrites it with defaults when reading fails. Save
 * writes the current values back into the same document and saves it. Save should follow a Load,
 * since it edits nodes of the loaded document and cannot add missing app-setting nodes.
 * AffixFileName keeps the recent file list newest-first and capped at MaxMRUSize entries.
 */
namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;

    public class CogQBConfig : CogConfigBase
    {
        /// <summary>
        /// Indexes into _appKeys, so each constant must match the position of its key there (0 is
        /// "width", 5 is "language").
        /// </summary>
        private const int _iSizeWidth = 0;
        private const int _iSizeHeight = 1;
        private const int _iLocationX = 2;
        private const int _iLocationY = 3;
        private const int _iMaximized = 4;
        private const int _iLanguage = 5;
        /// <summary>
        /// Recent file names, newest first; Load fills it from MRU1 upward and Save writes entry i
        /// back as MRU(i+1).
        /// </summary>
        private List<string> _recentFiles = new List<string>();
        private XmlDocument _dom = new XmlDocument();
        private string[] _appKeys = new string[] { "width", "height", "x", "y", "maximized", "language" };

        public CogQBConfig()
            : base()
        {
            // Keeps UserAppDataPath up to and including its last backslash, then adds the calling
            // assembly name; for a path "A\B\C" and assembly "App" this gives
            // "A\B\App.exe.config".
            FileName = Application.UserAppDataPath.Substring(0, Application.UserAppDataPath.LastIndexOf('\\') + 1) +
                       Assembly.GetCallingAssembly().GetName().Name +
                       ".exe.config";
        }

        /// <summary>
        /// Returns the live list, so changes made by callers are written out by the next Save.
        /// </summary>
        public List<string> RecentFileNames
        {
            get
            {
                return _recentFiles;
            }
        }

        public static int MaxMRUSize
        {
            get
            {
                return _maxFileSize;
            }
        }

        /// <summary>
        /// Moves or adds fileName to the top of the list and returns true only when the name was
        /// not already there. Comparison is the list's exact, case-sensitive string match.
        /// </summary>
        public bool AffixFileName( string fileName )
        {
            // If file name exists, remove, insert at top
            if ( _recentFiles.Contains( fileName ) )
            {
                // An existing entry is only moved, so the list length does not change and nothing
                // needs trimming.
                _recentFiles.RemoveAt( _recentFiles.IndexOf( fileName ) );
                _recentFiles.Insert(0, fileName );
                return false;
            }

            // If MRU list full, remove bottom item
            if ( _recentFiles.Count == _maxFileSize )
                _recentFiles.RemoveAt( _maxFileSize - 1 );

            // Put the new file at the beginning of the MRU list
            _recentFiles.Insert( 0, fileName );
            // With five entries already present, the oldest (index 4) was dropped above, so the
            // count stays at five.
            return true;
        }

        /// <summary>
        /// Accepts 0 through _maxFileSize inclusive, so 0 and 5 return true while -1 and 6 return
        /// false.
        /// </summary>
        public bool Bound( int range )
        {
            if ( range < 0 || range > _maxFileSize )
                return false;

            return true;
        }

        /// <summary>
        /// Builds the default document text: a 568 by 461 window, not maximized, placed a third of
        /// the way across and down the screen that contains point (0,0), with an empty RecentFiles
        /// section.
        /// </summary>
        private string CreateTemplate()
        {
            System.Text.StringBuilder template = new System.Text.StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            template.Append("\n<configuration>");
            template.Append("\n  <appSettings>");
            template.Append("\n    <add key=\"width\" value=\"568\" />");
            template.Append("\n    <add key=\"height\" value=\"461\" />");
            // For a 1920 by 1080 screen this gives x = 640 and, on the next line, y = 360.
            template.AppendFormat( "\n    <add key=\"x\" value=\"{0}\" />", Screen.GetBounds(new Point(0, 0)).Width / 3 );
            template.AppendFormat( "\n    <add key=\"y\" value=\"{0}\" />", Screen.GetBounds(new Point(0, 0)).Height / 3 );
            template.AppendFormat( "\n    <add key=\"maximized\" value=\"{0}\" />", false);

            // Sets Language as a side effect, so callers that rebuild the template also reset the
            // current language to the UI culture's two-letter code.
            Language = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            template.AppendFormat("\n    <add key=\"language\" value=\"{0}\" />", Language);

            template.Append("\n  </appSettings>");
            template.Append("\n  <configSections>");
            template.Append("\n      <section name=\"RecentFiles\" type =\"FileNames\" />");
            template.Append("\n  </configSections>");
            template.Append("\n  <RecentFiles>");
            template.Append("\n  </RecentFiles>"); 
            template.Append("\n</configuration>");

            return template.ToString();
        }

        private void CreateConfigFile(string fileName)
        {
			// Replaces the whole in-memory document with the template before saving, so any
			// previously loaded content in _dom is discarded.
			_dom.LoadXml(CreateTemplate());
            _dom.Save(fileName);
        }

        private void Dump()
        {
            // Console.WriteLine prints an empty line for any key GetNamedValue does not find.
            for (int index = 0; index < _appKeys.Length; index++)
                System.Console.WriteLine( GetNamedValue( _appKeys[index], "appSettings" ) );

            for (int index = 0; index < _maxFileSize; index++)
                Console.WriteLine(GetNamedValue("RecentFiles/", "MRU" + index));
        }

        public void Load()
        {
            Load( FileName );
        }
        
        private int ReadAppValue( int index )
        {
            XmlNode node = GetNode( "appSettings", _appKeys[index] );
            // Throws when the key's node is missing or its value is not an integer; Load relies on
            // its catch block to handle either case.
            return Convert.ToInt32( node.Attributes.GetNamedItem("value").Value );
        }

        /// <summary>
        /// Load an XML document from the file name.
        /// If the document fails to load it will still have a WellFormed document.
        /// If the file is missing or not well formed then a sample one will be created.
        /// </summary>
        public void Load(string fileName)
        {
            // If the file doesn't exisit, create the sample config file 
            if (!File.Exists(fileName))
                CreateConfigFile(fileName);

            // The file will either exist or be created
            try
            {
                // Any failure from here on, such as malformed XML or an unreadable size or
                // position value, sends control to the catch block, which rewrites the file with
                // defaults.
                _dom.Load(fileName);

                // App settings
                _size.Width = ReadAppValue(_iSizeWidth);
                _size.Height = ReadAppValue(_iSizeHeight);
                _point.X = ReadAppValue(_iLocationX);
                _point.Y = ReadAppValue(_iLocationY);

                // Older files may lack the maximized and language keys, so they are added to the
                // in-memory document here; they reach disk only when Save runs.
                XmlNode node = GetNode("appSettings", _appKeys[_iMaximized]);

                if (node == null)
                {
                    node = _dom.CreateNode(XmlNodeType.Element, "add", "");

                    XmlAttribute attribute = _dom.CreateAttribute("key");
                    attribute.Value = _appKeys[_iMaximized];
                    node.Attributes.Append(attribute);

                    attribute = _dom.CreateAttribute("value");
                    attribute.Value = "False";
                    node.Attributes.Append(attribute);

                    _dom.SelectSingleNode("/configuration/appSettings").AppendChild( node );
                    _maximized = false;
                }
                else
                    _maximized = Convert.ToBoolean(node.Attributes.GetNamedItem("value").Value);


                node = GetNode("appSettings", _appKeys[_iLanguage]);

                if (node == null)
                {
                    node = _dom.CreateNode(XmlNodeType.Element, "add", "");

                    XmlAttribute attribute = _dom.CreateAttribute("key");
                    attribute.Value = _appKeys[_iLanguage];
                    node.Attributes.Append(attribute);

                    attribute = _dom.CreateAttribute("value");
                    attribute.Value = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
                    node.Attributes.Append(attribute);

                    _dom.SelectSingleNode("/configuration/appSettings").AppendChild(node);
                    Language = attribute.Value;
                }
                else
                    Language = node.Attributes.GetNamedItem("value").Value;

                //RecentFiles section
                _recentFiles.Clear();
                // Reads MRU1 through MRU5 in order and stops at the first missing key, so with
                // MRU1, MRU2 and MRU4 present only two names are loaded.
                for (int index = 1; index <= _maxFileSize; index++)
                {
                    node = GetNode( "RecentFiles", "MRU" + index.ToString() );

                    if (node == null)
                        break;
                    else
                        _recentFiles.Add(node.Attributes.GetNamedItem("value").Value);
                }
            }
            catch (Exception ex)
            {
                // Bad XML file, replace it with a sample one
                CreateConfigFile(fileName);

                // Load an empty config
                Size = new Size(568, 461);
                // Matches the template's default position, a third of the screen's width and
                // height.
                Location = new Point(Screen.GetBounds( new Point( 0, 0 )).Width / 3, Screen.GetBounds(new Point(0, 0)).Height / 3);
                _recentFiles.Clear();
            }
        }

        private string GetNamedValue(string Key, string section)
        {
            // The key is placed into the XPath inside single quotes as given; a missing node
            // yields null instead of an exception.
            XmlNode node = _dom.SelectSingleNode( "/configuration/" + section + "/add[@key='" + Key + "']" );

            if (node == null)
                return null;

            return node.Attributes["value"].Value;
        }

        private XmlNode GetNode( string section, string key )
        {
            return _dom.SelectSingleNode( "/configuration/" + section + "/add[@key='" + key + "']" );
        }

        public void Save()
        {
            Save( FileName );
        }
        
        private void WriteAppValue( int index, string value )
        {
            XmlNode node = GetNode( "appSettings", _appKeys[index] );
            // Assumes the node exists; a missing key makes this throw, which is why the maximized
            // and language nodes are added during Load.
            node.Attributes.GetNamedItem("value").Value = value;
        }

        public void Save(string fileName)
        {
            // App settings
            WriteAppValue( _iSizeWidth, this.Size.Width.ToString());
            WriteAppValue( _iSizeHeight, this.Size.Height.ToString());

            // A negative coordinate is not written, so the previously stored value remains in the
            // file.
            if ( this.Location.X >= 0 )
                WriteAppValue( _iLocationX, this.Location.X.ToString());

            if ( this.Location.Y >= 0 )
                WriteAppValue( _iLocationY, this.Location.Y.ToString());

            WriteAppValue( _iMaximized, Maximized.ToString() );
            WriteAppValue( _iLanguage, Language );

            // RecentFiles section
            for (int index = 1; index < 6; index++)
            {
                XmlNode node = GetNode( "RecentFiles", "MRU" + index.ToString() );

                if (node == null)
                {
                    // New entries
                    if (_recentFiles.Count >= index)
                    {
                        node = _dom.CreateNode(XmlNodeType.Element, "add", null );

                        // Key
                        XmlAttribute key = _dom.CreateAttribute("key");
                        key.Value = "MRU" + index.ToString();

                        // Value
                        XmlAttribute file = _dom.CreateAttribute("value");
                        file.Value = _recentFiles[index - 1];

                        node.Attributes.Append(key);
                        node.Attributes.Append(file);

                        XmlNode xn = _dom.SelectSingleNode("/configuration/RecentFiles");
                        // Recreates the RecentFiles section if it is missing from the loaded
                        // document, so new entries always have a parent.
                        if (xn == null)
                            xn = _dom.SelectSingleNode("/configuration").AppendChild(_dom.CreateElement("RecentFiles"));
                        xn.AppendChild(node);
                    }
                }
                else if (_recentFiles.Count < index)
                {
                    // Remove old entries
                    XmlNode xn = _dom.SelectSingleNode("/configuration/RecentFiles");
                    xn.RemoveChild(node);
                }
                else
                    // update existing entries
                    node.Attributes.GetNamedItem("value").Value = _recentFiles[index - 1];
            }

            _dom.Save(fileName);
        }

        /// <summary>
        /// Shared by every instance; MaxMRUSize, Bound, AffixFileName and Load use it, while Save's
        /// loop uses a fixed bound that equals it.
        /// </summary>
        private static int _maxFileSize = 5;
    }
}
