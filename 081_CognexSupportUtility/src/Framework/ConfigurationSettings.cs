using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Cognex.SupportUtility.Framework
{
    /// <summary>
    /// The utility's settings: the product whose actions run (None: all of them) and the name filters
    /// of the installed applications offered in the report.
    /// </summary>
    public class ConfigurationSettings
    {
        public Category Category { get; set; } = Category.None;

        public IEnumerable<Regex> AppExcludeFilters { get; set; }

        public IEnumerable<Regex> AppIncludeFilters { get; set; }
    }
}
