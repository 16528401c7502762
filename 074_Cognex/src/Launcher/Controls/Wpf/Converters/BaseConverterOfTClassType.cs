using System;
using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    /// <summary>
    /// Provides a base class for <see cref="BaseConverter"/>s which cuts down on the
    /// amount of repeated code required and can provide a <see langword="static"/>
    /// reference to itself. <br/>
    /// The <see cref="Instance"/> property should be used if possible to avoid creating
    /// new <see cref="BaseConverter{TClassType}"/>s. If <see cref="Instance"/> cannot be
    /// used, instantiate the converter normally and all of the cached <see cref="Instance"/>
    /// functionality will work properly.
    /// </summary>
    /// <typeparam name="TClassType">The type of the current converter.</typeparam>
    public abstract class BaseConverter<TClassType> : BaseConverter where TClassType : BaseConverter<TClassType>, new()
    {
        /// <summary>
        /// The <see cref="BaseConverter{TClassType}"/> to return when
        /// <see cref="Instance"/> is called or when the <see cref="ProvideValue"/>
        /// method is called.
        /// </summary>
        #nullable disable
        private static readonly TClassType Converter;
        #nullable restore

        /// <summary>
        /// Instantiates the <see cref="Converter"/> instance when this type is first used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static BaseConverter()
        {
            // The static constructor runs once for each closed generic type, so every derived
            // converter gets exactly one shared instance.
            Converter = new TClassType();
        }

        /// <summary>
        /// An instance of this <see cref="BaseConverter{TClassType}"/>.
        /// </summary>
        #nullable disable
        public static TClassType Instance
        {
            // The same object is returned every time, so subclasses must not keep per-binding
            // state.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Converter;
        }
        #nullable restore

        #region Overrides of MarkupExtension

        /// <summary>
        /// When implemented in a derived class, returns an object that is provided
        /// as the value of the target property for this markup extension.
        /// </summary>
        /// <param name="serviceProvider">
        /// A service provider helper that can provide services
        /// for the markup extension.
        /// </param>
        /// <returns>
        /// The object value to set on the property where the
        /// extension is applied.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Markup use returns the shared instance instead of this newly parsed extension
            // object. As a result, every XAML usage shares one converter, and properties set on
            // the markup instance are ignored.
            return Converter;
        }
        #endregion
    }
}
