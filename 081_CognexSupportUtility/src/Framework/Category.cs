namespace Cognex.SupportUtility.Framework {
    /// <summary>
    /// Identifies the product that this information is associated with.
    /// It's not foolproof because all of the Cognex applications tend to identify
    /// themselves with a common organization folder, Cognex. Some of them
    /// are hierarchies, while others are coexisting directories (e.g. x/y vs x/z).
    /// </summary>
    public enum Category {
        /// <summary>
        /// Not associated with a specific product
        /// </summary>
        Default = 0,

        /// <summary>
        /// No product: as the setting, every action runs
        /// </summary>
        None = Default,

        /// <summary>
        /// In-Sight Explorer, Vision Software, or Vision Edition
        /// </summary>
        Isvs = 1,
        
        /// <summary>
        /// Matches ISVS -- In-Sight Explorer, Vision Software, or Vision Edition
        /// </summary>
        IsvsOrIsvce = Isvs,

        /// <summary>
        /// In-Sight Vision Edition
        /// </summary>
        Iscve = IsvsOrIsvce,
        
        /// <summary>
        /// Cognex Designer Vision Software or Vision Edition
        /// </summary>
        Cdvp = 2,

        /// <summary>
        /// Cognex Designer Mobile
        /// </summary>
        Vidi = 3
    }
}
