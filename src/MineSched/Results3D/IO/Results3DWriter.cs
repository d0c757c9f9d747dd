/*
 * Writes animation objects into an archive as results3d.xml plus one PLY entry per mesh, the
 * layout Results3DReader reads back. WriteAsync runs a fresh writer on a thread-pool task, and
 * Write turns each object into an XML element through WriteObject. The mesh-bearing writers store
 * their mesh as a numbered archive entry as they go, and the finished document is written last,
 * stamped with the reader's version number. Numbers are written as invariant-culture text to match
 * the reader's parsing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using JetBrains.Annotations;
using MineSched.Maths;
using MineSched.Util.IO;
using MineSched.Util.MineSchedTasks;
using MineSched.IO.Ply;

namespace MineSched.Results3D.IO {
	public sealed class Results3DWriter {
		[NotNull]
		private readonly IArchiveWriter writer;
		
		[NotNull]
		private readonly IProgressFeedback progress;
		
		/// <summary>
		/// Counts meshes stored by this writer; it starts at 0 and is raised before naming, so
		/// entries are mesh1.ply, mesh2.ply and so on.
		/// </summary>
		private int meshCount;

		[NotNull]
		public static Task WriteAsync([NotNull] IArchiveWriter archiveWriter, [NotNull, ItemNotNull] IEnumerable<AnimationObject> objects, [NotNull] IProgressFeedback progress) {
			// Exceptions, such as an object type with no XML form, fault the returned task instead
			// of being thrown here.
			return Task.Factory.StartNew(() => {
				var writer = new Results3DWriter(archiveWriter, progress);
				writer.Write(objects);
			}, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
		}

		private Results3DWriter(IArchiveWriter writer, IProgressFeedback progress) {
			this.writer = writer;
			this.progress = progress;
		}
		
		/// <summary>
		/// The sequence is enumerated once, and mesh entries are written to the archive during this
		/// loop, before results3d.xml.
		/// </summary>
		private void Write([NotNull, ItemNotNull] IEnumerable<AnimationObject> objects) {
			var xElements = new List<XElement>();
			foreach (var animationObject in objects) {
				xElements.Add(WriteObject(animationObject));
			}
			var document =
				new XDocument(new XElement("results3d",
				                           new XAttribute("version", WriteInt(Results3DReader.RESULTS_VERSION)),
				                           xElements));
			// Written after all meshes, so every filename the document references is already
			// stored in the archive.
			writer.WriteFile("results3d.xml", document.ToString());
		}

		[NotNull]
		private XElement WriteObject(AnimationObject animationObject) {
			// The checks run in this order against the runtime type, so a subclass of one of these
			// types is written as that type.
			if (animationObject is MeshForPeriod) {
				return new XElement("meshforperiod", WriteMeshForPeriod(((MeshForPeriod)animationObject)));
			}
			if (animationObject is SettingsObject) {
				// Wrapping it in a new XElement copies the settings, so the object's own element
				// is not given a parent.
				return new XElement("settings", new XElement(((SettingsObject)animationObject).SettingsXML));
			}
			if (animationObject is StaticMesh) {
				return new XElement("staticmesh", WriteStaticMesh(((StaticMesh)animationObject)));
			}
			if (animationObject is ScalingMesh) {
				return new XElement("scaledmesh", WriteScaledMesh(((ScalingMesh)animationObject)));
			}
			if (animationObject is Period) {
				return new XElement("period", WritePeriod(((Period)animationObject)));
			}
			// Any other type, including VersionMismatch and a plain AnimationObject, has no XML
			// form.
			throw new NotImplementedException();
		}
		
		[NotNull]
		private object WritePeriod([NotNull] Period animationObject) {
			return new[] {
				new XElement("number", WriteInt(animationObject.Number)),
				new XElement("start", WriteDateAndTime(animationObject.StartDate)),
				new XElement("end", WriteDateAndTime(animationObject.EndDate)),
			};
		}

		[NotNull]
		private object[] WriteDateAndTime(DateTime dateTime) {
			// Time parts are written down to the last non-zero one, e.g. 14:00:00 gives only hour,
			// 14:00:30 gives hour, minute 0 and second 30, and midnight gives none; XElement drops
			// the null entries, and the reader defaults absent parts to 0.
			var hasHour = dateTime.Hour > 0;
			var hasMinutes = dateTime.Minute > 0;
			var hasSeconds = dateTime.Second > 0;
			return new object[] {
				new XAttribute("day", WriteInt(dateTime.Day)),
				new XAttribute("month", WriteInt(dateTime.Month)),
				new XAttribute("year", WriteInt(dateTime.Year)),
				(hasHour || hasMinutes || hasSeconds) ? new XAttribute("hour", WriteInt(dateTime.Hour)) : null,
				(hasMinutes || hasSeconds) ? new XAttribute("minute", WriteInt(dateTime.Minute)) : null,
				hasSeconds ? new XAttribute("second", WriteInt(dateTime.Second)) : null
			};
		}
		
		[NotNull]
		private object[] WriteStaticMesh([NotNull] StaticMesh item) {
			var filename = StoreMesh(item.Mesh);
			return new[] {
				new XElement("tag", WriteTag(item.Tag)),
				new XElement("filename", filename),
				new XElement("color", WriteColor(item.Color)),
				new XElement("color2", WriteColor(item.Color2))
			};
		}

		[NotNull]
		private object WriteMeshForPeriod([NotNull] MeshForPeriod item) {
			var filename = StoreMesh(item.Mesh);
			return new[] {
				new XElement("tag", WriteTag(item.Tag)),
				new XElement("filename", filename),
				new XElement("period", WriteInt(item.PeriodNumber)),
				new XElement("visibility", WriteType(item.Type)),
				item.Visibility != null ? new XElement("overridevisibility", VisibilityEnumHelper.WriteVisibility(item.Visibility.Value)) : null,
				new XElement("color", WriteColor(item.LocationColour))
			};
		}
		
		[NotNull]
		private object WriteScaledMesh([NotNull] ScalingMesh item) {
			var filename = StoreMesh(item.Mesh);
			return new[] {
				new XElement("tag", WriteTag(item.Tag)),
				new XElement("filename", filename),
				new XElement("color", WriteColor(item.Color)),
				new XElement("location", WriteVector(item.Location)),
				new XElement("scalefactors", item.ScaleFactors.Select(pair =>
					new XElement("factor", new XElement("period", WriteInt(pair.Item1)),
					             new XElement("scale", WriteDouble(pair.Item2)))))
			};
		}
		
		[NotNull]
		private string WriteType(AnimationTypeEnum type) {
			switch (type) {
				case AnimationTypeEnum.Filling:
					return "filling";
				case AnimationTypeEnum.Mining:
					return "mining";
				case AnimationTypeEnum.Development:
					return "development";
				case AnimationTypeEnum.Activity:
					return "activity";
				default:
					throw new NotImplementedException();
			}
		}
		
		[NotNull]
		private object WriteVector(Vector3 location) {
			return new[] {
				new XElement("x", WriteDouble(location.X)),
				new XElement("y", WriteDouble(location.Y)),
				new XElement("z", WriteDouble(location.Z))
			};
		}
		
		[CanBeNull]
		private object WriteTag([CanBeNull] AnimationTag tag) {
			// Null lines become empty null elements, matching the name the reader checks for; a
			// null tag gives an empty tag element.
			return tag == null ? null : tag.Text.Select(line => line == null ? new XElement("null") : new XElement("line", line));
		}
		
		[NotNull]
		private object WriteColor(Color color) {
			return new object[] {
				new XElement("r", color.R), new XElement("g", color.G), new XElement("b", color.B), new XElement("a", color.A)
			};
		}
		
		[NotNull]
		private string StoreMesh([NotNull] TriangleMesh mesh) {
			var stringWriter = new StringWriter();
			PlyFileFormat.WritePly(mesh, stringWriter);
			meshCount++;
			const string fileName = "mesh";
			var filename = fileName + meshCount + ".ply";
			writer.WriteFile(filename, stringWriter.ToString());
			return filename;
		}
		
		[NotNull]
		private static string WriteInt(int i) {
			return i.ToString(CultureInfo.InvariantCulture);
		}

		[NotNull]
		private static string WriteDouble(double d) {
			return d.ToString(CultureInfo.InvariantCulture);
		}		
	}
}
