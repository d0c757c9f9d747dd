/*
 * Keeps triangle meshes loaded from geometry sources so that repeated lookups do not re-read the
 * source. GetOrCreateTriangleMeshes is the central path. Under a lock it returns the cached meshes
 * for a source unless the source's modification stamp has moved, and otherwise loads again through
 * LoadTriangleMeshes. Loading turns each object's triangles into an indexed mesh with shared
 * vertices and also stores a merged mesh under CombinedDTMObject. Location and DTM lookups pick
 * one object id out of that dictionary. A separate store, keyed by name, holds meshes for
 * sequenced objects and is filled only through Add.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MineSched.Maths;
using MineSched.Util;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util.Geometry;
using MineSched.Util.Shared.Geometry;

namespace MineSched.Logic.ScheduleDefinitionHelpers
{
	public static class TriangleMeshCache
	{
		#region private fields

		/// <summary>
		/// Held for the whole check, reload and store, so two callers cannot load the same changed
		/// source at once.
		/// </summary>
		private static readonly object CacheLock = new object();
		/// <summary>
		/// Keyed by the geometry source object itself, so a hit depends on how IGeometrySource
		/// implements equality.
		/// </summary>
		private static Dictionary<IGeometrySource, MeshData> cache = new Dictionary<IGeometrySource, MeshData>();
		/// <summary>
		/// Keyed by sequenced object name and has no link to the geometry sources or their change
		/// stamps.
		/// </summary>
		private static Dictionary<string, TriangleMesh> sequencedObjectCache = new Dictionary<string, TriangleMesh>();

		#endregion

		#region public constants/methods

		/// <summary>
		/// The key in the result of LoadTriangleMeshes under which the merge of all objects' meshes
		/// is stored.
		/// </summary>
		public const int CombinedDTMObject = -1;

		/// <summary>
		/// Both stores are emptied, so the next request for any source loads it again.
		/// </summary>
		public static void Clear()
		{
			cache.Clear();
			sequencedObjectCache.Clear();
		}

		#endregion

		/// <summary>
		/// A later mesh for the same name replaces the earlier one.
		/// </summary>
		public static void Add(SequencedObject sequenced, TriangleMesh mesh)
		{
			sequencedObjectCache[sequenced.Name] = mesh;
		}

		public static List<Vector3> GetMeshPoints(SequencedObject sequenced)
		{
			var currentMesh = sequencedObjectCache.ContainsKey(sequenced.Name) ? sequencedObjectCache[sequenced.Name] : null;

			return (currentMesh != null) ? currentMesh.Points : new List<Vector3>();
		}

		/// <summary>
		/// The DTM file is resolved against the scenario's working directory. A missing source
		/// gives an empty dictionary. IO and access errors are logged and also give an empty
		/// dictionary, while any other exception reaches the caller.
		/// </summary>
		public static Dictionary<int, TriangleMesh> GetAllMeshes(Scenario scenario, FileReference dtmFile)
		{
			DirectoryReference workingDir = scenario.WorkingDirectory;
			try
			{
				string dtmFileName = (dtmFile != null) ? dtmFile.Value.Trim() : String.Empty;
				IGeometrySource geometrySource = GeometrySourceFactory.FromSerialized(workingDir, dtmFile);
				if (geometrySource.Exists())
				{
					return GetOrCreateTriangleMeshes(geometrySource);
				}

			}
			catch(IOException ex)
			{
				MSLog.Message("TriangleMeshCache.Get(): IOException while retrieving mesh from Geometry source.  " + ex.Message);
				
			}
			catch(UnauthorizedAccessException ex)
			{
				MSLog.Message("TriangleMeshCache.Get(): UnauthorizedAccessException while retrieving mesh from Geometry source.  " + ex.Message);
			}
			
			return new Dictionary<int, TriangleMesh>();
		}

		public static TriangleMesh Get(LocationDefinition location)
		{
			// A null location gives null rather than an error.
			return (location != null) ? GetOrCreateTriangleMesh(location.GeometrySource, location.DTMObjectInt) : null;
		}

		/// <summary>
		/// Any exception, including one from a null dtm or from a failed load, becomes null.
		/// </summary>
		public static TriangleMesh GetNoThrow(DTMDefinition dtm)
		{
			try
			{
				return Get(dtm);
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static TriangleMesh Get(DTMDefinition dtm)
		{
			return GetOrCreateTriangleMesh(dtm.GeometrySource, dtm.ObjectId);
		}

		public static List<Vector3> GetMeshPoints(LocationDefinition location)
		{
			var mesh = Get(location);
			return (mesh != null) ? mesh.Points : new List<Vector3>();
		}

		public static TriangleMesh GetOrCreateTriangleMesh(IGeometrySource geometrySource, int objectId)
		{
			var meshes = GetOrCreateTriangleMeshes(geometrySource);
			// Null when the source has no object with this id. Pass CombinedDTMObject to get the
			// merged mesh.
			return (meshes != null && (meshes.ContainsKey(objectId))) ? meshes[objectId] : null;
		}

		public static Dictionary<int, TriangleMesh> GetOrCreateTriangleMeshes(IGeometrySource geometrySource)
		{
			Dictionary<int, TriangleMesh> meshes = null;
			MeshData cached;
			lock (CacheLock)
			{
				// A null source skips the lookup. LoadTriangleMeshes then returns an empty
				// dictionary, so the caller receives an empty result.
				if (geometrySource != null && cache.TryGetValue(geometrySource, out cached))
				{
					// HasChanged refreshes the source's stamp, so every cache hit queries the
					// source.
					if (!cached.HasChanged())
					{
						meshes = cached.Meshes;
					}
					else
					{
						cache.Remove(geometrySource);
					}
				}

				if (meshes == null)
				{
					meshes = LoadTriangleMeshes(geometrySource);
					// Empty results are not cached, so a source that yields nothing is read again
					// on each request.
					if (meshes.Any())
					{
						cache[geometrySource] = new MeshData(geometrySource, meshes);
					}
				}
			}
			return meshes ?? new Dictionary<int, TriangleMesh>();
		}

		/// <summary>
		/// Not locked when called directly, so it neither reads nor updates the cache.
		/// </summary>
		public static Dictionary<int, TriangleMesh> LoadTriangleMeshes(IGeometrySource geometrySource)
		{
			var triangleMeshes = new Dictionary<int, TriangleMesh>();
			if (geometrySource != null)
			{
				var combined = new TriangleMesh();
				using (var reader = new GeometryFileReader(geometrySource, true))
				{
					foreach (var entry in reader.ReadToTriangles())
					{
						var objId = entry.Key;
						var tris = entry.Value;

						// The point map is new for each object, so vertex indices are local to
						// that object's mesh. Equal points share one index; two triangles sharing
						// an edge give 4 points and 6 indices.
						var pointMap = new Dictionary<Point3D, int>();
						var singleMesh = new TriangleMesh();
						foreach (var tri in tris)
						{
							var id1 = AddPoint(tri.P1, singleMesh, pointMap);
							var id2 = AddPoint(tri.P2, singleMesh, pointMap);
							var id3 = AddPoint(tri.P3, singleMesh, pointMap);

							singleMesh.Triangles.Add(new IndexedTriangle(id1, id2, id3));
						}

						// Dictionary.Add throws if the reader yields the same object id twice.
						triangleMeshes.Add(objId, singleMesh);
						combined.Add(singleMesh);
					}
				}
				// Object id -1 is the combined mesh.
				triangleMeshes.Add(CombinedDTMObject, combined);
			}
			return triangleMeshes;
		}

		/// <summary>
		/// Only paths ending in .ply, in any letter case, are read. Null is returned when the path
		/// is not a PLY file or the file holds no triangles.
		/// </summary>
		private static TriangleMesh TryLoadPlyFile(string absoluteDtmFilePath)
		{
			TriangleMesh plyMesh = null;
			if (absoluteDtmFilePath.EndsWith(".ply", StringComparison.OrdinalIgnoreCase))
			{
				using (var reader = new StreamReader(absoluteDtmFilePath))
				{
					var mesh = MineSched.IO.Ply.PlyFileFormat.ReadPly(reader);
					if (mesh != null && mesh.Triangles.Count > 0)
					{
						plyMesh = mesh;
					}
				}
			}
			return plyMesh;
		}

		/// <summary>
		/// Returns the existing index for a point already seen. Otherwise it appends the point as a
		/// vector and records the index that Add returns.
		/// </summary>
		private static int AddPoint(Point3D point, TriangleMesh mesh, Dictionary<Point3D, int> pointMap)
		{
			int index;
			if (!pointMap.TryGetValue(point, out index))
			{
				index = mesh.Add(point.ToVector3());
				pointMap[point] = index;
			}

			return index;
		}

		/// <summary>
		/// Holds one source's loaded meshes together with the source's modification stamp taken at
		/// load time.
		/// </summary>
		class MeshData
		{
			public MeshData(IGeometrySource geometrySource, Dictionary<int, TriangleMesh> meshes)
			{
				GeometrySource = geometrySource;
				Meshes = meshes;
				ModifiedStamp = geometrySource.Modifiedstamp;
			}

			public IGeometrySource GeometrySource { get; private set; }

			public Dictionary<int, TriangleMesh> Meshes { get; private set; }

			public ModificationSnapshot ModifiedStamp {get;private set;}
			
			/// <summary>
			/// The source's stamp is refreshed before the comparison, so a change made after
			/// loading is detected on the next lookup.
			/// </summary>
			public bool HasChanged()
			{
				this.GeometrySource.RefreshModificationStamp();		
				return !ModifiedStamp.Equals(this.GeometrySource.Modifiedstamp);
			}
		}
	}
}
