// Stand-in for the intersect tool that MineSched.Carve.Intersector runs (the maker's build of a CSG
// command line, not shipped). It is run the same way:
//   intersect-1.6.exe --triangulate --edge [FLIP]("a.ply") INTERSECTION [FLIP]("b.ply")
// and prints the intersection of the two solids to standard output as an ASCII PLY triangle mesh.
// The second solid is taken as the convex solid bounded by its face planes, which is what the
// program hands it (boxes); the first may be any closed mesh. It is clipped by each plane in turn
// and the cut is closed with a cap triangulated by the served Clipper2 package.
namespace CarveIntersect
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Clipper2Lib;

    internal static class Program
    {
        private static int Main(string[] args)
        {
            var expression = string.Join(" ", args.Where(a => !a.StartsWith("--")));
            var match = Regex.Match(expression, "^\\s*(FLIP)?\\(\"([^\"]*)\"\\)\\s+(\\w+)\\s+(FLIP)?\\(\"([^\"]*)\"\\)\\s*$");
            if (!match.Success || match.Groups[3].Value != "INTERSECTION")
            {
                Console.Error.WriteLine("usage: intersect [--triangulate] [--edge] [FLIP](\"a.ply\") INTERSECTION [FLIP](\"b.ply\")");
                return 1;
            }

            try
            {
                var a = Mesh.Read(match.Groups[2].Value, match.Groups[1].Success);
                var b = Mesh.Read(match.Groups[5].Value, match.Groups[4].Success);
                a.IntersectConvex(b).WritePly(Console.Out);
                return 0;
            }
            catch (IOException e)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }
        }
    }

    internal class Mesh
    {
        private readonly List<double[]> points = new List<double[]>();
        private readonly List<int[]> faces = new List<int[]>();

        public static Mesh Read(string filename, bool flip)
        {
            var mesh = new Mesh();
            using (var reader = new StreamReader(filename))
            {
                int vertexCount = 0, faceCount = 0;
                string line;
                while ((line = reader.ReadLine()) != null && line.Trim() != "end_header")
                {
                    var parts = Split(line);
                    if (parts.Length == 3 && parts[0] == "element" && parts[1] == "vertex") vertexCount = int.Parse(parts[2]);
                    if (parts.Length == 3 && parts[0] == "element" && parts[1] == "face") faceCount = int.Parse(parts[2]);
                }

                for (var i = 0; i < vertexCount; i++)
                {
                    mesh.points.Add(Split(reader.ReadLine()).Take(3).Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray());
                }

                for (var i = 0; i < faceCount; i++)
                {
                    var face = Split(reader.ReadLine()).Skip(1).Select(int.Parse).ToArray();
                    if (flip) Array.Reverse(face);
                    mesh.faces.Add(face);
                }
            }

            return mesh;
        }

        /// <summary>
        /// Keeps the part of this solid inside the convex solid b, clipping by each face plane of b
        /// with its normal turned away from b's centre.
        /// </summary>
        public Mesh IntersectConvex(Mesh b)
        {
            var result = this.Triangulated();
            var centre = Scale(1.0 / b.points.Count, b.points.Aggregate(new double[3], Add));
            foreach (var face in b.faces)
            {
                var normal = new double[3];
                for (var i = 0; i < face.Length; i++)
                {
                    normal = Add(normal, Cross(b.points[face[i]], b.points[face[(i + 1) % face.Length]]));
                }

                var length = Math.Sqrt(Dot(normal, normal));
                if (length == 0) continue;
                normal = Scale(1 / length, normal);
                var offset = Dot(normal, b.points[face[0]]);
                if (Dot(normal, centre) > offset)
                {
                    normal = Scale(-1, normal);
                    offset = -offset;
                }

                result = result.Clip(normal, offset);
            }

            return result;
        }

        public void WritePly(TextWriter writer)
        {
            var used = this.faces.SelectMany(f => f).Distinct().OrderBy(i => i).ToArray();
            var index = new Dictionary<int, int>();
            foreach (var i in used) index[i] = index.Count;
            writer.WriteLine("ply");
            writer.WriteLine("format ascii 1.0");
            writer.WriteLine("element vertex " + used.Length);
            writer.WriteLine("property double x");
            writer.WriteLine("property double y");
            writer.WriteLine("property double z");
            writer.WriteLine("element face " + this.faces.Count);
            writer.WriteLine("property list uchar int vertex_indices");
            writer.WriteLine("end_header");
            foreach (var i in used)
            {
                writer.WriteLine(string.Join(" ", this.points[i].Select(c => c.ToString("R", CultureInfo.InvariantCulture))));
            }

            foreach (var f in this.faces)
            {
                writer.WriteLine(f.Length + " " + string.Join(" ", f.Select(i => index[i])));
            }
        }

        private Mesh Triangulated()
        {
            var mesh = new Mesh();
            mesh.points.AddRange(this.points);
            foreach (var f in this.faces)
            {
                for (var j = 2; j < f.Length; j++) mesh.faces.Add(new[] { f[0], f[j - 1], f[j] });
            }

            return mesh;
        }

        /// <summary>
        /// Keeps the triangles, or parts of them, on the inner side of the plane (normal . p &lt;=
        /// offset) and closes the cut with a cap in the plane wound the same way as the mesh.
        /// </summary>
        private Mesh Clip(double[] normal, double offset)
        {
            // Points within rounding of the plane are on it: they count as inside and a cut next to
            // one is that point itself.
            var tolerance = 1e-10 * (1 + this.points.Max(p => p.Max(Math.Abs)));
            var distance = this.points.Select(p => Dot(normal, p) - offset).Select(d => Math.Abs(d) < tolerance ? 0 : d).ToArray();
            var mesh = new Mesh();
            mesh.points.AddRange(this.points);
            var cuts = new Dictionary<long, int>();
            var capNext = new Dictionary<int, int>();
            Func<int, int, int> cut = (i, j) =>
            {
                var key = ((long)Math.Min(i, j) << 32) | (uint)Math.Max(i, j);
                int k;
                if (distance[i] == 0 || distance[j] == 0) return distance[i] == 0 ? i : j;
                if (!cuts.TryGetValue(key, out k))
                {
                    var t = distance[i] / (distance[i] - distance[j]);
                    k = mesh.points.Count;
                    mesh.points.Add(Add(this.points[i], Scale(t, Sub(this.points[j], this.points[i]))));
                    cuts[key] = k;
                }

                return k;
            };

            foreach (var f in this.faces)
            {
                var kept = new List<int>();
                int exit = -1, entry = -1;
                for (var n = 0; n < 3; n++)
                {
                    int p = f[n], q = f[(n + 1) % 3];
                    if (distance[p] <= 0) kept.Add(p);
                    if ((distance[p] <= 0) != (distance[q] <= 0))
                    {
                        var k = cut(p, q);
                        kept.Add(k);
                        if (distance[p] <= 0) exit = k; else entry = k;
                    }
                }

                kept = kept.Distinct().ToList();
                for (var j = 2; j < kept.Count; j++) mesh.faces.Add(new[] { kept[0], kept[j - 1], kept[j] });
                // The mesh runs exit -> entry along the plane, so the cap runs entry -> exit.
                if (exit >= 0 && entry >= 0 && exit != entry) capNext[entry] = exit;
            }

            mesh.AddCap(normal, capNext);
            return mesh;
        }

        private void AddCap(double[] normal, Dictionary<int, int> capNext)
        {
            // A basis (u, v) in the plane with u x v = normal; points go to whole numbers of 0.1 mm.
            var u = Cross(Math.Abs(normal[0]) < 0.9 ? new double[] { 1, 0, 0 } : new double[] { 0, 1, 0 }, normal);
            u = Scale(1 / Math.Sqrt(Dot(u, u)), u);
            var v = Cross(normal, u);
            var origin = capNext.Count > 0 ? this.points[capNext.Keys.First()] : null;
            var byPoint = new Dictionary<Point64, int>();
            Func<int, Point64> toPlane = i =>
            {
                var d = Sub(this.points[i], origin);
                var p = new Point64(Math.Round(Dot(d, u) * 1e4), Math.Round(Dot(d, v) * 1e4));
                byPoint[p] = i;
                return p;
            };

            var loops = new Paths64();
            while (capNext.Count > 0)
            {
                var start = capNext.Keys.First();
                var loop = new Path64();
                var i = start;
                int next;
                while (capNext.TryGetValue(i, out next))
                {
                    capNext.Remove(i);
                    loop.Add(toPlane(i));
                    i = next;
                }

                if (i == start && loop.Count >= 3) loops.Add(loop);
            }

            // Holes wind against the outline; the total sign says which way the cap faces.
            var sign = Math.Sign(Clipper.Area(loops));
            if (sign == 0) return;
            if (sign < 0) loops = new Paths64(loops.Select(l => { var r = new Path64(l); r.Reverse(); return r; }));
            Paths64 triangles;
            if (Clipper.Triangulate(loops, out triangles, true) != TriangulateResult.success) return;
            var dropped = loops.SelectMany(l => l).Except(triangles.SelectMany(t => t)).ToArray();
            foreach (var t in triangles.Where(t => t.Count == 3 && t.All(byPoint.ContainsKey)))
            {
                if (Math.Sign(Clipper.Area(t)) != sign) t.Reverse();
                // The triangulation leaves out loop points in line with an edge; such a triangle
                // is fanned from its centre through them, so the cap meets the cut edges exactly.
                var ring = new List<int>();
                for (var n = 0; n < 3; n++)
                {
                    Point64 a = t[n], b = t[(n + 1) % 3];
                    ring.Add(byPoint[a]);
                    ring.AddRange(dropped
                        .Where(p => (b.X - a.X) * (p.Y - a.Y) == (b.Y - a.Y) * (p.X - a.X))
                        .Select(p => new { p, along = ((p.X - a.X) * (b.X - a.X)) + ((p.Y - a.Y) * (b.Y - a.Y)) })
                        .Where(x => x.along > 0 && x.along < ((b.X - a.X) * (b.X - a.X)) + ((b.Y - a.Y) * (b.Y - a.Y)))
                        .OrderBy(x => x.along)
                        .Select(x => byPoint[x.p]));
                }

                if (ring.Count == 3)
                {
                    this.faces.Add(ring.ToArray());
                    continue;
                }

                var centre = this.points.Count;
                this.points.Add(Scale(1.0 / 3, Add(Add(this.points[ring[0]], this.points[byPoint[t[1]]]), this.points[byPoint[t[2]]])));
                for (var n = 0; n < ring.Count; n++) this.faces.Add(new[] { centre, ring[n], ring[(n + 1) % ring.Count] });
            }
        }

        private static string[] Split(string line)
        {
            return line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static double Dot(double[] a, double[] b) => (a[0] * b[0]) + (a[1] * b[1]) + (a[2] * b[2]);

        private static double[] Add(double[] a, double[] b) => new[] { a[0] + b[0], a[1] + b[1], a[2] + b[2] };

        private static double[] Sub(double[] a, double[] b) => new[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] };

        private static double[] Scale(double s, double[] a) => new[] { s * a[0], s * a[1], s * a[2] };

        private static double[] Cross(double[] a, double[] b) =>
            new[] { (a[1] * b[2]) - (a[2] * b[1]), (a[2] * b[0]) - (a[0] * b[2]), (a[0] * b[1]) - (a[1] * b[0]) };
    }
}
