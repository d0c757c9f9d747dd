/*
 * Reads a results archive back into animation objects on a background task and pushes them, in
 * document order, to an observable. ReadAsync builds a private reader that shares one subject.
 * Read parses results3d.xml, checks its version attribute and hands each root child to
 * ReadElement. The per-kind readers pull colours, tags and numbers from child elements, load any
 * referenced PLY text from the same archive, then emit one object each. Missing or unparsable
 * numbers fall back to per-call defaults instead of failing, and the archive reader is disposed
 * after reading ends.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using JetBrains.Annotations;
using MineSched.Maths;
using MineSched.Util.IO;
using MineSched.Util.MineSchedTasks;
using MineSched.IO.Ply;

namespace MineSched.Results3D.IO {
    public sealed class Results3DReader {
        public const string DEFAULT_PASSWORD = "<default-password>";
        public const int RESULTS_VERSION = 5;

        [NotNull]
        private readonly IArchiveReader reader;

        [NotNull]
        private readonly IProgressFeedback progress;

        [NotNull]
        private readonly Subject<AnimationObject> subject;

        /// <summary>
        /// Returns at once, and objects arrive later from a thread-pool thread. Failures such as
        /// malformed XML or PLY text reach subscribers through OnError instead of being thrown to
        /// the caller.
        /// </summary>
        [NotNull]
        public static IObservable<AnimationObject> ReadAsync([NotNull] IArchiveReader archiveReader, [NotNull] IProgressFeedback progress) {
            var subject = new Subject<AnimationObject>();
            // The replay subject buffers every emitted object and the final notification, so a
            // subscriber that attaches after reading has finished still sees the whole sequence.
            var replaySubject = new ReplaySubject<AnimationObject>();
            // Subscribed before the task starts, so no object the reader emits can be missed.
            subject.Subscribe(replaySubject);
            Task.Factory.StartNew(() => {
                try {
                    var reader = new Results3DReader(archiveReader, progress, subject);
                    reader.Read();
                    subject.OnCompleted();
                }
                catch (Exception e) {
                    subject.OnError(e);
                }
                // Runs after OnCompleted or OnError, so the archive stays open while mesh entries
                // are still being read from it.
                archiveReader.Dispose();
            }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
            return replaySubject;
        }

        private Results3DReader(IArchiveReader reader, IProgressFeedback progress, Subject<AnimationObject> subject) {
            this.reader = reader;
            this.progress = progress;
            this.subject = subject;
        }

        private void Read() {
            progress.SubTask = "Reading animation data";
            var document = XDocument.Parse(reader.ReadText("results3d.xml"));
            if (document.Root != null) {
                // A root with no version attribute, or with unparsable text there, counts as
                // version 1.
                var version = ReadInt(document.Root.Attribute("version"), 1);
                // A newer version, e.g. 6 against 5, only emits a VersionMismatch first; reading
                // still goes on with the elements it recognises.
                if (version > RESULTS_VERSION) {
                    subject.OnNext(new VersionMismatch());
                }
                foreach (var xElement in document.Root.Elements()) {
                    ReadElement(xElement);
                }
            }
        }

        /// <summary>
        /// Dispatches on the element's name without a namespace; children with any other name are
        /// skipped silently.
        /// </summary>
        private void ReadElement([NotNull] XElement x) {
            if (x.Name == "staticmesh") {
                ReadStaticMesh(x);
            }
            else if (x.Name == "settings") {
                ReadSettingsXML(x);
            }
            else if (x.Name == "meshforperiod") {
                ReadMeshForPeriod(x);
            }
            else if (x.Name == "scaledmesh") {
                ReadScaledMesh(x);
            }
            else if (x.Name == "period") {
                ReadPeriod(x);
            }
        }

        private void ReadPeriod([NotNull] XElement x) {
            // A missing number gives 0; ReadDateAndTime reads attributes straight from its
            // argument, so a missing start or end element ends the read with an error.
            var periodNumber = ReadInt(x.Element("number"), 0);
            var startDate = ReadDateAndTime(x.Element("start"));
            var endDate = ReadDateAndTime(x.Element("end"));
            var animationObject = new Period(periodNumber, startDate, endDate);
            subject.OnNext(animationObject);
        }

        private void ReadSettingsXML(XElement x) {
            // Only the first child of settings is kept, and SettingsObject copies it; a settings
            // element with no children makes First throw, which ends the read with an error.
            var settingsXML = x.Elements().First();
            var animationObject = new SettingsObject(settingsXML);
            subject.OnNext(animationObject);
        }

        private void ReadStaticMesh([NotNull] XElement x) {
            var filename = (string)x.Element("filename");
            var color = ReadColor(x.Element("color"));
            // When color2 is absent the second colour equals the first.
            var color2 = ReadColor(x.Element("color2"), color);
            var tag = ReadTag(x.Element("tag"));
            // The filename is resolved inside the same archive, so the mesh entry must be stored
            // alongside results3d.xml.
            var mesh = PlyFileFormat.ReadPly(new System.IO.StringReader(reader.ReadText(filename)));
            var animationObject = new StaticMesh(mesh, color, color2, tag);
            subject.OnNext(animationObject);
        }

        private void ReadMeshForPeriod([NotNull] XElement x) {
            var filename = (string)x.Element("filename");
            var color = ReadColor(x.Element("color"));
            var tag = ReadTag(x.Element("tag"));
            var period = ReadInt(x.Element("period"), 0);
            var type = ReadType(x.Element("visibility"));
            // A missing or unrecognised overridevisibility gives null, meaning no override.
            var visibility = VisibilityEnumHelper.LoadVisibility(x.Element("overridevisibility"));
            var mesh = PlyFileFormat.ReadPly(new System.IO.StringReader(reader.ReadText(filename)));
            var animationObject = new MeshForPeriod(period, mesh, type, tag, color, visibility);
            subject.OnNext(animationObject);
        }

        private void ReadScaledMesh([NotNull] XElement x) {
            var filename = (string)x.Element("filename");
            var color = ReadColor(x.Element("color"));
            var tag = ReadTag(x.Element("tag"));
            var location = ReadVector(x.Element("location"));
            // Each child of scalefactors becomes a (period, scale) pair, both defaulting to 0; the
            // query is lazy and runs only when ToArray is called below.
            var scales = x.Element("scalefactors").Elements()
                          .Select(xFactor => Tuple.Create(ReadInt(xFactor.Element("period"), 0),
                                                          ReadDouble(xFactor.Element("scale"), 0)));
            var mesh = PlyFileFormat.ReadPly(new System.IO.StringReader(reader.ReadText(filename)));
            var animationObject = new ScalingMesh(location, color, mesh, scales.ToArray(), tag);
            subject.OnNext(animationObject);
        }

        /// <summary>
        /// Absent attributes default to 0, which suits hour, minute and second because the writer
        /// omits trailing zero time parts; a missing year, month or day stays 0, and the DateTime
        /// constructor rejects that with ArgumentOutOfRangeException.
        /// </summary>
        private DateTime ReadDateAndTime([NotNull] XElement x) {
            var year = ReadInt(x.Attribute("year"), 0);
            var month = ReadInt(x.Attribute("month"), 0);
            var day = ReadInt(x.Attribute("day"), 0);
            var hour = ReadInt(x.Attribute("hour"), 0);
            var minute = ReadInt(x.Attribute("minute"), 0);
            var second = ReadInt(x.Attribute("second"), 0);
            // The invariant culture's calendar is Gregorian, so the fields mean the same whatever
            // the thread's culture.
            return new DateTime(year, month, day, hour, minute, second,
                CultureInfo.InvariantCulture.Calendar);
        }

        private Vector3 ReadVector([CanBeNull] XElement x) {
            if (x == null) {
                return new Vector3();
            }
            return new Vector3(ReadDouble(x.Element("x"), 0), ReadDouble(x.Element("y"), 0), ReadDouble(x.Element("z"), 0));
        }

        /// <summary>
        /// The text must match one of the four lowercase names exactly; anything else, or a missing
        /// element, gives Unknown.
        /// </summary>
        private AnimationTypeEnum ReadType([CanBeNull] XElement x) {
            if (x != null) {
                switch ((string)x) {
                    case "filling":
                        return AnimationTypeEnum.Filling;
                    case "mining":
                        return AnimationTypeEnum.Mining;
                    case "development":
                        return AnimationTypeEnum.Development;
                    case "activity":
                        return AnimationTypeEnum.Activity;
                }
            }
            return AnimationTypeEnum.Unknown;
        }
        
        /// <summary>
        /// Returns null when there is no tag element, which AnimationObject turns into an empty
        /// tag; an empty tag element gives a tag with no lines.
        /// </summary>
        [CanBeNull]
        private AnimationTag ReadTag([CanBeNull] XElement x) {
            if (x == null) {
                return null;
            }
            // A child named null stands for a null line; every other child, whatever its name,
            // contributes its text.
            var children = x.Elements()
                            .Select(child => child.Name == "null" ? null : (string)child)
                            .ToArray();
            // Tag lines double as progress text, e.g. lines "Pit" and "Stage 2" show "Reading Pit
            // Stage 2"; null lines join as empty strings.
            if (children.Length > 0) {
                progress.SubTask = "Reading " + string.Join(" ", children);
            }
            return new AnimationTag(children);
        }

        /// <summary>
        /// Missing channels default to 255, so an empty color element gives opaque white; values
        /// are clamped first, e.g. an r of 300 becomes 255 and -5 becomes 0, because Color.FromArgb
        /// throws outside 0 to 255.
        /// </summary>
        private Color ReadColor([NotNull] XElement x) {
            var red = ReadInt(x.Element("r"), 255);
            var green = ReadInt(x.Element("g"), 255);
            var blue = ReadInt(x.Element("b"), 255);
            var alpha = ReadInt(x.Element("a"), 255);
            red = Math.Max(0, Math.Min(255, red));
            green = Math.Max(0, Math.Min(255, green));
            blue = Math.Max(0, Math.Min(255, blue));
            alpha = Math.Max(0, Math.Min(255, alpha));
            return Color.FromArgb(alpha, red, green, blue);
        }

        /// <summary>
        /// Used where the element is optional; the other overload reads the children of its
        /// argument and so needs it to be non-null.
        /// </summary>
        private Color ReadColor([CanBeNull] XElement x, Color defaultColor) {
            if (x == null) {
                return defaultColor;
            }
            return ReadColor(x);
        }

        /// <summary>
        /// NumberStyles.Number accepts surrounding whitespace, a leading sign and invariant
        /// thousands separators, so "1,000" reads as 1000; text that fails to parse yields the
        /// default.
        /// </summary>
        private int ReadInt([CanBeNull] XElement x, int defaultValue) {
            int result;
            return x == null || !int.TryParse(((string)x), NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? defaultValue : result;
        }
        
        private int ReadInt([CanBeNull] XAttribute x, int defaultValue) {
            int result;
            return x == null || !int.TryParse(((string)x), NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? defaultValue : result;
        }
        
        private double ReadDouble([CanBeNull] XElement x, double defaultValue) {
            double result;
            return x == null || !double.TryParse((string)x, NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? defaultValue : result;
        }
        
        private double ReadDouble([CanBeNull] XAttribute x, double defaultValue) {
            double result;
            return x == null || !double.TryParse((string)x, NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? defaultValue : result;
        }
    }
}
