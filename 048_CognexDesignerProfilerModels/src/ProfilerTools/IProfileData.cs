using Cognex.Tuna.Common;
using Newtonsoft.Json;

namespace Cognex.Designer.Profiler.Models.ProfilerTools
{
    public interface IProfileData
    {
        /// <summary>
        /// Points of the profile; pixels whose Z equals SpecialZ are the special ones.
        /// </summary>
        ProfilePoint[] Points { get; }
        
        /// <summary>
        /// The special Z used to determine special pixels.
        /// </summary>
        double SpecialZ { get; }
    }
}
