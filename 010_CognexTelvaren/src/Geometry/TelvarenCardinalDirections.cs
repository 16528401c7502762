using System;

namespace Cognex.Telvaren.Geometry
{
    /// <summary>
    /// Directions in which an editable graphic handle can be nudged. The low byte holds the
    /// eight compass directions counter-clockwise from east, two bits a quarter turn, so a
    /// display rotation is a rotation of that byte; the other bits are kept as they are.
    /// </summary>
    [Flags]
    public enum TelvarenCardinalDirections
    {
        None = 0,
        East = 0x01,
        NorthEast = 0x02,
        North = 0x04,
        NorthWest = 0x08,
        West = 0x10,
        SouthWest = 0x20,
        South = 0x40,
        SouthEast = 0x80,
        All = 0xff,
        Any = All,
        FourWay = East | North | West | South,
        EastOrWest = East | West,
        Northeast = NorthEast,
        Northwest = NorthWest,
        Southwest = SouthWest,
        Southeast = SouthEast,
        NE = NorthEast,
        SW = SouthWest,
        Left = 0x100,
        Right = 0x200,
        Horizontal = Left | Right,
        H = Horizontal,
        Up = 0x400,
        Down = 0x800,
        Vertical = Up | Down,
        V = Vertical,
        Clockwise = 0x1000,
        CounterClockwise = 0x2000,
        DiagonalCombo = Clockwise | CounterClockwise,
        X = DiagonalCombo,
        BendUp = 0x4000,
        BendDown = 0x8000,
        Inc = 0x10000,
        Dec = 0x20000,
        Action = 0x40000,
        Outward = 0x80000,
        Inward = 0x100000,
        Center = 0x200000,
        CenterLocation = Center,
        CenterEast = 0x400000,
        CenterNorth = 0x800000,
        CenterWest = 0x1000000,
        CenterSouth = 0x2000000,
    }
}
