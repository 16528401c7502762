using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.Explorer.Common.Report
{
    /// <summary>
    /// The dictionary itself holds the key/value details; Header and Children are written alongside
    /// its entries in the same serialization data.
    /// </summary>
    [Serializable]
    public class TargetReportNode : Dictionary<string, string>
    {
        public string Header { get; protected set; }
        public List<TargetReportNode> Children { get; protected set; }

        public TargetReportNode(string header)
        {
            Header = header;
            Children = new List<TargetReportNode>();
        }

        public TargetReportNode(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            //Header and Children need to be manually deserialized because the serialization constructor of Dictionary<>
            //is being used.  This constructor will deserialize base Dictionary items first, then return to this point
            //to deserialize the local data items.
            Children = new List<TargetReportNode>();
            Header = info.GetString("Header");
            Children = (List<TargetReportNode>)info.GetValue("Children", typeof(List<TargetReportNode>));
        }

        /// <summary>
        /// The "Header" and "Children" names must match those read by the serialization
        /// constructor; the base call then adds the dictionary entries.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Header", Header);
            info.AddValue("Children", Children);
            base.GetObjectData(info, context);
        }
    }
}
