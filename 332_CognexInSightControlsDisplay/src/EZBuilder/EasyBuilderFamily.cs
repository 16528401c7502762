/*
 * Product family identifiers in one flat enum with implicit values. None is 0, ez is 1, and so on
 * through Is2000_130PlusBlob at 8, and the names after it continue from Altair at 9. Because the
 * values are positional, inserting a member shifts every later value. New members therefore belong
 * at the end wherever values are stored or compared as numbers.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public enum EasyBuilderFamily { None, ez, OcrOnly, ism1000LR, ism1020, Is2000_110, Is2000_120, Is2000_130, Is2000_130PlusBlob,
        // values not in the sources: the next free ones
        Altair, CVC, Cam2000, CheckPro, CheckerBased, Classic, Cognex800, Cognex890E, Color, ColorSensor, DataMan, EEIS, EasyBuilderEdge, EasyBuilderSmart, Edge, Edit, FamOOP, FamPattern, Forge, GenericInspection, GuidedSetup, HawkEhm, ID, IS1602, IS5400, IS5xxxi, Identification, Identify, In3000, In4000, In5000, In5600, In7005, In8800, InSight1000, InSight2000, InSight2000Accessory, InSight3000, InSight3D, InSight4000, InSight7000, InSightD, InSightInline, InSightL, InSightLI, InSightMicro, InSightNet, InSightOcr, InSightOnly, InSightVE, InSight_8000, InSigtht_X8000, InVision, IndProx, Infinity, InspectOnly, Inspection3d, Is, Isx, LegacyAlignment, LightTouchAccessory, Lite, LowLevelSensorAPI, Measurement, MeasurementAndDefect, Mech, MechAPI, Na545, Pixel, Presence, PresenceAbsence, Process, Profiler, SmartCameras, SolmetorInSight, SolmetorInSight7400, Spreadsheet, Torque, ViDi, VisionPro, VisionView };
}
