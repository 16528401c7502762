using System;

namespace Cognex.Designer.Core.Project
{
    public interface IProject
    {
        ProjectContent GetContent(string path);

        string GetValue(string path);

        T GetMetaData<T>(string path) where T : class;

        ILargeObjectTable ResourceData { get; }
    }
}
