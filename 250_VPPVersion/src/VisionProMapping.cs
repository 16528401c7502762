/*
 * Maps four-part dotted version strings to readable VisionPro release labels. The whole table is
 * one static array that is built once when the class is first used. Each element is a two-item
 * ArrayList holding the version string at index 0 and the release label at index 1. Because
 * ArrayList stores items as object, a reader must cast each item to string. The table only holds
 * data, so any matching of an incoming version against it happens in whatever code reads
 * VersionMapping.
 */
using System.Collections;

namespace VPPVersion
{
    /// <summary>
    /// Static and internal, so the single table is shared by every caller in the assembly and no
    /// instance ever needs to be created.
    /// </summary>
    internal static class VisionProMapping
    {
        public static ArrayList[] VersionMapping = new ArrayList[]
        {
            new ArrayList(new string[] { "86.1.0.0", "VisionPro 9.22 Preview 2" }),
            new ArrayList(new string[] { "86.0.0.0", "VisionPro 9.22 Preview 1" }),

            new ArrayList(new string[] { "85.1.0.0", "VisionPro 9.21 SR2" }),
            new ArrayList(new string[] { "85.0.0.0", "VisionPro 9.21 SR1" }),

            new ArrayList(new string[] { "84.0.0.0", "VisionPro 9.21 SR1 Preview 1" }),

            new ArrayList(new string[] { "83.0.0.0", "VisionPro 9.21" }),

            new ArrayList(new string[] { "82.0.0.0", "VisionPro 9.21 Preview 1" }),

            new ArrayList(new string[] { "81.0.0.0", "VisionPro 9.20" }),

            new ArrayList(new string[] { "80.3.0.0", "VisionPro 9.20 Preview 4" }),
            new ArrayList(new string[] { "80.2.0.0", "VisionPro 9.20 Preview 3" }),
            new ArrayList(new string[] { "80.1.0.0", "VisionPro 9.20 Preview 2" }),
            new ArrayList(new string[] { "80.0.0.0", "VisionPro 9.20 Preview 1" }),

            new ArrayList(new string[] { "79.0.0.0", "VisionPro 9.10" }),

            new ArrayList(new string[] { "78.0.0.0", "VisionPro 9.10 Preview 1" }),

            new ArrayList(new string[] { "77.1.0.0", "VisionPro 9.9 SR1" }),
            new ArrayList(new string[] { "77.0.0.0", "VisionPro 9.9" }),

            new ArrayList(new string[] { "76.0.0.0", "VisionPro 9.9 Preview 1" }),

            new ArrayList(new string[] { "75.1.3.0", "VisionPro 9.8 SR1 CR2" }),
            new ArrayList(new string[] { "75.1.2.0", "VisionPro 9.8 SR1 CR1" }),
            new ArrayList(new string[] { "75.1.1.0", "VisionPro 9.8 SR1" }),
            new ArrayList(new string[] { "75.1.0.0", "VisionPro 9.8 SR1 Preview 1" }),
            new ArrayList(new string[] { "75.0.0.0", "VisionPro 9.8" }),

            new ArrayList(new string[] { "74.5.0.0", "VisionPro 9.8 Preview 6" }),
            new ArrayList(new string[] { "74.4.0.0", "VisionPro 9.8 Preview 5" }),
            new ArrayList(new string[] { "74.3.0.0", "VisionPro 9.8 Preview 4" }),
            new ArrayList(new string[] { "74.2.0.0", "VisionPro 9.8 Preview 3" }),
            new ArrayList(new string[] { "74.1.0.0", "VisionPro 9.8 Preview 2" }),
            new ArrayList(new string[] { "74.0.0.0", "VisionPro 9.8 Preview 1" }),

            new ArrayList(new string[] { "73.1.1.0", "VisionPro 9.7 CR1" }),
            new ArrayList(new string[] { "73.1.0.0", "VisionPro 9.7 CR1 Preview 1" }),
            new ArrayList(new string[] { "73.0.0.0", "VisionPro 9.7" }),

            new ArrayList(new string[] { "72.0.0.0", "VisionPro 9.7 Preview 1" }),

            new ArrayList(new string[] { "71.3.2.0", "VisionPro 9.6 SR3 CR1" }),
            new ArrayList(new string[] { "71.3.1.0", "VisionPro 9.6 SR3" }),
            new ArrayList(new string[] { "71.3.0.0", "VisionPro 9.6 SR3 Preview 1" }),
            new ArrayList(new string[] { "71.2.0.0", "VisionPro 9.6 SR2" }),
            new ArrayList(new string[] { "71.1.1.0", "VisionPro 9.6 SR1" }),
            new ArrayList(new string[] { "71.1.0.0", "VisionPro 9.6 SR1 Preview 1" }),
            new ArrayList(new string[] { "71.0.0.0", "VisionPro 9.6" }),

            new ArrayList(new string[] { "70.1.0.0", "VisionPro 9.6 Preview 2" }),
            new ArrayList(new string[] { "70.0.0.0", "VisionPro 9.6 Preview 1" }),

            new ArrayList(new string[] { "69.3.2.0", "VisionPro 9.5 SR2 CR1 PR1" }),
            new ArrayList(new string[] { "69.3.1.0", "VisionPro 9.5 SR2 CR1" }),
            new ArrayList(new string[] { "69.3.0.0", "VisionPro 9.5 SR2" }),
            new ArrayList(new string[] { "69.2.3.0", "VisionPro 9.5 SR2 Preview 1" }),
            new ArrayList(new string[] { "69.2.2.0", "VisionPro 9.5 SR1" }),
            new ArrayList(new string[] { "69.2.1.0", "VisionPro 9.5 SR1 Preview 2" }),
            new ArrayList(new string[] { "69.2.0.0", "VisionPro 9.5 SR1 Preview 1" }),
            new ArrayList(new string[] { "69.1.2.0", "VisionPro 9.5 CR1" }),
            new ArrayList(new string[] { "69.1.1.0", "VisionPro 9.5 CR1 Preview 2" }),
            new ArrayList(new string[] { "69.1.0.0", "VisionPro 9.5 CR1 Preview 1" }),

            new ArrayList(new string[] { "69.0.0.0", "VisionPro 9.5" }),

            new ArrayList(new string[] { "68.1.0.0", "VisionPro 9.5 Preview 2" }),
            new ArrayList(new string[] { "68.0.0.0", "VisionPro 9.5 Preview 1" }),

            new ArrayList(new string[] { "67.0.0.0", "VisionPro 9.4" }),

            new ArrayList(new string[] { "66.2.0.0", "VisionPro 9.4 Preview 3" }),
            new ArrayList(new string[] { "66.1.0.0", "VisionPro 9.4 Preview 2" }),
            new ArrayList(new string[] { "66.0.0.0", "VisionPro 9.4 Preview 1" }),

            new ArrayList(new string[] { "65.2.0.0", "VisionPro 9.3 SR2" }),
            new ArrayList(new string[] { "65.1.1.0", "VisionPro 9.3 SR1 CR1" }),
            new ArrayList(new string[] { "65.1.0.0", "VisionPro 9.3 SR1" }),
            new ArrayList(new string[] { "65.0.0.0", "VisionPro 9.3" }),

            new ArrayList(new string[] { "63.7.0.0", "VisionPro 9.2 SR2" }),
            new ArrayList(new string[] { "63.6.0.0", "VisionPro 9.2 SR2" }),
            new ArrayList(new string[] { "63.5.0.0", "VisionPro 9.2 CR4" }),
            new ArrayList(new string[] { "63.4.0.0", "VisionPro 9.2 SR1" }),
            new ArrayList(new string[] { "63.3.0.0", "VisionPro 9.2 CR3" }),
            new ArrayList(new string[] { "63.2.2.0", "VisionPro 9.2 CR2" }),
            new ArrayList(new string[] { "63.2.1.0", "VisionPro 9.2 CR2 Preview 2" }),
            new ArrayList(new string[] { "63.2.0.0", "VisionPro 9.2 CR2 Preview 1" }),
            new ArrayList(new string[] { "63.1.2.0", "VisionPro 9.2 CR1" }),
            new ArrayList(new string[] { "63.1.1.0", "VisionPro 9.2 CR1 Preview 2" }),
            new ArrayList(new string[] { "63.1.0.0", "VisionPro 9.2 CR1 Preview 1" }),
            new ArrayList(new string[] { "63.0.0.0", "VisionPro 9.2" }),

            new ArrayList(new string[] { "62.1.0.0", "VisionPro 9.2 Preview 2" }),
            new ArrayList(new string[] { "62.0.0.0", "VisionPro 9.2 Preview 1" }),

            new ArrayList(new string[] { "61.1.4.0", "VisionPro 9.1 SR1 PR1" }),
            new ArrayList(new string[] { "61.1.3.0", "VisionPro 9.1 SR1 CR2" }),
            new ArrayList(new string[] { "61.1.2.0", "VisionPro 9.1 SR1 CR1" }),
            new ArrayList(new string[] { "61.1.1.0", "VisionPro 9.1 SR1 CR1 Preview 1" }),
            new ArrayList(new string[] { "61.1.0.0", "VisionPro 9.1 SR1" }),
            new ArrayList(new string[] { "61.0.0.0", "VisionPro 9.1" }),

            new ArrayList(new string[] { "60.1.0.0", "VisionPro 9.1 Preview 2" }),
            new ArrayList(new string[] { "60.0.0.0", "VisionPro 9.1 Preview 1" }),

            new ArrayList(new string[] { "59.10.0.0", "VisionPro 9.0 CR6" }),
            new ArrayList(new string[] { "59.9.0.0", "VisionPro 9.0 CR5" }),
            new ArrayList(new string[] { "59.8.1.0", "VisionPro 9.0 CR4 PR1" }),
            new ArrayList(new string[] { "59.8.0.0", "VisionPro 9.0 CR4" }),
            new ArrayList(new string[] { "59.4.0.0", "VisionPro 9.0 CR3" }),
            new ArrayList(new string[] { "59.3.0.0", "VisionPro 9.0 3D Align Demo" }),
            new ArrayList(new string[] { "59.2.0.0", "VisionPro 9.0 CR2" }),
            new ArrayList(new string[] { "59.1.1.0", "VisionPro 9.0 CR1" }),
            new ArrayList(new string[] { "59.1.0.0", "VisionPro 9.0 CR1 Preview 1" }),
            new ArrayList(new string[] { "59.0.1.0", "VisionPro 9.0 PR1" }),
            new ArrayList(new string[] { "59.0.0.0", "VisionPro 9.0" }),

            new ArrayList(new string[] { "57.7.0.0", "VisionPro 8.4 SR3 CR1" }),
            new ArrayList(new string[] { "57.4.2.0", "VisionPro 8.4 SR3 CR2" }),
            new ArrayList(new string[] { "58.5.0.0", "VisionPro 9.0 3D Align Demo" }),

            new ArrayList(new string[] { "58.2.0.0", "VisionPro 9.0 Preview 3" }),
            new ArrayList(new string[] { "58.1.0.0", "VisionPro 9.0 Preview 2" }),
            new ArrayList(new string[] { "58.0.0.0", "VisionPro 9.0 Preview 1" }),

            new ArrayList(new string[] { "57.5.0.0", "VisionPro 8.4 SR3 CR1 Preview 1" }),
            new ArrayList(new string[] { "57.4.1.0", "VisionPro 8.4 SR3" }),
            new ArrayList(new string[] { "57.4.0.0", "VisionPro 8.4 SR3 Preview 1" }),
            new ArrayList(new string[] { "57.3.0.0", "VisionPro 8.4 CR3" }),
            new ArrayList(new string[] { "57.1.0.0", "VisionPro 8.4 CR1" }),
            new ArrayList(new string[] { "57.0.0.0", "VisionPro 8.4" }),

            new ArrayList(new string[] { "56.1.0.0", "VisionPro 8.4 Preview 2" }),
            new ArrayList(new string[] { "56.0.0.0", "VisionPro 8.4 Preview 1" }),

            new ArrayList(new string[] { "55.5.0.0", "VisionPro 8.3 CR5" }),
            new ArrayList(new string[] { "55.4.0.0", "VisionPro 8.3 CR4" }),
            new ArrayList(new string[] { "55.3.0.0", "VisionPro 8.3 CR3" }),
            new ArrayList(new string[] { "55.2.90.0", "VisionPro 8.3 CR3 Preview 1" }),
            new ArrayList(new string[] { "55.1.0.0", "VisionPro 8.3 CR1" }),
            new ArrayList(new string[] { "55.0.0.0", "VisionPro 8.3" }),

            new ArrayList(new string[] { "54.2.0.0", "VisionPro 8.3 Preview 3" }),
            new ArrayList(new string[] { "54.1.0.0", "VisionPro 8.3 Preview 2" }),
            new ArrayList(new string[] { "54.0.0.0", "VisionPro 8.3 Preview 1" }),

            new ArrayList(new string[] { "53.2.5.0", "VisionPro 8.2 SR1 PR1" }),
            new ArrayList(new string[] { "53.2.4.0", "VisionPro 8.2 SR1 CR4" }),
            new ArrayList(new string[] { "53.2.3.0", "VisionPro 8.2 SR1 CR3" }),
            new ArrayList(new string[] { "53.2.1.0", "VisionPro 8.2 SR1 CR1" }),
            new ArrayList(new string[] { "53.2.0.0", "VisionPro 8.2 SR1" }),
            new ArrayList(new string[] { "53.1.0.0", "VisionPro 8.2 CR1" }),
            new ArrayList(new string[] { "53.0.0.0", "VisionPro 8.2" }),

            new ArrayList(new string[] { "51.4.0.0", "VisionPro 8.1 CR4" }),
            new ArrayList(new string[] { "51.3.0.0", "VisionPro 8.1 CR3" }),
            new ArrayList(new string[] { "50.1.0.0", "VisionPro 8.1 Preview 2" }),
            new ArrayList(new string[] { "52.0.0.0", "VisionPro 8.2 Preview 1" }),
            new ArrayList(new string[] { "35.2.9.0", "VisionPro 5.2 SR1 CR5" }),
            new ArrayList(new string[] { "51.0.0.0", "VisionPro 8.1" }),

            new ArrayList(new string[] { "50.0.0.0", "VisionPro 8.1 Preview 1" }),

            new ArrayList(new string[] { "47.6.0.0", "VisionPro 7.2 CR6" }),
            new ArrayList(new string[] { "47.5.0.0", "VisionPro 7.2 CR5" }),
            new ArrayList(new string[] { "47.4.0.0", "VisionPro 7.2 CR4" }),
            new ArrayList(new string[] { "47.3.0.0", "VisionPro 7.2 CR3" }),
            new ArrayList(new string[] { "47.2.0.0", "VisionPro 7.2 CR2" }),
            new ArrayList(new string[] { "47.1.0.0", "VisionPro 7.2 CR1" }),

            new ArrayList(new string[] { "49.0.0.0", "VisionPro 8.0" }),

            new ArrayList(new string[] { "48.0.0.0", "VisionPro 8.0 Preview 1" }),

            new ArrayList(new string[] { "46.3.0.0", "VisionPro 7.2 Preview 4" }),
            new ArrayList(new string[] { "46.2.0.0", "VisionPro 7.2 Preview 3" }),
            new ArrayList(new string[] { "46.1.0.0", "VisionPro 7.2 Preview 2" }),
            new ArrayList(new string[] { "47.0.0.0", "VisionPro 7.2" }),
            new ArrayList(new string[] { "46.0.0.0", "VisionPro 7.2 Preview 1" }),

            new ArrayList(new string[] { "44.1.0.0", "VisionPro 7.1 Preview 2" }),

            new ArrayList(new string[] { "43.1.4.0", "VisionPro 7.0 SR1 CR2" }),

            new ArrayList(new string[] { "45.0.0.0", "VisionPro 7.1" }),
            new ArrayList(new string[] { "44.0.0.0", "VisionPro 7.1 Preview 1" }),

            new ArrayList(new string[] { "43.1.3.0", "VisionPro 7.0 SR1 CR1" }),
            new ArrayList(new string[] { "43.1.2.0", "VisionPro 7.0 SR1 CR1 Preview 2" }),
            new ArrayList(new string[] { "43.1.1.0", "VisionPro 7.0 SR1 CR1 Preview 1" }),
            new ArrayList(new string[] { "43.2.0.0", "VisionPro 7.0 CR2" }),
            new ArrayList(new string[] { "43.1.0.0", "VisionPro 7.0 SR1" }),
            new ArrayList(new string[] { "43.0.0.0", "VisionPro 7.0" }),

            new ArrayList(new string[] { "42.0.0.0", "VisionPro 7.0 Preview 1" }),

            new ArrayList(new string[] { "41.1.1.0", "VisionPro 6.2 CR1" }),
            new ArrayList(new string[] { "41.1.0.0", "VisionPro 6.2 CR1 Preview 1" }),
            new ArrayList(new string[] { "41.0.2.0", "VisionPro 6.2 PR2" }),
            new ArrayList(new string[] { "41.0.1.0", "VisionPro 6.2 PR1" }),
            new ArrayList(new string[] { "41.0.0.0", "VisionPro 6.2" }),

            new ArrayList(new string[] { "39.4.0.0", "VisionPro 6.1 CR3" }),
            new ArrayList(new string[] { "40.0.0.0", "VisionPro 6.2 Preview 1" }),
            new ArrayList(new string[] { "39.1.1.0", "VisionPro 6.1 CR1 Preview 2" }),
            new ArrayList(new string[] { "39.3.0.0", "VisionPro 6.1 CR2" }),
            new ArrayList(new string[] { "39.0.1.0", "VisionPro 6.1 PR1" }),
            new ArrayList(new string[] { "35.3.1.0", "VisionPro 5.2 CR1 PR1" }),
            new ArrayList(new string[] { "39.2.0.0", "VisionPro 6.1 CR1" }),
            new ArrayList(new string[] { "39.1.0.0", "VisionPro 6.1 CR1 Preview" }),
            new ArrayList(new string[] { "39.0.0.0", "VisionPro 6.1" }),

            new ArrayList(new string[] { "38.0.0.0", "VisionPro 6.1 Preview 1" }),

            new ArrayList(new string[] { "37.1.0.0", "VisionPro 6.0 CR1" }),

            new ArrayList(new string[] { "35.2.8.0", "VisionPro 5.2 SR1 CR3" }),
            new ArrayList(new string[] { "35.2.7.0", "VisionPro 5.2 SR1 CR3" }),
            new ArrayList(new string[] { "35.2.6.0", "VisionPro 5.2 SR1 CR4" }),
            new ArrayList(new string[] { "35.2.5.0", "VisionPro 5.2 SR1 CR4 Preview 1" }),
            new ArrayList(new string[] { "35.2.4.0", "VisionPro 5.2 SR1 CR3" }),
            new ArrayList(new string[] { "35.2.3.0", "VisionPro 5.2 SR1 CR3 Preview 1" }),
            new ArrayList(new string[] { "35.2.2.0", "VisionPro 5.2 SR1 CR2" }),
            new ArrayList(new string[] { "37.0.0.0", "VisionPro 6.0" }),

            new ArrayList(new string[] { "36.0.0.0", "VisionPro 6.0 Preview 1" }),

            new ArrayList(new string[] { "33.1.0.0", "VisionPro 5.1 CR1" }),
            new ArrayList(new string[] { "35.2.1.0", "VisionPro 5.2 SR1 CR1" }),
            new ArrayList(new string[] { "35.0.2.0", "VisionPro 5.2 SR1" }),
            new ArrayList(new string[] { "35.3.0.0", "VisionPro 5.2 CR1" }),
            new ArrayList(new string[] { "35.1.0.0", "VisionPro 5.2 CR1 Preview 1" }),
            new ArrayList(new string[] { "35.2.0.0", "VisionPro 5.2 CR2" }),
            new ArrayList(new string[] { "35.0.0.0", "VisionPro 5.2 Demo" }),
            new ArrayList(new string[] { "35.0.0.0", "VisionPro 5.2" }),

            new ArrayList(new string[] { "33.0.1.0", "VisionPro 5.1 PR1" }),

            new ArrayList(new string[] { "19.0.3.0", "VisionPro 4.0.2 PR3" }),
            new ArrayList(new string[] { "34.0.0.0", "VisionPro 5.2 Preview 1" }),
            new ArrayList(new string[] { "33.0.0.0", "VisionPro 5.1" }),

            new ArrayList(new string[] { "29.2.1.0", "VisionPro 4.4 CR1 PR1" }),

            new ArrayList(new string[] { "32.0.2.0", "VisionPro 5.1 Preview 3" }),
            new ArrayList(new string[] { "32.0.1.0", "VisionPro 5.1 Preview 2" }),
            new ArrayList(new string[] { "29.2.0.0", "VisionPro 4.4 CR1" }),
            new ArrayList(new string[] { "31.0.1.0", "VisionPro 5.0 PR1" }),
            new ArrayList(new string[] { "32.0.0.0", "VisionPro 5.1 Preview 1" }),
            new ArrayList(new string[] { "31.0.0.0", "VisionPro 5.0" }),
            new ArrayList(new string[] { "29.1.0.0", "VisionPro 4.4 CR1" }),
            new ArrayList(new string[] { "29.3.0.0", "VisionPro 4.4 CR3" }),
            new ArrayList(new string[] { "30.0.0.0", "VisionPro 5.0 Preview 1" }),

            new ArrayList(new string[] { "27.1.1.0", "VisionPro 4.3 SR1 PR1" }),
            new ArrayList(new string[] { "29.0.0.0", "VisionPro 4.4" }),
            new ArrayList(new string[] { "27.1.0.0", "VisionPro 4.3 SR1" }),

            new ArrayList(new string[] { "28.0.0.0", "VisionPro 4.4 Preview 1" }),

            new ArrayList(new string[] { "22.5.1.0", "VisionPro ProofRead" }),

            new ArrayList(new string[] { "22.6.0.0", "VisionPro 4.1 SR4" }),
            new ArrayList(new string[] { "27.0.0.0", "VisionPro 4.3" }),
            new ArrayList(new string[] { "22.5.0.0", "VisionPro 4.1 SR3 CR2" }),
            new ArrayList(new string[] { "26.0.0.0", "VisionPro 4.2 - 4.3 / mainline" }),

            new ArrayList(new string[] { "22.4.1.0", "VisionPro ProofRead 2.2 CR1" }),
            new ArrayList(new string[] { "22.4.0.0", "VisionPro 4.1 SR3" }),
            new ArrayList(new string[] { "25.0.0.0", "VisionPro 4.2" }),
            new ArrayList(new string[] { "22.3.0.0", "VisionPro 4.1 SR2 CR1" }),
            new ArrayList(new string[] { "22.2.0.0", "VisionPro 4.1 SR2" }),
            new ArrayList(new string[] { "24.0.1.0", "VisionPro 4.2 Preview 1" }),
            new ArrayList(new string[] { "22.1.0.0", "VisionPro 4.1 SR1" }),
            new ArrayList(new string[] { "22.0.2.0", "VisionPro 4.1 SR1 CR1" }),
            new ArrayList(new string[] { "24.0.0.0", "VisionPro VC8" }),
            new ArrayList(new string[] { "22.0.1.0", "VisionPro ProofRead 2.1 Preview 3" }),
            new ArrayList(new string[] { "19.2.2.0", "VisionPro 4.0.2 CR2" }),
            new ArrayList(new string[] { "22.0.0.0", "VisionPro 4.1" }),
            new ArrayList(new string[] { "19.0.2.0", "VisionPro 4.0.2 PR2" }),
            new ArrayList(new string[] { "21.0.0.0", "VisionPro 4.1 Preview 2" }),
            new ArrayList(new string[] { "19.0.1.0", "VisionPro 4.0.2 PR1" }),
            new ArrayList(new string[] { "19.2.1.0", "VisionPro 4.0.2 CR2 Preview 1" }),
            new ArrayList(new string[] { "19.1.0.0", "VisionPro 4.0.2 CR1" }),
            new ArrayList(new string[] { "19.2.0.0", "VisionPro 4.0.2 CR2" }),
            new ArrayList(new string[] { "20.0.0.0", "VisionPro 4.1 Preview 1" }),

            new ArrayList(new string[] { "16.1.2.0", "VisionPro 4.0 CR1" }),

            new ArrayList(new string[] { "19.0.0.0", "VisionPro 4.0.2" }),
            new ArrayList(new string[] { "18.0.0.0", "VisionPro 4.0.1" }),
            new ArrayList(new string[] { "16.1.1.0", "VisionPro ProofRead 2.0 Preview 2" }),
            new ArrayList(new string[] { "16.2.1.0", "VisionPro 4.0 CR2 PR1" }),
            new ArrayList(new string[] { "17.0.1.0", "VisionPro 4.0.1 Preview 1" }),
            new ArrayList(new string[] { "16.0.2.0", "VisionPro 4.0 PR2" }),
            new ArrayList(new string[] { "16.3.0.0", "VisionPro 4.0 CR3" }),
            new ArrayList(new string[] { "16.0.1.0", "VisionPro 4.0 PR1" }),
            new ArrayList(new string[] { "16.2.0.0", "VisionPro 4.0 CR2" }),
            new ArrayList(new string[] { "16.1.0.0", "VisionPro ProofRead 2.0 Preview 1" }),
            new ArrayList(new string[] { "16.0.0.0", "VisionPro 4.0" }),
            new ArrayList(new string[] { "15.0.1.0", "VisionPro 4.0 Preview 3" }),
            new ArrayList(new string[] { "15.0.0.1", "VisionPro 4.0 Preview 2" }),
            new ArrayList(new string[] { "1.0.0.1", "VisionPro 3.5" })
        };
    }
}
