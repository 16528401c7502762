using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Cognex.VisionPro;
using Ionic.Zip;

namespace Cognex.FieldCalibrationApplication.Core
{
    /// <summary>
    /// Exception thrown by ConfigurationFileHandler if XML file not found
    /// </summary>
    public class ConfigurationFileHandlerXmlFileNotFoundException : Exception
    {
        /// <summary>
        /// Constructor implicitly calls Exception()
        /// </summary>
        public ConfigurationFileHandlerXmlFileNotFoundException() { }
    }

    /// <summary>
    /// Exception thrown by ConfigurationFileHandler if XML element not found
    /// </summary>
    public class ConfigurationFileHandlerXmlElementNotFoundException : Exception
    {
        /// <summary>
        /// Call Exception() with the specified message
        /// </summary>
        /// <param name="msg">The message to pass to Exception(string)</param>
        public ConfigurationFileHandlerXmlElementNotFoundException(string msg) : base(msg) { }
    }


    /// <summary>
    /// Exception thrown by ConfigurationFileHandler if an invalid sensor id is encountered
    /// </summary>
    public class ConfigurationFileHandlerInvalidSensorIdException : Exception
    {
        /// <summary>
        /// Constructor implicitly calls Exception()
        /// </summary>
        public ConfigurationFileHandlerInvalidSensorIdException() { }
    }


    /// <summary>
    /// Exception thrown by ConfigurationFileHandler if an invalid number of sensors is specified
    /// </summary>
    public class ConfigurationFileHandlerInvalidNumSensorsException : Exception
    {
        /// <summary>
        /// Constructor implicitly calls Exception()
        /// </summary>
        public ConfigurationFileHandlerInvalidNumSensorsException() { }
    }


    /// <summary>
    /// Exception thrown by ConfigurationFileHandler if a VPP file can't be found
    /// </summary>
    public class ConfigurationFileHandlerVppFileNotFoundException : Exception
    {
        /// <summary>
        /// Call Exception() with the specified message
        /// </summary>
        /// <param name="msg">The message to pass to Exception(string)</param>
        public ConfigurationFileHandlerVppFileNotFoundException(string msg) : base(msg) { }
    }


    /// <summary>
    /// Exception thrown by ConfigurationFileHandler if an acquisition fifo fails to load from file
    /// </summary>
    public class ConfigurationFileHandlerAcqFifoLoadException : Exception
    {
        /// <summary>
        /// Constructor implicitly calls Exception()
        /// </summary>
        public ConfigurationFileHandlerAcqFifoLoadException() { }
    }


    /// <summary>
    /// Class containing static functions for Save/Loading FieldCalibrationApplication configuration files
    /// </summary>
    public static class ConfigurationFileHandler
    {
        /// <summary>
        /// Save a main.xml file
        /// </summary>
        /// <param name="filename">The xml filename to save the acq fifo model names, serial numbers, and VPP filenames, as well as main.xml related settings</param>
        /// <param name="numSensors">The number of sensors</param>
        /// <param name="modelNames">The sensor model names</param>
        /// <param name="serialNumbers">The sensor serial numbers</param>
        /// <param name="vppFilenames">The sensor VPP filenames</param>
        /// <param name="motionControlSystem">Whether a motion control system is used or not</param>
        /// <param name="mcPluginFilename">The filename of the motion controller plugin dll</param>
        /// <param name="useDS1000OutputBankTriggerLine">Whether DS1000 digital output 7 is used to trigger the image acquisition</param>
        /// <param name="inputBankLineNumber">DS1000 digital input line number to use as image acquisition trigger</param>
        private static void SaveXml(string filename, int numSensors,
                                    List<string> modelNames, List<string> serialNumbers, List<string> vppFilenames,
                                    string motionControlSystem, string mcPluginFilename,
                                    bool useDS1000OutputBankTriggerLine, int inputBankLineNumber)
        {
            // Every argument is checked before the output file is created, so a bad call never
            // leaves a partly written main.xml behind.
            if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentException("filename");
            }

            if (modelNames == null)
            {
                throw new ArgumentNullException("modelNames");
            }

            if (serialNumbers == null)
            {
                throw new ArgumentNullException("serialNumbers");
            }

            if (vppFilenames == null)
            {
                throw new ArgumentNullException("vppFilenames");
            }

            // The three lists are written side by side by index, so each must hold exactly
            // numSensors entries; a mismatch would either drop entries or throw partway through
            // writing.
            if (modelNames.Count != numSensors)
            {
                throw new ArgumentException("modelNames");
            }

            if (serialNumbers.Count != numSensors)
            {
                throw new ArgumentException("serialNumbers");
            }

            if (vppFilenames.Count != numSensors)
            {
                throw new ArgumentException("vppFilenames");
            }

            // The line number is only checked and written when the trigger line is used; otherwise
            // any value, including negative ones, is accepted and never stored.
            if (useDS1000OutputBankTriggerLine && (inputBankLineNumber < 0))
            {
                throw new ArgumentOutOfRangeException("inputBankLineNumber");
            }

            Trace.WriteLine("Saving XML to " + filename);
            var settings = new System.Xml.XmlWriterSettings();
            settings.Indent = true;
            using (var xmlWriter = System.Xml.XmlWriter.Create(filename, settings))
            {

            xmlWriter.WriteStartDocument();
            xmlWriter.WriteComment("This file is generated by the FieldCalibrationApplication.");
            xmlWriter.WriteStartElement("Configuration");
            // The timestamp uses the current culture's format, and ReadXml only traces it back out
            // and never parses it.
            xmlWriter.WriteAttributeString("datetime", System.DateTime.UtcNow.ToString());

            // Begin "Sensors" element
            xmlWriter.WriteStartElement("Sensors");

            // NumSensors is written ahead of the Sensor elements; ReadXml compares it against the
            // ids it actually finds to detect missing or extra sensors.
            xmlWriter.WriteElementString("NumSensors", numSensors.ToString());
            for (int i = 0; i < numSensors; i++)
            {
                xmlWriter.WriteStartElement("Sensor");
                // The id is the list index, so ReadXml can put each sensor back into the same slot
                // whatever order the elements arrive in.
                xmlWriter.WriteAttributeString("id", i.ToString());
                xmlWriter.WriteElementString("ModelName", modelNames[i]);
                xmlWriter.WriteElementString("SerialNumber", serialNumbers[i]);
                xmlWriter.WriteElementString("VppFilename", vppFilenames[i]);
                xmlWriter.WriteEndElement();  // "Sensor" element
            }

            xmlWriter.WriteEndElement(); // "Sensors" element

            xmlWriter.WriteElementString("MotionControlSystem", motionControlSystem);
            xmlWriter.WriteElementString("MotionControllerPluginFilename", mcPluginFilename);
            // The element is present only when the trigger line is used; ReadXml treats its
            // absence as "not used" and sets the line number to -1.
            if (useDS1000OutputBankTriggerLine)
            {
                xmlWriter.WriteStartElement("DS1000OutputBankTriggerLine");
                xmlWriter.WriteAttributeString("inputBankLineNumber", inputBankLineNumber.ToString());
                xmlWriter.WriteEndElement(); // DS1000OutputBank element
            }
            xmlWriter.WriteEndElement(); // "Configuration" element

            xmlWriter.WriteEndDocument();

            // The writer is closed explicitly because it holds the file open, and Save zips this
            // file straight after the call.
            xmlWriter.Flush();
            xmlWriter.Close();
            }
        }

        /// <summary>
        /// Load a main.xml file and save the acq fifo model names, serial numbers, and file filenames, as well as main.xml related settings
        /// </summary>
        /// <param name="filename">The xml filename to load</param>
        /// <param name="modelNames">The sensor model names</param>
        /// <param name="serialNumbers">The sensor serial numbers</param>
        /// <param name="vppFilenames">The sensor VPP filenames</param>
        /// <param name="motionControlSystem">Whether a motion control system is used or not</param>
        /// <param name="mcPluginFilename">The filename of the motion controller plugin dll</param>
        /// <param name="useDS1000OutputBankTriggerLine">Whether DS1000 digital output 7 is used to trigger the image acquisition</param>
        /// <param name="inputBankLineNumber">DS1000 digital input line number to use as image acquisition trigger</param>
        private static void ReadXml(string filename,
                                    List<string> modelNames, List<string> serialNumbers, List<string> vppFilenames,
                                    out string motionControlSystem, out string mcPluginFilename,
                                    out bool useDS1000OutputBankTriggerLine, out int inputBankLineNumber)
        {
            // Zero out motionControlSystem & mcPluginFilename in case they
            // are not reassigned before we return.
            motionControlSystem = String.Empty;
            // Both out values are assigned before any check can throw, so callers always see
            // initialised strings.
            mcPluginFilename = String.Empty;

            if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentException("filename");
            }

            if (modelNames == null)
            {
                throw new ArgumentNullException("modelNames");
            }

            if (serialNumbers == null)
            {
                throw new ArgumentNullException("serialNumbers");
            }

            if (vppFilenames == null)
            {
                throw new ArgumentNullException("vppFilenames");
            }

            // The caller's lists are reused as outputs, so any earlier contents are discarded even
            // if the read fails later.
            modelNames.Clear();
            serialNumbers.Clear();
            vppFilenames.Clear();

            Trace.WriteLine("Reading XML from " + filename);
            var xmlReaderSettings = new System.Xml.XmlReaderSettings();
            // DTD processing is prohibited and no resolver is set, so the file cannot pull in
            // external entities or documents.
            xmlReaderSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
            xmlReaderSettings.XmlResolver = null;
            using (var xmlReader = System.Xml.XmlReader.Create(filename, xmlReaderSettings))
            {


            if (!xmlReader.ReadToFollowing("Configuration"))
            {
                throw new ConfigurationFileHandlerXmlElementNotFoundException("Configuration");
            }
            var dateTime = xmlReader.GetAttribute("datetime");
            Trace.WriteLine("dateTime: " + dateTime);

            // Begin "Configuration" element
            int numSensors = 0;
            // found[id] records which slots a Sensor element has filled, which catches both
            // duplicate ids and gaps in the numbering.
            List<bool> found = new List<bool>();
            if (!xmlReader.ReadToFollowing("Sensors"))
            {
                throw new ConfigurationFileHandlerXmlElementNotFoundException("Sensors");
            }
            // This loop stops at the Sensors end tag, so Sensor elements found later in the
            // document are never read.
            while (xmlReader.Read())
            {
                // Begin "Sensors" element
                if ((xmlReader.NodeType == System.Xml.XmlNodeType.EndElement) &&
                    xmlReader.Name.Equals("Sensors"))
                {
                    // End "Sensors" element
                    break;
                }
                else if ((xmlReader.NodeType == System.Xml.XmlNodeType.Element) && xmlReader.Name.Equals("NumSensors"))
                {
                    // ReadElementContentAsInt moves the reader past the element, so the next Read
                    // continues with the following sibling; non-numeric content throws.
                    numSensors = xmlReader.ReadElementContentAsInt();
                }
                else if ((xmlReader.NodeType == System.Xml.XmlNodeType.Element) && xmlReader.Name.Equals("Sensor"))
                {
                    // Begin "Sensor" element
                    int id = Convert.ToInt32(xmlReader.GetAttribute("id"));
                    // Convert.ToInt32 of a missing attribute gives 0, so a Sensor without an id is
                    // taken as sensor 0.
                    if (id < 0)
                    {
                        throw new ConfigurationFileHandlerInvalidSensorIdException();
                    }

                    // ReadToFollowing searches forward through the document, not just within this
                    // Sensor, so a missing child would pick up the next sensor's element.
                    if (!xmlReader.ReadToFollowing("ModelName"))
                    {
                        throw new ConfigurationFileHandlerXmlElementNotFoundException("ModelName");
                    }
                    var modelName = xmlReader.ReadElementContentAsString();


                    if (!xmlReader.ReadToFollowing("SerialNumber"))
                    {
                        throw new ConfigurationFileHandlerXmlElementNotFoundException("SerialNumber");
                    }
                    var serialNumber = xmlReader.ReadElementContentAsString();


                    if (!xmlReader.ReadToFollowing("VppFilename"))
                    {
                        throw new ConfigurationFileHandlerXmlElementNotFoundException("VppFilename");
                    }
                    var vppFilename = xmlReader.ReadElementContentAsString();
                    Trace.WriteLine("id " + id + ", modelName: " + modelName + ", serialNumber: " + serialNumber + ", vppFilename: " + vppFilename);

                    // The lists grow with empty placeholders up to the id, so ids can arrive in
                    // any order. For example, ids 2 then 0 grow the lists to 3 and leave slot 1
                    // unfound.
                    while (modelNames.Count <= id)
                    {
                        found.Add(false);
                        modelNames.Add(String.Empty);
                        serialNumbers.Add(String.Empty);
                        vppFilenames.Add(String.Empty);
                    }

                    // A second Sensor with the same id is rejected rather than overwriting the
                    // first.
                    if (found[id])
                    {
                        throw new ConfigurationFileHandlerInvalidSensorIdException();
                    }
                    found[id] = true;
                    modelNames[id] = modelName;
                    serialNumbers[id] = serialNumber;
                    vppFilenames[id] = vppFilename;
                } // End "Sensor" element                
            }

            // The highest id + 1 must equal NumSensors and every slot must be filled. For example,
            // NumSensors 3 with ids 0 and 2 fails because slot 1 is still false.
            if ((numSensors != found.Count) || found.Contains(false))
            {
                throw new ConfigurationFileHandlerInvalidNumSensorsException();
            }

            // Read motionControlSystem
            if (!xmlReader.ReadToFollowing("MotionControlSystem"))
            {
                throw new ConfigurationFileHandlerXmlElementNotFoundException("MotionControlSystem");
            }
            motionControlSystem = xmlReader.ReadElementContentAsString();
            if (!xmlReader.ReadToFollowing("MotionControllerPluginFilename"))
            {
                throw new ConfigurationFileHandlerXmlElementNotFoundException("MotionControllerPluginFilename");
            }
            mcPluginFilename = xmlReader.ReadElementContentAsString();

            Trace.WriteLine("useMotionController: " + motionControlSystem + ", motionControllerPluginFilename: " + mcPluginFilename);

            // Read useDS1000OutputBankTriggerLine
            useDS1000OutputBankTriggerLine = false;
            // -1 marks "no trigger line"; it matches the range SaveXml allows when the flag is
            // false.
            inputBankLineNumber = -1;
            // This element is optional, so if it is not found the defaults above stand.
            if (xmlReader.ReadToFollowing("DS1000OutputBankTriggerLine"))
            {
                useDS1000OutputBankTriggerLine = true;
                inputBankLineNumber = Convert.ToInt32(xmlReader.GetAttribute("inputBankLineNumber"));
                Trace.WriteLine("DS1000OutputBank, inputBankLineNumber " + inputBankLineNumber);
            }

            xmlReader.Close();
            }
        }


        /// <summary>
        /// Save a field calibration application configuration file
        /// </summary>
        /// <param name="filename">The filename of the configuration file to save</param>
        /// <param name="acqFifos">The acquisition fifos to save</param>
        /// <param name="motionControlSystem">Whether a motion control system is used or not</param>
        /// <param name="mcPluginFilename">The filename of the motion controller plugin dll</param>
        /// <param name="useDS1000OutputBankTriggerLine">Whether DS1000 digital output 7 is used to trigger the image acquisition</param>
        /// <param name="inputBankLineNumber">DS1000 digital input line number to use as image acquisition trigger</param>
        /// <param name="deployment">Whether the configuration file is being saved for deployment</param>
        /// <param name="calibrationFilename">The full path to the 3D calibration file</param>
        public static void Save(string filename, List<ICogAcqFifo> acqFifos,
                                string motionControlSystem, string mcPluginFilename,
                                bool useDS1000OutputBankTriggerLine, int inputBankLineNumber,
                                bool deployment, string calibrationFilename)
        {
            Trace.WriteLine("Saving configuration file to " + filename + "...");

            // A null entry in the list would fail later, after temp files already exist, so it is
            // rejected up front.
            if ((acqFifos == null) || acqFifos.Contains(null))
            {
                throw new ArgumentNullException("acqFifos");
            }

            if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentException("filename");
            }

            // The calibration file is only needed for deployment, where it is written into each
            // fifo before saving.
            if (deployment)
            {
                if (String.IsNullOrEmpty(calibrationFilename))
                {
                    throw new ArgumentException("calibrationFilename");
                }

                if (!File.Exists(calibrationFilename))
                {
                    throw new FileNotFoundException(calibrationFilename);
                }
            }


            // Create a temp directory to save the configuration file under, so the directory gets deleted when we're done.
            var tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(tempFolder);

            string f;
            List<string> tempFiles = new List<string>();

            // Construct the .zip file
            ZipFile zip = new ZipFile();

            List<string> modelNames = new List<string>();
            List<string> serialNumbers = new List<string>();
            List<string> filenames = new List<string>();

            for (int i = 0; i < acqFifos.Count; i++)
            {
                // Save the acq fifos and the parameters main.xml refers to
                string modelName = FrameGrabberHandler.GetModelName(acqFifos[i].FrameGrabber);
                string serialNumber = FrameGrabberHandler.GetSerialNumber(acqFifos[i].FrameGrabber);
                // The sensor index prefix keeps the entry names unique even when two sensors share
                // a model name and serial number. For example: "0_ModelA_1234.vpp".
                f = i + "_" + modelName + "_" + serialNumber + ".vpp";
                modelNames.Add(modelName);
                serialNumbers.Add(serialNumber);
                filenames.Add(f);
                f = Path.Combine(tempFolder, f);
                if (deployment)
                {
                    // This changes the caller's fifo objects in place, not a copy; the change
                    // stays after Save returns.
                    AcqFifoHandler.SetFieldCalibrationParameters(acqFifos[i], calibrationFilename, false);
                }
                AcqFifoHandler.Save(acqFifos[i], f);
                // An empty directory path puts every entry at the root of the archive, which is
                // where Load looks them up by bare name.
                zip.AddFile(f, string.Empty);
                tempFiles.Add(f);
            }
            f = Path.Combine(tempFolder, "main.xml");
            // SaveXml receives the bare entry names, not temp paths, so main.xml refers to entries
            // inside the zip.
            SaveXml(f, acqFifos.Count, modelNames, serialNumbers, filenames,
                    motionControlSystem, mcPluginFilename, useDS1000OutputBankTriggerLine, inputBankLineNumber);
            zip.AddFile(f, string.Empty);

            tempFiles.Add(f);

            // The zip reads the added files while saving, so the temp files can only be deleted
            // after this call. If anything throws earlier, the temp folder is left behind.
            zip.Save(filename);

            // Clean up
            foreach (var filename1 in tempFiles)
            {
                File.Delete(filename1);
            }
            if (Directory.Exists(tempFolder))
            {
                // Directory.Delete without recursion only succeeds because every file placed in
                // the folder was deleted above.
                Directory.Delete(tempFolder);
            }
        }


        /// <summary>
        /// Load a configuration file
        /// </summary>
        /// <param name="filename">The filename of the configuration file</param>
        /// <param name="acqFifos">The acquisition fifos loaded</param>
        /// <param name="modelNames">The sensor model names</param>
        /// <param name="serialNumbers">The sensor serial numbers</param>
        /// <param name="motionControlSystem">Whether a motion control system is used or not</param>
        /// <param name="mcPluginFilename">The filename of the motion controller plugin dll</param>
        /// <param name="useDS1000OutputBank">Whether DS1000 digital output 7 is used to trigger the image acquisition</param>
        /// <param name="inputBankLineNumber">DS1000 digital input line number to use as image acquisition trigger</param>
        public static void Load(string filename, List<ICogAcqFifo> acqFifos,
                                List<string> modelNames, List<string> serialNumbers,
                                out string motionControlSystem, out string mcPluginFilename,
                                out bool useDS1000OutputBank, out int inputBankLineNumber)
        {
            Trace.WriteLine("Loading configuration file from " + filename + "...");

            // Both outputs are assigned before validation, as the language requires for out
            // parameters on every path, including when an exception is thrown.
            motionControlSystem = String.Empty;
            mcPluginFilename = String.Empty;

            if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentException("filename");
            }

            if (!File.Exists(filename))
            {
                throw new FileNotFoundException(filename);
            }

            if (acqFifos == null)
            {
                throw new ArgumentNullException("acqFifos");
            }

            if (modelNames == null)
            {
                throw new ArgumentNullException("modelNames");
            }

            if (serialNumbers == null)
            {
                throw new ArgumentNullException("serialNumbers");
            }

            // The output lists are cleared first, so a failed load leaves them empty or partly
            // filled, never holding stale data.
            acqFifos.Clear();
            modelNames.Clear();
            serialNumbers.Clear();

            using (ZipFile zip = ZipFile.Read(filename))
            {

            var tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(tempFolder);

            // Make sure there is an xml file
            if (zip.EntryFileNames.Where(s => s.Contains(".xml")).Count() == 0)
            {
                throw new ConfigurationFileHandlerXmlFileNotFoundException();
            }
            string f;
            List<string> tempFiles = new List<string>();
            var mainXml = zip.EntryFileNames.Where(s => s.Contains(".xml")).First();
            var ze = zip[mainXml];
            // Entries whose path would resolve outside the temp folder are refused before anything
            // is extracted.
            f = GetExtractionPath(tempFolder, ze.FileName);
            if (f == null)
            {
                throw new ConfigurationFileHandlerXmlFileNotFoundException();
            }
            ze.Extract(tempFolder, ExtractExistingFileAction.OverwriteSilently);
            // The VPP entry names from main.xml go into tempFiles, which then serves as the list
            // of entries to extract.
            ReadXml(f,
                modelNames, serialNumbers, tempFiles,
                out motionControlSystem, out mcPluginFilename,
                out useDS1000OutputBank, out inputBankLineNumber);
            File.Delete(f);
            foreach (string vpp in tempFiles)
            {
                // Every sensor named in main.xml must have its own VPP entry in the archive.
                if (!zip.ContainsEntry(vpp))
                {
                    throw new ConfigurationFileHandlerVppFileNotFoundException(vpp);
                }
                ze = zip[vpp];
                f = GetExtractionPath(tempFolder, ze.FileName);
                if (f == null)
                {
                    throw new ConfigurationFileHandlerVppFileNotFoundException(vpp);
                }
                ze.Extract(tempFolder, ExtractExistingFileAction.OverwriteSilently);
                ICogAcqFifo acqFifo = null;
                try
                {
                    // Any load failure becomes a single exception type, and the extracted file is
                    // deleted first so it does not remain in the temp folder.
                    acqFifo = AcqFifoHandler.Load(f);
                }
                catch
                {
                    File.Delete(f);
                    throw new ConfigurationFileHandlerAcqFifoLoadException();
                }
                File.Delete(f);
                if (acqFifo == null)
                {
                    throw new ConfigurationFileHandlerAcqFifoLoadException();
                }
                // Fifos are added in sensor id order, matching modelNames and serialNumbers index
                // for index.
                acqFifos.Add(acqFifo);
            }
            // Non-recursive delete; if extraction wrote extra files, for example subfolders from
            // an entry path, this throws.
            Directory.Delete(tempFolder);
            }
        }


        /// <summary>
        /// Get the full path a zip entry extracts to, or null if it lies outside the folder
        /// </summary>
        /// <param name="folder">The folder the entry is extracted into</param>
        /// <param name="entryName">The zip entry name</param>
        private static string GetExtractionPath(string folder, string entryName)
        {
            var baseFolder = Path.GetFullPath(folder);
            // The trailing separator stops a sibling folder whose name only starts with the same
            // prefix from passing the StartsWith check. For example, "C:\tmp\abc" would otherwise
            // match "C:\tmp\abcd\x".
            if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFolder += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves ".." segments, so an entry such as "..\x" resolves outside the
            // base folder and is refused.
            var fullPath = Path.GetFullPath(Path.Combine(baseFolder, entryName));
            if (!fullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return fullPath;
        }
    }
}
