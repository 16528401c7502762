/*
 * Shows a property tree that offers only members which are, or lead to, discrete outputs: Boolean,
 * CogToolResultConstants or CogResultsAnalysisOutputConstants values. The nested filtered grid
 * decides this per member and caches the answer by return type, walking into runtime values and
 * their members when the declared type alone does not qualify. A toolbar combo box and the tree's
 * FilterThreshold are kept in step both ways. The control re-raises the tree's selection changes
 * as its own event, with itself as sender.
 */
namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    using System;
    using System.Collections;
    using System.Windows.Forms;
    using System.Reflection;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using System.Collections.Generic;
    using Cognex.VisionPro;
    using Cognex.VisionPro.ResultsAnalysis;

    /// <summary>
    /// Property grid that shows only discrete output properties.
    /// </summary>
    public partial class CogIODiscretePropertyGrid : UserControl
    {
        #region Public Properties

        /// <summary>
        /// Occurs when the selected item in the grid gets changed. 
        /// </summary>
        public event CogPropertyGrid.SelectedPropertyChangedEventHandler SelectedPropertyChanged;

        #endregion

        #region Public Methods

        /// <summary>
        /// Default constructor
        /// </summary>
        public CogIODiscretePropertyGrid()
        {
            InitializeComponent();

            // The localized caption replaces the designer's fixed text. The order of the three
            // items must match the index-to-threshold mapping in both switch statements.
            filterViewCaption.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkBrowse");
            filterView.Items.AddRange(new object[] {
                CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkFilterAll"),
                CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkFilterExpanded"),
                CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkFilterTypical")
                });
            cogPropertyTree.SelectedPropertyChanged += new CogPropertyGrid.SelectedPropertyChangedEventHandler(
                cogPropertyTree_SelectedPropertyChanged);
            // Runs before the subscription below so the combo box first shows the tree's starting
            // threshold. The SelectedIndexChanged handler this triggers finds the threshold
            // already equal and changes nothing.
            this.FilterThresholdChanged();
            cogPropertyTree.FilterThresholdChanged+=new EventHandler(cogPropertyTree_FilterThresholdChanged);
        }

        /// <summary>
        /// Gets or sets the subject of the property grid.
        /// </summary>
        public object Subject
        {
            get { return cogPropertyTree.Subject; }
            set { cogPropertyTree.Subject = value; }
        }

        /// <summary>
        /// Gets or sets information about the selected property.
        /// </summary>
        public CogPropertyGrid.CogPropertyPath SelectedProperty
        {
            get { return cogPropertyTree.SelectedProperty; }
            set { cogPropertyTree.SelectedProperty = value; }
        }

        /// <summary>
        /// Method triggered when the selected item gets changed.
        /// </summary>
        /// <param name="e"></param>
        protected void OnSelectedPropertyChanged(CogPropertyGrid.SelectedPropertyChangeEventArgs e)
        {
            // The event is re-raised with this control as sender, not the inner tree, so
            // subscribers see the public control.
            if (this.SelectedPropertyChanged != null)
                SelectedPropertyChanged(this, e);
        }

        #endregion

        #region Event Handlers

        private void cogPropertyTree_SelectedPropertyChanged(object sender, CogPropertyGrid.SelectedPropertyChangeEventArgs e)
        {
            this.OnSelectedPropertyChanged(e);
        }

        private void filterView_SelectedIndexChanged(object sender, EventArgs e)
        {
            CogFilterThresholdConstants ft;
            // Index 0, or -1 when nothing is selected, falls to Everything; 1 maps to Default and
            // 2 to Normal.
            switch (filterView.SelectedIndex)
            {
                case 1:
                    ft = CogFilterThresholdConstants.Default;
                    break;

                case 2:
                    ft = CogFilterThresholdConstants.Normal;
                    break;

                default:
                    ft = CogFilterThresholdConstants.Everything;
                    break;
            }

            // The threshold is set only when it differs. Without this check, the tree's
            // FilterThresholdChanged and this handler would keep triggering each other.
            if (cogPropertyTree.FilterThreshold != ft)
                cogPropertyTree.FilterThreshold = ft;
        }

        private void cogPropertyTree_FilterThresholdChanged(object sender, EventArgs e)
        {
            FilterThresholdChanged();
        }

        private void FilterThresholdChanged()
        {
            int index = -1;
            // This is the inverse of the combo-box mapping, so Default gives 1, Normal gives 2 and
            // any other threshold gives 0.
            switch (cogPropertyTree.FilterThreshold)
            {
                case CogFilterThresholdConstants.Default:
                    index = 1;
                    break;

                case CogFilterThresholdConstants.Normal:
                    index = 2;
                    break;
                default:
                    index = 0;
                    break;
            }
            // The index is assigned only when it differs, which stops the round trip through
            // SelectedIndexChanged.
            if (filterView.SelectedIndex != index)
                filterView.SelectedIndex = index;
        }
        #endregion

        private class CogFilteredPropertyGrid : CogPropertyGrid
        {
            private readonly Hashtable _isValidTypeTable = new Hashtable();
            protected override bool OnQueryMemberInfoLoad(object obj, MemberInfo memberInfo)
            {
                // The discrete check runs first, and the base filter is consulted only for members
                // that pass it.
                return IsOrContainsValidDiscreteOutputType(obj, memberInfo) && base.OnQueryMemberInfoLoad(obj, memberInfo);
            }

            protected override void OnFilterThresholdChanging()
            {
                // Cached answers are dropped because the deeper member walk filters by the current
                // threshold, so results computed under another threshold may be stale.
                _isValidTypeTable.Clear();
                base.OnFilterThresholdChanging();
            }

            private static Type[] _validDiscreteOutputTypes = new Type[]{
                                                                        typeof(Boolean),
                                                                        typeof(CogToolResultConstants),
                                                                        typeof(CogResultsAnalysisOutputConstants),
                                                                    };

            private bool IsValidDiscreteOutputType(Type t)
            {
                // A CogTypeInfo wrapper is compared by its UnderlyingSystemType; any other Type is
                // compared directly against the list.
                if (t.GetType() == typeof(CogToolTerminals.CogTypeInfo))
                    return !(Array.IndexOf(_validDiscreteOutputTypes, t.UnderlyingSystemType) == (-1));
                else
                    return !(Array.IndexOf(_validDiscreteOutputTypes, t) == (-1));
            }

            private object GetMemberInfoValue(object obj, MemberInfo mi)
            {
                try
                {
                    // Any exception from reading the value yields null, so the runtime-type check
                    // below is skipped for that member.
                    return CogToolTerminals.GetValue(
                        obj, mi, false);
                }
                catch
                {
                    return null;
                }
            }

            private bool IsOrContainsValidDiscreteOutputType(object obj, MemberInfo memberInfo)
            {
                Type returnType = CogToolTerminals.GetReturnType(memberInfo);

                object cachedResult = _isValidTypeTable[returnType];
                // Cached answers are ignored for System.Object, because the result for such a
                // member depends on the runtime value rather than the declared type.
                if ((cachedResult != null) && (returnType.FullName != "System.Object"))
                    return (bool)cachedResult;

                if (IsValidDiscreteOutputType(returnType))
                {
                    _isValidTypeTable[returnType] = true;
                    return true;
                }
                // False is stored before recursing. A nested member with the same return type then
                // hits the cache and returns false instead of recursing forever, except for
                // System.Object.
                _isValidTypeTable[returnType] = false;

                // Let's look at the object's actual type...

                object val = obj == null ? null : GetMemberInfoValue(obj, memberInfo);

                // The runtime type is examined only when it differs from the declared type, for
                // example a value declared as object that holds a Boolean. The runtime type is
                // wrapped in a CogTypeInfo so the recursion treats it as a member type.
                if ((val != null) && (val.GetType() != returnType) && IsOrContainsValidDiscreteOutputType(val, new CogToolTerminals.CogTypeInfo(val.GetType(), null)))
                {
                    _isValidTypeTable[returnType] = true;
                    return true;
                }

                // still haven't found it. Let's look deeper (at the members of the value)...

                MemberInfo[] memberInfos = CogToolTerminals.GetMemberInfos(val, returnType, false);

                foreach (MemberInfo mi in memberInfos)
                {
                    // Only members that pass the view's threshold check are searched. The first
                    // qualifying member marks the whole return type as valid.
                    if (IsMemberFilterThresholdGreaterThanOrEqualToThatOfCurrentView(mi))
                    {
                        if (IsOrContainsValidDiscreteOutputType(val, mi))
                        {
                            _isValidTypeTable[returnType] = true;
                            return true;
                        }
                    }
                }

                _isValidTypeTable[returnType] = false;
                return false;
            }
        }
    }
}
