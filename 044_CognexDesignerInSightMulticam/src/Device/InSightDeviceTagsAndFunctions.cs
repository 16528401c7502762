using System;
using App.Tags.Provider;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.InSight.Multicam;
using Cognex.Designer.InSight.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.IDE;

namespace Cognex.Designer.InSight.Multicam.Device
{
    using Resources = Cognex.Designer.InSight.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    ///  Registers the tags and functions of an InSight device.
    /// </summary>
    public class InSightDeviceTagsAndFunctions
    {
        private static readonly ILogger Logger = LogManager.GetLogger<InSightDeviceTagsAndFunctions>();

        private readonly ISpreadsheetExecutionDevice _device;
        private readonly ITagValueProvider _tagValueProvider;
        private readonly IRegister _register;
        private readonly IFunctionManager _functionManager;

        /// <summary>
        /// Provides a mechanism for plugging in tags and functions from the Multicam
        /// InSight devices.
        /// </summary>
        /// <param name="device">The InSight device.</param>
        /// <param name="tagValueProvider">The Tag Provider instance for the running spreadsheet.</param>
        /// <param name="register">The register the tags and functions are added to.</param>
        /// <param name="functionManager">The Function Manager for the running Spreadsheet.</param>
        internal InSightDeviceTagsAndFunctions(ISpreadsheetExecutionDevice device, ITagValueProvider tagValueProvider, IRegister register, IFunctionManager functionManager)
        {
            _tagValueProvider = tagValueProvider;
            _device = device;
            _register = register;
            _functionManager = functionManager;
        }

        /// <summary>
        /// Adds a tag to the TagManager.
        /// </summary>
        /// <param name="tagName">The name of the tag to add</param>
        /// <param name="dataType">The type of the tag value</param>
        /// <param name="isReadOnly">Whether the tag is read-only</param>
        public void RegisterTag(string tagName, Type dataType, bool isReadOnly = false)
        {
            // The stored name is qualified by the camera path, so two cameras can expose a tag
            // with the same short name without clashing.
            string registeredTagName = string.Format(TagFunctionRegistrationInterface.InSightDeviceTagNameFormat, _device.CameraPath, tagName);
            ProviderTag tag = new ProviderTag(_tagValueProvider, _device, registeredTagName, dataType, isReadOnly);
            // A name that already exists is skipped silently, so registering the same tag twice on
            // one camera leaves the first tag in place.
            if (!Host.Register.Exists(tag.TagName))
            {
                // Registered under the short tag name with the tag's owner, while the tag itself
                // carries the camera-qualified name.
                _register.RegisterComponent(tag, tagName, tag.Owner);
                Host.Tags.AddTag(tag);
            }
        }

        /// <summary>
        /// Adds a generic void function to the Designer.  Cannot have required arguments.
        /// </summary>
        /// <param name="functionName">The name of the function to add</param>
        public void RegisterFunction(string functionName)
        {
            // Passes an empty argument array through params, so the function takes no arguments.
            RegisterFunction(functionName, typeof(void));
        }

        /// <summary>
        /// Adds a function to the Designer.
        /// </summary>
        /// <param name="functionName">The name of the function to add</param>
        /// <param name="returnType">The return type of the function</param>
        /// <param name="functionArgs">The arguments of the function</param>
        public void RegisterFunction(string functionName, Type returnType, params ArgumentDescriptor[] functionArgs)
        {
            // A null argument array or return type fails with the same message as a missing name;
            // an empty array is allowed.
            if (string.IsNullOrEmpty(functionName) || functionArgs == null || returnType == null) { throw new ArgumentException(Resources.Multicam_functions_require_a_valid_function_name_to_be_created); }

            // The function is only a placeholder tied to the device; it is registered before being
            // handed to the function manager, and no duplicate check is made here.
            PlaceHolderFunction func = new PlaceHolderFunction(_device, functionArgs, returnType);
            _register.RegisterComponent(func, functionName, func.Owner);
            _functionManager.AddNewFunction(func);
        }

        /// <summary>
        /// Generic formatter for errors that occur trying to add Multicam Tags or Functions.
        /// </summary>
        /// <param name="ex">The exception that occurred</param>
        /// <param name="type">The kind of item that could not be registered</param>
        public void LogRegistrationFailure(Exception ex, string type)
        {
            // The resource format receives the item kind, such as tag or function, and the
            // exception is logged with it rather than rethrown.
            Logger.ErrorException(string.Format(Resources.Could_not_register_the_InSight_Multicam, type), ex);
        }
    }
}
