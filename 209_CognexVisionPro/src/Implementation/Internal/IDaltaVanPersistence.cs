using System;
using System.Runtime.InteropServices;
using Microsoft.IO;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// A COM interface for persistence using the .Net framework.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("B05DF51A-CBCD-4ade-A58B-5F52F50FD641")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDaltaVanPersistence
    {
        /// <summary>
        /// A cog com object will be loaded into memory from a .net formatted file or string.
        /// </summary>
        IntPtr LoadObjectFromFile(string filename, CogSerializationOptionsConstants options, DaltaVanFormatterType formatterType);
        /// <summary>
        /// This is the string form of LoadObjectFromFile. The returned IntPtr is not wrapped or
        /// reference-counted by the marshaller.
        /// </summary>
        IntPtr LoadObjectFromString(string objstring, CogSerializationOptionsConstants options, DaltaVanFormatterType formatterType);

        /// <summary>
        /// A cog com object will be saved into a .net formatted file or string.
        /// This function expects a managed core com type object to be passed.
        /// </summary>
        void SaveObjectToFile(string filename, ICogComInternal pComObj,
          CogSerializationOptionsConstants options, DaltaVanFormatterType formatterType);
        /// <summary>
        /// The options are flags and can be combined. For example, Results | InputImages is 257,
        /// and All is 1 + 256 + 512 + 1024 = 1793, which leaves out ExcludeDataBindings (2048).
        /// </summary>
        string SaveObjectToString(ICogComInternal pComObj,
          CogSerializationOptionsConstants options, DaltaVanFormatterType formatterType);
    }
}
