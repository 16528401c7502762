using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Text;
using System.Xml.Schema;

namespace Cognex.Telvaren.Serialization
{
    /// <summary>
    /// Represents information about a TELVAREN acquisition.
    /// </summary>
    public class TelvarenIsxAcquisitionInfo
    {
        private string _filename;
        private bool _acqSucceeded;
        private int _cameraIndex;

        /// <summary>
        /// The name of the file. This should not contain any path information; this class does not track that.
        /// </summary>
        public string Filename {
            get { return _filename; }
            set
            {
                // Only a backslash is checked here explicitly; other separators are caught by the
                // invalid file name check that follows.
                if (value.Contains("\\"))
                    throw new ArgumentException("The Filename property must be just that. No path information should be stored here.");
                if (value.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) > -1)
                    throw new ArgumentException("Invalid file name.");
                _filename = value;
            }
        }

        /// <summary>
        /// Whether or not the acquistion succeeded.
        /// </summary>
        public bool AcquisitionSucceeded
        {
            get { return _acqSucceeded; }
            set { _acqSucceeded = value; }
        }

        /// <summary>
        /// The zero-based index of the camera that produced the image.
        /// </summary>
        public int CameraIndex
        {
            get { return _cameraIndex; }
            set { _cameraIndex = value; }
        }
    }

    /// <summary>
    /// Represents top-level information about a sequence.
    /// </summary>
    public class TelvarenIsxInfo
    {
        /// <summary>
        /// Creates a new sequence information object.
        /// </summary>
        /// <param name="sensorName"></param>
        /// <param name="sequenceId"></param>
        public TelvarenIsxInfo(string sensorName, string sequenceId)
        {
            _sensorName = sensorName;
            _sequenceId = sequenceId;
            _images = new List<TelvarenIsxAcquisitionInfo>();
            // An index of -1 means the sequence has no batch index, and Write then leaves out the
            // resultSetIndex attribute.
            _index = -1;
        }

        /// <summary>
        /// Creates a new sequnce information object.
        /// </summary>
        public TelvarenIsxInfo(string sensorName, string sequenceId, int index): this(sensorName, sequenceId)
        {
            _index = index;
        }

        /// <summary>
        /// The list of images in the sequence.
        /// </summary>
        public List<TelvarenIsxAcquisitionInfo> Images { get { return _images; } }

        /// <summary>
        /// The sensor name.
        /// </summary>
        public string SensorName { get { return _sensorName; } }

        /// <summary>
        /// The sequence ID.
        /// </summary>
        public string SequenceId { get { return _sequenceId; } }

        /// <summary>
        /// The index of the sequence in a batch.
        /// </summary>
        public int Index { get { return _index; } }

        readonly List<TelvarenIsxAcquisitionInfo> _images;
        readonly string _sensorName;
        readonly string _sequenceId;
        readonly int _index;
    }

    /// <summary>
    /// Provides the ability to serialize ISX file information, which is an exchange format that allows a client to efficiently store metadata about a sequence of images.
    /// </summary>
    /// <seealso cref="TelvarenIsxInfo"/>
    public static class TelvarenIsxFilePersistor
    {
        /// <summary>
        /// The file extension that will be used for the file.
        /// </summary>
        public static readonly string FileExtension = "isx";

        private const string RootElement = "isx";
        private const string HostAttribute = "host";
        private const string ResultSetIdAttribute = "resultSetId";
        private const string ResultSetIndexAttribute = "resultSetIndex";
        private const string ImageElement = "image";
        private const string CameraAttribute = "camera";
        private const string FileAttribute = "file";
        private const string AcquisitionErrorAttribute = "acqError";

        #region Public Methods

        /// <summary>
        /// Writes the information in <paramref name="fileInfo"/> to <paramref name="path"/>. <paramref name="path"/> must include the file name.
        /// </summary>
        public static void Write(TelvarenIsxInfo fileInfo, string path)
        {
            using (Stream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                Write(fileInfo, stream);
            }
        }

        /// <summary>
        /// Writes the information in <paramref name="isx"/> to <paramref name="outStream"/>.
        /// </summary>
        public static void Write(TelvarenIsxInfo isx, Stream outStream)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "  ";
            settings.OmitXmlDeclaration = false;
            settings.CheckCharacters = true;
            // CloseOutput means the caller's stream is closed when the writer is disposed.
            settings.CloseOutput = true;
            settings.Encoding = Encoding.UTF8;
            using (XmlWriter writer = XmlWriter.Create(outStream, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement(RootElement);
                writer.WriteAttributeString(HostAttribute, isx.SensorName);
                writer.WriteAttributeString(ResultSetIdAttribute, isx.SequenceId);
                if (isx.Index >= 0)
                {
                    // ToString here uses the current culture; Int32.Parse in Read must parse the
                    // same text.
                    writer.WriteAttributeString(ResultSetIndexAttribute, isx.Index.ToString());
                }
                foreach (TelvarenIsxAcquisitionInfo image in isx.Images)
                {
                    writer.WriteStartElement(ImageElement);
                    writer.WriteAttributeString(CameraAttribute, image.CameraIndex.ToString());
                    writer.WriteAttributeString(FileAttribute, image.Filename);
                    // The file stores an error flag, the inverse of AcquisitionSucceeded, as
                    // "True" or "False".
                    writer.WriteAttributeString(AcquisitionErrorAttribute, (!image.AcquisitionSucceeded).ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
                writer.Close();
            }
        }

        /// <summary>
        /// Reads ISX information from the file at <paramref name="path"/>.
        /// </summary>
        public static TelvarenIsxInfo Read(string path)
        {
            using (Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    return Read(stream);
                }
                catch (XmlSchemaException e)
                {
                    // The schema error is wrapped so that the message names the file; the original
                    // is kept as the inner exception.
                    throw new XmlSchemaException(String.Format("The file at {0} does not match the ISX schema definition.", path), e);
                }
            }
        }

        /// <summary>
        /// Reads ISX information from <paramref name="inStream"/>.
        /// </summary>
        public static TelvarenIsxInfo Read(Stream inStream)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            using (XmlReader reader = XmlReader.Create(inStream, settings))
            {
                TelvarenIsxInfo info = null;
                try
                {
                    // Elements are matched by name at any depth, and a later root element replaces
                    // the info built so far along with its images.
                    while (reader.Read())
                    {
                        if (reader.NodeType != XmlNodeType.EndElement)
                        {
                            if (reader.Name == RootElement)
                            {
                                string host = reader.GetAttribute(HostAttribute);
                                string resultSetId = reader.GetAttribute(ResultSetIdAttribute);
                                string resultSetIndex = reader.GetAttribute(ResultSetIndexAttribute);
                                if (resultSetIndex == null)
                                {
                                    info = new TelvarenIsxInfo(host, resultSetId);
                                }
                                else
                                {
                                    info = new TelvarenIsxInfo(host, resultSetId, Int32.Parse(resultSetIndex));
                                }
                            }
                            else if (reader.Name == ImageElement)
                            {
                                // An image element that appears before a root element is rejected.
                                if (info == null)
                                    throw new XmlSchemaException("Invalid ISX file. The specified file does not match the ISX schema.");
                                TelvarenIsxAcquisitionInfo image = new TelvarenIsxAcquisitionInfo();
                                image.Filename = reader.GetAttribute(FileAttribute);
                                string acqErrorString = reader.GetAttribute(AcquisitionErrorAttribute);
                                // A missing or empty acqError is read as a successful acquisition.
                                if (String.IsNullOrEmpty(acqErrorString))
                                {
                                    image.AcquisitionSucceeded = true;
                                }
                                else
                                {
                                    image.AcquisitionSucceeded = !Boolean.Parse(acqErrorString);
                                }
                                // A missing camera attribute makes Int32.Parse throw
                                // ArgumentNullException, which is not turned into a schema error.
                                image.CameraIndex = Int32.Parse(reader.GetAttribute(CameraAttribute));
                                info.Images.Add(image);
                            }
                        }
                    }
                }
                catch (FormatException)
                {
                    throw new XmlSchemaException("Invalid ISX file. The specified file does not match the ISX schema.");
                }
                reader.Close();

                // When there was no root element, info stays null and null is returned.
                if (info != null)
                {
                    //mis-numbered images will be corrected by sorting here
                    info.Images.Sort(
                        (TelvarenIsxAcquisitionInfo x, TelvarenIsxAcquisitionInfo y) => 
                            x.CameraIndex.CompareTo(y.CameraIndex));
                }
                return info;
            }
        }
        #endregion
    }
}
