/*
 * Runs an external intersect executable to compute the boolean intersection of two solids. Callers
 * first register each solid through an Operand overload. The overload reserves a unique name in a
 * shared dictionary under a lock and writes the geometry to a PLY file in the temp directory.
 * Intersect then runs the executables in turn, passing both file paths as arguments, and parses
 * the PLY text the process writes to standard output into a triangle mesh. The first run that
 * yields a mesh with at least one triangle is returned, and if none does, the result is null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using MineSched.IO.Ply;
using MineSched.Maths;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Process;

namespace MineSched.Carve
{
    public class IntersectOperand : IDisposable
    {
        /// <summary>
        /// Every constructor here sets this to false, so the command line gives this operand an
        /// empty prefix instead of FLIP.
        /// </summary>
        internal readonly bool RequiresFlip;
        /// <summary>
        /// The operand owns this file and Dispose releases it, so the operand must outlive every
        /// Intersect call that reads it.
        /// </summary>
        private readonly TempFile file;

        internal IntersectOperand(TriangleMesh mesh, TempFile tempFile)
        {
            file = tempFile;
            PlyFileFormat.WritePly(mesh, file.Filename);
            RequiresFlip = false;
        }

        internal IntersectOperand(Box box, TempFile tempFile)
        {
            file = tempFile;
            PlyFileFormat.WritePly(box, file.Filename);
            RequiresFlip = false;
        }

        internal IntersectOperand(PolygonalMesh mesh, TempFile tempFile)
        {
            file = tempFile;
            PlyFileFormat.WritePly(mesh, file.Filename);
            RequiresFlip = false;
        }

        internal string Filename
        {
            get { return file.Filename; }
        }

        public void Dispose()
        {
            if (file != null)
            {
                file.Dispose();
            }
        }
    }

    public class Intersector
    {
        /// <summary>
        /// These are tried in array order. Both names are joined to the directory of the running
        /// assembly, or stay relative if that directory is null.
        /// </summary>
        private readonly string[] intersectExecutables;
        /// <summary>
        /// Keys are every name handed out so far. A value stays null from the moment its name is
        /// reserved until the operand is built and stored.
        /// </summary>
        private readonly Dictionary<string, IntersectOperand> operands;
        private readonly object operandNameLock;
        private readonly string tempPath;

        public Intersector(string tempPath)
        {
            this.tempPath = tempPath;
            operandNameLock = new object();
            operands = new Dictionary<string, IntersectOperand>();
            var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            intersectExecutables = new[]
                                       {
                                           Path.Combine(path ?? string.Empty, "intersect-1.6.exe"),
                                           Path.Combine(path ?? string.Empty, "intersect.exe"),
                                       };
        }

        public TriangleMesh Intersect(IntersectOperand a, IntersectOperand b, ICancellationToken cancellationToken = null)
        {
            return Carve(a, b, cancellationToken);
        }

        public IntersectOperand Operand(TriangleMesh mesh, string name)
        {
            name = EnsureUniqueOperandName(name);
            var ret = new IntersectOperand(mesh, CreateTempPlyFile(name));
            // The name was already reserved by EnsureUniqueOperandName, so this replaces its null
            // placeholder with the finished operand.
            lock (operandNameLock) operands[name] = ret;
            return ret;
        }

        public IntersectOperand Operand(PolygonalMesh mesh, string name)
        {
            name = EnsureUniqueOperandName(name);
            var ret = new IntersectOperand(mesh, CreateTempPlyFile(name));
            lock (operandNameLock) operands[name] = ret;
            return ret;
        }

        public IntersectOperand Operand(Box box, string name)
        {
            name = EnsureUniqueOperandName(name);
            var ret = new IntersectOperand(box, CreateTempPlyFile(name));
            lock (operandNameLock) operands[name] = ret;
            return ret;
        }

        /// <summary>
        /// A null or empty name falls back to "operand", then a growing counter is appended until
        /// the name is free. For example, with "pit" and "pit1" taken, "pit" becomes "pit2".
        /// Checking and reserving inside one lock keeps two concurrent callers from receiving the
        /// same name.
        /// </summary>
        private string EnsureUniqueOperandName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                name = "operand";
            }

            int i = 0;
            var origName = name;
            lock (operandNameLock)
            {
                while (operands.ContainsKey(name))
                {
                    name = origName + (++i).ToString();
                }
                operands[name] = null;
            }
            return name;
        }

        /// <summary>
        /// Characters that could break the path, the extension or the quoted argument are replaced
        /// with underscores, so "a.b/c" becomes "a_b_c.ply". Distinct operand names can therefore
        /// map to the same file.
        /// </summary>
        private TempFile CreateTempPlyFile(string name)
        {
            name = name.Replace('.', '_');
            name = name.Replace(';', '_');
            name = name.Replace('/', '_');
            name = name.Replace('\\', '_');
            name = name.Replace(':', '_');
            name = name.Replace('"', '_');

            return new TempFile(Path.Combine(tempPath, name) + ".ply");
        }

        private TriangleMesh Carve(IntersectOperand a, IntersectOperand b, ICancellationToken cancellationToken)
        {
            using (MSLog.Block("Carve"))
            {
                foreach (var exec in intersectExecutables)
                {
                    try
                    {
                        // A null result, meaning output with no triangles or no readable mesh,
                        // also falls through to the next executable.
                        var mesh = IntersectOnce(a, b, exec, cancellationToken);
                        if (mesh != null)
                            return mesh;
                    }
                    catch (Exception)
                    {
                        // An executable that throws, such as one that is missing or fails to
                        // start, is skipped and the next one is tried.
                        continue;
                    }
                }
                return null;
            }
        }

        private static TriangleMesh IntersectOnce(IntersectOperand a, IntersectOperand b, string intersectExecutable, ICancellationToken cancellationToken)
        {
            TriangleMesh ret = null;

            var executor = new Executor();

            // Backslashes in each path become forward slashes and the path is wrapped in escaped
            // quotes. For example, with no flips the arguments read --triangulate --edge
            // (\"C:/t/a.ply\") INTERSECTION (\"C:/t/b.ply\").
            var startInfo = new StartInfo(intersectExecutable,
                                        string.Format("--triangulate " +
                                         "--edge {0}(\\\"{1}\\\") " +
                                         "INTERSECTION {2}(\\\"{3}\\\")",
                                         a.RequiresFlip ? "FLIP" : string.Empty,
                                         a.Filename.Replace('\\', '/'),
                                         b.RequiresFlip ? "FLIP" : string.Empty,
                                         b.Filename.Replace('\\', '/')), true, 10000);

            var res = executor.Execute(startInfo, cancellationToken);

            var stdoutput = res.StandardOutput;

            using (var reader = new StringReader(stdoutput))
            {
                // Standard output is parsed as PLY text, and a mesh with zero triangles is treated
                // the same as no result.
                var mesh = PlyFileFormat.ReadPly(reader); //should yield a triangle mesh
                if (mesh != null && mesh.Triangles.Count > 0)
                {
                    ret = mesh;
                }
            }

            return ret;
        }
    }
}
