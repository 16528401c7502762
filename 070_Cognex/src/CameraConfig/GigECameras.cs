using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Xml;

namespace Cognex.CameraConfig
{
    /// <summary>
    /// The list is filled once, in the constructor. A new instance is needed to see cameras that
    /// appear later.
    /// </summary>
    [Serializable]
    public class GigECameras : IEnumerable<GigECamera>
    {
        #region Private Fields

        private readonly List<GigECamera> _cameras;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        ///     Initializes a new instance of the GigECameras class.
        /// </summary>
        public GigECameras()
        {
            _cameras = new List<GigECamera>();
            // A failure is logged, not thrown. Cameras are added one at a time, so the collection
            // keeps those parsed before the failure, or stays empty.
            try
            {
                GetCameraList();
            }
            catch (Exception ex)
            {
                Platform.Logging.LogError("Failure getting the GigE cameras\n{0}", ex);
            }
        }

        #endregion Public Constructors

        #region HelperLoadFunctions

        private void GetCameraList()
        {
            // The native list is parsed as an XML fragment, so it may have several top-level
            // camera elements.
            XmlReader reader = new XmlTextReader(GigEModule.GetCameraList(), XmlNodeType.Element, null);
            while ((reader.NodeType == XmlNodeType.Element && reader.Name == "camera") || reader.Read())
            {
                if (reader.NodeType != XmlNodeType.EndElement)
                    if (reader.Name == "camera")
                    {
                        var camera = new GigECamera();
                        // The name text must have at least three colon-separated parts: vendor
                        // second, model third. Fewer parts throws, which stops the whole load.
                        string[] nameElement = reader.ReadElementString().Split(':');
                        camera.Vendor = nameElement[1].TrimStart();
                        camera.Model = nameElement[2].TrimStart();
                        // Drops a parenthesised suffix from the model. Example: "Model X (info)"
                        // becomes "Model X". A '(' at position 0 is kept.
                        if (camera.Model.IndexOf('(') > 0)
                            camera.Model = camera.Model.Remove(camera.Model.IndexOf('(')).TrimEnd();

                        // Each ReadElementString moves the reader on. The child elements must
                        // therefore come in this order: host address, host mask, camera address,
                        // camera mask, serial, MAC.
                        camera.HostAddress = IPAddress.Parse(reader.ReadElementString());
                        camera.HostSubnetMask = IPAddress.Parse(reader.ReadElementString());
                        camera.Address = IPAddress.Parse(reader.ReadElementString());
                        camera.SubnetMask = IPAddress.Parse(reader.ReadElementString());
                        camera.Serial = reader.ReadElementString();
                        camera.MacAddress = reader.ReadElementString();

                        _cameras.Add(camera);
                    }
            }
            reader.Close();
        }

        #endregion HelperLoadFunctions

        #region IEnumerable Members

        /// <summary>
        ///     Returns a typed IEnumerator that can be used to iterate through the GigECameras collection.
        /// </summary>
        /// <returns>A typed IEnumerator that can be used to iterate through the GigECameras</returns>
        public IEnumerator<GigECamera> GetEnumerator()
        {
            return _cameras.GetEnumerator();
        }


        /// <summary>
        ///     Returns an instance of a non-typed IEnumerator that can be used to iterate through the GigECameras collection.
        /// </summary>
        /// <returns>A non-typed IEnumerator that can be used to iterate through the GigECameras collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _cameras.GetEnumerator();
        }

        #endregion
    }
}
