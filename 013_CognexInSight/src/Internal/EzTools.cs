/*
 * Builds fixed, ordered tool tables, one per nested class. Each table is an array of
 * SolmetorEzToolSettings constructed from a Boolean and a Guid taken from EzToolGuids. The short
 * tables are plain array literals. The longer ones start from a List initializer and splice in the
 * Location.Edge, Measurement.Angle and Measurement.Distance arrays with Select and Concat, then
 * call ToArray. Each table is built once, when its nested class's type initializer runs, and every
 * entry is a new settings object, so no two tables share an instance. The trailing comments number
 * entries from 1, so an entry's array index is its number minus one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Internal by default and holds no members of its own, only one nested class per table.
    /// Because each nested class is its own type, touching one table does not build the others.
    /// </summary>
    static class EzTools
    {
        /// <summary>
        /// The smallest table, with three entries.
        /// </summary>
        internal static class Is2000_110
        {
            /// <summary>
            /// A plain array literal, so its length is fixed at three. Every entry is built with
            /// false: Logic at index 0, Presence.Pattern at index 1 and Location.Pattern at index
            /// 2.
            /// </summary>
            internal static readonly SolmetorEzToolSettings[] Tools = new SolmetorEzToolSettings[]
            {
                new SolmetorEzToolSettings(false, EzToolGuids.MathLogic.Logic),                                  //  1. Logic
	            new SolmetorEzToolSettings(false, EzToolGuids.Presence.Pattern),                                 //  2. Presence/Absence Pattern
	            new SolmetorEzToolSettings(false, EzToolGuids.Location.Pattern)                                  //  3. Locate Single Pattern
            };
        }

        /// <summary>
        /// Six entries, every one built with false.
        /// </summary>
        internal static class Is2000_120
        {
            /// <summary>
            /// Keeps Logic first and Location.Pattern last, as in Is2000_110. PixelCount sits
            /// before Pattern, and Brightness and Contrast follow Pattern, which puts
            /// Location.Pattern at index 5.
            /// </summary>
            internal static readonly SolmetorEzToolSettings[] Tools = new SolmetorEzToolSettings[]
            {
                    new SolmetorEzToolSettings(false, EzToolGuids.MathLogic.Logic),                              //  1. Logic
                    new SolmetorEzToolSettings(false, EzToolGuids.Presence.PixelCount),                          //  2. Presence/Absence PixelCount
                    new SolmetorEzToolSettings(false, EzToolGuids.Presence.Pattern),                             //  3. Presence/Absence Pattern
                    new SolmetorEzToolSettings(false, EzToolGuids.Presence.Brightness),                          //  4. Presence/Absence Brightness
                    new SolmetorEzToolSettings(false, EzToolGuids.Presence.Contrast),                            //  5. Presence/Absence Contrast
                    new SolmetorEzToolSettings(false, EzToolGuids.Location.Pattern)                              //  6. Locate Single Pattern
            };
        }

        /// <summary>
        /// Matches Is2000_120 entry for entry except index 1.
        /// </summary>
        internal static class Is2000_120C
        {
            /// <summary>
            /// Index 1 uses Presence.Color.PixelCount in place of Presence.PixelCount, and every
            /// other index holds the same Guid as in Is2000_120. Keeping the two lists in step
            /// means an index names the same slot in both tables.
            /// </summary>
            internal static readonly SolmetorEzToolSettings[] Tools = new SolmetorEzToolSettings[]
            {
                    new SolmetorEzToolSettings(false, EzToolGuids.MathLogic.Logic),                              //  1. Logic
                    new SolmetorEzToolSettings(false, EzToolGuids.Presence.Color.PixelCount),                    //  2. Presence/Absence Color PixelCount
                    new SolmetorEzToolSettings(false, EzToolGuids.Presence.Pattern),                             //  3. Presence/Absence Pattern
                    new SolmetorEzToolSettings(false, EzToolGuids.Presence.Brightness),                          //  4. Presence/Absence Brightness
                    new SolmetorEzToolSettings(false, EzToolGuids.Presence.Contrast),                            //  5. Presence/Absence Contrast
                    new SolmetorEzToolSettings(false, EzToolGuids.Location.Pattern)                              //  6. Locate Single Pattern
            };
        }

        /// <summary>
        /// Twenty-one entries, every one built with false.
        /// </summary>
        internal static class Is2000_130
        {
            /// <summary>
            /// The count comes out as 3 from the List, 2 from Location.Edge (positions 4-5), 7 from
            /// the next block (6-12), 3 from Angle (13-15), 2 more (16-17), 3 from Distance (18-20)
            /// and 1 last (21): 3+2+7+3+2+3+1 = 21. Select and Concat are lazy, so the lambdas run
            /// only inside ToArray during type initialization. Each Guid is a value copied into its
            /// settings object, so later writes to the EzToolGuids arrays do not change entries
            /// already built.
            /// </summary>
            internal static readonly SolmetorEzToolSettings[] Tools = new List<SolmetorEzToolSettings> 
            {
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Circle),                                  //  1.  Locate Circle
                new SolmetorEzToolSettings(false, EzToolGuids.MathLogic.Logic),                                  //  2.  Logic
                new SolmetorEzToolSettings(false, EzToolGuids.Counting.Patterns)                                 //  3.  Count Single Pattern
            }
            .Concat(EzToolGuids.Location.Edge.Select(e => new SolmetorEzToolSettings(false, e)))                 // 4-5. Locate Edge
            .Concat(new SolmetorEzToolSettings[]                                                                 
            {                                                                                    
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Circle),                                  //  6.  Presence/Absence Circle
                new SolmetorEzToolSettings(false, EzToolGuids.Location.EdgeIntersection),                        //  7.  Intersect Lines
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.PixelCount),                              //  8.  Presence/Absence Pixel Count
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Edge),                                    //  9.  Presence/Absence Edge
                new SolmetorEzToolSettings(false, EzToolGuids.Measurement.CircleDiameter),                       // 10.  Measure Circle Diameter
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Pattern),                                 // 11.  Presence/Absence Pattern
                new SolmetorEzToolSettings(false, EzToolGuids.Counting.Edges),                                   // 12.  Count Edges
            })
            .Concat(EzToolGuids.Measurement.Angle.Select(a => new SolmetorEzToolSettings(false, a)))             // 13-15. Measure Angle
            .Concat(new SolmetorEzToolSettings[]
            {
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Brightness),                              // 16. Presence/Absence Brightness
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Contrast)                                 // 17.  Presence/Absence Contrast
            })
            .Concat(EzToolGuids.Measurement.Distance.Select(e => new SolmetorEzToolSettings(false, e)))          // 18-20. Measure Distance
            .Concat(new SolmetorEzToolSettings[]  
            {
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Pattern)                                  // 21. Locate Single Pattern
            })
            .ToArray();
        }

        /// <summary>
        /// Mirrors Is2000_130 entry for entry, with all 21 entries built with false.
        /// </summary>
        internal static class Is2000_130C
        {
            /// <summary>
            /// The only difference from Is2000_130 is entry 8 (index 7), which uses
            /// Presence.Color.PixelCount instead of Presence.PixelCount. The array splices stay
            /// identical, so both tables shift together if an EzToolGuids array changes length.
            /// </summary>
            internal static readonly SolmetorEzToolSettings[] Tools = new List<SolmetorEzToolSettings>
            {
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Circle),                                  //  1.  Locate Circle
                new SolmetorEzToolSettings(false, EzToolGuids.MathLogic.Logic),                                  //  2.  Logic
                new SolmetorEzToolSettings(false, EzToolGuids.Counting.Patterns)                                 //  3.  Count Single Pattern
            }
            .Concat(EzToolGuids.Location.Edge.Select(e => new SolmetorEzToolSettings(false, e)))                 // 4-5. Locate Edge
            .Concat(new SolmetorEzToolSettings[]
            {
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Circle),                                  //  6.  Presence/Absence Circle
                new SolmetorEzToolSettings(false, EzToolGuids.Location.EdgeIntersection),                        //  7.  Intersect Lines
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Color.PixelCount),                        //  8.  Presence/Absence Color PixelCount
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Edge),                                    //  9.  Presence/Absence Edge
                new SolmetorEzToolSettings(false, EzToolGuids.Measurement.CircleDiameter),                       // 10.  Measure Circle Diameter
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Pattern),                                 // 11.  Presence/Absence Pattern
                new SolmetorEzToolSettings(false, EzToolGuids.Counting.Edges),                                   // 12.  Count Edges
            })
            .Concat(EzToolGuids.Measurement.Angle.Select(a => new SolmetorEzToolSettings(false, a)))             // 13-15. Measure Angle
            .Concat(new SolmetorEzToolSettings[]
            {
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Brightness),                              // 16. Presence/Absence Brightness
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Contrast)                                 // 17.  Presence/Absence Contrast
            })
            .Concat(EzToolGuids.Measurement.Distance.Select(e => new SolmetorEzToolSettings(false, e)))          // 18-20. Measure Distance
            .Concat(new SolmetorEzToolSettings[] 
            {
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Pattern)                                  // 21. Locate Single Pattern
            })
            .ToArray();
        }

        /// <summary>
        /// Holds the same 21 Guids in the same order as Is2000_130, but nine entries are built with
        /// true.
        /// </summary>
        internal static class Is2000_130v530
        {                                   
            /// <summary>
            /// The true entries are Counting.Patterns (3), Measurement.CircleDiameter (10),
            /// Counting.Edges (12), the three Angle entries (13-15) and the three Distance entries
            /// (18-20), and the other twelve stay false. Each expanded array gets one flag through
            /// its Select lambda, so all elements of Angle or Distance share a value. Giving one
            /// Angle Guid a different flag would mean building that array's entries one by one.
            /// </summary>
            internal static readonly SolmetorEzToolSettings[] Tools = new List<SolmetorEzToolSettings> 
            {
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Circle),                                  //  1.  Locate Circle
                new SolmetorEzToolSettings(false, EzToolGuids.MathLogic.Logic),                                  //  2.  Logic
                new SolmetorEzToolSettings(true,  EzToolGuids.Counting.Patterns)                                 //  3.  Count Single Pattern
            }
            .Concat(EzToolGuids.Location.Edge.Select(e => new SolmetorEzToolSettings(false, e)))                 // 4-5. Locate Edge
            .Concat(new SolmetorEzToolSettings[]                                                                 
            {                                                                                    
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Circle),                                  //  6.  Presence/Absence Circle
                new SolmetorEzToolSettings(false, EzToolGuids.Location.EdgeIntersection),                        //  7.  Intersect Lines
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.PixelCount),                              //  8.  Presence/Absence Pixel Count
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Edge),                                    //  9.  Presence/Absence Edge
                new SolmetorEzToolSettings(true,  EzToolGuids.Measurement.CircleDiameter),                       // 10.  Measure Circle Diameter
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Pattern),                                 // 11.  Presence/Absence Pattern
                new SolmetorEzToolSettings(true,  EzToolGuids.Counting.Edges),                                   // 12.  Count Edges
            })             
            .Concat(EzToolGuids.Measurement.Angle.Select(a => new SolmetorEzToolSettings(true, a)))              // 13-15. Measure Angle
            .Concat(new SolmetorEzToolSettings[]                                                                 
            {                                                                                               
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Brightness),                              // 16. Presence/Absence Brightness
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Contrast)                                 // 17. Presence/Absence Contrast
            })
            .Concat(EzToolGuids.Measurement.Distance.Select(e => new SolmetorEzToolSettings(true, e)))           // 18-20. Measure Distance
            .Concat(new SolmetorEzToolSettings[] 
            {                                                                 
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Pattern)                                  // 21. Locate Single Pattern
            })
            .ToArray();
        }

        /// <summary>
        /// Combines the Is2000_130C Guid order, with Color.PixelCount at entry 8, and the
        /// Is2000_130v530 flags.
        /// </summary>
        internal static class Is2000_130Cv530
        {                                   
            /// <summary>
            /// Here too, exactly nine entries are true: positions 3, 10, 12, 13-15 and 18-20.
            /// Location.Edge at 4-5 stays false, as in Is2000_130v530. ToArray is chained straight
            /// onto the last Concat, which gives the same result as in the other tables.
            /// </summary>
            internal static readonly SolmetorEzToolSettings[] Tools = new List<SolmetorEzToolSettings> 
            {
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Circle),                                  //  1. Locate Circle
                new SolmetorEzToolSettings(false, EzToolGuids.MathLogic.Logic),                                  //  2. Logic
                new SolmetorEzToolSettings(true,  EzToolGuids.Counting.Patterns)                                 //  3. Count Single Pattern
            }
            .Concat(EzToolGuids.Location.Edge.Select(e => new SolmetorEzToolSettings(false, e)))                 // 4-5. Locate Edge
            .Concat(new SolmetorEzToolSettings[]                                                                 
            {                                                                                    
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Circle),                                  //  6.  Presence/Absence Circle
                new SolmetorEzToolSettings(false, EzToolGuids.Location.EdgeIntersection),                        //  7.  Intersect Lines
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Color.PixelCount),                        //  8.  Presence/Absence Color PixelCount
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Edge),                                    //  9.  Presence/Absence Edge
                new SolmetorEzToolSettings(true,  EzToolGuids.Measurement.CircleDiameter),                       // 10.  Measure Circle Diameter
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Pattern),                                 // 11.  Presence/Absence Pattern
                new SolmetorEzToolSettings(true,  EzToolGuids.Counting.Edges),                                   // 12.  Count Edges
            })             
            .Concat(EzToolGuids.Measurement.Angle.Select(a => new SolmetorEzToolSettings(true, a)))              // 13-15. Measure Angle
            .Concat(new SolmetorEzToolSettings[]                                                                
            {                                                                                               
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Brightness),                              // 16. Presence/Absence Brightness
                new SolmetorEzToolSettings(false, EzToolGuids.Presence.Contrast)                                 // 17. Presence/Absence Contrast
            })
            .Concat(EzToolGuids.Measurement.Distance.Select(e => new SolmetorEzToolSettings(true, e)))           // 18-20. Measure Distance
            .Concat(new SolmetorEzToolSettings[] 
            {                                                                 
                new SolmetorEzToolSettings(false, EzToolGuids.Location.Pattern)                                  // 21. Locate Single Pattern
            }).ToArray();
        }

        /// <summary>
        /// Twenty-five entries, and every one of them is built with true, including the expanded
        /// Edge, Angle and Distance arrays.
        /// </summary>
        internal static class Is2000_139
        {
            /// <summary>
            /// Two blob entries come before Locate Circle, and BlobArea and Counting.Blobs join the
            /// middle block, which brings it to 5+2+9+3+2+3+1 = 25. Against Is2000_130, Locate Edge
            /// sits two positions later (6-7 against 4-5), and Angle and Distance sit four later
            /// (17-19 and 22-24). Location.Pattern ends the table at index 24.
            /// </summary>
            internal static readonly SolmetorEzToolSettings[] Tools = new List<SolmetorEzToolSettings> 
            {
                new SolmetorEzToolSettings(true, EzToolGuids.Location.Blob),                                     //  1. Locate Blob
                new SolmetorEzToolSettings(true, EzToolGuids.Presence.Blob),                                     //  2. Presence/Absence Blob
                new SolmetorEzToolSettings(true, EzToolGuids.Location.Circle),                                   //  3. Locate Circle
                new SolmetorEzToolSettings(true, EzToolGuids.MathLogic.Logic),                                   //  4. Logic
                new SolmetorEzToolSettings(true, EzToolGuids.Counting.Patterns),                                 //  5. Count Pattern
            }
            .Concat(EzToolGuids.Location.Edge.Select(e => new SolmetorEzToolSettings(true, e)))                  // 6-7. Locate Edge
            .Concat(new SolmetorEzToolSettings[]                                                                 
            {                                                                                    
                new SolmetorEzToolSettings(true, EzToolGuids.Presence.Circle),                                   //  8.  Presence/Absence Circle
                new SolmetorEzToolSettings(true, EzToolGuids.Location.EdgeIntersection),                         //  9.  Intersect Lines
                new SolmetorEzToolSettings(true, EzToolGuids.Measurement.BlobArea),                              // 10.  Measure Blob Area
                new SolmetorEzToolSettings(true, EzToolGuids.Presence.PixelCount),                               // 11.  Presence/Absence Pixel Count
                new SolmetorEzToolSettings(true, EzToolGuids.Presence.Edge),                                     // 12.  Presence/Absence Edge
                new SolmetorEzToolSettings(true, EzToolGuids.Measurement.CircleDiameter),                        // 13.  Measure Circle Diameter
                new SolmetorEzToolSettings(true, EzToolGuids.Presence.Pattern),                                  // 14.  Presence/Absence Pattern
                new SolmetorEzToolSettings(true, EzToolGuids.Counting.Blobs),                                    // 15.  Count Blob
                new SolmetorEzToolSettings(true, EzToolGuids.Counting.Edges),                                    // 16.  Count Edges
            })
            .Concat(EzToolGuids.Measurement.Angle.Select(a => new SolmetorEzToolSettings(true, a)))              // 17-19. Measure Angle
            .Concat(new SolmetorEzToolSettings[]
            {
                new SolmetorEzToolSettings(true, EzToolGuids.Presence.Brightness),                               // 20. Presence/Absence Brightness
                new SolmetorEzToolSettings(true, EzToolGuids.Presence.Contrast)                                  // 21.  Presence/Absence Contrast
            })
            .Concat(EzToolGuids.Measurement.Distance.Select(e => new SolmetorEzToolSettings(true, e)))           // 22-24. Measure Distance
            .Concat(new SolmetorEzToolSettings[] 
            {
                new SolmetorEzToolSettings(true, EzToolGuids.Location.Pattern)                                   // 25. Locate Single Pattern
            })
            .ToArray();
        }
    }
}
