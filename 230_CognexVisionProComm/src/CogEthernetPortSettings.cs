/*
 * Holds the settings of an Ethernet port: host and domain names, the DHCP flag, the IP address,
 * the subnet mask and the default gateway. Each setter acts only when the new value differs from
 * the stored one, and then it calls OnChanged with its own bit flag, so base-class listeners learn
 * which setting changed. The name setters check non-empty values against a dotted-label pattern
 * and a length limit before storing them; null or empty values clear the name without any checks.
 */
using System;
using System.Text;
using Cognex.VisionPro.Comm.Implementation.Resources;
using System.Text.RegularExpressions;
using Cognex.VisionPro.Implementation;
using System.Net;
using System.Net.NetworkInformation;
namespace Cognex.VisionPro.Comm
{
  public partial class CogEthernetPortSettings : CogChangedEventBase
  {
    private String _hostname;
    private String _domainname;
    private bool _dhcpEnable;
    private IPAddress _ipAddress; // IP address
    private IPAddress _subnetMask; // subnet mask
    private IPAddress _defaultGateway; // default gateway
    /// <summary>
    /// Strict ASCII encoding: encoding or decoding a non-ASCII character throws instead of
    /// substituting a replacement.
    /// </summary>
    private Encoding _asciiEncoding;

    private const long Sf0 = 1;
    /// <summary>
    /// Distinct powers of two, so several flags can be combined in one long; SfNextSf, 64, is the
    /// next free bit for derived classes that add their own flags.
    /// </summary>
    public const long SfHostName = 1;
    public const long SfDomainName = 2;
    public const long SfDHCPEnable = 4;
    public const long SfIPAddress = 8;
    public const long SfSubnetMask = 16;
    public const long SfDefaultGateway = 32;
    protected const long SfNextSf = 64;

    public CogEthernetPortSettings()
    {
            _hostname = null;
            _domainname = null;
            _dhcpEnable = false;
            _ipAddress = null;
            _subnetMask = null;
            _defaultGateway = null;
            _asciiEncoding = Encoding.GetEncoding("ASCII",new EncoderExceptionFallback(),new DecoderExceptionFallback());
    }

    public String HostName
    {
      get
      {
        return _hostname;
      }
      set
      {
        if (_hostname != value)
        {
          // A null or empty value skips validation and is stored, which clears the host name.
          if (String.IsNullOrEmpty(value) == false)
          {
              // Check for valid host string name
              Regex reg = new Regex(@"^(([a-zA-Z0-9]|[a-zA-Z0-9][a-zA-Z0-9\-]*[a-zA-Z0-9])\.)*([A-Za-z0-9]|[A-Za-z0-9][A-Za-z0-9\-]*[A-Za-z0-9])$");
              // The pattern requires one or more labels of letters, digits and hyphens joined by
              // dots, each label starting and ending with a letter or digit. For example,
              // "cam-1.plant" passes, while "cam-.plant", "a..b" and "cam." fail.
              if(!reg.IsMatch(value))
              {                
                  throw new ArgumentException(CogLocalizer.GetString(typeof(CogCommResourceKeys),CogCommResourceKeys.RkEthernetPortSettingsHostNameInvalid));
              }

              // Check if length is more than allowed
              if(value.Length >= 64)
              {
                  // The length check runs after the pattern check, so a well-formed name of 64 or
                  // more characters gets the too-long message, and 63 characters is the most
                  // accepted.
                  throw new ArgumentException(CogLocalizer.GetString(typeof(CogCommResourceKeys),CogCommResourceKeys.RkEthernetPortSettingsHostNameTooLong));
              }
          }

          _hostname = value;

          // Runs only after the new value is stored, so handlers read the updated name.
          OnChanged(SfHostName);
        }
      }
    }

    public Boolean DHCPEnable
    {
      get
      {
        return _dhcpEnable;
      }
      set
      {
        if (value != _dhcpEnable)
        {
          _dhcpEnable = value;
          OnChanged(SfDHCPEnable);
        }
      }
    }

    public System.Net.IPAddress IPAddress
    {
      get
      {
        return _ipAddress;
      }
      set
      {
        // IPAddress does not overload !=, so this compares references, and assigning an equal but
        // separate instance still stores it and calls OnChanged.
        if (value != _ipAddress)
        {
          _ipAddress = value;
          OnChanged(SfIPAddress);
        }
      }
    }

    public System.Net.IPAddress SubnetMask
    {
      get
      {
        return _subnetMask;
      }
      set
      {
        if (value != _subnetMask)
        {
          _subnetMask = value;
          OnChanged(SfSubnetMask);
        }
      }
    }

    public System.Net.IPAddress DefaultGateway
    {
      get
      {
        return _defaultGateway;
      }
      set
      {
        if (value != _defaultGateway)
        {
          _defaultGateway = value;
          OnChanged(SfDefaultGateway);
        }
      }
    }

    public String DomainName
    {
      get
      {
        return _domainname;
      }
      set
      {
        if (value != _domainname)
        {
            // Same rules as HostName, but with a limit of 255 characters; a null or empty value
            // clears the domain name.
            if (String.IsNullOrEmpty(value) == false)
            {
                // Check for valid domain name
                Regex reg = new Regex(@"^(([a-zA-Z0-9]|[a-zA-Z0-9][a-zA-Z0-9\-]*[a-zA-Z0-9])\.)*([A-Za-z0-9]|[A-Za-z0-9][A-Za-z0-9\-]*[A-Za-z0-9])$");
                if (!reg.IsMatch(value))
                {
                    throw new ArgumentException(CogLocalizer.GetString(typeof(CogCommResourceKeys), CogCommResourceKeys.RkEthernetPortSettingsDomainNameInvalid));
                }

                // Check if length is more than allowed
                if (value.Length >= 256)
                {
                    throw new ArgumentException(CogLocalizer.GetString(typeof(CogCommResourceKeys), CogCommResourceKeys.RkEthernetPortSettingsDomainNameTooLong));
                }
            }
            
          _domainname = value;
          OnChanged(SfDomainName);
        }
      }
    }
  }
}
