/*
 * Holds fixed Guid identifiers for tools, grouped into nested static classes by category, with
 * Color subclasses holding the color variants of some tools. Each field is built by parsing a
 * string literal when its own class's type initializer runs, so a malformed literal would only
 * show up as a TypeInitializationException on the first access to that class. Four entries are
 * arrays instead of single values. EzTools expands Location.Edge, Measurement.Angle and
 * Measurement.Distance element by element in stored order, so their lengths and order decide the
 * positions of the tool tables built there.
 */
using System;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Declared with no access modifier, so it is internal to the assembly. A tool is identified by
    /// its category path plus its name, not by its name alone. The same short name recurs under
    /// several categories with a different Guid each time; for example, Patterns appears under
    /// Counting, Identification and Location.
    /// </summary>
    static class EzToolGuids
    {
        /// <summary>
        /// Calibration tools, each a single Guid. The EzTools tables do not reference this class.
        /// </summary>
        internal static class Calibration
        {
            internal static readonly Guid NPoint = new Guid("F8EEAEA2-97A1-4c71-A3B8-1CD1A4AC01C7");
            internal static readonly Guid Robot = new Guid("0A5AA488-42C9-4529-95F7-7CDD9D693ABC");
            internal static readonly Guid SequentialNPoint = new Guid("1942B99E-D137-4e97-9128-CB9B3651760E");
        }
        
        /// <summary>
        /// Counting tools. EzTools takes Patterns, Edges and Blobs from here. Blobs here is a
        /// separate field from Location.Blobs and from Counting.Color.Blobs, each with its own
        /// Guid, so code matching a Guid must name the exact category.
        /// </summary>
        internal static class Counting
        {
            internal static readonly Guid Blobs = new Guid("ED82C52E-5050-42e3-BD03-8E3E35630680");
            internal static readonly Guid CountFlaws = new Guid("5545A12D-2168-458d-95B4-72CC1E5EDF66");
            internal static readonly Guid EdgePairs = new Guid("C640CB28-15D0-4f94-889C-881379F01C79");
            internal static readonly Guid Edges = new Guid("7634C438-6CD8-4f42-8F9E-08C8C539B00A");
            internal static readonly Guid PatMaxPatterns = new Guid("E0831816-0952-4882-85BA-994E99065A67");
            internal static readonly Guid Patterns = new Guid("F0A6DF28-EB25-4aa2-9847-6B3DD62AC355");
            internal static readonly Guid PatternsPlus = new Guid("8F16ACD4-9D77-48CA-A2D2-66698E4D0DA3");
            internal static readonly Guid RedLinePatterns = new Guid("DD187607-F74A-4515-A6EA-E77BD9A80FC4");

            /// <summary>
            /// The color variant of the counting Blobs tool. It is a separate nested type, so
            /// Counting.Blobs does not stand in for it, and a caller wanting it must name
            /// Counting.Color.Blobs.
            /// </summary>
            internal static class Color
            {
                internal static readonly Guid Blobs = new Guid("EDC1099E-AA6C-487d-854E-76F80C58FA8F");
            }
        }

        /// <summary>
        /// Defect-detection tools, each a single Guid. No EzTools table draws on this class.
        /// </summary>
        internal static class DefectDetection
        {
            internal static readonly Guid BeadFinder = new Guid("F79850E1-E0B9-44bb-ACAA-D9D89474CA72");
            internal static readonly Guid BeadTracker = new Guid("C90B2370-5CF4-4b1b-AD20-E90680365C8A");
            internal static readonly Guid Edge = new Guid("F616A5F7-E8DF-4cdd-98E9-C0FB5584A7E9");
            internal static readonly Guid EdgePair = new Guid("C2DDC1B9-009A-402c-AE7A-162FF5C8F4CD");
            internal static readonly Guid EdgeWidth = new Guid("70027BD4-44AD-4445-BDEE-51CBE177281B");
            internal static readonly Guid SurfaceFlaw = new Guid("AD744E00-8610-4FA8-9062-9F70575AD2E0");
        }

        /// <summary>
        /// Geometry tools. Single-valued tools sit directly in this class, while the point-to-point
        /// tools have their own nested class below.
        /// </summary>
        internal static class Geometry
        {
            internal static readonly Guid BisectAngle = new Guid("590ED858-A6F8-4b31-8887-E45BAACFF6F2");
            internal static readonly Guid CirleFromNPoints = new Guid("2F86EDC0-45D7-4ba7-90A8-CA0D7BCDBDCB");
            internal static readonly Guid CircleLineIntersection = new Guid("093F6C0B-1C50-4d94-A4A9-3AD2650C97DF");
            internal static readonly Guid CircleFit = new Guid("E06BEE3D-A105-494b-B370-CE99E8E64073");
            internal static readonly Guid LineFit = new Guid("4228DBC3-E07C-49b9-9490-4DBAD430FA0C");
            internal static readonly Guid LineFromNPoints = new Guid("AD3FA2BB-7941-46d3-B3C7-741BEF5F640C");
            internal static readonly Guid LineIntersection = new Guid("217FB281-1039-447e-A2F2-4CEBD36C5ADB");
            internal static readonly Guid PerpendicularLine = new Guid("A0C52C9E-F9D6-48FE-B49C-5B6DBAFB65C4");
            internal static readonly Guid UserDefinedLine = new Guid("0F0F77C6-3471-4A70-9AB5-5C9A563348CC");
            internal static readonly Guid UserDefinedPoint = new Guid("B37BA9DC-A43C-4790-B9AE-1920907568AE");

            /// <summary>
            /// Point-to-point geometry tools. Dimension is the only array here, and the other two
            /// fields are single Guids.
            /// </summary>
            internal static class PointToPoint
            {
                /// <summary>
                /// Holds three Guids rather than one. Any code that expands it the way EzTools
                /// expands the other arrays gets one entry per element, in this order.
                /// </summary>
                internal static readonly Guid[] Dimension = { 
                    new Guid("35DF12FA-08CC-4921-B17C-ED96DB8DA10C"), 
                    new Guid("8E8EEFDB-C8F2-44ff-BB15-28C72D7A8FE5"),
                    new Guid("14EF2484-D0C6-4409-AA23-3CA4C9557C01") };
                internal static readonly Guid Line = new Guid("7A277BA5-6EF1-4529-B01F-42FCDFC2141C");
                internal static readonly Guid MidPoint = new Guid("3EDD88D1-7C35-4237-A603-6E59A28503B1");
            }
        }

        /// <summary>
        /// Identification tools. Patterns, PatMaxPatterns, PatternsPlus and RedLinePatterns share
        /// their names with fields under Counting and Location but carry different Guids, so the
        /// enclosing class decides which tool is meant.
        /// </summary>
        internal static class Identification
        {
            internal static readonly Guid OcrMax = new Guid("A50066AE-840D-4faf-9FDD-C2B3599B75A6");
            internal static readonly Guid OcrMaxBasic = new Guid("B084947B-AAF2-48D9-847D-1B83BABC19E2");
            internal static readonly Guid PatMaxPatterns = new Guid("535F0E92-C5B8-45d2-9FDF-EB347F34A36F");
            internal static readonly Guid Patterns = new Guid("607D1514-A163-466b-8CD6-298BC89306DB");
            internal static readonly Guid PatternsPlus = new Guid("1711C625-6E89-413A-BA55-1DDFD7F3A17F");
            internal static readonly Guid Read1DCode = new Guid("3BC63065-A535-4a51-940F-666F1B50B566");
            internal static readonly Guid Read1DCodes = new Guid("0FBE9969-D6E4-4487-B70E-1687583A35B9");
            internal static readonly Guid Read2DCode = new Guid("AE4EE699-4992-4534-8F85-89C9147433B7");
            internal static readonly Guid Read2DCodes = new Guid("EE885D6A-43A9-4040-8BA6-9382BD71BCC0");
            internal static readonly Guid ReadIDCodes = new Guid("E4670598-35A5-4259-9AAE-73F3C1F450B3");
            internal static readonly Guid ReadPostalCode = new Guid("2D89E84D-3DBA-49de-A028-7301D1B948AC");
            internal static readonly Guid ReadText = new Guid("49ADA18E-0DE8-48ce-94B0-A51A8C1B91FA");
            internal static readonly Guid RedLinePatterns = new Guid("E72A210D-84E3-454D-9C63-17848C585EDA");

            /// <summary>
            /// Color identification tools. The field named Identification qualifies in full as
            /// EzToolGuids.Identification.Color.Identification, so a using alias or a partial
            /// qualification can easily pick the wrong member.
            /// </summary>
            internal static class Color
            {
                internal static readonly Guid Classifier = new Guid("E1A4876D-E5C5-4469-B7F7-00A6A90C452B");
                internal static readonly Guid Identification = new Guid("BDD6D770-4AB4-47c6-9156-6414E556EB3F");
                internal static readonly Guid Model = new Guid("C5EDF98F-CF30-4573-9373-F32F7CF4ACC9");
            }
        }

        /// <summary>
        /// Image filter tools, each a single Guid. No EzTools table references them.
        /// </summary>
        internal static class ImageFilter
        {
            internal static readonly Guid Compare = new Guid("BA6E0093-0589-4461-A706-B512D58E04B0");
            internal static readonly Guid Filter = new Guid("144E6688-C938-4DA3-BC46-4D68C2E78004");
            internal static readonly Guid Neighbor = new Guid("E2F5BABC-22E8-4153-BE96-B75D2812E9F5");
            internal static readonly Guid Point = new Guid("E9FBEFBE-AF03-4f05-9E32-84485282743D");
            internal static readonly Guid SceneCorrection = new Guid("2282EDAC-E1F4-4780-8106-1677B5D41D4C");
            internal static readonly Guid Transform = new Guid("840B5C1A-E4E5-4c64-BD3F-B97B4AB9C3D7");
            internal static readonly Guid ImageMath = new Guid("B81D84F2-2B2F-4380-98F9-96F1C9891821");

            /// <summary>
            /// Color-conversion filters, kept apart from the grayscale filters above.
            /// </summary>
            internal static class Color
            {
                internal static readonly Guid ColorToBinary = new Guid("84AD7AF6-5A61-47cf-8011-B36E1A084328");
                internal static readonly Guid ColorToGrayscale = new Guid("F498C345-36E1-4235-9999-601FF936B805");
            }
        }

        /// <summary>
        /// Location tools. EzTools draws Blob, Circle, Edge, EdgeIntersection and Pattern from
        /// here. Pattern and Patterns are distinct entries with distinct Guids.
        /// </summary>
        internal static class Location
        {
            internal static readonly Guid Blob = new Guid("47E43DD6-7834-4A06-B511-EC2ED05656FB");
            internal static readonly Guid Blobs = new Guid("A31C1DCB-5ECD-4b26-BCEC-4B7FFAA41284");
            internal static readonly Guid Circle = new Guid("224B9538-1750-476a-92E4-A294A88A7EF0");
            internal static readonly Guid ComputerFixture = new Guid("8AA508D4-86D1-4c8d-BECA-D4272394B858");
            /// <summary>
            /// Two Guids. Each Is2000_130 variant and Is2000_139 expands this array into
            /// consecutive entries, so adding an element shifts every later table position by one.
            /// In Is2000_130, Locate Edge would grow from 4-5 to 4-6 and Measure Angle would move
            /// from 13-15 to 14-16.
            /// </summary>
            internal static readonly Guid[] Edge = new Guid[] { new Guid("77216B9C-D321-413a-8C51-202BB3BF493D"), 
                                                               new Guid("B3E0FC0E-359F-4404-9A6F-7023C95ED74C") };
            internal static readonly Guid EdgeIntersection = new Guid("4B8D7FD7-EB0B-4006-8ECC-98C792E8C4E0");
            internal static readonly Guid PatMaxPattern = new Guid("A3B1EE83-40D2-4ffa-8F46-FF6E53FD37AD");
            internal static readonly Guid PatMaxPatterns = new Guid("35176B22-F02D-48dc-99EC-6ABC16935BCA");
            internal static readonly Guid Pattern = new Guid("5BD1B128-F23A-4761-87D0-F60EF37C8925");
            internal static readonly Guid Pattern2 = new Guid("7C905AB7-416F-476E-8CFD-F27B1FE72E4E");
            internal static readonly Guid Patterns = new Guid("829898C4-1CB0-4142-9B0C-5EAFF82F1BAE");
            internal static readonly Guid PatternsPlus = new Guid("6DAA330E-7C47-49F6-9BD0-463D7F06373E");
            internal static readonly Guid RedLinePattern = new Guid("BB70F6D0-7B67-436E-9AA0-A7280CB840BF");
            internal static readonly Guid RedLinePatterns = new Guid("5003A0B8-D45F-4A68-9413-07285405C8FF");

            /// <summary>
            /// Color variants of the blob location tools. No EzTools table uses them.
            /// </summary>
            internal static class Color
            {
                internal static readonly Guid Blob = new Guid("E838C963-2203-4c9d-8718-E29A51AAAE7C");
                internal static readonly Guid Blobs = new Guid("C4E47224-9D1D-4361-A134-051B7BF6649F");
            }
        }

        /// <summary>
        /// Math and logic tools. Logic is the one Guid here that appears in all eight EzTools
        /// tables.
        /// </summary>
        internal static class MathLogic
        {
            internal static readonly Guid ComputePoint = new Guid("72C539B2-76F0-47e7-AC47-0EACCF2A767F");
            internal static readonly Guid Group = new Guid("702BA2A7-B628-4FCA-8818-986839196863");
            internal static readonly Guid Logic = new Guid("D013C40A-B0D2-4E2F-A5CB-89B7122CAF52");
            internal static readonly Guid Math = new Guid("98EE0584-E8A6-40CF-9751-912A40A295DB");
            internal static readonly Guid RobotGuidance = new Guid("13D12D5C-C1B4-49B5-A961-5044985D6D72");
            internal static readonly Guid Sequence = new Guid("57EBB92B-8004-4160-A483-3420FCDFF512");
            internal static readonly Guid Statistics = new Guid("F96F8071-E091-43b2-A0A9-8637D6C629B0");
            internal static readonly Guid Trend = new Guid("EB7EFF9C-D990-4e50-BBA8-9EE69807D070");
            internal static readonly Guid Variables = new Guid("4DE58041-2827-4696-961A-253C01A9E8C3");
        }

        /// <summary>
        /// Measurement tools. Angle and Distance are arrays and are expanded into the larger
        /// EzTools tables.
        /// </summary>
        internal static class Measurement
        {
            /// <summary>
            /// Three Guids, expanded in order into three consecutive table entries. In Is2000_130
            /// they land at 1-based positions 13, 14 and 15, which are array indexes 12 to 14.
            /// </summary>
            internal static readonly Guid[] Angle = { new Guid("C84B16E3-658B-4946-9238-1E77F4D98655"),
                                                      new Guid("6BB4E87B-7791-4f18-8F5F-81DB0413E5C2"),   
                                                      new Guid("3ABE4319-4902-429f-B2E4-4510410818F6") };
            internal static readonly Guid BlobArea = new Guid("69856F68-0D70-4068-9E94-640629DD0C9E");
            internal static readonly Guid BlobAreas = new Guid("C6601322-5856-4f52-BB15-2FBA83A19D48");
            internal static readonly Guid CircleConcentricity = new Guid("21A3FD78-439C-498c-85E5-66E8F8C3CBC5");
            internal static readonly Guid CircleDiameter = new Guid("8D4A693E-2C6E-41e1-A089-33EDE426E669");
            /// <summary>
            /// Three Guids, expanded right after the Brightness and Contrast entries. They fill
            /// positions 18 to 20 in the Is2000_130 tables and 22 to 24 in Is2000_139.
            /// </summary>
            internal static readonly Guid[] Distance = { new Guid("6B139F87-D665-4941-AD20-3D2D65DF1E79"),
                                                         new Guid("7DA3F8B4-5F4B-427e-90F2-5F3378352BE0"),
                                                         new Guid("DD412C86-8615-4a26-889B-EF0E02845CFE") };
            internal static readonly Guid MeasureRadius = new Guid("2F09D8D1-EEB0-4d91-A69C-66D29EF92B8D");
            internal static readonly Guid MinMaxPoints = new Guid("BC496430-02B7-4385-9402-B0F382A8DEF7");

            /// <summary>
            /// Color variants of the blob-area measurements. No EzTools table uses them.
            /// </summary>
            internal static class Color
            {
                internal static readonly Guid BlobArea = new Guid("5EC0193C-B365-4b95-9C01-5AB84D9924B2");
                internal static readonly Guid BlobAreas = new Guid("A57E3AD1-379F-4646-8937-C73DEA758B90");
            }
        }

        /// <summary>
        /// Plot tools, each a single Guid. String here is a field name and shadows nothing outside
        /// this class.
        /// </summary>
        internal static class Plot
        {
            internal static readonly Guid Arc = new Guid("2BEE0C6C-FA10-41f8-878D-378FA04CE5A7");
            internal static readonly Guid Circle = new Guid("C5B00462-9E69-4b1b-9D5B-DF0B9C0E222B");
            internal static readonly Guid Cross = new Guid("AD700C26-E9BF-4f98-A856-A1ACD7F2D56E");
            internal static readonly Guid Line = new Guid("E6033EB3-C582-4395-85AC-99E5602DDE27");
            internal static readonly Guid Point = new Guid("74ADD9E4-9A1E-42ed-896C-5E3B4823431A");
            internal static readonly Guid Region = new Guid("E605874E-F491-4035-8F3D-2F968D89665D");
            internal static readonly Guid String = new Guid("E76B8963-8585-4589-B14F-83C4A028B324");
        }

        /// <summary>
        /// Presence tools. EzTools uses seven of these: Blob, Brightness, Circle, Contrast, Edge,
        /// Pattern and PixelCount.
        /// </summary>
        internal static class Presence
        {
            internal static readonly Guid Blob = new Guid("FDC35684-6329-49E8-876C-687BE81CDB4C");
            internal static readonly Guid Brightness = new Guid("D6A48D57-7C33-4895-9F79-9D35B0E281EF");
            internal static readonly Guid Circle = new Guid("D302E6F3-071D-4853-88BC-4185DB8BD44E");
            internal static readonly Guid Contrast = new Guid("CFE52C4B-C4BB-4a4b-81D2-C3A091A17C7F");
            internal static readonly Guid Edge = new Guid("67084D45-599C-4ed4-BE81-8383168BACAE");
            internal static readonly Guid PatMax = new Guid("69AE7BD3-3FCC-410F-A690-F9CD0D24D357");
            internal static readonly Guid Pattern = new Guid("C6620027-FCC8-4A31-96F9-8A54F9819F74");
            internal static readonly Guid Pattern2 = new Guid("FCF5103E-F74F-4E32-9AAF-ADDC5273F211");
            internal static readonly Guid PatternPlus = new Guid("D4AAE862-EFF2-4D42-A77B-5E3711DAB2A2");
            internal static readonly Guid PixelCount = new Guid("ED82C52E-5050-42e3-BD03-8E3E35630681");
            internal static readonly Guid RedLine = new Guid("E0955408-C224-42C3-9601-F6E9F48333EA");
            internal static readonly Guid Sharpness = new Guid("C9C7D361-624C-4692-B380-6ADC8D08B497");

            /// <summary>
            /// Color presence tools. Color.PixelCount takes the place of Presence.PixelCount in the
            /// Is2000_120C, Is2000_130C and Is2000_130Cv530 tables, at the same position.
            /// </summary>
            internal static class Color
            {
                internal static readonly Guid Blob = new Guid("55819C7B-87F0-40b5-8307-B9D7EA0CBF5D");
                internal static readonly Guid PixelCount = new Guid("1783D650-5E0C-47b1-B93B-1AAF1C928DC5");
            }
        }
    }
}
