/*
 * Decides whether a required product is installed, found either by one product code or by an
 * upgrade code plus an inclusive version range, and reports the outcome through RunCheck's result
 * and LastMessage. DeserializeData reads the check type and identifiers from XML, and
 * GetSerializedData writes them back. DeepCopy copies every property plus the remembered
 * unrecognised type text. A type string that cannot be mapped is stored rather than thrown, so the
 * failure appears later as a "not supported" RunCheck result. RunCheck asks
 * InstalledApplicationManager.GetList for the installed applications on every call and filters
 * them by the chosen identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Cognex.Designer.Plugin.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Plugin.Checks
{
    public class InstalledProductCheck : IPluginCompatibilityCheck
    {
        private static readonly ILogger m_Logger = LogManager.GetLogger( typeof(InstalledProductCheck) );

        public InstalledProductCheck()
        {
            this.MinVersion = new Version( 0, 0, 0, 0 );
            this.MaxVersion = new Version( 0, 0, 0, 0 );
        }
        
        /// <summary>
        /// Only the ProductCode type shows the bare GUID; every other type, UpgradeCode included,
        /// falls to the upgrade-code and version-range text.
        /// </summary>
        public string Condition
        {
            get
            {
                switch ( this.Type )
                {
                    case ProductCheckType.ProductCode:
                        return this.ProductCode.ToString();
                    
                    default:
                        return string.Format( Resources.UpgradeCode0MinVersion1MaxVersion2, this.UpgradeCode, this.MinVersion, this.MaxVersion );
                }
            }
        }

        public string LastMessage
        {
            get;
            private set;
        }

        public Version MaxVersion
        {
            get;
            set;
        }

        public Version MinVersion
        {
            get;
            set;
        }

        public string Name
        {
            get { return string.Format( Resources.InstalledProductidentifiedBy0, this.Type ); }
        }

        public string ProductName
        {
            get;
            set;
        }

        public Guid ProductCode
        {
            get;
            set;
        }

        public ProductCheckType Type
        {
            get;
            set;
        }

        public Guid UpgradeCode
        {
            get;
            set;
        }

        public IPluginCompatibilityCheck DeepCopy()
        {
            var clone = new InstalledProductCheck()
            {
                LastMessage = this.LastMessage,
                MaxVersion = this.MaxVersion,
                MinVersion = this.MinVersion,
                ProductCode = this.ProductCode,
                ProductName = this.ProductName,
                Type = this.Type,
                UpgradeCode = this.UpgradeCode,
                m_UnknownCheckTypeAsString = this.m_UnknownCheckTypeAsString
            };

            return clone;
        }

        public void DeserializeData( XElement rootElement )
        {
            var typeAsString = rootElement.GetSubElementValue( Elements.CheckType, false );
            this.ProductName = rootElement.GetSubElementValue( Elements.Product, true );

            // Parsing ignores case, and a numeric string such as "7" parses to that integer even
            // if no member has that value, which is why the IsDefined test follows.
            if ( !Enum.TryParse<ProductCheckType>( typeAsString, true, out var checkType ) )
            {
                // Returning early leaves Type and the code and version properties at their earlier
                // values; RunCheck then fails on the stored text before looking at Type.
                this.m_UnknownCheckTypeAsString = typeAsString;
                return;
            }

            if ( !Enum.IsDefined( typeof(ProductCheckType), checkType ) )
            {
                this.m_UnknownCheckTypeAsString = typeAsString;
                return;
            }

            // Clearing the stored text lets a later successful deserialize on the same instance
            // undo an earlier unknown type.
            this.m_UnknownCheckTypeAsString = null;
            this.Type = checkType;

            // Only the fields belonging to the chosen type are read; the fields of the other type
            // keep whatever they held before.
            switch ( checkType )
            {
                case ProductCheckType.ProductCode:
                {
                    this.ProductCode = rootElement.GetSubElementValueAsGuid( Elements.ProductCode, false );
                    break;
                }

                case ProductCheckType.UpgradeCode:
                {
                    this.UpgradeCode = rootElement.GetSubElementValueAsGuid( Elements.UpgradeCode, false );
                    this.MinVersion = rootElement.GetSubElementValueAsVersion( Elements.MinVersion, false );
                    this.MaxVersion = rootElement.GetSubElementValueAsVersion( Elements.MaxVersion, false );
                    break;
                }
            }
        }

        public IEnumerable<XElement> GetSerializedData()
        {
            var xElements = new List<XElement>();

            xElements.Add( new XElement( Elements.CheckType, this.Type.ToString() ) );

            // Product is optional, so an empty name writes no element, and FormatResult then adds
            // no prefix.
            if ( !string.IsNullOrEmpty( this.ProductName ) )
                xElements.Add( new XElement( Elements.Product, this.ProductName ) );

            switch ( this.Type )
            {
                case ProductCheckType.ProductCode:
                    xElements.Add( new XElement( Elements.ProductCode, this.ProductCode.ToString() ) );
                    break;

                case ProductCheckType.UpgradeCode:
                    xElements.Add( new XElement( Elements.UpgradeCode, this.UpgradeCode.ToString() ) );
                    xElements.Add( new XElement( Elements.MinVersion, this.MinVersion.ToString() ) );
                    xElements.Add( new XElement( Elements.MaxVersion, this.MaxVersion.ToString() ) );
                    break;
            }

            return xElements;
        }

        public bool RunCheck()
        {
            // An unrecognised type fails before the switch, so the message names the original text
            // instead of whatever Type last held.
            if ( this.m_UnknownCheckTypeAsString != null )
            {
                this.LastMessage =
                    FormatResult(
                        string.Format( Resources.TheCompatibilityCheckType0IsNotSupported, this.m_UnknownCheckTypeAsString ) );
                m_Logger.Debug( this.LastMessage );
                return false;
            }

            switch ( this.Type )
            {
                case ProductCheckType.ProductCode:
                {
                    var found = InstalledApplicationManager.GetList().Where(
                        a => a.ProductCode == this.ProductCode ).ToList();

                    // No installed application has this product code, so the check fails with a
                    // message naming that code.
                    if ( found.Count == 0 )
                    {
                        this.LastMessage =
                            FormatResult(
                                string.Format(
                                    Resources.FailedToFindTheApplicationUsingProductCode0, this.ProductCode.ToString() ) );
                        m_Logger.Debug( this.LastMessage );

                        // If we didn't find the app, we fail the check...
                        return false;
                    }

                    // Success sets LastMessage to an empty string, not null, so callers see the
                    // previous failure text cleared.
                    this.LastMessage = string.Empty;
                    m_Logger.Debug( "Successfully found '{0}' based on {1}", this.Name, this.ProductCode.ToString() );

                    // otherwise return true
                    return true;
                }

                case ProductCheckType.UpgradeCode:
                {
                    var found = InstalledApplicationManager.GetList().Where(
                        a => a.UpgradeCode == this.UpgradeCode ).ToList();

                    // When nothing carries the upgrade code, the failure message names the code,
                    // and the version range is never tested.
                    if ( found.Count == 0 )
                    {
                        this.LastMessage =
                            FormatResult(
                                string.Format(
                                    Resources.FailedToFindAnyApplicationsUsingUpgradeCode0, this.UpgradeCode.ToString() ) );
                        m_Logger.Debug( this.LastMessage );
                        return false;
                    }

                    // Both bounds are inclusive and use Version ordering, where a missing
                    // component ranks lower: with max 2.0, an installed 2.0 passes but 2.0.1
                    // fails. Any one matching application is enough to pass.
                    var versionCheck = found.Where( a => VersionIsGreaterOrEqualToAndIsLessOrEqual( a, this.MinVersion, this.MaxVersion ) ).ToList();

                    if ( versionCheck.Count > 0 )
                    {
                        this.LastMessage = string.Empty;

                        m_Logger.Debug( "Successfully found '{0}' based on {1}", this.Name,
                                        versionCheck.First().Version );
                        return true;
                    }

                    // The failure message lists every version found under the upgrade code, so the
                    // reader can see how far each one is from the range.
                    var foundVersions = string.Join( ", ", found.Select( a => a.Version.ToString() ) );
                    this.LastMessage = FormatResult( string.Format( Resources.VersionsFound0AreNotWithin1And2, foundVersions, this.MinVersion, this.MaxVersion ) );
                    m_Logger.Debug( this.LastMessage );

                    return false;
                }

                default:
                {
                    // An unhandled type returns false without touching LastMessage, so the text
                    // from the previous run remains.
                    return false;
                }
            }
        }

        /// <summary>
        /// Adds the product name and the resource separator before a message only when a name was
        /// deserialized or set.
        /// </summary>
        private string FormatResult( string result )
        {
            if ( string.IsNullOrEmpty( this.ProductName ) )
                return result;

            return this.ProductName + Resources.ColonSep + result;
        }

        private static bool VersionIsGreaterOrEqualToAndIsLessOrEqual( InstalledApplication a, Version minVersion, Version maxVersion )
        {
            var aVersion = a.Version;

            // Only an application whose upgrade code equals the resource GUID has its version
            // rewritten. The min and max are rewritten too, so all three values are compared in
            // the same numbering scheme.
            if ( a.UpgradeCode == new Guid( Cognex.Designer.Plugin.Properties.Resources.VisionSuitePartnerUpgradeCode ) )
            {
                aVersion = WrapVersion( a.Version );
                minVersion = WrapVersion( minVersion );
                maxVersion = WrapVersion( maxVersion );
            }

            if ( aVersion < minVersion )
                return false;

            return aVersion <= maxVersion;
        }

        private static Version WrapVersion( Version a )
        {
            if ( a.Major >= 90 )
            {
                var microVersion = $"{a.Major}";
                var majorVersion = a.Minor.ToString();
                var minorVersion = a.Build.ToString();

                var hackVersion = microVersion[0];
                var hackMicroVersion = microVersion.Substring( 1 );

                // A Build below zero means the input had only major and minor, so the result gets
                // three components. For example, 95.1 becomes 9.5.1.
                return new Version( a.Build < 0
                                        ? $"{hackVersion}.{hackMicroVersion}.{majorVersion}"
                                        : $"{hackVersion}.{hackMicroVersion}.{majorVersion}.{minorVersion}" );
            }

            return a;
        }

        #region Private members

        /// <summary>
        /// Holds the raw type text when deserialization could not map it to a defined
        /// ProductCheckType. Null means the current Type is usable.
        /// </summary>
        private string m_UnknownCheckTypeAsString;

        #endregion
    }
}
