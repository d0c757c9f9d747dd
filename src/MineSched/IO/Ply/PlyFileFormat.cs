/*
 * Writes triangle meshes, polygonal meshes and boxes as ASCII PLY text, and reads ASCII PLY text
 * back into a triangle mesh. Each writer emits the header with vertex and face counts, then one
 * line per vertex, then one line per face that begins with its index count. The filename overloads
 * open an ASCII StreamWriter that overwrites the file and pass it to the matching TextWriter
 * overload. Reading takes only the vertex and face counts from the header, then splits any face
 * with more than three indices into triangles.
 */
namespace MineSched.IO.Ply
{
	using MineSched.Maths;
	using System.IO;
	using System.Text;
	using System;

	public static class PlyFileFormat
	{
		public static void WritePly(TriangleMesh mesh, string filename)
		{
			using (var w = new StreamWriter(filename, false, Encoding.ASCII))
			{
				WritePly(mesh, w);
			}
		}

		public static void WritePly(PolygonalMesh mesh, string filename)
		{
			using (var w = new StreamWriter(filename, false, Encoding.ASCII))
			{
				WritePly(mesh, w);
			}
		}

		public static void WritePly(TriangleMesh mesh, TextWriter writer)
		{
			WritePlyHeader(writer, mesh.Points.Count, mesh.Triangles.Count);
			foreach (var v in mesh.Points)
			{
				WritePoint(writer, v);
			}
			// With a negative SignedVolume, every triangle is written as C, B, A, which reverses
			// its winding.
			if (mesh.SignedVolume >= 0)
			{
				foreach (var f in mesh.Triangles)
				{
					WriteFace(writer, f.A, f.B, f.C);
				}
			}
			else
			{
				foreach (var f in mesh.Triangles)
				{
					WriteFace(writer, f.C, f.B, f.A);
				}
			}
		}

		public static void WritePly(PolygonalMesh mesh, TextWriter writer)
		{
			WritePlyHeader(writer, mesh.Points.Count, mesh.Polygons.Count);
			foreach (var v in mesh.Points)
			{
				WritePoint(writer, v);
			}
			foreach (var f in mesh.Polygons)
			{
				WriteFace(writer, f.Points);
			}
		}

		public static void WritePly(Box box, string filename)
		{
			using (var w = new StreamWriter(filename, false, Encoding.ASCII))
			{
				WritePly(box, w);
			}
		}

		public static void WritePly(Box box, TextWriter writer)
		{
			int vertexCount = 8;
			int faceCount = 6;
			WritePlyHeader(writer, vertexCount, faceCount);
			// The corners get indices 0 to 7 in the order written: 0 to 3 have third argument -1
			// and 4 to 7 have +1. The face lines below refer to these indices.
			WritePoint(writer, box.GetPoint(-1, -1, -1));
			WritePoint(writer, box.GetPoint(1, -1, -1));
			WritePoint(writer, box.GetPoint(1, 1, -1));
			WritePoint(writer, box.GetPoint(-1, 1, -1));
			WritePoint(writer, box.GetPoint(-1, -1, 1));
			WritePoint(writer, box.GetPoint(1, -1, 1));
			WritePoint(writer, box.GetPoint(1, 1, 1));
			WritePoint(writer, box.GetPoint(-1, 1, 1));
			WriteFace(writer, 3, 2, 1, 0);
			WriteFace(writer, 2, 6, 5, 1);
			WriteFace(writer, 7, 6, 2, 3);
			WriteFace(writer, 4, 7, 3, 0);
			WriteFace(writer, 5, 4, 0, 1);
			WriteFace(writer, 7, 4, 5, 6);
		}

		public static TriangleMesh ReadPly(TextReader reader)
		{
			var mesh = new TriangleMesh();
			string line;
			int vertexCount = 0, faceCount = 0;
			// read header
			while (!string.IsNullOrEmpty(line = reader.ReadLine()))
			{
				// The split is on single spaces, so a header line with extra spaces fails the
				// length checks and is ignored.
				var parts = line.Split(' ');
				if (parts.Length == 3 && parts[0] == "element" && parts[1] == "vertex")
				{
					int.TryParse(parts[2], out vertexCount);
				}
				else if (parts.Length == 3 && parts[0] == "element" && parts[1] == "face")
				{
					int.TryParse(parts[2], out faceCount);
				}

				if (parts.Length == 1 && parts[0] == "end_header")
				{
					break;
				}
			}

			for (var i = 0; i < vertexCount; i++)
			{
				line = reader.ReadLine();
				if (line == null)
				{
					break;
				}
				var parts = line.Split(' ');
				// A vertex line without exactly three fields is skipped but still uses up one of
				// vertexCount. A coordinate that fails to parse becomes 0.
				if (parts.Length == 3)
				{
					double x, y, z;
					double.TryParse(parts[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x);
					double.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y);
					double.TryParse(parts[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out z);
					mesh.Add(new Vector3(x, y, z));
				}
			}

			for (var i = 0; i < faceCount; i++)
			{
				line = reader.ReadLine();
				if (line == null)
				{
					break;
				}
				// Empty entries are dropped, so the trailing space that WriteFace leaves is
				// accepted.
				var parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length > 0)
				{
					int n;
					int.TryParse(parts[0], out n);
					// A face is kept only if its leading count matches its indices, e.g. "4 0 1 2
					// 3" has five parts and n = 4.
					if (parts.Length == n + 1)
					{
						var indices = new int[n];
						for (var j = 0; j < n; j++)
						{
							int.TryParse(parts[j + 1], out indices[j]);
						}
						if (n == 3)
						{
							mesh.Add(indices[0], indices[1], indices[2]);
						}
						else
						{
							// Fan split: indices 0,1,2,3 give triangles (0,1,2) and (0,2,3). When
							// n is below 3, nothing is added.
							for (var j = 2; j < indices.Length; j++)
							{
								mesh.Add(indices[0], indices[j - 1], indices[j]);
							}
						}
					}
				}
			}

			return mesh;
		}

		private static void WriteFace(TextWriter writer, params int[] points)
		{
			writer.Write("{0} ", points.Length);
			foreach (var p in points)
			{
				writer.Write("{0} ", p);
			}
			writer.WriteLine();
		}

		private static void WritePoint(TextWriter writer, Vector3 v)
		{
			// Uses invariant culture and ten decimals, e.g. 1.5 becomes "1.5000000000".
			writer.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:f10} {1:f10} {2:f10}", v.X, v.Y, v.Z));
		}

		private static void WritePlyHeader(TextWriter writer, int vertexCount, int faceCount)
		{
			// The header lines are joined with \r\n, and WriteLine adds the writer's own newline
			// after end_header.
			writer.WriteLine(
					string.Format(
					System.Globalization.CultureInfo.InvariantCulture,
							"ply\r\nformat ascii 1.0\r\nelement vertex {0}\r\nproperty double x\r\nproperty double y\r\nproperty double z\r\nelement face {1}\r\nproperty list ushort ushort vertex_indices\r\nend_header",
							vertexCount,
							faceCount));
		}
	}
}
