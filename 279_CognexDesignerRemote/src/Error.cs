/*
 * Holds an error as data, a text message and an integer status, which the data contract serializer
 * reads and writes under the lowercase names "message" and "status".
 */
using System.Runtime.Serialization;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Remote
{
    /// <summary>
    /// Initialization registers this type with SystemTypeResolver under the same name, "Error".
    /// </summary>
    [DataContract(Name = "Error")]
    public class Error
    {
        private string message;
        private int status;

        [DataMember(Name = "message")]
        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }

        [DataMember(Name = "status")]
        public int Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }
    }
}
