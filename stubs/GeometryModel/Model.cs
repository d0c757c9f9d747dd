// Stand-in for the CAD system's in-memory geometry model: data sets of strings (segments of points)
// and triobjects (trisolations of triangles), each entity with its attribute tables.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SADM
{
    public class GeometryDataSet
    {
        public string Name;
        public int TransactionLimit;
        public bool IsSolid;
        public readonly List<GeometryString> Strings = new List<GeometryString>();
        public readonly List<Triobject> Triobjects = new List<Triobject>();

        public void Clear()
        {
            Strings.Clear();
            Triobjects.Clear();
        }

        public int TriangleCount
        {
            get { return Triobjects.Sum(t => t.Trisolations.Sum(s => s.Triangles.Count)); }
        }
    }

    public class GeometryString
    {
        public string Name;
        public readonly Dictionary<string, string> UserData = new Dictionary<string, string>();
        public readonly List<GeometrySegment> Segments = new List<GeometrySegment>();
    }

    public class GeometrySegment
    {
        public readonly List<GeometryPoint> Points = new List<GeometryPoint>();
        public readonly TagData Tags = new TagData();

        /// <summary>
        /// A segment is closed when its last point is its first, with at least two points between.
        /// </summary>
        public bool IsClosed
        {
            get { return Points.Count > 3 && Points[0].SameAs(Points[Points.Count - 1]); }
        }
    }

    public class GeometryPoint
    {
        public double X, Y, Z;
        public List<string> Descriptions = new List<string>();

        public GeometryPoint(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public bool SameAs(GeometryPoint other)
        {
            return X == other.X && Y == other.Y && Z == other.Z;
        }

        internal Tuple<double, double, double> Key
        {
            get { return Tuple.Create(X, Y, Z); }
        }
    }

    public class Triobject
    {
        public string Name;
        public readonly List<Trisolation> Trisolations = new List<Trisolation>();
    }

    public class Triangle
    {
        public GeometryPoint A, B, C;
        public string Description;

        internal IEnumerable<Tuple<GeometryPoint, GeometryPoint>> Edges
        {
            get
            {
                yield return Tuple.Create(A, B);
                yield return Tuple.Create(B, C);
                yield return Tuple.Create(C, A);
            }
        }

        /// <summary>
        /// Twice the signed area of the triangle seen from above.
        /// </summary>
        internal double PlanArea2
        {
            get { return (B.X - A.X) * (C.Y - A.Y) - (C.X - A.X) * (B.Y - A.Y); }
        }

        internal bool IsDegenerate
        {
            get { return A.SameAs(B) || B.SameAs(C) || C.SameAs(A); }
        }
    }

    /// <summary>
    /// A set of triangles, checked as a solid (closed, each edge shared by two triangles) or as a
    /// surface (no triangle folds back in plan).
    /// </summary>
    public class Trisolation
    {
        public string Name;
        public readonly List<Triangle> Triangles = new List<Triangle>();
        public readonly TagData Tags = new TagData();

        private Dictionary<Tuple<object, object>, int> EdgeUse()
        {
            var use = new Dictionary<Tuple<object, object>, int>();
            foreach (var edge in Triangles.SelectMany(t => t.Edges))
            {
                var key = EdgeKey(edge);
                int count;
                use.TryGetValue(key, out count);
                use[key] = count + 1;
            }
            return use;
        }

        private static Tuple<object, object> EdgeKey(Tuple<GeometryPoint, GeometryPoint> edge)
        {
            var a = edge.Item1.Key;
            var b = edge.Item2.Key;
            return Comparer<Tuple<double, double, double>>.Default.Compare(a, b) <= 0
                ? Tuple.Create<object, object>(a, b)
                : Tuple.Create<object, object>(b, a);
        }

        private List<Triangle> WithEdges(Func<int, bool> useTest)
        {
            var use = EdgeUse();
            return Triangles.Where(t => t.Edges.Any(e => useTest(use[EdgeKey(e)]))).ToList();
        }

        public List<Triangle> Holes
        {
            get { return WithEdges(count => count == 1); }
        }

        public List<Triangle> InvalidEdges
        {
            get { return WithEdges(count => count > 2); }
        }

        public List<Triangle> Duplicates
        {
            get
            {
                var seen = new HashSet<string>();
                var duplicates = new List<Triangle>();
                foreach (var triangle in Triangles)
                {
                    var key = string.Join("|", new[] { triangle.A, triangle.B, triangle.C }.Select(p => p.Key.ToString()).OrderBy(k => k, StringComparer.Ordinal));
                    if (!seen.Add(key))
                    {
                        duplicates.Add(triangle);
                    }
                }
                return duplicates;
            }
        }

        /// <summary>
        /// The stand-in makes no triangle-triangle intersection tests, so it reports none.
        /// </summary>
        public List<Triangle> SelfIntersections
        {
            get { return new List<Triangle>(); }
        }

        /// <summary>
        /// Triangles that face the other way in plan from most of the surface, or stand vertical.
        /// </summary>
        public List<Triangle> FoldBacks
        {
            get
            {
                var upward = Triangles.Count(t => t.PlanArea2 > 0) >= Triangles.Count(t => t.PlanArea2 < 0);
                return Triangles.Where(t => upward ? t.PlanArea2 <= 0 : t.PlanArea2 >= 0).ToList();
            }
        }

        public bool IsClosed
        {
            get { return Triangles.Count > 0 && EdgeUse().Values.All(count => count == 2); }
        }

        public bool IsValid
        {
            get { return !Triangles.Any(t => t.IsDegenerate) && InvalidEdges.Count == 0 && Duplicates.Count == 0; }
        }

        public bool IsLegitimateDTM
        {
            get { return FoldBacks.Count == 0; }
        }
    }

    /// <summary>
    /// The attribute tables of one entity.
    /// </summary>
    public class TagData
    {
        public readonly List<TagTable> Tables = new List<TagTable>();

        public TagTable Find(string name)
        {
            return Tables.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public TagTable FindOrAdd(string name)
        {
            var table = Find(name);
            if (table == null)
            {
                table = new TagTable { Name = name };
                Tables.Add(table);
            }
            return table;
        }
    }

    public class TagColumn
    {
        public string Name;
        public TableDataColumnTypeT Type;
    }

    public class TagTable
    {
        public string Name;
        public readonly List<TagColumn> Columns = new List<TagColumn>();
        public readonly List<object[]> Rows = new List<object[]>();

        public int ColumnIndex(string name)
        {
            return Columns.FindIndex(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public int AddColumn(string name, TableDataColumnTypeT type)
        {
            var index = ColumnIndex(name);
            if (index < 0)
            {
                Columns.Add(new TagColumn { Name = name, Type = type });
                for (var row = 0; row < Rows.Count; row++)
                {
                    var values = Rows[row];
                    Array.Resize(ref values, Columns.Count);
                    values[Columns.Count - 1] = DBNull.Value;
                    Rows[row] = values;
                }
                index = Columns.Count - 1;
            }
            return index;
        }
    }
}
