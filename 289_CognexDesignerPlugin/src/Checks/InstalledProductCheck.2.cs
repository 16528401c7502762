/*
 * Checks whether an installed application matches either an exact product code or an upgrade code
 * within an inclusive version range, chosen by Type. DeserializeData and GetSerializedData read
 * and write the Type element, plus only the code and version elements that belong to that type.
 * RunCheck gets the list from InstalledApplicationManager.GetList and filters it with the matching
 * predicates, then with IsInVersionRange. It sets an empty LastMessage on success, or a reason
 * from the resources on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Plugin.Properties;

namespace Cognex.Designer.Plugin.Checks
{
	using Resources = Cognex.Designer.Plugin.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	public class InstalledProductCheck : IPluginCompatibilityCheck
	{
		private static readonly ILogger Log = LogManager.GetLogger(typeof(InstalledProductCheck));

		private string lastMessage;
		
		private Version maxVersion;
		
		private Version minVersion;
		
		private Guid productCode;
		
		private ProductCheckType type;
		
		private Guid upgradeCode;

		/// <summary>
		/// Every type other than ProductCode is shown in the upgrade-code form, for example "{guid}
		/// (1.0 - 2.0)".
		/// </summary>
		public string Condition
		{
			get
			{
				if (Type != ProductCheckType.ProductCode)
				{
					return string.Format("{0} ({1} - {2})", UpgradeCode, MinVersion, MaxVersion);
				}
				return ProductCode.ToString();
			}
		}

		public string LastMessage
		{
			get
			{
				return lastMessage;
			}
			private set
			{
				lastMessage = value;
			}
		}

		public Version MaxVersion
		{
			get
			{
				return maxVersion;
			}
			set
			{
				maxVersion = value;
			}
		}

		public Version MinVersion
		{
			get
			{
				return minVersion;
			}
			set
			{
				minVersion = value;
			}
		}

		public string Name => string.Format(Resources.InstalledProductidentifiedBy0, Type);

		public Guid ProductCode
		{
			get
			{
				return productCode;
			}
			set
			{
				productCode = value;
			}
		}

		public ProductCheckType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public Guid UpgradeCode
		{
			get
			{
				return upgradeCode;
			}
			set
			{
				upgradeCode = value;
			}
		}

		/// <summary>
		/// Zero versions keep MinVersion and MaxVersion non-null, so GetSerializedData can call
		/// ToString on them before DeserializeData sets them.
		/// </summary>
		public InstalledProductCheck()
		{
			MinVersion = new Version(0, 0, 0, 0);
			MaxVersion = new Version(0, 0, 0, 0);
		}

		public IPluginCompatibilityCheck DeepCopy()
		{
			return new InstalledProductCheck
			{
				LastMessage = LastMessage,
				MaxVersion = MaxVersion,
				MinVersion = MinVersion,
				ProductCode = ProductCode,
				Type = Type,
				UpgradeCode = UpgradeCode
			};
		}

		public void DeserializeData(XElement rootElement)
		{
			ProductCheckType type;
			// Type is parsed without regard to case; a missing or unknown value throws
			// SerializationException before any property changes.
			if (!Enum.TryParse<ProductCheckType>(rootElement.GetSubElementValue("Type", false), ignoreCase: true, out type))
			{
				throw new SerializationException("Invalid type found.");
			}
			Type = type;
			// Only the fields for the parsed type are read; the other fields keep their current
			// values.
			if (type == ProductCheckType.ProductCode)
			{
				ProductCode = rootElement.GetSubElementValueAsGuid("ProductCode", false);
			}
			else if (type == ProductCheckType.UpgradeCode)
			{
				UpgradeCode = rootElement.GetSubElementValueAsGuid("UpgradeCode", false);
				MinVersion = rootElement.GetSubElementValueAsVersion("MinVersion", false);
				MaxVersion = rootElement.GetSubElementValueAsVersion("MaxVersion", false);
			}
		}

		public IEnumerable<XElement> GetSerializedData()
		{
			List<XElement> list = new List<XElement>();
			list.Add(new XElement("Type", Type.ToString()));
			List<XElement> list2 = list;
			// A type other than the two handled here writes only the Type element.
			switch (Type)
			{
			default:
				return list2;
			case ProductCheckType.ProductCode:
				list2.Add(new XElement("ProductCode", ProductCode.ToString()));
				return list2;
			case ProductCheckType.UpgradeCode:
				list2.Add(new XElement("UpgradeCode", UpgradeCode.ToString()));
				list2.Add(new XElement("MinVersion", MinVersion.ToString()));
				list2.Add(new XElement("MaxVersion", MaxVersion.ToString()));
				return list2;
			}
		}

		public bool RunCheck()
		{
			if (Type == ProductCheckType.ProductCode)
			{
				// Passes if at least one installed application has exactly this product code.
				if (InstalledApplicationManager.GetList().Where(MatchesProductCode).ToList().Count != 0)
				{
					Log.Debug("{0}: {1}", Name, ProductCode.ToString());
					LastMessage = "";
					return true;
				}
				LastMessage = string.Format(Resources.FailedToFindTheApplicationUsingProductCode0, ProductCode.ToString());
				Log.Debug(LastMessage);
				return false;
			}
			// Any other type fails and leaves LastMessage as it was.
			if (Type != ProductCheckType.UpgradeCode)
			{
				return false;
			}
			// All applications with the upgrade code are collected first, so a range failure can
			// list every version that was found.
			List<InstalledApplication> list = InstalledApplicationManager.GetList().Where(MatchesUpgradeCode).ToList();
			if (list.Count == 0)
			{
				LastMessage = string.Format(Resources.FailedToFindAnyApplicationsUsingUpgradeCode0, UpgradeCode.ToString());
				Log.Debug(LastMessage);
				return false;
			}
			// On success only the first in-range version is logged, even when several qualify.
			List<InstalledApplication> list2 = list.Where(IsInVersionRange).ToList();
			if (list2.Count != 0)
			{
				Log.Debug("{0}: {1}", Name, list2.First().Version);
				LastMessage = "";
				return true;
			}
			// Joins the versions with "', '"; for example, versions 1.0 and 2.1 give "1.0', '2.1".
			string value = string.Join("', '", list.Select((InstalledApplication a) => a.Version.ToString()));
			LastMessage = string.Format(Resources.VersionsFound0AreNotWithin1And2, value, MinVersion, MaxVersion);
			Log.Debug(LastMessage);
			return false;
		}

		/// <summary>
		/// The range test includes both ends. For applications with one fixed upgrade code,
		/// ScaledPrecisionVersion rewrites the application version and both bounds, so all three
		/// are compared in the same form.
		/// </summary>
		private static bool IsWithinVersionRange(InstalledApplication a, Version minVersion, Version maxVersion)
		{
			Version version = a.Version;
			Guid guid = new Guid("F7E82C8D-0391-4F10-B733-B2FA1256BAE8");
			if (a.UpgradeCode == guid)
			{
				version = ScaledPrecisionVersion(a.Version);
				minVersion = ScaledPrecisionVersion(minVersion);
				maxVersion = ScaledPrecisionVersion(maxVersion);
			}
			if (version >= minVersion)
			{
				return version <= maxVersion;
			}
			return false;
		}

		private static Version ScaledPrecisionVersion(Version a)
		{
			if (a.Major < 90)
			{
				return a;
			}
			string text = a.Major.ToString();
			string text2 = a.Minor.ToString();
			string text3 = a.Build.ToString();
			string text4 = text[0].ToString();
			string text5 = text.Substring(1);
			return new Version(a.Build < 0 ? text4 + "." + text5 + "." + text2 : text4 + "." + text5 + "." + text2 + "." + text3);
		}

		private bool MatchesProductCode(InstalledApplication a)
		{
			return a.ProductCode == ProductCode;
		}

		private bool MatchesUpgradeCode(InstalledApplication a)
		{
			return a.UpgradeCode == UpgradeCode;
		}

		/// <summary>
		/// Instance wrapper that lets the static range test serve as a LINQ predicate using this
		/// check's bounds.
		/// </summary>
		private bool IsInVersionRange(InstalledApplication a)
		{
			return IsWithinVersionRange(a, MinVersion, MaxVersion);
		}
	}
}
