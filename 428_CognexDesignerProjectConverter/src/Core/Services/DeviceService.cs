/*
 * Carries the project's device configurations from the "Devices" entry of the proto project file
 * into the JSON project file under the same name. ToSerializableObject wraps the service as
 * project content labelled "deviceList". GetTypeId is a static lookup from a device category and
 * driver name to a JSON type name. It reads a table that the static constructor builds once,
 * before any static member or instance is used.
 */
namespace Cognex.Designer.ProjectConverter.Core.Services
{
   using System;
   using System.Collections.Generic;

   using Cognex.Designer.ProjectConverter.DataContracts.Core;
   using Cognex.Designer.ProjectConverter.DataContracts.Devices.Internal;
   // (a using of Cognex.Designer.ProjectConverter.Services.Serialization dropped: no part holds it, nothing here uses it)

   using NLog;

   public class DeviceService : IApplicationService, ICustomSerializable
   {
      private static readonly Logger s_logger;
      /// <summary>
      /// Keys come only from MakeKey; the table is filled once in the static constructor and only
      /// read after that.
      /// </summary>
      private static readonly IDictionary<string, string> s_deviceTypeMapping;

      /// <summary>
      /// Stays null until Load runs; Devices hands out this same array, not a copy.
      /// </summary>
      private DeviceConfiguration[] m_devices;

      [SubContent]
      public DeviceConfiguration[] Devices
      {
         get
         {
            return this.m_devices;
         }
      }

      public void Load(ProtoProjectFile file)
      {
         this.m_devices = file.LoadObject<DeviceConfiguration[]>("Devices");
      }

      public void Save(JsonProjectFile file)
      {
         file.SaveObject(this, "Devices");
      }

      /// <summary>
      /// For example, ("IP Port", "UDP") builds the key "IP Port\tUDP", which resolves to
      /// "Cognex.Dataman.SDK.Udp". A null argument throws ArgumentNullException from MakeKey.
      /// Matching uses the default string comparer, so it is case-sensitive.
      /// </summary>
      public static string GetTypeId(string deviceCategory, string driverName)
      {
         var key = MakeKey(deviceCategory, driverName);
         // The explicit check lets an unsupported pair fail with a message that names both inputs,
         // instead of the indexer's generic error.
         if (!s_deviceTypeMapping.ContainsKey(key))
         {
            throw new KeyNotFoundException(string.Format("Device category '{0}, Driver '{1}' is not supported", deviceCategory, driverName));
         }

         return s_deviceTypeMapping[key];
      }

      public object ToSerializableObject()
      {
         return new ProjectContent("Devices", "deviceList", this);
      }

      private static string MakeKey(string category, string driverName)
      {
         if (category == null) {
            throw new ArgumentNullException("category");
         }

         if (driverName == null) {
            throw new ArgumentNullException("driverName");
         }

         // The tab separator keeps pairs distinct as long as neither part contains a tab; for
         // example, "IP Port" plus "UDP" gives "IP Port\tUDP".
         return category + '\t' + driverName;
      }

      // Static constructors that maps driver categories and names to new json type names
      static DeviceService()
      {
         s_logger = LogManager.GetCurrentClassLogger();

         var accCameraDevType = "Cognex.Dataman.Core.Device.AcCamera";
         var serialDevType = "Cognex.Dataman.SDK.CommPort";
         var tcpDevType = "Cognex.Dataman.SDK.Tcp";
         var udpDevType = "Cognex.Dataman.SDK.Udp";
         var genericTcpDevType = "Cognex.Dataman.SDK.TcpClient";

         var categoryCamDevice = "Camera";
         var categoryMCIDevice = "MCI Device";
         var categoryIPPort = "IP Port";
         var categorySerialPort = "Serial Port";

         // Several drivers share the AcCamera type. A duplicate key here would throw while the
         // type initializes, which would make every later use of DeviceService fail.
         s_deviceTypeMapping = new Dictionary<string, string>
         {
            { MakeKey(categorySerialPort, "Serial Port"), serialDevType },
            { MakeKey(categoryIPPort, "IP Port"), tcpDevType },
            { MakeKey(categoryIPPort, "Generic TCP"), genericTcpDevType },
            { MakeKey(categoryIPPort, "UDP"), udpDevType },
            { MakeKey(categoryMCIDevice, "AutoID"), accCameraDevType },
            { MakeKey(categoryCamDevice, "In-Sight GigE Vision"), accCameraDevType },
            { MakeKey(categoryCamDevice, "In-Sight Ethernet/IP"), accCameraDevType },
            { MakeKey(categoryCamDevice, "Insight Profiler"), accCameraDevType },
         };
      }
   }
}
