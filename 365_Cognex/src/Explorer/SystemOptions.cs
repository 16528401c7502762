/*
 * Keeps named option objects in a static table and saves them as XML under one SystemOptions root
 * element in a single options file. It also returns previously stored option fragments as raw XML.
 * EnsureXmlDocument loads the file into a shared XmlDocument once and creates the object table;
 * GetOptions, Add and Write call it before anything else. Write serializes the registered objects
 * and copies over stored elements that were not registered again. The shared document is never
 * reloaded, so reads after a Write still see the file as it was first loaded.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Xml.Serialization;
using System.Threading;
using System.Globalization;

namespace Cognex.Explorer
{
    public abstract class SystemOptions
    {
        /// <summary>
        /// A relative name resolves against Options.ISEWriteDirectory, and a rooted name is used as
        /// it is. The name is read when the document is first loaded and again on each Write, so
        /// changing it after loading affects only where Write saves.
        /// </summary>
        private static string sFileName = "Options.xml";

        /// <summary>
        /// Keys are option names. Write skips a stored element whose name is a key with a non-null
        /// value, so a key must equal the element name its object serializes to. Otherwise the old
        /// copy and the new copy are both written.
        /// </summary>
        private static Hashtable sObjects;
        /// <summary>
        /// Stays null until the first EnsureXmlDocument call; that null also marks sObjects as not
        /// yet created.
        /// </summary>
        private static XmlDocument sDoc;

        public static string OptionsFileName
        {
            get
            {
                return sFileName;
            }
            set
            {
                try
                {
                    // A value with invalid path characters is ignored and the previous name is
                    // kept. A null value throws inside IndexOfAny, the empty catch absorbs it, and
                    // the name stays the same.
                    if(value.IndexOfAny(System.IO.Path.GetInvalidPathChars()) == -1)
                    {
                        sFileName = value;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Makes sure our XmlDocument is created.
        /// </summary>
        private static void EnsureXmlDocument()
        {
            // Only the first call does any work.
            if(sDoc == null)
            {
                sObjects = new Hashtable();
                sDoc = new XmlDocument();
                // With a null resolver, Load does not fetch external DTDs or entities.
                sDoc.XmlResolver = null;
                // Keeps stored elements' whitespace so that the OuterXml copied back in Write
                // keeps its layout.
                sDoc.PreserveWhitespace = true;
                string file;
                if(Path.IsPathRooted(OptionsFileName))
                {
                    file = OptionsFileName;
                }
                else
                {
                    file = Path.Combine(Options.ISEWriteDirectory, OptionsFileName);
                }
                // Load errors are swallowed. A missing file leaves the document empty, so
                // GetOptions then returns null for every name.
                if(File.Exists(file))
                {
                    try
                    {
                        using(Stream stream = File.OpenRead(file))
                        {
                            sDoc.Load(stream);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Returns the xml of the option that corresponds to the 'name' parameter, as read from file.
        /// If the 'name' could not be found in the xml document the function will return null.
        /// </summary>
        public static string GetOptions(string name)
        {
            EnsureXmlDocument();
            return ReadDoc(sDoc, name);
        }

        /// <summary>
        /// Parses a separate file on every call and touches no shared state. Open or parse failures
        /// leave the document empty, so the result is null.
        /// </summary>
        public static string GetOptionsFrom(FileInfo file, string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                using(FileStream stream = file.OpenRead())
                {
                    doc.Load(stream);
                }
            }
            catch {}
            return ReadDoc(doc, name);
        }

        /// <summary>
        /// Scans top-level nodes in document order with a case-sensitive match. A SystemOptions
        /// node is searched one level down for the first child named name, and any other top-level
        /// node matches if its own name equals name. For example, name "Grid" finds
        /// &lt;SystemOptions&gt;&lt;Grid/&gt;&lt;/SystemOptions&gt; and returns the Grid element's
        /// outer XML. Asking for "SystemOptions" only matches a child of that name, never the root
        /// itself.
        /// </summary>
        private static string ReadDoc(XmlDocument doc, string name)
        {
            string ret = null;
            XmlNode child = null;
            if(doc != null)
            {
                foreach(XmlNode node in doc.ChildNodes)
                {
                    if(node.Name.Equals("SystemOptions"))
                    {
                        foreach(XmlNode kid in node.ChildNodes)
                        {
                            if(kid.Name.Equals(name))
                            {
                                child = kid;
                                break;
                            }
                        }
                    }
                    else if(node.Name.Equals(name))
                    {
                        child = node;
                    }
                    if(child != null)
                    {
                        break;
                    }
                }
            }
            if(child != null)
            {
                ret = child.OuterXml;
            }
            return ret;
        }

        /// <summary>
        /// Adds an object to be serialized and written out to file the next time the 'Write' method is called.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="obj"></param>
        public static void Add(string name, object obj)
        {
            EnsureXmlDocument();
            // A later Add with the same name replaces the earlier object.
            sObjects[name] = obj;
        }

        /// <summary>
        /// Writes out all objects registered through the 'Add' method.
        /// </summary>
        public static void Write()
        {
            EnsureXmlDocument();
            CultureInfo curculture = Thread.CurrentThread.CurrentCulture;
            // The thread culture is switched to invariant for the whole write, and the finally
            // block restores the caller's culture even when serialization or file I/O throws.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                // The whole document is built in memory first, so the file is opened and truncated
                // only after serialization has succeeded. A failure before that point leaves the
                // old file intact.
                MemoryStream buf = new MemoryStream();
                // A null encoding makes the writer emit UTF-8.
                XmlTextWriter xmlWriter = new XmlTextWriter(buf, null);
                xmlWriter.Formatting = Formatting.Indented;
                xmlWriter.Indentation = 2;

                // Start writing document.
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteComment("In-Sight(R) Explorer Options File");
                xmlWriter.WriteStartElement("SystemOptions");

                // Hashtable order is used here, not insertion order. Each object is serialized
                // with an XmlSerializer for its runtime type.
                foreach(object obj in sObjects.Values)
                {
                    XmlSerializer s = new XmlSerializer(obj.GetType());
                    s.Serialize(xmlWriter, obj);
                }
                // Copies over stored elements that were not replaced: only XmlElement children of
                // a SystemOptions node whose name has no non-null entry in sObjects. WriteRaw
                // bypasses the writer's indentation, so line breaks and two spaces are added by
                // hand to match the layout.
                foreach(XmlNode node in sDoc.ChildNodes)
                {
                    if(node.Name.Equals("SystemOptions"))
                    {
                        foreach(XmlNode child in node.ChildNodes)
                        {
                            if(child is XmlElement && sObjects[child.Name] == null)
                            {
                                xmlWriter.WriteRaw("\r\n  " + child.OuterXml + "\r\n");
                            }
                        }
                    }
                }
                xmlWriter.WriteEndElement();
                xmlWriter.Flush();
                string file;
                // Uses the same path rule as EnsureXmlDocument, so reads and writes target the
                // same file unless OptionsFileName changed in between.
                if(Path.IsPathRooted(OptionsFileName))
                {
                    file = OptionsFileName;
                }
                else
                {
                    file = Path.Combine(Options.ISEWriteDirectory, OptionsFileName);
                }
                string dir = Path.GetDirectoryName(file);
                if(!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                byte[] buffer = buf.ToArray();
                // FileMode.Create overwrites any existing file completely.
                using(FileStream fs = new FileStream(file, FileMode.Create))
                {
                    fs.Write(buffer, 0, buffer.Length);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = curculture;
            }
        }
    }
}
