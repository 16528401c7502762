namespace Cognex.Designer.IDE.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using Core;
    using Core.Internal;

    /// <summary>
    ///     Provides application components for the designer.
    /// </summary>
    public class ComponentProvider
    {
        #region Fields

        /// <summary>
        ///     Delegate for the filter.
        /// </summary>
        private readonly Func<IApplicationComponent, bool> filterDelegate;

        /// <summary>
        ///     All application components.
        /// </summary>
        private ObservableCollection<IApplicationComponent> collection;

        /// <summary>
        ///     Type of the components
        /// </summary>
        private readonly Type targetType;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ComponentProvider" /> class.
        /// </summary>
        /// <param name="targetType"> The target type. </param>
        /// <param name="register"> The register. </param>
        /// <param name="filterDelegate"> Filter for components. </param>
        public ComponentProvider(Type targetType, IRegister register, Func<IApplicationComponent, bool> filterDelegate = null)
        {
            // The target type is stored before the lookup below because TargetType reads this
            // field.
            this.targetType = targetType;
            this.filterDelegate = filterDelegate;
            // The collection is filled once here, ordered by handle name. Components registered
            // later appear only if Collection is edited or replaced.
            this.Collection = new ObservableCollection<IApplicationComponent>(
                register.FindComponents(this.TargetType).OrderBy(c => c.Handle.Name));
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets or sets Collection.
        /// </summary>
        public ObservableCollection<IApplicationComponent> Collection
        {
            get
            {
                return this.collection;
            }

            set
            {
                this.collection = value;
            }
        }

        /// <summary>
        ///     Gets the type of the components.
        /// </summary>
        public Type TargetType
        {
            get
            {
                return this.targetType;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     Gets the components.
        /// </summary>
        /// <returns> The <see cref="IEnumerable{IApplicationComponent}" />. </returns>
        public IEnumerable<IApplicationComponent> GetComponents()
        {
            // The type check is repeated because the Collection setter accepts any components.
            // IsInstanceOfType also admits derived types and interface implementations, and drops
            // null entries.
            var filtered = this.Collection.Where(this.TargetType.IsInstanceOfType).ToList();
            if (this.filterDelegate == null)
            {
                return filtered;
            }

            // The filter sees only items that passed the type check. Each call returns a new list,
            // so callers cannot alter Collection through it.
            return filtered.Where(a => this.filterDelegate(a)).ToList();
        }

        #endregion
    }
}
