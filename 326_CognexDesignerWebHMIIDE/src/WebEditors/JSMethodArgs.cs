/*
 * Carries the data of one call between script and host: its arguments, a result, a message, and a
 * key with a Handled flag. Only Result is written when serialized.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Input;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    [Serializable]
    public class JSMethodArgs : EventArgs, ISerializable
    {
        public Object[] Arguments;
        public Object Result;

        public string Message;

        public Key Key;
        public bool Handled;

        public JSMethodArgs()
        {
        }

        /// <summary>
        /// Only Result is restored, so the other fields hold their defaults after deserialization.
        /// </summary>
        public JSMethodArgs(SerializationInfo info, StreamingContext context)
        {
            Result = ((object)info.GetValue("Result", typeof(object)));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Result", Result, typeof(object));
        }
    }
}
