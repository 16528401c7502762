/*
 * Controls camera focus. What the device supports and what is enabled right now are reported
 * separately for manual, auto and saved focus. The position is an int with a minimum and maximum,
 * and a focus metric with its maximum can be shown. Long operations raise FocusOperationInProgress
 * and can be cancelled. Four events report changes to position, progress, enablement and the
 * metric.
 */
using System;

namespace Cognex.Telvaren.ComponentModel
{
    public interface ITelvarenFocusService
    {
        bool ManualFocusSupported { get; }
        bool AutoFocusSupported { get; }
        bool SaveFocusSupported { get; }

        bool ManualFocusEnabled { get; }
        bool AutoFocusEnabled { get; }
        bool SaveFocusEnabled { get; }

        int MinimumFocusPosition {get;}
        int MaximumFocusPosition {get;}
        int CurrentFocusPosition { get;}

        bool ShowFocusMetric { get; set; }
        float FocusMetric { get; }
        float FocusMetricMax { get; }

        bool FocusOperationInProgress { get; }

        void SetFocusPosition(int position);
        void StepManualFocus(int steps);

        void InitiateAutoFocus(int maxTime);
        void CancelFocusOperation();
        void SaveFocus();
        void ClearSaveFocus();

        event EventHandler CurrentFocusPositionChanged;
        event EventHandler FocusOperationInProgressChanged;
        event EventHandler FocusEnabledChanged;
        event EventHandler FocusMetricChanged;
    }
}
