/*
 * Holds the OS version values read from the registry. ProductNameWithoutEditionId removes the
 * edition text from the product name when both values are known.
 */
namespace Iceberg.Utils
{
    public class OSVersionInfo
    {
        private const string Unknown = "Unknown";

        public int CurrentBuildNumber { get; set; }
        
        public int ReleaseId { get; set; }

        public string ProductNameWithoutEditionId
        {
            get
            {
                if (ProductName != Unknown && EditionId != Unknown)
                {
                    // For example, ProductName "Windows 10 Pro" with EditionId "Pro" gives
                    // "Windows 10"; if either value is still "Unknown", the product name is
                    // returned unchanged.
                    return ProductName.Replace(EditionId, "").Trim();
                }

                return ProductName;
            }
        }

        public string EditionId { get; set; } = Unknown;

        public string ProductName { get; set; } = Unknown;
    }
}
