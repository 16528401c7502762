// Stands in for the 3D renderer's static segment API (HCS): a segment tree kept in memory. Segments are opened by
// path or key and closed again, geometry inserted into the open segment gets a key of its own, attributes and
// options are stored on the open segment (or opened geometry), flushes and deletes remove what was stored.
// Nothing is drawn: display updates do nothing, and the queries answer from the stored geometry and attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>A segment or a geometry item of the in-memory segment tree.</summary>
internal class HNode
{
    internal long Key;
    internal string Name;
    internal string Kind;
    internal HNode Parent;
    internal readonly List<HNode> Children = new List<HNode>();
    internal readonly Dictionary<string, string> Attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    internal float[] Points;
    internal int[] Faces;
    internal bool Tristrips;
    internal float[] Normals;
    internal float[] VertexFIndices;
    internal float[] ModellingMatrix;
    internal float[] ColorMap;

    internal bool IsSegment { get { return Kind == "segment"; } }
}

public static class HCS
{
    private static long mNextKey = 1;
    private static readonly Dictionary<long, HNode> mNodes = new Dictionary<long, HNode>();
    private static readonly HNode mRoot = NewNode("segment", "");
    private static readonly Stack<HNode> mOpen = new Stack<HNode>();
    private static readonly Dictionary<string, string> mSystemOptions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    private static float[] mSelectionPosition = new float[6];

    internal static readonly object Sync = new object();

    private static HNode NewNode(string kind, string name)
    {
        HNode node = new HNode { Key = mNextKey++, Kind = kind, Name = name };
        mNodes[node.Key] = node;
        return node;
    }

    private static HNode Current { get { return mOpen.Count > 0 ? mOpen.Peek() : mRoot; } }

    internal static HNode Find(long key)
    {
        HNode node;
        return mNodes.TryGetValue(key, out node) ? node : null;
    }

    private static HNode AddChild(HNode parent, string kind, string name)
    {
        HNode node = NewNode(kind, name);
        node.Parent = parent;
        parent.Children.Add(node);
        return node;
    }

    /// <summary>Finds (or, with create, makes) the segment a path names: "/" starts at the root, "." is the segment
    /// itself, ".." its parent, "..." the segment with its subsegments; a null or empty name makes a new unnamed one.</summary>
    internal static HNode Resolve(HNode start, string path, bool create)
    {
        if (string.IsNullOrEmpty(path))
            return create ? AddChild(start, "segment", null) : null;
        HNode node = path.StartsWith("/") ? mRoot : start;
        foreach (string raw in path.Split('/'))
        {
            string part = raw.Trim();
            if (part.Length == 0 || part == "." || part == "...") continue;
            if (part == "..") { node = node.Parent ?? node; continue; }
            HNode child = node.Children.Find(c => c.IsSegment && string.Equals(c.Name, part, StringComparison.OrdinalIgnoreCase));
            if (child == null)
            {
                if (!create) return null;
                child = AddChild(node, "segment", part);
            }
            node = child;
        }
        return node;
    }

    private static void Remove(HNode node)
    {
        if (node == null || node == mRoot) return;
        if (node.Parent != null) node.Parent.Children.Remove(node);
        node.Parent = null;
        Forget(node);
    }

    private static void Forget(HNode node)
    {
        mNodes.Remove(node.Key);
        foreach (HNode child in node.Children) Forget(child);
    }

    /// <summary>Splits an option text such as "a = b, c = (d, e), f" at the commas outside parentheses.</summary>
    internal static List<KeyValuePair<string, string>> ParseOptions(string options)
    {
        List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();
        if (options == null) return result;
        int depth = 0, start = 0;
        for (int i = 0; i <= options.Length; i++)
        {
            if (i < options.Length)
            {
                char c = options[i];
                if (c == '(') depth++;
                else if (c == ')') depth--;
                if (c != ',' || depth > 0) continue;
            }
            string item = options.Substring(start, i - start).Trim();
            start = i + 1;
            if (item.Length == 0) continue;
            int eq = item.IndexOf('=');
            if (eq < 0) result.Add(new KeyValuePair<string, string>(item, "on"));
            else result.Add(new KeyValuePair<string, string>(item.Substring(0, eq).Trim(), item.Substring(eq + 1).Trim()));
        }
        return result;
    }

    private static void SetOptions(string group, string options)
    {
        lock (Sync)
            foreach (KeyValuePair<string, string> option in ParseOptions(options))
                Current.Attributes[group + "/" + option.Key] = option.Value;
    }

    private static void UnSetGroup(string group, string name)
    {
        lock (Sync)
        {
            List<string> keys = new List<string>();
            foreach (string key in Current.Attributes.Keys)
                if (name == null ? key.StartsWith(group + "/", StringComparison.OrdinalIgnoreCase)
                                 : string.Equals(key, group + "/" + name, StringComparison.OrdinalIgnoreCase))
                    keys.Add(key);
            foreach (string key in keys) Current.Attributes.Remove(key);
        }
    }

    internal static string FindAttribute(HNode node, string name)
    {
        for (; node != null; node = node.Parent)
        {
            string value;
            if (node.Attributes.TryGetValue(name, out value)) return value;
        }
        return null;
    }

    private static string Text(double value) { return value.ToString(CultureInfo.InvariantCulture); }

    #region Segments

    public static long Open_Segment() { return Open_Segment(null); }

    public static long Open_Segment(string segment)
    {
        lock (Sync)
        {
            HNode node = Resolve(Current, segment, true);
            mOpen.Push(node);
            return node.Key;
        }
    }

    public static void Open_Segment_By_Key(long key)
    {
        lock (Sync)
        {
            HNode node = Find(key);
            if (node == null || !node.IsSegment) throw new ArgumentException("No segment with key " + key);
            mOpen.Push(node);
        }
    }

    public static void Close_Segment()
    {
        lock (Sync)
            if (mOpen.Count > 0) mOpen.Pop();
    }

    public static void Open_Geometry(long key)
    {
        lock (Sync)
        {
            HNode node = Find(key);
            if (node == null || node.IsSegment) throw new ArgumentException("No geometry with key " + key);
            mOpen.Push(node);
        }
    }

    public static void Close_Geometry() { Close_Segment(); }

    public static long Create_Segment(string segment)
    {
        lock (Sync) return Resolve(Current, segment, true).Key;
    }

    public static long Create_Segment_Key_By_Key(long parent, string segment)
    {
        lock (Sync)
        {
            HNode node = Find(parent);
            if (node == null) throw new ArgumentException("No segment with key " + parent);
            return Resolve(node, segment, true).Key;
        }
    }

    public static void Delete_By_Key(long key)
    {
        lock (Sync) Remove(Find(key));
    }

    public static void Delete_Segment(string segment)
    {
        lock (Sync) Remove(Resolve(Current, segment, false));
    }

    /// <summary>Removes from the segment the path names what the filter names: "everything", "geometry",
    /// "segments", "attributes" or a kind of geometry such as "lights"; with "..." its subsegments are flushed too.</summary>
    public static void Flush_Contents(string segment, string filter)
    {
        lock (Sync)
        {
            HNode node = Resolve(Current, segment, false);
            if (node != null) Flush(node, (filter ?? "").ToLowerInvariant(), segment != null && segment.EndsWith("..."));
        }
    }

    private static void Flush(HNode node, string filter, bool subsegments)
    {
        bool everything = filter.Contains("everything");
        if (everything || filter.Contains("attributes"))
        {
            node.Attributes.Clear();
            node.ModellingMatrix = null;
            node.ColorMap = null;
        }
        foreach (HNode child in node.Children.ToArray())
        {
            if (child.IsSegment)
            {
                if (everything || filter.Contains("segments")) Remove(child);
                else if (subsegments) Flush(child, filter, true);
            }
            else if (everything || filter.Contains("geometry") || filter.Contains(child.Kind))
            {
                Remove(child);
            }
        }
    }

    #endregion

    #region Geometry

    private static long Insert(string kind, float[] points)
    {
        lock (Sync)
        {
            HNode node = AddChild(Current, kind, null);
            node.Points = points;
            return node.Key;
        }
    }

    private static float[] Floats(params double[] values)
    {
        float[] result = new float[values.Length];
        for (int i = 0; i < values.Length; i++) result[i] = (float)values[i];
        return result;
    }

    public static long Insert_Line(double xa, double ya, double za, double xb, double yb, double zb)
    {
        return Insert("lines", Floats(xa, ya, za, xb, yb, zb));
    }

    public static long Insert_Marker(double x, double y, double z)
    {
        return Insert("markers", Floats(x, y, z));
    }

    public static long Insert_Shell(int pcount, float[] points, int flist_length, int[] face_list)
    {
        long key = Insert("faces", Copy(points, pcount * 3));
        Find(key).Faces = Copy(face_list, flist_length);
        return key;
    }

    public static long Insert_Shell_By_Tristrips(int pcount, float[] points, int tristrips_length, int[] tristrips, int face_indices_length, int[] face_indices)
    {
        long key = Insert("faces", Copy(points, pcount * 3));
        HNode node = Find(key);
        node.Faces = Copy(tristrips, tristrips_length);
        node.Tristrips = true;
        return key;
    }

    public static long Insert_PolyCylinder(int p_count, float[] pts, int r_count, float[] radii, string capping)
    {
        long key = Insert("cylinders", Copy(pts, p_count * 3));
        Find(key).Attributes["radii"] = string.Join(" ", Array.ConvertAll(Copy(radii, r_count), r => Text(r)));
        Find(key).Attributes["capping"] = capping;
        return key;
    }

    /// <summary>Stored as its bounding points (centre plus and minus the radius on each axis).</summary>
    public static long Insert_Sphere(float[] center, double radius, float[] axis, float[] ortho)
    {
        float r = (float)radius;
        return Insert("spheres", new float[] { center[0] - r, center[1] - r, center[2] - r, center[0] + r, center[1] + r, center[2] + r });
    }

    /// <summary>Stored as the four points where the circle crosses two directions in its plane.</summary>
    public static long Insert_Circle_By_Radius(float[] center, double radius, float[] normal)
    {
        double nx = normal[0], ny = normal[1], nz = normal[2];
        double nl = Math.Sqrt(nx * nx + ny * ny + nz * nz);
        if (nl == 0) { nx = 0; ny = 0; nz = 1; nl = 1; }
        nx /= nl; ny /= nl; nz /= nl;
        // a direction in the plane: the normal crossed with the axis it is least aligned with
        double ax = Math.Abs(nx) < 0.9 ? 1 : 0, ay = ax == 1 ? 0 : 1;
        double ux = ny * 0 - nz * ay, uy = nz * ax - nx * 0, uz = nx * ay - ny * ax;
        double ul = Math.Sqrt(ux * ux + uy * uy + uz * uz);
        ux /= ul; uy /= ul; uz /= ul;
        double vx = ny * uz - nz * uy, vy = nz * ux - nx * uz, vz = nx * uy - ny * ux;
        float[] points = new float[12];
        double[][] dirs = { new[] { ux, uy, uz }, new[] { -ux, -uy, -uz }, new[] { vx, vy, vz }, new[] { -vx, -vy, -vz } };
        for (int i = 0; i < 4; i++)
            for (int j = 0; j < 3; j++)
                points[i * 3 + j] = (float)(center[j] + radius * dirs[i][j]);
        return Insert("circles", points);
    }

    public static long Insert_Distant_Light(double di, double dj, double dk)
    {
        return Insert("lights", Floats(di, dj, dk));
    }

    /// <summary>An image of the given size and format at the given position (its pixels are not kept).</summary>
    public static long Insert_Image(double x, double y, double z, string format, int width, int height, byte[] data)
    {
        long key = Insert("images", Floats(x, y, z));
        HNode node = Find(key);
        node.Attributes["format"] = format;
        node.Attributes["size"] = width + " x " + height;
        return key;
    }

    public static void Set_Geometry_Options(long key, string options)
    {
        lock (Sync)
        {
            HNode node = Find(key);
            if (node == null) return;
            foreach (KeyValuePair<string, string> option in ParseOptions(options))
                node.Attributes["geometry options/" + option.Key] = option.Value;
        }
    }

    public static void MSet_Vertex_Colors_By_FIndex(long key, string types, int offset, int count, float[] findices)
    {
        lock (Sync)
        {
            HNode node = Find(key);
            int points = node.Points.Length / 3;
            if (node.VertexFIndices == null) node.VertexFIndices = new float[points];
            Array.Copy(findices, 0, node.VertexFIndices, offset, Math.Min(count, points - offset));
            node.Attributes["vertex colors"] = types;
        }
    }

    public static void MSet_Vertex_Normals(long key, int offset, int count, float[] normals)
    {
        lock (Sync)
        {
            HNode node = Find(key);
            if (node.Normals == null) node.Normals = NetNormals(node);
            Array.Copy(normals, 0, node.Normals, offset * 3, Math.Min(count * 3, node.Normals.Length - offset * 3));
        }
    }

    public static void MSet_Specific_Vertex_Normals(long key, int count, int[] indices, float[] normals)
    {
        lock (Sync)
        {
            HNode node = Find(key);
            if (node.Normals == null) node.Normals = NetNormals(node);
            for (int i = 0; i < count; i++)
                Array.Copy(normals, i * 3, node.Normals, indices[i] * 3, 3);
        }
    }

    /// <summary>The normals set on the shell, else the ones its faces give (each vertex: the sum of the normals of
    /// the triangles it is in, made unit length).</summary>
    public static void MShow_Net_Vertex_Normals(long key, int offset, int count, float[] normals)
    {
        lock (Sync)
        {
            HNode node = Find(key);
            float[] net = node.Normals ?? NetNormals(node);
            Array.Copy(net, offset * 3, normals, 0, Math.Min(count * 3, net.Length - offset * 3));
        }
    }

    private static float[] NetNormals(HNode shell)
    {
        float[] p = shell.Points ?? new float[0];
        float[] n = new float[p.Length];
        int[] f = shell.Faces ?? new int[0];
        for (int i = 0; i < f.Length; )
        {
            int count = Math.Abs(f[i]);
            for (int j = 2; j < count; j++)
            {
                int a, b, c;
                if (shell.Tristrips)
                {
                    a = f[i + j - 1]; b = f[i + j]; c = f[i + j + 1];
                    if (j % 2 == 1) { int t = a; a = b; b = t; }
                }
                else
                {
                    a = f[i + 1]; b = f[i + j]; c = f[i + j + 1];
                }
                AddTriangleNormal(p, n, a, b, c);
            }
            i += count + 1;
        }
        for (int i = 0; i + 2 < n.Length; i += 3)
        {
            double l = Math.Sqrt(n[i] * n[i] + n[i + 1] * n[i + 1] + n[i + 2] * n[i + 2]);
            if (l > 0) { n[i] = (float)(n[i] / l); n[i + 1] = (float)(n[i + 1] / l); n[i + 2] = (float)(n[i + 2] / l); }
        }
        return n;
    }

    private static void AddTriangleNormal(float[] p, float[] n, int a, int b, int c)
    {
        float ux = p[b * 3] - p[a * 3], uy = p[b * 3 + 1] - p[a * 3 + 1], uz = p[b * 3 + 2] - p[a * 3 + 2];
        float vx = p[c * 3] - p[a * 3], vy = p[c * 3 + 1] - p[a * 3 + 1], vz = p[c * 3 + 2] - p[a * 3 + 2];
        float nx = uy * vz - uz * vy, ny = uz * vx - ux * vz, nz = ux * vy - uy * vx;
        foreach (int v in new[] { a, b, c })
        {
            n[v * 3] += nx; n[v * 3 + 1] += ny; n[v * 3 + 2] += nz;
        }
    }

    private static T[] Copy<T>(T[] source, int length)
    {
        if (source == null) return null;
        T[] result = new T[Math.Min(length, source.Length)];
        Array.Copy(source, result, result.Length);
        return result;
    }

    #endregion

    #region Attributes

    public static void Set_Color(string color) { SetOptions("color", color); }

    public static void Set_Color_By_Index(string types, int index)
    {
        foreach (KeyValuePair<string, string> type in ParseOptions(types))
            lock (Sync) Current.Attributes["color/" + type.Key] = "index=" + index;
    }

    public static void Set_Color_By_Value(string types, string colorspace, double a, double b, double c)
    {
        foreach (KeyValuePair<string, string> type in ParseOptions(types))
            lock (Sync) Current.Attributes["color/" + type.Key] = colorspace + "=(" + Text(a) + " " + Text(b) + " " + Text(c) + ")";
    }

    public static void UnSet_One_Color(string which) { UnSetGroup("color", which); }

    public static void Set_Color_Map_By_Value(string colorspace, int count, float[] values)
    {
        lock (Sync)
        {
            Current.ColorMap = Copy(values, count * 3);
            Current.Attributes["color map"] = colorspace;
        }
    }

    public static void UnSet_Color_Map()
    {
        lock (Sync)
        {
            Current.ColorMap = null;
            Current.Attributes.Remove("color map");
        }
    }

    public static void Set_Visibility(string visibility) { SetOptions("visibility", visibility); }

    public static void UnSet_Visibility() { UnSetGroup("visibility", null); }

    public static void Set_Rendering_Options(string options) { SetOptions("rendering options", options); }

    public static void UnSet_One_Rendering_Option(string which) { UnSetGroup("rendering options", which); }

    public static void Set_Heuristics(string heuristics) { SetOptions("heuristics", heuristics); }

    public static void Set_Selectability(string selectability) { SetOptions("selectability", selectability); }

    public static void Set_Driver_Options(string options) { SetOptions("driver options", options); }

    public static void Set_Text_Font(string font) { SetOptions("text font", font); }

    public static void Set_Marker_Symbol(string symbol)
    {
        lock (Sync) Current.Attributes["marker symbol"] = symbol;
    }

    public static void Set_Marker_Size(double size)
    {
        lock (Sync) Current.Attributes["marker size"] = Text(size);
    }

    public static void Set_Variable_Marker_Size(string size)
    {
        lock (Sync) Current.Attributes["marker size"] = size;
    }

    public static void Set_Line_Weight(double weight)
    {
        lock (Sync) Current.Attributes["line weight"] = Text(weight);
    }

    public static void Set_Edge_Weight(double weight)
    {
        lock (Sync) Current.Attributes["edge weight"] = Text(weight);
    }

    /// <summary>A 4x4 matrix, row-vector layout: translation in elements 12 to 14.</summary>
    public static void Set_Modelling_Matrix(float[] matrix)
    {
        lock (Sync) Current.ModellingMatrix = Copy(matrix, 16);
    }

    public static void UnSet_Modelling_Matrix()
    {
        lock (Sync) Current.ModellingMatrix = null;
    }

    public static void Define_System_Options(string options)
    {
        lock (Sync)
            foreach (KeyValuePair<string, string> option in ParseOptions(options))
                mSystemOptions[option.Key] = option.Value;
    }

    #endregion

    #region Queries

    /// <summary>The box around the geometry under the segment, each point carried through the modelling matrices
    /// between it and the segment. Nothing there gives a box of zeros.</summary>
    public static void Compute_Circumcuboid_By_Key(long key, float[] min, float[] max)
    {
        double[] lo = { double.MaxValue, double.MaxValue, double.MaxValue };
        double[] hi = { double.MinValue, double.MinValue, double.MinValue };
        lock (Sync)
        {
            HNode node = Find(key);
            if (node != null) Bounds(node, null, lo, hi);
        }
        for (int i = 0; i < 3; i++)
        {
            bool empty = lo[i] > hi[i];
            min[i] = empty ? 0f : (float)lo[i];
            max[i] = empty ? 0f : (float)hi[i];
        }
    }

    public static void Compute_Circumsphere_By_Key(long key, float[] center, out float radius)
    {
        float[] min = new float[3], max = new float[3];
        Compute_Circumcuboid_By_Key(key, min, max);
        double sum = 0;
        for (int i = 0; i < 3; i++)
        {
            center[i] = (min[i] + max[i]) / 2;
            sum += (max[i] - min[i]) * (max[i] - min[i]);
        }
        radius = (float)(Math.Sqrt(sum) / 2);
    }

    private static void Bounds(HNode node, float[] matrix, double[] lo, double[] hi)
    {
        if (node.ModellingMatrix != null) matrix = matrix == null ? node.ModellingMatrix : Multiply(node.ModellingMatrix, matrix);
        if (node.Points != null && node.Kind != "lights" && node.Kind != "images")
        {
            for (int i = 0; i + 2 < node.Points.Length; i += 3)
            {
                double x = node.Points[i], y = node.Points[i + 1], z = node.Points[i + 2];
                if (matrix != null)
                {
                    double tx = x * matrix[0] + y * matrix[4] + z * matrix[8] + matrix[12];
                    double ty = x * matrix[1] + y * matrix[5] + z * matrix[9] + matrix[13];
                    double tz = x * matrix[2] + y * matrix[6] + z * matrix[10] + matrix[14];
                    x = tx; y = ty; z = tz;
                }
                double[] v = { x, y, z };
                for (int k = 0; k < 3; k++) { lo[k] = Math.Min(lo[k], v[k]); hi[k] = Math.Max(hi[k], v[k]); }
            }
        }
        foreach (HNode child in node.Children) Bounds(child, matrix, lo, hi);
        string include = FindOwnAttribute(node, "include");
        if (include != null)
        {
            HNode included = Find(long.Parse(include, CultureInfo.InvariantCulture));
            if (included != null) Bounds(included, matrix, lo, hi);
        }
    }

    private static string FindOwnAttribute(HNode node, string name)
    {
        string value;
        return node.Attributes.TryGetValue(name, out value) ? value : null;
    }

    /// <summary>Row-vector layout: the inner matrix first, then the outer.</summary>
    private static float[] Multiply(float[] inner, float[] outer)
    {
        float[] r = new float[16];
        for (int i = 0; i < 4; i++)
            for (int j = 0; j < 4; j++)
            {
                float s = 0;
                for (int k = 0; k < 4; k++) s += inner[i * 4 + k] * outer[k * 4 + j];
                r[i * 4 + j] = s;
            }
        return r;
    }

    /// <summary>Converts a point between "local pixels" and "outer window" (-1 to 1, y up) over the window size the
    /// view stored on its segment; other systems, or no size, leave the point as it is.</summary>
    public static void Compute_Coordinates(string segment, string in_system, float[] in_position, string out_system, float[] out_position)
    {
        Array.Copy(in_position, out_position, Math.Min(in_position.Length, out_position.Length));
        string size;
        lock (Sync) size = FindAttribute(Resolve(Current, segment, false) ?? Current, "window size");
        if (size == null) return;
        string[] wh = size.Split(' ');
        float w = float.Parse(wh[0], CultureInfo.InvariantCulture), h = float.Parse(wh[1], CultureInfo.InvariantCulture);
        if (w <= 0 || h <= 0) return;
        if (in_system == "local pixels" && out_system == "outer window")
        {
            out_position[0] = 2 * in_position[0] / w - 1;
            out_position[1] = 1 - 2 * in_position[1] / h;
        }
        else if (in_system == "outer window" && out_system == "local pixels")
        {
            out_position[0] = (in_position[0] + 1) * w / 2;
            out_position[1] = (1 - in_position[1]) * h / 2;
        }
    }

    /// <summary>Nothing is drawn, so nothing is under a window position: no item is selected (0), and the selection
    /// position stays that of the last selection.</summary>
    public static int Compute_Selection(string display, string start_seg, string options, double x, double y)
    {
        return 0;
    }

    public static void Show_Selection_Position(out float window_x, out float window_y, out float window_z, out float camera_x, out float camera_y, out float camera_z)
    {
        window_x = mSelectionPosition[0]; window_y = mSelectionPosition[1]; window_z = mSelectionPosition[2];
        camera_x = mSelectionPosition[3]; camera_y = mSelectionPosition[4]; camera_z = mSelectionPosition[5];
    }

    /// <summary>The device item stored on the segment or above it (the view stores its "driver type").</summary>
    public static void Show_Device_Info_By_Key(long key, string item, StringBuilder data)
    {
        lock (Sync)
        {
            string value = FindAttribute(Find(key), item);
            if (value != null) data.Append(value);
        }
    }

    #endregion

    #region Display

    /// <summary>Nothing is drawn: an update does nothing.</summary>
    public static void Update_One_Display(string segment) { }

    /// <summary>Writes the segment and what is below it as text: one line a segment or geometry item, with its
    /// key and attributes.</summary>
    public static void Write_Metafile(string segment, string file, string options)
    {
        StringBuilder text = new StringBuilder();
        lock (Sync)
        {
            HNode node = Resolve(Current, segment, false);
            if (node != null) Dump(node, 0, text);
        }
        File.WriteAllText(file, text.ToString());
    }

    private static void Dump(HNode node, int depth, StringBuilder text)
    {
        text.Append(' ', depth * 2).Append(node.Kind).Append(' ').Append(node.Name ?? "").Append(" key=").Append(node.Key);
        if (node.Points != null) text.Append(" points=").Append(node.Points.Length / 3);
        foreach (KeyValuePair<string, string> attribute in node.Attributes)
            text.Append("; ").Append(attribute.Key).Append('=').Append(attribute.Value);
        text.AppendLine();
        foreach (HNode child in node.Children) Dump(child, depth + 1, text);
    }

    #endregion
}
