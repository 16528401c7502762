/*
 * Names one value to write: the target path, the value and a declared type;
 * SubscriptionDevice.Write uses only Path and Value, and does not read DataType.
 */
using System;
using Cognex.Designer.Core;

namespace Cognex.Designer.Devices
{
    public class WriteParameter 
    {
        private string path;
        private Type dataType;
        private object valueToWrite;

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

        public object Value
        {
            get { return valueToWrite; }
            set { valueToWrite = value; }
        }
    }
}
