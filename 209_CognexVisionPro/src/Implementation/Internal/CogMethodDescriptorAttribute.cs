using System;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// This attribute can be to a method to change the name of the method that will appear in intellisense.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = false)]
    public class CogMethodDescriptorAttribute : Attribute
    {
        /// <summary>
        /// This is the name of the method that will be displayed in intellisense.
        /// </summary>
        string mName;

        /// <summary>
        /// Constructed for a CogMethodDescriptorAttribute
        /// </summary>
        /// <param name="name">This will be the name that appears for the method in intellisense</param>
        public CogMethodDescriptorAttribute(string name)
        {
            this.mName = name;
        }

        /// <summary>
        /// This is the name of the method that will appear in intellisense.
        /// </summary>
        /// <value type="string">
        /// Name of the method in intellisense.
        /// </value>
        public string Name
        {
            get
            {
                return this.mName;
            }
        }
    }
}
