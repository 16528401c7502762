using Cognex.Designer.Devices.IO.Helpers;
using System;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// The properties that describe a line as we will need to use super high level references.
    /// </summary>
    public class IOLineDescriptor
    {
        /// <summary>
        /// the high level name of the line as the programmer should see it
        /// </summary>
        private string name;

        /// <summary>
        /// the type of data stored in the line
        /// </summary>
        private Type type;

        /// <summary>
        /// the characteristics of the line
        /// such as Input, Output, InputOutput
        /// </summary>
        private LineCharacteristicType lineCharacteristicType;

        /// <summary>
        /// Initializes a new instance of the <see cref="IOLineDescriptor"/> class.
        /// </summary>
        public IOLineDescriptor()
        {
              // nothing to do
        }

        /// <summary>
        /// Gets or sets the high level name of the line as the programmer should see it
        /// </summary>
        public string Name
        {
            get { return this.name; }
            // No validation is done here, so null or duplicate names are accepted. Name stays null
            // until set.
            set { this.name = value; }
        }

        /// <summary>
        /// Gets or sets the type of data stored in the line
        /// </summary>
        public Type Type
        {
            get { return this.type; }
            // Any Type is accepted, including null, and it is never checked against the
            // characteristic. Type stays null until set.
            set { this.type = value; }
        }

        /// <summary>
        /// Gets or sets the characteristics of the line
        /// such as Input, Output, InputOutput
        /// </summary>
        public LineCharacteristicType Characteristic
        {
            get { return this.lineCharacteristicType; }
            // Until assigned, this holds the default (zero) value of LineCharacteristicType. No
            // check ties it to the name or the type.
            set { this.lineCharacteristicType = value; }
        }
    }
}
