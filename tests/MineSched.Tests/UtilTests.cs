using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Text;
using System.Threading;
using Ionic.Zip;
using MineSched.Model;
using MineSched.UI.DX.RunTimeCustomisation;
using MineSched.Util;
using MineSched.Util.Geometry;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.UsageLogging;
using Xunit;

namespace MineSched.Tests
{
    public class UtilTests
    {
        [Fact]
        public void UsageLogOfAnEarlierSessionIsZippedAndUploadedKeepingTheCurrentOne()
        {
            string earlier = NewFolder(), folder = NewFolder();
            using (var ftp = new LocalFtpServer(2121))
            {
                UsageLogging.StartLogging(earlier);
                string earlierLog = UsageLogging.LogFilename;
                UsageLogging.WriteFunctionStart("Open Scenario");
                UsageLogging.WriteFunctionEnd("Open Scenario", -1);
                UsageLogging.EndLogging();
                File.Move(earlierLog, Path.Combine(folder, Path.GetFileName(earlierLog)));

                // Starting a session hands the folder to the uploader beside the program.
                UsageLogging.StartLogging(folder);
                string currentLog = UsageLogging.LogFilename;
                UsageLogging.WriteFunctionStart("Create schedule");
                UsageLogging.EndLogging();

                byte[] zip = ftp.WaitForUpload(TimeSpan.FromSeconds(60));
                Assert.Equal("/pub/incoming/usageLogs", ftp.Folder);
                using (var archive = ZipFile.Read(new MemoryStream(zip)))
                {
                    var entry = Assert.Single(archive.Entries);
                    Assert.Equal(Path.GetFileName(earlierLog), entry.FileName);
                    var text = new StreamReader(entry.OpenReader()).ReadToEnd();
                    Assert.Contains("START\tOpen Scenario", text);
                    Assert.Contains("END\tOpen Scenario\t-1", text);
                }

                WaitUntil(() => !Directory.GetFiles(folder, "*.zip").Any());
                Assert.Equal(new[] { currentLog }, Directory.GetFiles(folder));
                Assert.Contains("START\tCreate schedule", File.ReadAllText(currentLog));
            }
        }

        [Fact]
        public void StringsWrittenToAFileAreReadBackWithTheirPointAttributes()
        {
            string folder = NewFolder();
            var layer = new Layer();
            var polyline = new Polyline();
            polyline.AddPoint(0, 0, 100).SetAttributes(new[] { "D1", "D2" }, new[] { "ramp", "12.5" });
            polyline.AddPoint(10, 0, 95);
            layer.PolylineGroups.Add(7, new PolylineGroup());
            layer.PolylineGroups[7].Polylines.Add(polyline);

            layer.Save(Path.Combine(folder, "haul"));

            var read = StringFileReader.Read(new FileGeometrySource(folder, "haul.str"));
            var line = Assert.Single(Assert.Single(read.PolylineGroups.Where(g => g.Key == 7)).Value.Polylines);
            Assert.Equal(2, line.Count);
            Assert.Equal("ramp", line[0]["D1"]);
            Assert.Equal("12.5", line[0]["D2"]);
            Assert.Equal(95, line[1].Z);
            Assert.Equal(Math.Sqrt(125), line.Length3D, 6);
        }

        [Fact]
        public void PathsAreResolvedAndMadeRelativeToTheWorkingDirectory()
        {
            string working = Path.Combine(Path.GetTempPath(), "scenario", "run");

            // Scenarios store Windows paths; they resolve on every system.
            string absolute = FileTools.GetAbsolutePath(working, @"..\data\pit.str");
            Assert.Equal(Path.Combine(Path.GetTempPath(), "scenario", "data", "pit.str"), absolute);
            Assert.Equal(Path.Combine("..", "data", "pit.str"), FileTools.GetRelativePath(absolute, working));
            Assert.Equal(working, FileTools.GetAbsolutePath(working, "."));

            Assert.True(FileTools.IsChildPath(working, Path.Combine("results", "a.csv")));
            Assert.False(FileTools.IsChildPath(working, @"..\a.csv"));
            Assert.False(FileTools.IsChildPath(working, working));

            string reason;
            Assert.False(FileTools.IsValidAbsolutePath("results", out reason));
            Assert.NotNull(reason);
            Assert.True(FileTools.IsValidAbsolutePath(working));

            Assert.Equal("pit_1_.str", FileTools.MakeSafeFilename("pit/1?.str"));
            Assert.Equal("report.xls", FileTools.EnsureHasExtension("report.xls", "xls", "xlsx"));
            Assert.Equal("report.csv", FileTools.EnsureHasExtension("report", "csv"));
        }

        [Fact]
        public void SwitchesAreMatchedWithAnyPrefixAndCarryTheirValues()
        {
            string[] portion;

            Assert.True(StringTools.IsSwitch("-Culture", "culture"));
            Assert.True(StringTools.IsSwitch("/devel", "devel"));
            Assert.False(StringTools.IsSwitch("culture", "culture"));
            Assert.False(StringTools.IsSwitch("-cultures", "culture"));

            Assert.True(StringTools.IsSwitch("-newscenarioprompt:surface,underground", "newscenarioprompt", true, out portion));
            Assert.Equal(new[] { "surface", "underground" }, portion);
            Assert.True(StringTools.IsSwitch("-newscenarioprompt", "newscenarioprompt", true, out portion));
            Assert.Empty(portion);
            Assert.False(StringTools.IsSwitch("-newscenarioprompt:surface", "newscenarioprompt", false, out portion));
        }

        [Fact]
        public void GeometrySourcesComeBackFromTheirTextAndFollowAMovedProject()
        {
            string working = Path.Combine(Path.GetTempPath(), "scenario"), moved = Path.Combine(Path.GetTempPath(), "moved");

            var file = GeometrySourceFactory.FromSerialized(moved, GeometrySourceFactory.ToSerialized(new FileGeometrySource(working, @"data\pit.str")));
            Assert.IsType<FileGeometrySource>(file);
            Assert.Equal(Path.Combine(moved, "data", "pit.str"), file.AbsoluteAddress);
            var absolute = GeometrySourceFactory.FromAbsolutePathSerialized(GeometrySourceFactory.ToAbsolutePathSerialized(file));
            Assert.Equal(file.AbsoluteAddress, absolute.AbsoluteAddress);

            var gems = (GemsGeometrySource)GeometrySourceFactory.FromSerialized(moved, GeometrySourceFactory.ToSerialized(
                new GemsGeometrySource(working, "mine.gpr", "Pits", "TYPE_POLYLINE", new[] { "3", "7" })));
            Assert.Equal("Pits", gems.Workspace);
            Assert.Equal(new[] { "3", "7" }, gems.Filters);
            Assert.Equal(Path.Combine(moved, "mine.gpr"), gems.AbsoluteAddress);

            var profile = (GemsProfileGeometrySource)GeometrySourceFactory.FromSerialized(working, GeometrySourceFactory.ToSerialized(
                new GemsProfileGeometrySource(working, "mine.gpr", "Drives", "5x5")));
            Assert.Equal("5x5", profile.ProfileName);
            Assert.Equal("Drives", profile.ProfileGroup);
        }

        [Fact]
        public void ABatchOfChangesToAListIsReportedOnceAtTheEnd()
        {
            var list = new FixedBindingList<string> { "a" };
            var changes = new System.Collections.Generic.List<ListChangedType>();
            list.ListChanged += (s, e) => changes.Add(e.ListChangedType);

            using (list.UpdateBlock(true))
            {
                list.AddRange(new[] { "b", "c" });
                list.Remove(new[] { "a" });
            }

            Assert.Equal(ListChangedType.Reset, Assert.Single(changes));
            Assert.Equal(new[] { "b", "c" }, list);
            Assert.True(list.RaiseListChangedEvents);
        }

        [Fact]
        public void AReportUnderACommaDecimalCultureIsReadWithItsDecimalPoints()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var table = CSVTools.LoadCSV(new StringReader("Mass,Grade\n5000.0,1.25\n"));
                Assert.Equal(5000.0, table.Rows[0]["Mass"]);
                Assert.Equal(1.25, table.Rows[0]["Grade"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void EnumTextComesInTheCultureAskedFor()
        {
            string folder = NewFolder(), name = EnumLocalizer.GetEnumResourceName(DayOfWeek.Monday);
            using (var writer = new ResourceWriter(Path.Combine(folder, "Days.resources")))
                writer.AddResource(name, "Monday");
            using (var writer = new ResourceWriter(Path.Combine(folder, "Days.de.resources")))
                writer.AddResource(name, "Montag");
            var manager = ResourceManager.CreateFileBasedResourceManager("Days", folder, null);
            var culture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal("Montag", EnumLocalizer.GetEnumDisplayValue(DayOfWeek.Monday, CultureInfo.GetCultureInfo("de"), manager, null));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void AProcessPastItsTimeOutIsStoppedAndReported()
        {
            var result = new MineSched.Util.Process.Executor().Execute(new MineSched.Util.Process.StartInfo("sleep", "30", true, 300));
            Assert.True(result.TimedOut);
        }

        [Fact]
        public void ATaskWhoseWorkThrowsReportsTheErrorInsteadOfFinishing()
        {
            var context = new PostedWork();
            SynchronizationContext.SetSynchronizationContext(context);
            var finished = false;
            new MineSched.Util.Tasks.DelegateTask(t => { throw new IOException("disk full"); }, t => finished = true).Start();

            Assert.True(context.Done.WaitOne(5000));
            Assert.False(finished);
            Assert.Equal("disk full", context.Error.InnerException.Message);
        }

        /// <summary>Runs work posted to it at once, keeping what it throws, as a form's thread reports it.</summary>
        private sealed class PostedWork : SynchronizationContext
        {
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public Exception Error;

            public override void Post(SendOrPostCallback d, object state)
            {
                try { d(state); }
                catch (Exception e) { Error = e; }
                Done.Set();
            }
        }

        [Fact]
        public void AFailedSaveOfTranslationsIsReported()
        {
            var german = CultureInfo.GetCultureInfo("de");
            var manager = RuntimeResourceManager.Create("Translations", RuntimeResourceManagerOptions.NoAutomaticLoading);
            manager.UserResourceDirectory = Path.Combine(NewFolder(), "missing");
            manager.SetResource("MainForm", "buttonOk", german, new LabelResource { Text = "Weiter" });

            Assert.Throws<IOException>(() => manager.Save(german));
            // Saving every culture, as the main window does at start, reports the file and goes on.
            var errors = new System.Collections.Generic.List<string>();
            Action<MSLog.Msg, int> logged = (m, indent) => { if (m.Level == MSLog.LevelError) errors.Add(m.Body); };
            MSLog.MessageLogged += logged;
            try { manager.Save(); }
            finally { MSLog.MessageLogged -= logged; }
            Assert.Contains("Translations-de.xml", Assert.Single(errors));

            var closed = new StringWriter();
            closed.Dispose();
            Assert.Throws<ObjectDisposedException>(() => manager.GetUserResourcesForCulture(german).Save(closed));
        }

        [Fact]
        public void SentTranslationsLeaveOutTheTextsTheProgramShipsWith()
        {
            var german = CultureInfo.GetCultureInfo("de");
            var manager = RuntimeResourceManager.Create("Translations", RuntimeResourceManagerOptions.NoAutomaticLoading);
            manager.GetMasterResourcesForCulture(german).Set("MainForm", "buttonOk", new LabelResource { Text = "OK" });
            manager.GetMasterResourcesForCulture(german).Set("MainForm", "buttonCancel", new LabelResource { Text = "Abbrechen" });
            manager.SetResource("MainForm", "buttonOk", german, new LabelResource { Text = "OK" });
            manager.SetResource("MainForm", "buttonCancel", german, new LabelResource { Text = "Zurück" });

            var sent = manager.GetUserTranslationDifferences()[german].Root.Element("group");
            Assert.Equal(new[] { "buttonCancel" }, sent.Elements().Select(e => (string)e.Attribute("target")));
        }

        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "minesched-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static void WaitUntil(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// An FTP service on this machine for the uploader: it takes logins, folder changes and
        /// passive STORs, and keeps the last file stored.
        /// </summary>
        private sealed class LocalFtpServer : IDisposable
        {
            private readonly TcpListener listener;
            private readonly BlockingCollection<byte[]> uploads = new BlockingCollection<byte[]>();
            private TcpClient client;

            public LocalFtpServer(int port)
            {
                listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public string Folder { get; private set; }

            public byte[] WaitForUpload(TimeSpan timeout)
            {
                byte[] file;
                Assert.True(uploads.TryTake(out file, timeout), "nothing was uploaded");
                return file;
            }

            public void Dispose()
            {
                listener.Stop();
                // A connection still open (an uploader that has not quit) would otherwise keep Serve reading.
                client?.Close();
            }

            private void Serve()
            {
                try
                {
                    while (true)
                    {
                        using (client = listener.AcceptTcpClient())
                        using (var stream = client.GetStream())
                        {
                            var reader = new StreamReader(stream, Encoding.ASCII);
                            var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                            TcpListener data = null;
                            writer.WriteLine("220 ready");
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                string verb = line.Split(' ')[0].ToUpperInvariant(), argument = line.Length > verb.Length ? line.Substring(verb.Length + 1) : "";
                                if (verb == "USER") writer.WriteLine("331 password please");
                                else if (verb == "PASS") writer.WriteLine("230 logged in");
                                else if (verb == "TYPE") writer.WriteLine("200 type set");
                                else if (verb == "CWD") { Folder = argument; writer.WriteLine("250 folder changed"); }
                                else if (verb == "PASV")
                                {
                                    data = new TcpListener(IPAddress.Loopback, 0);
                                    data.Start();
                                    int port = ((IPEndPoint)data.LocalEndpoint).Port;
                                    writer.WriteLine("227 passive (127,0,0,1,{0},{1})", port / 256, port % 256);
                                }
                                else if (verb == "STOR")
                                {
                                    writer.WriteLine("150 sending");
                                    using (var connection = data.AcceptTcpClient())
                                    using (var file = new MemoryStream())
                                    {
                                        connection.GetStream().CopyTo(file);
                                        uploads.Add(file.ToArray());
                                    }
                                    data.Stop();
                                    writer.WriteLine("226 stored");
                                }
                                else if (verb == "QUIT") { writer.WriteLine("221 bye"); break; }
                                else writer.WriteLine("502 not here");
                            }
                        }
                    }
                }
                catch (SocketException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
                catch (IOException)
                {
                }
                // Stopped before the next accept: Mono's listener says it is not listening.
                catch (InvalidOperationException)
                {
                }
            }
        }
    }
}
