namespace Cognex.VisionPro.Interop {
    
    
    /// <summary>
    /// State Identifiers
    /// </summary>
    public enum CogObjectStateIDs {
        
        /// <summary>
        /// This equals the DispId of let_Tag, so a change event carrying this ID refers to the Tag
        /// property.
        /// </summary>
        cogObject_Tag = 16818219,
    }
}
