using System;
using System.Collections.Generic;
using Cognex.Designer.Devices;


namespace Cognex.Designer.Imaging
{
    /// <summary>
    /// Manages the named outputs of an image device.
    /// </summary>
    public class OutputManager
    {
        private readonly ImageDeviceCore _imageDevice;

        // Dictionary of AssemblyInfoManaged's, that contains the current outputs, be it tags or SEOs
        private readonly Dictionary<String, AssemblyInfoManaged> _outputsDictionary;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="imageDevice">image device the outputs belong to</param>
        public OutputManager(ImageDeviceCore imageDevice)
        {
            _imageDevice = imageDevice;
            _outputsDictionary = new Dictionary<String, AssemblyInfoManaged>();
        }

        /// <summary>
        /// Adds new named output for camera 
        /// </summary>
        /// <param name="name">name of the output</param>
        /// <param name="tagName">tag associated to output</param>
        /// <param name="dataType">data type associated to output</param>
        /// <param name="outputType">output type of output</param>
        public void Add(string name, string tagName, Type dataType, OutputType outputType)
        {
            // Dictionary.Add throws ArgumentException on a duplicate name and leaves the existing
            // output in place. A null name throws ArgumentNullException.
            _outputsDictionary.Add(name, new AssemblyInfoManaged(_imageDevice, name, tagName, dataType, outputType));
        }

        /// <summary>
        /// Clear all outputs, disposing each of them.
        /// </summary>
        public void Clear()
        {
            // Every output is disposed while it is still in the dictionary, and only then is the
            // dictionary emptied. The collection must not be changed inside this loop, or the
            // enumeration throws.
            foreach (var pair in _outputsDictionary)
            {
                pair.Value.Dispose();
            }
            _outputsDictionary.Clear();
        }

        /// <summary>
        /// Updates particular output's AssemblyInfo with new value
        /// </summary>
        /// <param name="name">name of the output</param>
        /// <param name="output">new value of the output</param>
        public void Update(string name, object output)
        {
            // An unknown name throws KeyNotFoundException. Only outputs that were added first can
            // be updated.
            _outputsDictionary[name].UpdateManaged(output);
        }

        /// <summary>
        /// Sets every output's value to null (a failed acquisition leaves no stale results).
        /// </summary>
        public void ResetAllValues()
        {
            foreach (var pair in _outputsDictionary)
            {
                pair.Value.UpdateManaged(null);
            }
        }

        /// <summary>
        ///  Registers all AssemblyInfo with ImageDevice
        /// </summary>
        public void RegisterAll()
        {
            // Registers every current output, including any that were already registered.
            foreach (var pair in _outputsDictionary)
            {
                pair.Value.Register();
            }
        }
        
        /// <summary>
        /// Removes AssemblyInfo from Outputs
        /// </summary>
        /// <param name="name">name of the output to remove</param>
        public void Remove(string name)
        {
            // Dispose goes first because the indexer throws KeyNotFoundException for an unknown
            // name, so an absent output stops here before anything is removed.
            _outputsDictionary[name].Dispose();
            _outputsDictionary.Remove(name);
        }
    }
}
