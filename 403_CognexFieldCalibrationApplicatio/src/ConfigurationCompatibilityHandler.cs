/*
 * Reads each sensor's identity and the line-scan motion settings from a set of acquisition fifos,
 * writes and reads those values as an XML document, and checks a later configuration against one
 * stored set. The static GetCompatibilityParams builds the values from live fifos, and Save and
 * Load carry the same values through a fixed sequence of XML elements. On an instance, Set or
 * SetAcqFifos stores one set and marks it defined, Check or CheckAcqFifos compares new values with
 * it, and Reset clears the defined flag so Set can run again. Property getters and Check throw the
 * undefined exception until a set is stored, and Set throws if one is already stored.
 */
using Cognex.FieldCalibration.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;

namespace Cognex.FieldCalibrationApplication.Core
{
    /// <summary>
    /// Holds one stored set of compatibility values behind a defined flag, plus static helpers that
    /// build, save and load such a set; the stored fields are only written by Set.
    /// </summary>
    public class ConfigurationCompatibilityHandler
    {
        /// <summary>
        /// Stored single channel flag; meaningful only while mIsValid is true.
        /// </summary>
        private Boolean mSingleChannel;
        private Double mDistancePerCycle;
        private Double mMotionSpeed;
        /// <summary>
        /// Gate for every getter except IsDefined and for Check; it starts false, becomes true in
        /// Set and goes back to false only in Reset.
        /// </summary>
        private Boolean mIsValid;
        /// ---------------------------------------------------------------------
        /// <summary>
        ///   Gets the sensor parameters;
        /// </summary>
        /// ---------------------------------------------------------------------
        public List<CogFieldCalibrateSensorParams> SensorParams
        {
            get
            {
                // Reading before Set, or after Reset, throws rather than returning the default
                // empty list.
                if (false == mIsValid)
                {
                    throw new ConfigurationCompatibilityHandlerUndefinedException();
                }
                // Returns the stored list itself rather than a copy, so a caller that edits it
                // changes what Check later compares against.
                return mSensorsParams;
            }
        }
        /// ---------------------------------------------------------------------
        /// <summary>
        ///   Gets the encoder type.
        /// </summary>
        /// ---------------------------------------------------------------------
        public CogFieldCalibrateEncoderType EncoderType
        {
            get
            {
                // Same gate as SensorParams: the field default of Motion is never returned while
                // the handler is undefined.
                if (false == mIsValid)
                {
                    throw new ConfigurationCompatibilityHandlerUndefinedException();
                }
                // mEncoderType is declared at the end of the class with an initial value of
                // Motion.
                return mEncoderType;
            }
        }
        /// ---------------------------------------------------------------------
        /// <summary>
        ///   Gets the single channel flag.
        /// </summary>
        /// ---------------------------------------------------------------------
        public Boolean SingleChannel
        {
            get
            {
                if (false == mIsValid)
                {
                    // Throws until Set has stored a value, even though the field already holds its
                    // default false.
                    throw new ConfigurationCompatibilityHandlerUndefinedException();
                }
                return mSingleChannel;
            }
        }
        /// ---------------------------------------------------------------------
        /// <summary>
        ///   Gets the distance per cycle.
        /// </summary>
        /// ---------------------------------------------------------------------
        public Double DistancePerCycle
        {
            get
            {
                if (false == mIsValid)
                {
                    // Returns the value exactly as stored, which Check compares with == rather
                    // than with a tolerance.
                    throw new ConfigurationCompatibilityHandlerUndefinedException();
                }
                return mDistancePerCycle;
            }
        }
        /// ---------------------------------------------------------------------
        /// <summary>
        ///   Gets the motion speed.
        /// </summary>
        /// ---------------------------------------------------------------------
        public Double MotionSpeed
        {
            get
            {
                if (false == mIsValid)
                {
                    // Same gate as the other getters; only IsDefined can be read safely at any
                    // time.
                    throw new ConfigurationCompatibilityHandlerUndefinedException();
                }
                return mMotionSpeed;
            }
        }
        /// ---------------------------------------------------------------------
        /// <summary>
        ///   Gets whether or not the handler contains valid compatibility data.
        /// </summary>
        /// ---------------------------------------------------------------------
        public Boolean IsDefined
        {
            get
            {
                // Never throws, so callers can test it before touching the other properties.
                return mIsValid;
            }
        }
        /// ---------------------------------------------------------------------
        /// <summary>
        ///   Gets the compatibility parameters from acquisition fifos.
        /// </summary>
        /// <param name="acqFifos">The acquisition fifos.</param>
        /// <param name="sensorList">The sensor list.</param>
        /// <param name="sensorsParams">The sensors parameters.</param>
        /// <param name="encoderType">The encoder type.</param>
        /// <param name="singleChannel">[out] boolean indicating if the single channel configuration is used.</param>
        /// <param name="distancePerCycle">[out] distance per cycle.</param>
        /// <param name="motionSpeed">[out] motion speed.</param>
        /// ---------------------------------------------------------------------
        public static void GetCompatibilityParams(List<ICogAcqFifo> acqFifos,
                                                  SensorList sensorList,
                                                  List<CogFieldCalibrateSensorParams> sensorsParams,
                                                  out CogFieldCalibrateEncoderType encoderType,
                                                  out Boolean singleChannel,
                                                  out Double distancePerCycle,
                                                  out Double motionSpeed)
        {
            // A null list and an empty list are both rejected before anything else runs.
            if (null == acqFifos)
            {
                throw new ArgumentNullException("acqFifos");
            }
            // Needed because the code below calls First() on the list, which throws on an empty
            // sequence.
            if (0 == acqFifos.Count)
            {
                throw new ArgumentException("acqFifos");
            }
            // The caller supplies and owns this list; it is cleared and refilled in place, one
            // entry per fifo.
            if (null == sensorsParams)
            {
                throw new ArgumentNullException("sensorsParams");
            }

            // Check
            AcqFifoHandler.Check(acqFifos, sensorList, /*isDualIris*/ true);

            // Sensor params
            SensorFamily sensorFamily = SensorHandler.GetSensorFamilyFromString(sensorList, AcqFifoHandler.GetAcqFifoName(acqFifos.First()));
            // Clearing means any earlier contents are lost even if a later fifo throws partway
            // through the loop.
            sensorsParams.Clear();
            // Entries are added in fifo order, and Check compares them by index, so the same
            // cameras in a different fifo order count as a mismatch.
            foreach (ICogAcqFifo acqFifo in acqFifos)
            {
                // A fifo without a frame grabber stops the whole build; sensorsParams may then
                // hold entries for the fifos before it.
                if (null == acqFifo.FrameGrabber)
                {
                    throw new AcqFifoHandlerNoFrameGrabberException();
                }
                CogFieldCalibrateSensorParams sensorParams;
                // Model, serial number, MAC address and firmware version come from
                // FrameGrabberHandler helpers, so these identity strings depend on the connected
                // hardware.
                sensorParams.model = FrameGrabberHandler.GetModelName(acqFifo.FrameGrabber);
                sensorParams.serialNumber = FrameGrabberHandler.GetSerialNumber(acqFifo.FrameGrabber);
                sensorParams.macAddress = FrameGrabberHandler.GetMacAddress(acqFifo.FrameGrabber);
                sensorParams.firmwareVersion = FrameGrabberHandler.GetFirmwareVersion(acqFifo.FrameGrabber);
                // The sensor family is taken from the first fifo only and applies to every fifo in
                // the list.
                if (SensorFamily.DS1000 == sensorFamily)
                {
                    sensorParams.encoderDirection = AcqFifoHandler.GetPositiveEncoderDirection(acqFifo, sensorList);
                }
                else
                {
                    // For families other than DS1000 the encoder direction is fixed, so it never
                    // differs between two sets built here.
                    sensorParams.encoderDirection = CogFieldCalibrateCameraDirection.StartToStop;
                }
                // The acquire direction is read for every family, unlike the encoder direction.
                sensorParams.acquireDirectionStartToStop = AcqFifoHandler.GetCameraAcquireDirection(acqFifo, sensorList);
                // Both strobe fields are given the same constants for every entry, so they never
                // differ between sets built by this method.
                sensorParams.strobeOffset = 0;
                sensorParams.isValidStrobeOffset = false;//avoiding set wrong strobe offset issue
                // The params type is a struct (its fields are assigned without new), so Add stores
                // a copy of this local value.
                sensorsParams.Add(sensorParams);
            }

            // Line scan params
            encoderType = CogFieldCalibrateEncoderType.Motion;
            // All line-scan values below come from the first fifo only; the other fifos add sensor
            // entries but not motion settings.
            if (SensorFamily.DS1000 == sensorFamily)
            {
                // Any motion input other than the three listed leaves encoderType at the Motion
                // value set just above.
                switch (acqFifos.First().OwnedLineScanParams.MotionInput)
                {
                    case CogMotionInputConstants.Internal:
                        encoderType = CogFieldCalibrateEncoderType.Motion;
                        break;
                    case CogMotionInputConstants.Simulated:
                        encoderType = CogFieldCalibrateEncoderType.SimulatedMotion;
                        break;
                    case CogMotionInputConstants.None:
                        encoderType = CogFieldCalibrateEncoderType.ExternalMotion;
                        break;
                }
                // For DS1000 the single channel flag is read directly from the line-scan params
                // rather than derived.
                singleChannel = acqFifos.First().OwnedLineScanParams.UseSingleChannel;
                distancePerCycle = acqFifos.First().OwnedLineScanParams.DistancePerCycle;
                motionSpeed = acqFifos.First().OwnedLineScanParams.ExpectedMotionSpeed;
            }
            else
            {
                // Other families expose motion settings as string custom properties, and the
                // string is matched exactly, case included.
                string motionInput = AcqFifoHandler.GetCustomPropertyValue(acqFifos.First(), "MotionInput");
                // An unrecognised or missing string falls through every case and keeps the default
                // Motion.
                switch (motionInput)
                {
                    case "Encoder":
                        encoderType = CogFieldCalibrateEncoderType.Motion;
                        break;
                    case "SimulatedEncoder":
                        encoderType = CogFieldCalibrateEncoderType.SimulatedMotion;
                        break;
                    case "Manual":
                        encoderType = CogFieldCalibrateEncoderType.ExternalMotion;
                        break;
                }
                // Derived from the encoder type: "Encoder" or an unrecognised value gives Motion
                // and false, while "SimulatedEncoder" or "Manual" gives true.
                singleChannel = (encoderType == CogFieldCalibrateEncoderType.Motion ? false : true);
                distancePerCycle = Convert.ToDouble(AcqFifoHandler.GetCustomPropertyValue(acqFifos.First(), "DistancePerCycle"));
                motionSpeed = Convert.ToDouble(AcqFifoHandler.GetCustomPropertyValue(acqFifos.First(), "ExpectedMotionSpeed"));
            }
        }
        /// ---------------------------------------------------------------------
        /// <summary>
        ///   Saves a compatibility XML file.
        /// </summary>
        /// <param name="filename">Path name to the XML configuration file.</param>
        /// <param name="sensorsParams">The sensors parameters.</param>
        /// <param name="encoderType">The encoder type.</param>
        /// <param name="singleChannel">Boolean indicating if the single channel configuration is used.</param>
        /// <param name="distancePerCycle">Distance per cycle.</param>
        /// <param name="motionSpeed">Motion speed.</param>
        /// ---------------------------------------------------------------------
        public static void Save(string filename,
                                List<CogFieldCalibrateSensorParams> sensorsParams,
                                CogFieldCalibrateEncoderType encoderType,
                                Boolean singleChannel,
                                Double distancePerCycle,
                                Double motionSpeed)
        {
            // Null or empty names are rejected before any file is created.
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentException("filename");
            }
            if (null == sensorsParams)
            {
                throw new ArgumentNullException("sensorsParams");
            }

            // The trace message records the target path before the file is opened.
            Trace.WriteLine("Saving configuration compatibility " + " XML to " + filename);

            XmlWriterSettings XMLSettings = new XmlWriterSettings();
            XMLSettings.Indent = true;
            // XmlWriter.Create with a path creates the file, replacing an existing one.
            XmlWriter writer = XmlWriter.Create(filename, XMLSettings);

            writer.WriteStartDocument();
            writer.WriteComment("This file is generated by the FieldCalibrationApplication.");
            // Load expects this element order: Sensors, then EncoderType, SingleChannel,
            // DistancePerCycle and MotionSpeed, because it reads forward with ReadToFollowing and
            // never looks back.
            writer.WriteStartElement("CalibrationCompatibility");

            // Sensors
            writer.WriteStartElement("Sensors");
            // Load uses numSensors as the upper bound for each Sensor id attribute.
            writer.WriteAttributeString("numSensors", sensorsParams.Count.ToString());
            for (int i = 0; i < sensorsParams.Count; ++i)
            {
                writer.WriteStartElement("Sensor");
                // Ids are written as 0, 1, 2 in list order, which is exactly the sequence Load
                // requires.
                writer.WriteAttributeString("id", i.ToString());
                writer.WriteElementString("Model", sensorsParams[i].model);
                writer.WriteElementString("SerialNumber", sensorsParams[i].serialNumber);
                writer.WriteElementString("MacAddress", sensorsParams[i].macAddress);
                writer.WriteElementString("FirmwareVersion", sensorsParams[i].firmwareVersion);
                // Enums are written by name so Enum.Parse in Load can turn them back into the same
                // values.
                writer.WriteElementString("EncoderDirection", sensorsParams[i].encoderDirection.ToString());
                writer.WriteElementString("AcquireDirectionStartToStop", sensorsParams[i].acquireDirectionStartToStop.ToString());
                // The validity flag is an attribute on StrobeOffset and the offset is its text
                // content; Load must read the attribute before the content.
                writer.WriteStartElement("StrobeOffset");
                writer.WriteAttributeString("isValid", sensorsParams[i].isValidStrobeOffset.ToString());
                writer.WriteValue(sensorsParams[i].strobeOffset.ToString());
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            // Written by enum name for the same Enum.Parse round trip used for the sensor
            // directions.
            writer.WriteElementString("EncoderType", encoderType.ToString());
            writer.WriteElementString("SingleChannel", singleChannel.ToString());
            // These values are written with ToString("R") and read back with double.Parse and
            // bool.Parse, so Check's exact comparison of the doubles holds after a load.
            writer.WriteElementString("DistancePerCycle", distancePerCycle.ToString("R"));
            writer.WriteElementString("MotionSpeed", motionSpeed.ToString("R"));

            writer.WriteEndElement();
            writer.WriteEndDocument();

            writer.Flush();
            // Closing the writer also closes the file; without Flush and Close the document could
            // stay incomplete on disk.
            writer.Close();
        }
        /// ---------------------------------------------------------------------
        /// <summary>
        ///   Loads a compatibility XML file.
        /// </summary>
        /// <param name="filename">Path name to the XML configuration file.</param>
        /// <param name="sensorsParams">The sensors parameters.</param>
        /// <param name="encoderType">[out] The encoder type.</param>
        /// <param name="singleChannel">[out] boolean indicating if the single channel configuration is used.</param>
        /// <param name="distancePerCycle">[out] distance per cycle.</param>
        /// <param name="motionSpeed">[out] motion speed.</param>
        /// ---------------------------------------------------------------------
        public static void Load(string filename,
                                List<CogFieldCalibrateSensorParams> sensorsParams,
                                out CogFieldCalibrateEncoderType encoderType,
                                out Boolean singleChannel,
                                out Double distancePerCycle,
                                out Double motionSpeed)
        {
            // Same argument rules as Save: an empty name or a null list throws before the file is
            // opened.
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentException("filename");
            }
            if (null == sensorsParams)
            {
                throw new ArgumentNullException("sensorsParams");
            }

            // Clear
            sensorsParams.Clear();
            // These defaults give the out parameters values first; on success every one of them is
            // overwritten from the file.
            encoderType = CogFieldCalibrateEncoderType.Motion;
            singleChannel = false;
            distancePerCycle = 0.01;
            motionSpeed = 100.0;

            Trace.WriteLine("Loading configuration compatibility XML from " + filename);

            XmlReaderSettings SecureSettings = new XmlReaderSettings();
            SecureSettings.DtdProcessing = DtdProcessing.Parse;
            // With no resolver, external references named in the document are not fetched while
            // parsing.
            SecureSettings.XmlResolver = null;
            // The using block disposes the reader, and so closes the file, on both success and
            // exception.
            using (XmlReader reader = XmlReader.Create(filename, SecureSettings))
            {

            // Sensors
            if (!reader.ReadToFollowing("Sensors"))
            {
                // A document without a Sensors element fails here, before any sensor is added to
                // the cleared list.
                throw new ConfigurationCompatibilityHandlerXmlElementNotFoundException("Sensors");
            }
            // The attribute is read while the reader sits on the Sensors start tag; int.Parse
            // throws if the attribute is missing or not a number.
            int numSensors = int.Parse(reader.GetAttribute("numSensors"));
            // Walks the nodes inside Sensors until its end tag; element names other than Sensor
            // are skipped by the switch.
            while (reader.Read())
            {
                // Stopping at the Sensors end tag leaves the reader ready for the forward searches
                // for the scalar elements below.
                if (reader.Name == "Sensors" && (reader.NodeType == XmlNodeType.EndElement))
                {
                    break;
                }
                else if (reader.NodeType == XmlNodeType.Element)
                {
                    // Only Sensor start tags matter; the child elements are consumed by the reads
                    // inside the case.
                    switch (reader.Name)
                    {
                        case "Sensor":
                            // Ids must count up from 0 in document order and stay below
                            // numSensors: with numSensors 2, ids 0 then 1 pass, but a first Sensor
                            // with id 1 throws because the list is still empty.
                            int sensorNum = int.Parse(reader.GetAttribute("id"));
                            if (sensorNum < 0 || sensorNum >= numSensors)
                            {
                                throw new ConfigurationCompatibilityHandlerXmlElementNotValidException();
                            }
                            else if (sensorNum != sensorsParams.Count)
                            {
                                throw new ConfigurationCompatibilityHandlerXmlElementNotValidException();
                            }
                            else
                            {
                                // Each child is found by searching forward from the current
                                // position, so the children must appear in the order Save writes
                                // them.
                                if (!reader.ReadToFollowing("Model"))
                                {
                                    throw new ConfigurationCompatibilityHandlerXmlElementNotFoundException("Model");
                                }
                                CogFieldCalibrateSensorParams sensorParams;
                                // ReadElementContentAsString reads the text and moves past the end
                                // tag, positioning the reader for the next search.
                                sensorParams.model = reader.ReadElementContentAsString();
                                if (!reader.ReadToFollowing("SerialNumber"))
                                {
                                    throw new ConfigurationCompatibilityHandlerXmlElementNotFoundException("SerialNumber");
                                }
                                sensorParams.serialNumber = reader.ReadElementContentAsString();
                                if (!reader.ReadToFollowing("MacAddress"))
                                {
                                    throw new ConfigurationCompatibilityHandlerXmlElementNotFoundException("MacAddress");
                                }
                                sensorParams.macAddress = reader.ReadElementContentAsString();
                                if (!reader.ReadToFollowing("FirmwareVersion"))
                                {
                                    throw new ConfigurationCompatibilityHandlerXmlElementNotFoundException("FirmwareVersion");
                                }
                                sensorParams.firmwareVersion = reader.ReadElementContentAsString();
                                if (!reader.ReadToFollowing("EncoderDirection"))
                                {
                                    throw new ConfigurationCompatibilityHandlerXmlElementNotFoundException("EncoderDirection");
                                }
                                // Enum.Parse throws on a name that is not a member of the
                                // direction enum, which aborts the whole load.
                                sensorParams.encoderDirection = (CogFieldCalibrateCameraDirection)Enum.Parse(typeof(CogFieldCalibrateCameraDirection), reader.ReadElementContentAsString());
                                if (!reader.ReadToFollowing("AcquireDirectionStartToStop"))
                                {
                                    throw new ConfigurationCompatibilityHandlerXmlElementNotFoundException("AcquireDirectionStartToStop");
                                }
                                sensorParams.acquireDirectionStartToStop = (CogFieldCalibrateCameraDirection)Enum.Parse(typeof(CogFieldCalibrateCameraDirection), reader.ReadElementContentAsString());
                                if (!reader.ReadToFollowing("StrobeOffset"))
                                {
                                    throw new ConfigurationCompatibilityHandlerXmlElementNotFoundException("StrobeOffset");
                                }
                                // Must come before the content read, because reading the content
                                // moves the reader off the element and its attributes.
                                sensorParams.isValidStrobeOffset = bool.Parse(reader.GetAttribute("isValid"));
                                // The offset is parsed as an integer; text that is not an integer
                                // throws.
                                sensorParams.strobeOffset = int.Parse(reader.ReadElementContentAsString());
                                // On any exception after this point the caller's list keeps the
                                // sensors added so far.
                                sensorsParams.Add(sensorParams);
                            }
                            break;
                    }
                }
            }

            // EncoderType
            if (!reader.ReadToFollowing("EncoderType"))
            {
                throw new ConfigurationCompatibilityHandlerXmlElementNotFoundException("EncoderType");
            }
            // Enum.Parse is case-sensitive here, matching the enum names written by Save.
            encoderType = (CogFieldCalibrateEncoderType)Enum.Parse(typeof(CogFieldCalibrateEncoderType), reader.ReadElementContentAsString());

            // SingleChannel
            if (!reader.ReadToFollowing("SingleChannel"))
            {
                throw new ConfigurationCompatibilityHandlerXmlElementNotFoundException("SingleChannel");
            }
            // bool.Parse accepts the "True" and "False" text that Boolean.ToString produces in
            // Save.
            singleChannel = bool.Parse(reader.ReadElementContentAsString());

            // DistancePerCycle
            if (!reader.ReadToFollowing("DistancePerCycle"))
            {
                throw new ConfigurationCompatibilityHandlerXmlElementNotFoundException("DistancePerCycle");
            }
            // Parsed with the current culture, matching the culture-dependent round-trip
            // formatting used in Save.
            distancePerCycle = double.Parse(reader.ReadElementContentAsString());

            // MotionSpeed
            if (!reader.ReadToFollowing("MotionSpeed"))
            {
                throw new ConfigurationCompatibilityHandlerXmlElementNotFoundException("MotionSpeed");
            }
            // MotionSpeed is the last element read; anything after it in the file is ignored.
            motionSpeed = double.Parse(reader.ReadElementContentAsString());
            }
        }
        /// ---------------------------------------------------------------------
        /// <summary>
        ///   Resets the handler.
        /// </summary>
        /// ---------------------------------------------------------------------
        public void Reset()
        {
            // Only the flag is cleared; the old values stay in the fields but cannot be read until
            // Set stores new ones.
            Trace.WriteLine("Reseting configuration compatibility handler");
            // After this, Set is allowed again and the getters and Check throw until it runs.
            mIsValid = false;
        }
        /// ---------------------------------------------------------------------
        /// <summary>
        ///   Checks the specified handler data with previously set ones.
        /// </summary>
        /// <param name="sensorsParams">The sensors parameters.</param>
        /// <param name="encoderType">The encoder type.</param>
        /// <param name="singleChannel">Boolean indicating if the single channel configuration is used.</param>
        /// <param name="distancePerCycle">Distance per cycle.</param>
        /// <param name="motionSpeed">Motion speed.</param>
        /// ---------------------------------------------------------------------
        public void Check(List<CogFieldCalibrateSensorParams> sensorsParams,
                          CogFieldCalibrateEncoderType encoderType,
                          Boolean singleChannel,
                          Double distancePerCycle,
                          Double motionSpeed)
        {
            // Comparison needs a stored set; calling Check before Set throws the undefined
            // exception rather than a mismatch.
            if (false == mIsValid)
            {
                throw new ConfigurationCompatibilityHandlerUndefinedException();
            }

            // The count is checked first, so a different number of sensors is reported as
            // "sensorsParams" before any per-sensor comparison.
            if (mSensorsParams.Count != sensorsParams.Count)
            {
                throw new ConfigurationCompatibilityHandlerMismatchException("sensorsParams");
            }
            for (int i = 0; i < mSensorsParams.Count; ++i)
            {
                // Entries are compared by index with Equals, and the first unequal pair is
                // reported by position, for example "sensorsParams[1]".
                if (false == mSensorsParams[i].Equals(sensorsParams[i]))
                {
                    throw new ConfigurationCompatibilityHandlerMismatchException("sensorsParams[" + i + "]");
                }
            }
            // After the sensors, the scalar values are checked in a fixed order, and only the
            // first difference is reported.
            if (mEncoderType != encoderType)
            {
                throw new ConfigurationCompatibilityHandlerMismatchException("encoderType");
            }
            if (mSingleChannel != singleChannel)
            {
                throw new ConfigurationCompatibilityHandlerMismatchException("singleChannel");
            }
            // Exact equality: 0.01 and a value parsed as 0.010000000000000002 would mismatch, so
            // stored and compared values must come through the same exact round trip.
            if (mDistancePerCycle != distancePerCycle)
            {
                throw new ConfigurationCompatibilityHandlerMismatchException("distancePerCycle");
            }
            if (mMotionSpeed != motionSpeed)
            {
                throw new ConfigurationCompatibilityHandlerMismatchException("motionSpeed");
            }
        }
        /// ---------------------------------------------------------------------
        /// <summary>
        ///   Checks the specified acquisition fifos with previously set ones.
        /// </summary>
        /// <param name="acqFifos">The acquisition fifos.</param>
        /// <param name="sensorList">The sensor list.</param>
        /// ---------------------------------------------------------------------
        public void CheckAcqFifos(List<ICogAcqFifo> acqFifos, SensorList sensorList)
        {
            // A fresh list is used so that building the compared set never touches the stored
            // list.
            List<CogFieldCalibrateSensorParams> sensorsParams = new List<CogFieldCalibrateSensorParams>();
            CogFieldCalibrateEncoderType encoderType;
            Boolean singleChannel;
            Double distancePerCycle, motionSpeed;

            // Builds the live values with the same rules used by SetAcqFifos, so a fifo setup
            // stored earlier compares equal when nothing has changed.
            GetCompatibilityParams(acqFifos, sensorList, sensorsParams, out encoderType, out singleChannel, out distancePerCycle, out motionSpeed);
            Check(sensorsParams, encoderType, singleChannel, distancePerCycle, motionSpeed);
        }
        /// ---------------------------------------------------------------------
        /// <summary>
        ///   Sets the specified data in the handler.
        /// </summary>
        /// <param name="sensorsParams">The sensors parameters.</param>
        /// <param name="encoderType">The encoder type.</param>
        /// <param name="singleChannel">Boolean indicating if the single channel configuration is used.</param>
        /// <param name="distancePerCycle">Distance per cycle.</param>
        /// <param name="motionSpeed">Motion speed.</param>
        /// ---------------------------------------------------------------------
        public void Set(List<CogFieldCalibrateSensorParams> sensorsParams,
                        CogFieldCalibrateEncoderType encoderType,
                        Boolean singleChannel,
                        Double distancePerCycle,
                        Double motionSpeed)
        {
            // Only one set may be stored at a time; call Reset before storing a new one.
            if (mIsValid)
            {
                throw new ConfigurationCompatibilityHandlerAlreadyDefinedException();
            }

            // The reference is stored, not a copy, so later edits by the caller to this list
            // change the stored sensors.
            mSensorsParams = sensorsParams;
            mEncoderType = encoderType;
            mSingleChannel = singleChannel;
            mDistancePerCycle = distancePerCycle;
            mMotionSpeed = motionSpeed;
            // Set last, after every field is assigned, so the handler is never marked defined with
            // partly written values.
            mIsValid = true;
        }
        /// ---------------------------------------------------------------------
        /// <summary>
        ///   Sets the compatibility parameters from acquisition fifos.
        /// </summary>
        /// <param name="acqFifos">The acquisition fifos.</param>
        /// <param name="sensorList">The sensor list.</param>
        /// ---------------------------------------------------------------------
        public void SetAcqFifos(List<ICogAcqFifo> acqFifos, SensorList sensorList)
        {
            // The list is created here and handed to Set, so no other code holds a reference to
            // the stored sensors.
            List<CogFieldCalibrateSensorParams> sensorsParams = new List<CogFieldCalibrateSensorParams>();
            CogFieldCalibrateEncoderType encoderType;
            Boolean singleChannel;
            Double distancePerCycle, motionSpeed;

            // If building the values throws, Set is not reached and the handler stays undefined.
            GetCompatibilityParams(acqFifos, sensorList, sensorsParams, out encoderType, out singleChannel, out distancePerCycle, out motionSpeed);
            Set(sensorsParams, encoderType, singleChannel, distancePerCycle, motionSpeed);
        }

        /// <summary>
        /// Starts as an empty list; Set replaces it with the caller's list rather than filling it.
        /// </summary>
        private List<CogFieldCalibrateSensorParams> mSensorsParams = new List<CogFieldCalibrateSensorParams>();
        /// <summary>
        /// Initial value returned by nothing, since the getter throws until Set replaces it.
        /// </summary>
        private CogFieldCalibrateEncoderType mEncoderType = CogFieldCalibrateEncoderType.Motion;
    }
    /// ---------------------------------------------------------------------
    /// <summary>
    ///   This exception is thrown by all functions when called before
    ///   setting or checking data.
    /// </summary>
    /// ---------------------------------------------------------------------
    public class ConfigurationCompatibilityHandlerUndefinedException : Exception { };
    /// ---------------------------------------------------------------------
    /// <summary>
    ///   This exception is thrown when trying to set data before resetting.
    /// </summary>
    /// ---------------------------------------------------------------------
    public class ConfigurationCompatibilityHandlerAlreadyDefinedException : Exception { };
    /// ---------------------------------------------------------------------
    /// <summary>
    ///   This exception is thrown when the settings do not match.
    /// </summary>
    /// ---------------------------------------------------------------------
    public class ConfigurationCompatibilityHandlerMismatchException : Exception {
        /// <summary>
        /// The message carries the name of the first mismatching value, for example "encoderType"
        /// or "sensorsParams[0]".
        /// </summary>
        public ConfigurationCompatibilityHandlerMismatchException(string msg)
          : base ( msg ) { }
    };
    ///---------------------------------------------------------------------
    ///<summary>
    ///  This exception is thrown when the xml to load is missing elements.
    ///</summary>
    ///---------------------------------------------------------------------
    public class ConfigurationCompatibilityHandlerXmlElementNotFoundException : Exception
    {
        /// <summary>
        /// The message is the name of the XML element that the forward search could not find, for
        /// example "Model".
        /// </summary>
        public ConfigurationCompatibilityHandlerXmlElementNotFoundException(string msg)
          : base(msg)
        { }
    };
    ///---------------------------------------------------------------------
    ///<summary>
    ///  This exception is thrown when the xml to load is having non valid elements.
    ///</summary>
    ///---------------------------------------------------------------------
    public class ConfigurationCompatibilityHandlerXmlElementNotValidException : Exception { };
}
