namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// Where a referenced assembly's folder is: the system's folder, the vision library's folder or a folder of its own
    /// (the values of part 209's CogReferencedAssemblyPathConstants).
    /// </summary>
    public enum ReferencedAssemblyPathConstants
    {
        NoPathConstant = 0,
        SystemPath = 1,
        VisionProPath = 2,
        CustomPath = 3,
    }
}
