using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cognex.VisionPro3D;
using Xunit;

namespace Tests.VisionPro3D
{
    // Part 098's range image segment builders: pixels in, row by row, shells of triangles out.
    public class RangeImageSegmentBuilderTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Assembly Library = typeof(Cog3DVect3F).Assembly;

        // Feeds a width x height image (x = column, y = row) and returns the segment's shells.
        static IList Build(string builder, int width, int height, Func<int, bool> visible)
        {
            object segment = Activator.CreateInstance(Library.GetType("Cognex.VisionPro3D.DisplayImpl.HOOPS.HSegment"), Any, null, new object[] { 1 }, null);
            Type type = Library.GetType("Cognex.VisionPro3D.DisplayImpl.HOOPS.Renderer.GraphicRenderer.VisionDataGraphicRenderer.RangeImageGraphicRenderer.RangeImageSegmentBuilder." + builder);
            object b = Activator.CreateInstance(type, true);
            type.GetMethod("Initialize", Any).Invoke(b, new object[] { segment, width, height, false });
            for (int n = 0; n < width * height; n++)
            {
                type.GetMethod("SetPoint", Any).Invoke(b, new object[] { n, (double)(n % width), (double)(n / width), 0.0, visible(n), 0 });
            }
            type.GetMethod("Finish", Any).Invoke(b, null);
            return (IList)segment.GetType().GetField("Shells", Any).GetValue(segment);
        }

        static T Field<T>(object shell, string name) => (T)shell.GetType().GetField(name, Any).GetValue(shell);

        [Fact]
        public void TriangleListFinishesAnImageOfOneRow()
        {
            IList shells = Build("RangeImageSegmentBuilderChunkedTriangleList", 4, 1, n => true);
            Assert.Equal(12, Field<float[]>(Assert.Single(shells), "Vertices").Length);
        }

        // Each triangle as the sorted pixel positions of its corners.
        static List<string> Triangles(IList shells)
        {
            var triangles = new List<string>();
            foreach (object shell in shells)
            {
                float[] v = Field<float[]>(shell, "Vertices");
                int[] strips = Field<int[]>(shell, "TriangleStrips");
                for (int s = 0; s < strips.Length; s += strips[s] + 1)
                {
                    for (int i = s + 1; i + 2 <= s + strips[s]; i++)
                    {
                        triangles.Add(string.Join(" ", new[] { strips[i], strips[i + 1], strips[i + 2] }.Select(p => v[p * 3] + "," + v[p * 3 + 1]).OrderBy(p => p)));
                    }
                }
            }
            triangles.Sort();
            return triangles;
        }

        [Theory]
        [InlineData("RangeImageSegmentBuilderChunkedTriangleList")]
        [InlineData("RangeImageSegmentBuilderChunkedTriangleStrip")]
        public void AnImageCutIntoManyShellsKeepsTheTrianglesOfOneShell(string builder)
        {
            FieldInfo max = Library.GetType("Cognex.VisionPro3D.DisplayImpl.HOOPS.Cog3DVisionDataGraphicRendererBase").GetField("MAX_TRIANGLE_NUM_PER_CHUNK", Any);
            object old = max.GetValue(null);
            try
            {
                for (int seed = 0; seed < 20; seed++)
                {
                    // Four in five pixels are visible: hidden pixels are carried into later shells, and many strips
                    // hold one triangle, so their face list fills up.
                    var random = new Random(seed);
                    bool[] pixels = Enumerable.Range(0, 4 * 40).Select(n => random.Next(10) < 8).ToArray();
                    Func<int, bool> visible = n => pixels[n];
                    max.SetValue(null, old);
                    List<string> whole = Triangles(Build(builder, 4, 40, visible));
                    max.SetValue(null, 1);
                    Assert.Equal(whole, Triangles(Build(builder, 4, 40, visible)));
                }
            }
            finally
            {
                max.SetValue(null, old);
            }
        }
    }
}
