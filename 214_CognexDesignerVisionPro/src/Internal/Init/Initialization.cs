/*
 * Performs start-up registrations for the VisionPro integration when Initialize is called: script
 * references, image recorders, device driver associations and a thread-safe copy converter for
 * images, in that fixed order. Only script registration needs instance state, the C# type provider
 * passed to the constructor; the other steps are static and write to shared registries. Initialize
 * always returns true, and an exception in any step propagates and skips the steps after it. A
 * static logger traces the start of each step.
 */
using System;
using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.Sequences;
using Cognex.Designer.VisionPro.Devices.TCPIP;
using Cognex.Designer.VisionPro.Devices.Rs232;
using Cognex.Designer.VisionPro.Devices.FTP;
using Cognex.Designer.VisionPro.Devices.MQTT;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Cognex.Designer.VisionPro.Internal.ImageRecording;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.Designer.VisionPro.Internal.Init
{
  internal class Initialization : IInitialization
  {
    /// <summary>
    /// Assigned once in the static constructor, which runs before any static member of this class
    /// is used.
    /// </summary>
    private static readonly ILogger Logger;
    private readonly ICSharpTypeProvider typeProvider;

    public Initialization(ICSharpTypeProvider typeService)
    {
      this.typeProvider = typeService;
    }

    public bool Initialize()
    {
      this.RegisterScriptReferences();
      Initialization.RegisterImageRecorders();
      Initialization.RegisterDrivers();
      Initialization.RegisterThreadSafeConverters();
      return true;
    }

    private static void RegisterDrivers()
    {
      Initialization.Logger.Trace(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10582));
      // The three camera associations share the same first and third arguments and differ in the
      // second argument and driver type; every association in this method passes null as its last
      // argument.
      DriverAssociations.AddDriverAssociation(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4232), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4216), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10650), typeof (VisionProCamera), null);
      DriverAssociations.AddDriverAssociation(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4232), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10672), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10650), typeof (ImageFileCamera), null);
      DriverAssociations.AddDriverAssociation(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4232), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10696), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10650), typeof (A5000Camera), null);
      // The MQTT entry takes its path, category and driver name from static members of
      // MqttClientDevice instead of looked-up strings.
      DriverAssociations.AddDriverAssociation(MqttClientDevice.NodePath, MqttClientDevice.Category, MqttClientDevice.DriverName, typeof (MqttClientDevice), null);
      DriverAssociations.AddDriverAssociation(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10710), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10756), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10786), typeof (TcpServerDevice), null);
      DriverAssociations.AddDriverAssociation(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10710), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10804), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10786), typeof (TcpClientDevice), null);
      DriverAssociations.AddDriverAssociation(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10834), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(6880), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10878), typeof (SerialDevice), null);
      DriverAssociations.AddDriverAssociation(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10898), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10938), dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10786), typeof (FtpClientDevice), null);
    }

    private static void RegisterImageRecorders()
    {
      Initialization.Logger.Trace(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(10962));
      // Three recorders are registered for ICogImage and three for ICogRecord; the final flag is
      // false only for CogImageCdbRecorder, which is also the shown recorder whose remote
      // recording always throws.
      ImageRecorderFactory.RegisterRecorder(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(11032), typeof (ICogImage), typeof (CogImageRecorder), true);
      ImageRecorderFactory.RegisterRecorder(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(11074), typeof (ICogImage), typeof (CogImagePNGRecorder), true);
      ImageRecorderFactory.RegisterRecorder(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(11128), typeof (ICogImage), typeof (CogImageCdbRecorder), false);
      ImageRecorderFactory.RegisterRecorder(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(11182), typeof (ICogRecord), typeof (CogRecordRecorder), true);
      ImageRecorderFactory.RegisterRecorder(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(11226), typeof (ICogRecord), typeof (CogRecordBmpRecorder), true);
      ImageRecorderFactory.RegisterRecorder(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(11282), typeof (ICogRecord), typeof (CogRecordPngRecorder), true);
    }

    private void RegisterScriptReferences()
    {
      Initialization.Logger.Trace(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(11338));
      // The reference group points at CogReferencedAssembly.ExpandedVisionProPath, and both
      // default references are resolved through the type provider held by this instance, which is
      // why this method is not static.
      ScriptReferenceResolver.RegisterReferenceGroup(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(11400), CogReferencedAssembly.ExpandedVisionProPath, true);
      ScriptReferenceResolver.AddDefaultReference(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(11470), this.typeProvider);
      ScriptReferenceResolver.AddDefaultReference(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(11514), this.typeProvider);
    }

    private static void RegisterThreadSafeConverters()
    {
      Initialization.Logger.Trace(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(11568));
      SequenceThreadSafeConverters.Register(typeof (ICogImage), new Func<object, object>(o =>
      {
        // Input that is not an image, including null, is passed through unchanged.
        ICogImage image = o as ICogImage;
        if (image == null)
          return o;
        ICloneable cloneable = o as ICloneable;
        if (cloneable != null)
        {
          // Cloning is preferred when the image supports ICloneable; if the clone is not an
          // ICogImage, image becomes null and the original is returned at the end.
          image = cloneable.Clone() as ICogImage;
        }
        else
        {
          using (MemoryStream stream = new MemoryStream())
          {
            // Images without ICloneable are copied by a serialization round trip through memory.
            CogSerializer.SaveObjectToStream(image, stream);
            // Saving leaves the stream positioned at its end, so it must be rewound to 0 before
            // loading, or the load would find nothing to read.
            stream.Position = 0L;
            image = CogSerializer.LoadObjectFromStream(stream) as ICogImage;
          }
        }
        // Falling back to o means a failed copy hands back the shared original instead of null.
        return image ?? o;
      }));
    }

    static Initialization()
    {
      Initialization.Logger = LogManager.GetLogger("Cognex.Designer.VisionPro.Internal.Init.Initialization");
    }
  }
}
