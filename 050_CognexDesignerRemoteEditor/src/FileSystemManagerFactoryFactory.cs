/*
 * Turns a discovered CogNamer device into a file system manager factory, configured by one flag
 * derived from the device type.
 */
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Designer.Remote.FileSystem;
using System;
using System.Timers;
using System.Windows;

namespace Cognex.Designer.Remote.Editor
{
    public class FileSystemManagerFactoryFactory
    {
        public FileSystemManagerFactoryFactory()
        {
        }

        public IFileSystemManagerFactory GetFileSystemFactory(CogNamerDevice device)
        {
            // The flag is false only for Gige and Micro devices, and true for every other type.
            return new FileSystemManagerFactory(
                device.Type != CogNamerNetworkDeviceType.Gige
                && device.Type != CogNamerNetworkDeviceType.Micro);
        }
    }
}
