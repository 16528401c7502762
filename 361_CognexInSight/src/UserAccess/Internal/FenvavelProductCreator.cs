/*
 * Builds the fixed catalog of In-Sight products, their releases, privileges and default user
 * levels for a directory server. CreateProducts assembles two products, In-Sight Explorer and
 * In-Sight. Each has an icon read from an embedded resource, one release whose version and date
 * come from application settings, and a privilege list drawn from one shared root privilege. It
 * then adds three default user levels and returns everything in a ProductInformation data contract
 * for serialization.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.DirectoryServer.ServiceBase.Internal;
using CognexProduct = Cognex.DirectoryServer.ServiceBase.Internal.CognexProduct;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// Class to create the product list
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "IS", Justification = "No FenvavelProductCreator, it doesn't make sense to abbreviate IS, there are more correct abbreviations for FENVAVEL")]
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class FenvavelProductCreator
    {
        /// <summary>
        /// This defines the in-sight products to be supported by an <see cref="ISolmetorUserAccessServer"/>
        /// </summary>
        /// <returns></returns>
        public static ProductInformation CreateProducts()
        {
            var list = new ProductInformation();
            list.Title = "In-Sight and In-Sight Explorer 5.7.3+";

            var assembly = Assembly.GetExecutingAssembly();

            // These values are stored at runtime . . .
            string explorerVersion = ConfigurationManager.AppSettings["InSightExplorerVersion"] ?? assembly.GetName().Version.ToString();
            // Both versions fall back to this assembly's version when their setting is absent, so
            // an unconfigured install reports the same number for Explorer and for firmware.
            string firmwareVersion = ConfigurationManager.AppSettings["InSightFirmwareVersion"] ?? assembly.GetName().Version.ToString();
            DateTime explorerBuildDate;
            string explorerDateString = ConfigurationManager.AppSettings["InSightExplorerBuildDate"];
            // A missing or unparsable build date becomes the current time. The value is used as
            // the release date below.
            if (!DateTime.TryParse(explorerDateString, out explorerBuildDate))
                explorerBuildDate = DateTime.Now;

            list.ProductList = new List<CognexProduct>();

            #region ISE Products

            // In-Sight Explorer
            var ise = new CognexProduct()
                          {
                              Name = "In-Sight Explorer",
                              CognexUID = FenvavelAccess.ISEProductID,
                              SupportedFeatures = new List<string>() { "Permissions" }
                          };
            // Product Image
            using (var istream = new MemoryStream())
            using (var ostream = new MemoryStream())
                ise.ProductImage =
                    GetImageStream(istream, ostream, GetImage("Cognex.InSight.Resources.system.system_xInsightIcon_32.png"),
                                                     ImageFormat.Png).ToArray();


            // Releases
            ise.Releases = new List<CognexProductRelease>()
                               {
                                   new CognexProductRelease()
                                       {
                                           CognexUID = FenvavelAccess.ISE573ReleaseID,
                                           Name = "5.7.3",
                                           ProductDate = explorerBuildDate, 
                                           ProductVersion = explorerVersion,
                                       },
                               };
            // Privileges
            FenvavelPrivilege root = FenvavelPrivilege.CreateRootPrivilege(null);
            // The root is created once and passed to both privilege builders, so the Explorer and
            // In-Sight privileges sit under the same root.
            FenvavelPrivilege ise573 = FenvavelPrivilege.CreateISEPrivileges(root);

            var iseprivileges = new List<CognexPrivilege>();
            // Fills a list created for this product alone from the root and the Explorer
            // privileges, which keeps the two products' privilege lists separate.
            FenvavelPrivilege.GetAllAsCognexPrivilege(root, ise573, iseprivileges);
            ise.Privileges = iseprivileges;

            list.ProductList.Add(ise);
            #endregion

            #region IS Products
            var inSight = new CognexProduct();
            inSight.CognexUID = FenvavelAccess.ISProductID;
            inSight.Name = "In-Sight";

            // Product Image
            using (var istream = new MemoryStream())
            using (var ostream = new MemoryStream())
                inSight.ProductImage =
                    GetImageStream(istream, ostream, GetImage("Cognex.InSight.Resources.system.system_InSight_32.png"),
                                                     ImageFormat.Png).ToArray();


            // Releases
            inSight.Releases = new List<CognexProductRelease>()
                                   {
                                       new CognexProductRelease()
                                                {
                                                    // This release also uses the Explorer build date,
                                                    // since no separate firmware date is read; only the
                                                    // version comes from the firmware setting.
                                                    CognexUID = FenvavelAccess.IS573ReleaseID,
                                                    Name = "5.7.3",
                                                    ProductDate = explorerBuildDate,
                                                    ProductVersion = firmwareVersion,
                                                },
                                   };
            // Privileges
            var is573 = FenvavelPrivilege.CreateInSightPrivileges(root);
            var isprivileges = new List<CognexPrivilege>();
            FenvavelPrivilege.GetAllAsCognexPrivilege(root, is573, isprivileges);
            inSight.Privileges = isprivileges;
            list.ProductList.Add(inSight);

            #endregion IS Products

            #region User Levels
            // Every default level lists ALL as visible; the levels differ only in which privileges
            // they may modify.
            var allprivileges = new List<string>()
                                    {
                                        "ALL"
                                    };
            // The admin modify list holds just the two product-level IDs, IS and ISE, not
            // individual privileges.
            var privilegesModify = new List<string>()
                                    {
                                        "IS",
                                        "ISE",
                                    };
            // Used by the level named operator below; ISE.OPS also appears in the monitor list.
            var operatorPrivileges = new List<string>()
                                    {
                                        "IS.IMAGE",
                                        "IS.OPENJOB",
                                        "IS.CFGJOB",
                                        "IS.OPS",
                                        "ISE.OPS",
                                        "ISE.EXIT",
                                    };
            var monitorPrivileges = new List<string>()
                                    {
                                        "IS.CSTMALL",
                                        "ISE.OPS",
                                    };
            var admin = new UserLevel()
                            {
                                CognexUID = "DefaultAdmin",
                                LoginTimeout = 0,
                                Name = "admin",
                                PrivilegesVisible = allprivileges,
                                PrivilegesModify = privilegesModify,
                            };

            // This variable holds the level named operator, UID DefaultOperator, with the operator
            // modify list.
            var monitor = new UserLevel()
            {
                CognexUID = "DefaultOperator",
                LoginTimeout = 0,
                Name = "operator",
                PrivilegesVisible = allprivileges,
                PrivilegesModify = operatorPrivileges,
            };

            // This variable holds the level named monitor, UID DefaultMonitor, with the monitor
            // modify list.
            var @operator = new UserLevel()
            {
                CognexUID = "DefaultMonitor",
                LoginTimeout = 0,
                Name = "monitor",
                PrivilegesVisible = allprivileges,
                PrivilegesModify = monitorPrivileges,
            };

            // The list order is admin, operator, monitor, going by the levels' Name values.
            list.DefaultUserLevels = new List<UserLevel>() { admin, monitor, @operator };
            #endregion
            return list;
        }



        /// <summary>
        /// Reads an embedded resource of this assembly fully into memory. An unknown name makes
        /// GetManifestResourceStream return null, which the BinaryReader constructor rejects with
        /// an exception.
        /// </summary>
        private static byte[] GetImage(string imageResource)
        {
            var assem = Assembly.GetExecutingAssembly();
            using (var stream = new BinaryReader(assem.GetManifestResourceStream(imageResource)))
            {
                return stream.ReadBytes((int)stream.BaseStream.Length);
            }
        }

        /// <summary>
        /// Writes the image bytes into the first stream and, for PNG, returns that stream as it is.
        /// Other formats are decoded into a Bitmap and re-encoded into the second stream. The
        /// caller owns and disposes both streams.
        /// </summary>
        private static MemoryStream GetImageStream(MemoryStream stream, MemoryStream stream2, byte[] img, ImageFormat format)
        {
            stream.Write(img, 0, img.Length);

            MemoryStream retStream;
            // Both callers pass ImageFormat.Png, so for the icons built here this branch is the
            // one taken.
            if (format == ImageFormat.Png)
            {
                retStream = stream;
            }
            else
            {
                var image = new Bitmap(stream);
                image.Save(stream2, format);
                retStream = stream2;
            }
            // Rewinds so readers start at the beginning; the caller's ToArray copies the whole
            // buffer whatever the position.
            retStream.Position = 0;
            return retStream;
        }
    }

    /// <summary>
    /// Serializable container returned by CreateProducts. The data-contract namespace FENVAVEL and
    /// the field names, which serve as the default member names, define the serialized shape, so
    /// renaming a field changes the wire format.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "This is probably better as a null instead of an empty array, but it's a data contract so who cares.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2105:ArrayFieldsShouldNotBeReadOnly")]
    [DataContract(Namespace = "FENVAVEL")]
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class ProductInformation
    {
        [DataMember]
        public string Title;
        [DataMember]
        public List<CognexProduct> ProductList;
        [DataMember]
        public List<UserLevel> DefaultUserLevels;
    }

}
