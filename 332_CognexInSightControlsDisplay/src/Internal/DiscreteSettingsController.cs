/*
 * Coordinates one DiscreteInputController and one DiscreteOutputController over a shared
 * IDiscreteSettingsView. It passes the EasyBuilder system, settings, InSight and OK on to both,
 * and itself handles the direction of bidirectional lines. Static setup builds a direction-to-text
 * table, and a matching array of display items, once for all instances. InitializeControlGui walks
 * MaxLineCount rows, sets up the rows that have a line in IOSettings and blanks the rest.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Sensor;
using Resource = Cognex.InSight.Explorer.Resources.Resource;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class DiscreteSettingsController : BaseDiscreteIOController
    {
        public static readonly int MaxLineCount;

        private static readonly Dictionary<SolmetorDioLineDirection, string> sDirectionTextTable;
        private static readonly SolmetorDioLineDirectionDisplayItem[] sDirectionItems;

        private readonly IDiscreteSettingsView mView;
        private readonly DiscreteInputController mInputController;
        private readonly DiscreteOutputController mOutputController;
        private EasyBuilderSystem mEasyBuilderSystem;

        [SuppressMessage("Microsoft.Design", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Explicit static constructor required for static field initialization")]
        static DiscreteSettingsController()
        {
            // Evaluates to 14, so the view is always given 14 rows whatever the line count.
            MaxLineCount = Math.Max(12, 14);
            sDirectionTextTable = new Dictionary<SolmetorDioLineDirection, string>
            {
                { SolmetorDioLineDirection.Input, InSightDisplay.LineDirectionInput },
                { SolmetorDioLineDirection.Output, InSightDisplay.LineDirectionOutput },
            };
            // Built from the table, so the drop-down offers exactly Input and Output with the same
            // text that GetLineDirectionText returns.
            sDirectionItems = sDirectionTextTable.Select(v => new SolmetorDioLineDirectionDisplayItem { Text = v.Value, Type = v.Key }).ToArray();
        }

        public DiscreteSettingsController(IDiscreteSettingsView view, bool isSpreadsheet = true)
        {
            mView = view;
            mInputController = new DiscreteInputController(view, isSpreadsheet);
            // Both controllers drive the same view and get the same isSpreadsheet flag, which
            // defaults to true.
            mOutputController = new DiscreteOutputController(view, isSpreadsheet);
        }

        public override EasyBuilderSystem EZSystem
        {
            get => mEasyBuilderSystem;
            set
            {
                mEasyBuilderSystem = value;
                mInputController.EZSystem = mEasyBuilderSystem;
                mOutputController.EZSystem = mEasyBuilderSystem;
            }
        }

        public DiscreteInputController Inputs => mInputController;

        public DiscreteOutputController Outputs => mOutputController;

        internal static string GetLineDirectionText(SolmetorDioLineDirection direction)
        {
            // Only Input and Output are in the table, so any other direction throws
            // KeyNotFoundException.
            return sDirectionTextTable[direction];
        }

        public void OnLineDirectionChanged(int lineIndex, SolmetorDioLineDirection direction)
        {
            var lines = IOSettings;
            var item = lines[lineIndex];
            // Fixed-direction lines keep their direction, and a lineIndex outside IOSettings
            // throws.
            if (item.IsBiDirectional)
            {
                item.Direction = direction;
            }
        }

        #region BaseController
        protected override void OnSettingsChanged()
        {
            mInputController.Settings = Settings;
            mOutputController.Settings = Settings;
        }

        protected override void OnInSightChanged()
        {
            mInputController.InSight = InSight;
            mOutputController.InSight = InSight;
        }

        public override void OnOK()
        {
            // Input settings are committed before output settings.
            mInputController.OnOK();
            mOutputController.OnOK();
        }

        protected override void InitializeControlGui()
        {
            var lines = IOSettings;
            for (int idx = 0; idx < MaxLineCount; ++idx)
            {
                // Only existing bidirectional lines can edit direction. With 8 lines, rows 8 to 13
                // get direction disabled, no input or output flags, and cleared direction lists.
                bool isBiDirectional = idx < lines.Count && lines[idx].IsBiDirectional;
                mView.SetLineDirectionEnable(idx, isBiDirectional);
                if (idx < lines.Count)
                {
                    var line = lines[idx];
                    mView.SetLineProperties(idx, line.IsInput, line.IsOutput);
                    mView.SetValidLineDirectionItems(idx, sDirectionItems);
                    if (line.IsBiDirectional)
                    {
                        mView.SetLineDirection(idx, line.Direction);
                    }
                    else
                    {
                        // A fixed-direction line is first given the item list and then cleared, so
                        // its drop-down ends up empty.
                        mView.ClearLineDirectionItems(idx);
                    }
                }
                else
                {
                    // Rows with no line show neither input nor output, and they have no direction
                    // choices.
                    mView.SetLineProperties(idx, false, false);
                    mView.ClearLineDirectionItems(idx);
                }
            }
        }
        #endregion internal members
    }
}
