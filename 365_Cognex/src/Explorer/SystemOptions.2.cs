namespace Cognex.Explorer
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.IO;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Threading;

	/// <summary>Helper methods for options. Options are stored in an Xml file, that contains an element for each individual
	/// options group. This provides a common set of methods to access and update options in that file.
	/// A file is created if necessary.</summary>
	public abstract class SystemOptions
	{
		#region Properties

		/// <summary>
		/// Relative names resolve against Options.ISEWriteDirectory on both read and write; rooted
		/// names are used as given.
		/// </summary>
		public static string OptionsFileName
		{
			get { return sFileName; }
			// A value with invalid path characters is ignored and the previous name kept; a null
			// value throws inside the try and is swallowed the same way.
			set
			{
				try
				{
					if (value.IndexOfAny(Path.GetInvalidPathChars()) == -1)
					{
						sFileName = value;
					}
				}
				catch { }
			}
		}

		#endregion

		#region Static Methods

		/// <summary>Read an options element from the options file.</summary>
		/// <param name="name">Will find first element with this name, or a child of "SystemOptions" element.</param>
		/// <returns>String containing XML for element if found, null otherwise.</returns>
		/// <remarks>No Exceptions are thrown.</remarks>
		public static string GetOptions (string name)
		{
			string retVal = null;
			XmlNode elem = null;

			// The file is read only once per process, so changing OptionsFileName afterwards
			// affects where Write saves but not what GetOptions returns. sObjects is also created
			// here, so Add and Write call it first when nothing was read yet.
			if (sDoc == null)
			{
				sObjects = new Hashtable ();
				sDoc = new XmlDocument ();
				sDoc.PreserveWhitespace = true;
				sDoc.XmlResolver = null;

				string path;
				if (Path.IsPathRooted (OptionsFileName))
				{
					path = OptionsFileName;
				}
				else
				{
					path = Path.Combine (Options.ISEWriteDirectory, OptionsFileName);
				}

				// A missing or unparsable file leaves an empty document, and every lookup then
				// returns null.
				if (File.Exists (path))
				{
					try
					{
						using (Stream fileStream = File.OpenRead (path))
						{
							// Get the XML objects
							sDoc.Load (fileStream);
						}
					}
					catch { }
				}
			}

			// Matches either a child of the SystemOptions root or a top-level element of that
			// name, taking the first found.
			foreach (XmlNode child in sDoc.ChildNodes)
			{
				if (child.Name.Equals ("SystemOptions"))
				{
					// Look for specific node
					foreach (XmlNode subChild in child.ChildNodes)
					{
						if (subChild.Name.Equals (name))
						{
							elem = subChild;
							break;
						}
					}
				}
				else if (child.Name.Equals (name))
				{
					// This will exit if first child matches
					elem = child;
				}
				// Exit if we found what we want
				if (elem != null)
				{
					break;
				}
			}

			// If we found something, return it
			if (elem != null)
			{
				retVal = elem.OuterXml;
			}

			return retVal;
		}

		/// <summary>Adds an object to the writer. Type of object is based on name. 
		/// If same name is added multiple times the item written will be the one that was added last.
		/// Object types allowed are primitives, and serializable object whose members are primitives.</summary>
		/// <param name="name">Name of property written in options xml file.</param>
		/// <param name="obj">Type based on this parameter.</param>
		public static void Add (string name, object obj)
		{
			// Keyed by name, so a second Add with the same name replaces the first.
			if (sDoc == null)
			{
				GetOptions (name);
			}
			sObjects[name] = obj;
		}

		/// <summary>Writes the options file.</summary>
		public static void Write ()
		{
			if (sDoc == null)
			{
				GetOptions (string.Empty);
			}
			// Numbers need to be written out in invariant culture
			CultureInfo prevCulture = Thread.CurrentThread.CurrentCulture;
			// XmlSerializer formats numbers with the current culture, so it is switched to
			// invariant for the write and restored in finally, even on failure.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

			try
			{
				// Create xml writer
				MemoryStream memStream = new MemoryStream ();
				XmlTextWriter writer = new XmlTextWriter (memStream, null);

				// Use XmlSerializer to write objects
				writer.Formatting = Formatting.Indented;
				writer.Indentation = 2;
				writer.WriteStartDocument ();
				writer.WriteComment ("In-Sight(R) Explorer Options File");
				writer.WriteStartElement ("SystemOptions");
				// Each object is serialized under its type's root element name, and those names
				// are what GetOptions later looks up.
				foreach (object obj in sObjects.Values)
				{
					XmlSerializer serializer = new XmlSerializer (obj.GetType ());
					serializer.Serialize (writer, obj);
				}

				// Write unknown stuff back out (from last XmlDocument read)
				foreach (XmlNode child in sDoc.ChildNodes)
				{
					if (child.Name.Equals ("SystemOptions"))
					{
						// Elements from the last read file that were not re-added are copied
						// through raw, so options owned by other groups survive a save. The check
						// is against the Add name, so it only avoids duplicates when that name
						// equals the element name.
						foreach (XmlNode subChild in child.ChildNodes)
						{
							if (subChild is XmlElement)
							{
								// If this element didn't get written above, need to write it out now
								if (sObjects[subChild.Name] == null)
								{
									// WriteRaw bypasses the writer's indenting, so line breaks and
									// two-space indent are added by hand to match Indentation = 2.
									writer.WriteRaw ("\r\n  " + subChild.OuterXml + "\r\n");
								}
							}
						}
					}
				}

				writer.WriteEndElement ();
				writer.Flush ();

				// Write file
				string path;
				if (Path.IsPathRooted (OptionsFileName))
				{
					path = OptionsFileName;
				}
				else
				{
					path = Path.Combine (Options.ISEWriteDirectory, OptionsFileName);
				}
				string dir = Path.GetDirectoryName (path);

				if (!Directory.Exists (dir))
				{
					Directory.CreateDirectory (dir);
				}
				byte[] buf = memStream.ToArray ();
				// FileMode.Create truncates an existing file; the whole document is built in
				// memory first so a serialization failure never leaves a half-written file.
				using (FileStream fileStream = new FileStream (path, FileMode.Create))
				{
					fileStream.Write (buf, 0, buf.Length);
				}
			}
			catch
			{
				throw;
			}
			finally
			{
				// Restore culture
				Thread.CurrentThread.CurrentCulture = prevCulture;
			}
		}
		#endregion



		static string sFileName = "Options.xml";
		static Hashtable sObjects;
		static XmlDocument sDoc;
	}
}
