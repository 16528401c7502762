// The assembly references that IdeSystemInformation lists and no part holds: written from that caller. The designer's
// former assemblies are all this one library, so each gives the library's assembly.
using System.Reflection;

namespace Cognex.Designer.Database
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}

namespace Cognex.Designer.Devices
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}

namespace Cognex.Designer.Devices.IDE
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}

namespace Cognex.Designer.Editor
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}

namespace Cognex.Designer.IDE
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}

namespace Cognex.Designer.IDE.Controls
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}

namespace Cognex.Designer.Resources
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}

namespace Cognex.Designer.Resources.IDE
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}

namespace Cognex.Designer.Templates.IDE
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}

namespace Cognex.Designer.Utils
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}

namespace Cognex.Designer.Imaging
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}

namespace Cognex.Designer.OpcUa
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}

namespace Cognex.Designer.VisionPro.Controls
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}

namespace Cognex.Designer.VisionPro.Controls.Extended
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}

namespace Cognex.Designer.VisionPro.IDE
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}

namespace Cognex.Designer.VisionPro.Implementation
{
    /// <summary>
    /// The assembly reference for this building block.
    /// </summary>
    public abstract class AssemblyReference
    {
        /// <summary>
        /// Reference to the assembly.
        /// </summary>
        public static readonly Assembly Get = Assembly.GetExecutingAssembly();
    }
}
