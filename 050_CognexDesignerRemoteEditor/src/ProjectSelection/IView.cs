using System;

namespace Cognex.Designer.Remote.Editor.ProjectSelection {
    /// <summary>
    /// A project selection view that the view locator finds for a view model's type.
    /// </summary>
    public interface IView {
        bool Supports(Type viewModelType);
    }
}
