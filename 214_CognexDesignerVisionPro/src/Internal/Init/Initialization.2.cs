/*
 * Sets up the VisionPro integration by registering script references, image recorders, device
 * driver associations and a thread-safe converter for images used in sequences. Initialize runs
 * these four steps in a fixed order and returns true; an exception from any step propagates out
 * instead of producing false. The injected C# type provider is used only when the default script
 * references are added. Each step writes a trace message through a logger named after this class's
 * namespace and type name.
 */
namespace Cognex.Designer.VisionPro.Internal.Init
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.ComponentModel;
    using System.Diagnostics;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation.Internal;
    using Cognex.Diagnostics.Logging;
    using Cognex.Designer.Core;
    using Cognex.Designer.VisionPro.Interfaces;
    using Cognex.Designer.VisionPro.Common;
    using Cognex.Designer.Devices;
    using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
    using Cognex.Designer.VisionPro.Devices;
    using Cognex.Designer.VisionPro.Devices.FTP;
    using Cognex.Designer.VisionPro.Devices.MQTT;
    using Cognex.Designer.VisionPro.Devices.TCPIP;
    using Cognex.Designer.VisionPro.Devices.Rs232;
    using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
    using Cognex.Designer.VisionPro.Internal.ImageRecording;
    using Cognex.Designer.Scripting.CSharp.Internal;
    using Cognex.Designer.Sequences;

    internal class Initialization : IInitialization
    {
        /// <summary>
        /// The name is built by reflection from the declaring type, which gives
        /// Cognex.Designer.VisionPro.Internal.Init.Initialization.
        /// </summary>
        private static readonly ILogger s_logger = LogManager.GetLogger($"{MethodInfo.GetCurrentMethod().DeclaringType.Namespace}.{MethodInfo.GetCurrentMethod().DeclaringType.Name}");
        private readonly ICSharpTypeProvider m_typeService;

        public Initialization(ICSharpTypeProvider typeService)
        {
            this.m_typeService = typeService;
        }

        public bool Initialize()
        {
            this.RegisterScriptReferenceResolver();
            RegisterImageRecorders();
            RegisterCameraDrivers();
            RegisterSequenceConverters();

            return true;
        }

        private static void RegisterCameraDrivers()
        {
            s_logger.Trace("VisionPro - Camera Drivers");

            // The three camera drivers share the "Camera" node string and the "Cognex VisionPro"
            // driver name; the remaining entries register server, client and serial devices.
            DriverAssociations.AddDriverAssociation("Camera", "Integrated Vision Camera", "Cognex VisionPro", typeof(VisionProCamera));

            DriverAssociations.AddDriverAssociation("Camera", "Standalone - Image File", "Cognex VisionPro", typeof(ImageFileCamera));

            DriverAssociations.AddDriverAssociation("Camera", "A5000 Imaging Device", "Cognex VisionPro", typeof(A5000Camera));

            // The MQTT entry takes all three of its strings from members of MqttClientDevice,
            // where every other entry uses literals.
            DriverAssociations.AddDriverAssociation(MqttClientDevice.NodePath, MqttClientDevice.Category, MqttClientDevice.DriverName, typeof(MqttClientDevice));

            DriverAssociations.AddDriverAssociation("Server", "TCP/IP Server", "TCP/IP", typeof(TcpServerDevice));

            DriverAssociations.AddDriverAssociation("Server", "TCP/IP Client", "TCP/IP", typeof(TcpClientDevice));

            DriverAssociations.AddDriverAssociation("General", "Serial Port", "RS-232", typeof(SerialDevice));

            DriverAssociations.AddDriverAssociation("Client", "FTP Client", "TCP/IP", typeof(FtpClientDevice));
        }

        private static void RegisterImageRecorders()
        {
            s_logger.Trace("VisionPro - Image Recorders");

            // Three recorders handle ICogImage values and three handle ICogRecord values; the
            // final flag is false only for the CDB recorder, whose remote recording throws.
            ImageRecorderFactory.RegisterRecorder(Resources.ImageRecorders_Bmp, typeof(ICogImage), typeof(CogImageRecorder), true);

            ImageRecorderFactory.RegisterRecorder(Resources.ImageRecorders_Png, typeof(ICogImage), typeof(CogImagePNGRecorder), true);

            ImageRecorderFactory.RegisterRecorder(Resources.ImageRecorders_Cog, typeof(ICogImage), typeof(CogImageCdbRecorder), false);

            ImageRecorderFactory.RegisterRecorder(Resources.CogRecordRecorders_SPC, typeof(ICogRecord), typeof(CogRecordRecorder), true);

            ImageRecorderFactory.RegisterRecorder(Resources.CogRecordRecorders_Bmp, typeof(ICogRecord), typeof(CogRecordBmpRecorder), true);

            ImageRecorderFactory.RegisterRecorder(Resources.CogRecordRecorders_Png, typeof(ICogRecord), typeof(CogRecordPngRecorder), true);
        }

        private void RegisterScriptReferenceResolver()
        {
            s_logger.Trace("Script-Editor Reference Resolver");

            // The group is registered with a localized description, the expanded VisionPro path
            // and a true flag before the two default assembly references are added through the
            // type provider.
            ScriptReferenceResolver.RegisterReferenceGroup(Resources.ImageRecorders_ScriptReferenceResolver_DescriptionString,

                CogReferencedAssembly.ExpandedVisionProPath,
                true);

            ScriptReferenceResolver.AddDefaultReference("Cognex.VisionPro", this.m_typeService);

            ScriptReferenceResolver.AddDefaultReference("Cognex.VisionPro.Core", this.m_typeService);
        }

        private static void RegisterSequenceConverters()
        {
            s_logger.Trace("Sequences Converters");

            // For an ICogImage the converter returns a copy instead of the original instance; any
            // value that is not an ICogImage is returned unchanged.
            SequenceThreadSafeConverters.Register(typeof(ICogImage), o =>
            {
                ICogImage image = o as ICogImage;

                if (image == null)
                {
                    return o;
                }

                if (image is ICloneable cloneable)
                {
                    image = cloneable.Clone() as ICogImage;
                }
                else
                {
                    // Images that do not implement ICloneable are copied by saving them to an
                    // in-memory stream with CogSerializer and loading them back.
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        CogSerializer.SaveObjectToStream(image, memoryStream);

                        // Rewinding is required because saving leaves the position at the end of
                        // the stream, where loading would find no data.
                        memoryStream.Position = 0;

                        image = CogSerializer.LoadObjectFromStream(memoryStream) as ICogImage;
                    }
                }

                // If Clone or the load yields something that is not an ICogImage, the as casts
                // give null and the original object is returned uncopied.
                if (image != null)
                {
                    return image;
                }

                return o;
            });
        }
    }
}
