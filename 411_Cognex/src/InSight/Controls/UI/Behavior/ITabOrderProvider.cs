using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI.Behavior
{
    /// <summary>
    /// The <see cref="Dialog"/> will check if there is a TabOrderProvider that can provide it with 
    /// the direct children (not recursively) of a well known parent control.
    /// 
    /// # How does the Dialog know what TabOrderProvider to use?
    /// TabOrderProviders are discovered by looking for "ITabOrderProvider" extensions using the
    /// <see cref="ExtensibilityManager"/> class. You will get an InvalidOperationException if
    /// you have more than one extension listed.
    /// 
    /// # Do I have to provide my own implementation of ITabOrderProvider?
    /// No, the Dialog framework includes a DefaultTabOrderProvider that lists controls in a
    /// top-to-bottom, left-to-right order.
    /// 
    /// TabOrderProvider extension's priority should be greater than 1.0. Custom applications
    /// might use a priority of 2.0 to be higher priority than default tab orders.
    /// 
    /// # How is the Dialog Framework different from the default .Net ordering algorithm?
    /// Here are a few notable extras provided by the Dialog framework:
    ///  - Adding or removing controls becomes very simple
    ///  - Inserting new controls "in-between" already added controls instead of on top
    ///  - Sorting controls into top-to-bottom and left-to-right order in case no order is specified
    ///  - Avoiding issues with the opacity between .Net, MFC and WPF controls (e.g. radio buttons!)
    /// </summary>
    public interface ITabOrderProvider
    {
        /// <summary>
        /// Implement this method if you have your own logic to provide the tab order.
        /// 
        /// You will be called back once for each root layout container inside the Dialog.
        /// If you return your TabIndex specification .Net will recursively look for more
        /// TabOrderProviders in case the child controls are yet another layout container.
        /// 
        /// Your implementation should return the controls in their desired tab order, and optionally
        /// call TabOrderExtender.ModifyTabOrder on your parent to enable setting TabIndex and TabStop properties.
        /// </summary>
        /// <param name="parentControl">
        /// The control whose children you can return in the desired tab order.
        /// You might also call TabOrderExtender.ModifyTabOrder(parentControl) to allow writing the TabIndex
        /// properties of the children. This must be called even if your tab order matches the default .Net
        /// tab order to enable Cognex.Dialog services.
        /// </param>
        /// <returns>Array of chidren you can return in the desired order.</returns>
        Control[] GetChildrenInTabOrder(Control parentControl);
    }
}
