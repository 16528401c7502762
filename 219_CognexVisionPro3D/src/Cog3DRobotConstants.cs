using System;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Flags that specify the frequency with which the tool adds information to
    /// the CogRecord of CurrentRecord.
    /// </summary>
    [Flags]
    public enum Cog3DRobotPickCurrentRunRecordConstants
    {
        /// <summary>
        /// Do not add record information.
        /// </summary>
        None = 0,
        /// <summary>
        /// Add all of the following information.
        /// </summary>
        All  = 1,
    }

    /// <summary>
    /// Flags that specify the frequency with which the tool adds information to
    /// the CogRecord of LastRun.
    /// </summary>
    [Flags]
    public enum Cog3DRobotPickLastRunRecordConstants
    {
        /// <summary>
        /// Do not add record information.
        /// </summary>
        None = 0,
        /// <summary>
        /// Add all of the following information.
        /// </summary>
        All  = 1,
    }

    /// <summary>
    /// Determines pick camera mode.
    /// </summary>
    public enum Cog3DRobotPickCameraModeConstants
    {
        /// <summary>
        /// The camera is stationary, it captures image before robot picks.
        /// </summary>
        Stationary,
        /// <summary>
        /// The camera is mounted on robot. It captures image when robot is moving
        /// and the location where the image is captured can be computed by the tool.
        /// </summary>
        Moving,
    }

    /// <summary>
    /// Determines fixture mode.
    /// </summary>
    public enum Cog3DRobotFixtureStitchModeConstants
    {
        /// <summary>
        /// The camera is stationary, it captures image before robot fixture.
        /// </summary>
        StationaryCamera,
        /// <summary>
        /// The camera is mounted on robot. It captures image when robot is moving
        /// and the location where the image is captured can be computed by the tool.
        /// </summary>
        MovingCamera,
        /// <summary>
        /// Multi camera.
        /// </summary>
        MultiCamera,
    }

    /// <summary>
    /// Flags that specify the frequency with which the tool adds information to
    /// the CogRecord of CurrentRecord.
    /// </summary>
    [Flags]
    public enum Cog3DRobotFixtureCurrentRunRecordConstants
    {
        /// <summary>
        /// Do not add record information.
        /// </summary>
        None = 0,
        /// <summary>
        /// Record input image.
        /// </summary>
        InputImage = 0x0001,
        /// <summary>
        /// Add all of the following information.
        /// </summary>
        All = 1,
    }

    /// <summary>
    /// Flags that specify the frequency with which the tool adds information to
    /// the CogRecord of LastRun.
    /// </summary>
    [Flags]
    public enum Cog3DRobotFixtureLastRunRecordConstants
    {
        /// <summary>
        /// Do not add record information.
        /// </summary>
        None = 0,
        /// <summary>
        /// Record output image.
        /// </summary>
        OutputImage = 0x0001,
        /// <summary>
        /// Add all of the following information.
        /// </summary>
        All = 1,
    }
}
