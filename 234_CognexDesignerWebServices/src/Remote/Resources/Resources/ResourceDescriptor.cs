/*
 * Describes a named resource for data-contract serialization, with its name and a location
 * computed once in the constructor.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Cognex.Designer.WebServices.Remote.Resources.Resources
{
    [DataContract(Name = "resourcedescriptor")]
    public class ResourceDescriptor
    {
        private readonly string _name;
        private readonly string _location;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResourceDescriptor(string name)
        {
            _name = name;
            // The parts are joined without any separator, so an address that ends in a slash, with
            // the name Project, gives that address followed by ProjectResources/. The result is
            // kept in a readonly field.
            _location = HttpServerService.Address + _name + "Resources/";
        }

        /// <summary>
        /// The Order values serialize Name before Location.
        /// </summary>
        [DataMember(Order = 1)]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _name; }
        }

        [DataMember(Order = 2)]
        public string Location
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _location; }
        }
    }
}
