/*
 * Names one value to read: its path on the device and the type expected back, as passed to
 * SubscriptionDevice.Read and GroupRead.
 */
using System;

namespace Cognex.Designer.Devices
{
    public class ReadParameter
    {
        private string path;
        private Type dataType;

        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public Type DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
    }
}
