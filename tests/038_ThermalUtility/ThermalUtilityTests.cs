/*
 * Drives the thermal tool from its windows and from the command line. Small .ini problem files and
 * .std fire-set files are written into a per-run temp folder, loaded into the custom and standard
 * frames or the main window, and calculated while the test thread pumps Windows messages.
 * Calculate and PumpUntil let a test wait for a frame's state to leave Calculating, then read the
 * exported binary result or check that no output appeared. The last test starts the program as a
 * separate process in its batch modes and reads the logs it writes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BSThermics.Tools;
using ThermalUtility;
using ThermalUtility.ImportTools.CustomProblems;
using ThermalUtility.ImportTools.StandardProblems;
using Xunit;

namespace Tests.Thermal
{
    /// <summary>One class, so that the window tests run one after another on one thread.</summary>
    public class ThermalUtilityTests
    {
        /// <summary>
        /// One folder per test run, named with a GUID; Write creates it on first use, and every
        /// test writes its inputs and finds its outputs there.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "thermal" + Guid.NewGuid().ToString("N"));

        static string Write(string name, string text)
        {
            Directory.CreateDirectory(Dir);
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>A 100 mm square exposed on all sides; k and fire as given.</summary>
        static string Plate(string name, string k, string fire, double timeStep = 30, double side = 20)
        {
            // The k line and the fire line are inserted verbatim, so an empty k leaves the region
            // without a k line; Export names the result file written beside the input.
            return Write(name + ".ini", "[Problem]\nName=" + name + "\nTimeStep=" + timeStep + "\nMaxSideLength=" + side +
                "\n[Region]\nName=Steel\nPolygon=0,0;100,0;100,100;0,100\nDensity=7850\nEmissivity=0.7\nc=600\n" + k +
                "\n[Boundary]\nFire=" + fire + "\nConvection=25\nEmissivity=1\nExport=" + name + ".bin\n");
        }

        /// <summary>
        /// The loop keeps the message queue moving while waiting and gives up silently at the
        /// timeout, leaving the caller's next assert to report a failure; PumpUntil(() =&gt; false,
        /// 1) is simply a one-second wait.
        /// </summary>
        static void PumpUntil(Func<bool> done, int seconds = 60)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        static MainState Calculate(CustomFrame frame, Action whileRunning = null)
        {
            MainState last = frame.CurrentState;
            // The handler is attached before StartCalculation so no state change is missed, and
            // the last state seen becomes the result.
            frame.StateChanged += (s, e) => last = e.MainState;
            frame.StartCalculation();
            // whileRunning runs right after the start, while the calculation is under way, which
            // lets a test stop it.
            if (whileRunning != null) whileRunning();
            PumpUntil(() => last != MainState.Calculating);
            return last;
        }

        [Fact]
        public void UniformPlateReachesTheFireTemperatureAndWritesItsResult()
        {
            // The fire is held at 800 for 7200 s, with a 60 s time step.
            var frame = new CustomFrame(new[] { Plate("uniform", "k=20:54;1200:27", "0:800;7200:800", 60) });
            Assert.Equal(MainState.ReadyToCalculate, frame.CurrentState);
            Assert.Equal(MainState.AllSetsCalculated, Calculate(frame));

            using (var r = new BinaryReader(File.OpenRead(Path.Combine(Dir, "uniform.bin"))))
            {
                int nodes = r.ReadInt32();
                // The file starts with the node count and 16 bytes per node, then a count of
                // 12-byte records, then the count of stored states.
                r.BaseStream.Seek(16L * nodes, SeekOrigin.Current);
                r.BaseStream.Seek(12L * r.ReadInt32(), SeekOrigin.Current);
                int states = r.ReadInt32();
                // 7200 s in 60 s steps gives 120 steps plus the initial state, 121.
                Assert.Equal(121, states);
                // Each state is an 8-byte time followed by a 4-byte value per node, so skipping
                // 120 states lands on the last one, at time 7200.
                r.BaseStream.Seek((8L + 4L * nodes) * (states - 1), SeekOrigin.Current);
                Assert.Equal(7200, r.ReadDouble());
                for (int i = 0; i < nodes; i++)
                    Assert.InRange(r.ReadSingle(), 1072.5, 1073.5);
            }
        }

        [Fact]
        public void StopEndsARunningCalculation()
        {
            // The 0.5 s step over a 7200 s ISO834 fire means many steps, so the run is still going
            // when the stop request comes after one second of pumping.
            var frame = new CustomFrame(new[] { Plate("stopped", "k=45", "ISO834\nDuration=7200", 0.5, 5) });
            MainState end = Calculate(frame, () => { PumpUntil(() => false, 1); frame.AskCalulationTermination(); });
            Assert.Equal(MainState.CalculationFailed, end);
            // A stopped run leaves no exported result file.
            Assert.False(File.Exists(Path.Combine(Dir, "stopped.bin")));
        }

        [Fact]
        public void MissingDataLeavesTheProblemUnmeshedAndOnlyCustomFilesConvert()
        {
            // With an empty k line the frame is already CalculationFailed before any calculation
            // and stays so after one.
            var frame = new CustomFrame(new[] { Plate("nok", "", "0:800;600:800") });
            Assert.Equal(MainState.CalculationFailed, frame.CurrentState);
            Assert.Equal(MainState.CalculationFailed, Calculate(frame));
            Assert.False(File.Exists(Path.Combine(Dir, "nok.bin")));

            // A path to a file that does not exist puts the frame in OpenError.
            var unreadable = new CustomFrame(new[] { Path.Combine(Dir, "none.ini") });
            Assert.Equal(MainState.OpenError, unreadable.CurrentState);

            string set = Write("set.std", "[StandardFireSet]\nName=Beams\nProblem=IPE 300\n");
            // The custom frame refuses a standard set file but accepts another .ini problem,
            // giving two problems.
            Assert.False(frame.AddProblem(set));
            Assert.True(frame.AddProblem(Plate("added", "k=45", "0:800;600:800")));
            Assert.Equal(2, frame.Count);
            // Removing the failing problem at index 0 leaves only the added one, and the frame
            // returns to ReadyToCalculate.
            frame.RemoveProblem(0);
            Assert.Equal(MainState.ReadyToCalculate, frame.CurrentState);
        }

        [Fact]
        public void StandardTabListsItsSetsAndFlagsMissingProperties()
        {
            var frame = new StandardFrame(new[] { Write("a.std", "[StandardFireSet]\nName=A\nProblem=HEA 200\n"), Write("b.std", "[StandardFireSet]\nName=B\nProblem=HEB 300\n") });
            Assert.Equal(2, frame.Count);
            Assert.Equal(MainState.ReadyToCalculate, frame.CurrentState);

            var broken = new StandardFrame(new[] { Write("c.std", "[StandardFireSet]\nName=C\nProblem=\n") });
            Assert.Equal(MainState.CalculationFailed, broken.CurrentState);
            broken.RemoveProblem(0);
            // With its only set removed the frame has nothing left to calculate and reports
            // AllSetsCalculated.
            Assert.Equal(MainState.AllSetsCalculated, broken.CurrentState);
        }

        [Fact]
        public void MainWindowOpensAndCalculatesItsEmptyTabsThroughToOK()
        {
            using (var form = new MainForm())
            {
                form.Show();
                Button calculate = form.Controls.OfType<Button>().Single(b => b.Name == "btnCalculate");
                // The wait gives the window up to ten seconds to enable the button before the test
                // reads it.
                PumpUntil(() => calculate.Enabled, 10);
                Assert.Equal("Thermal utility", form.Text);
                Assert.Equal("&Calculate", calculate.Text);
                // With no problems in either tab the run ends, and the button becomes an OK button
                // that closes with DialogResult.OK.
                calculate.PerformClick();
                PumpUntil(() => calculate.Text == "&OK");
                Assert.Equal("&OK", calculate.Text);
                Assert.Equal(DialogResult.OK, calculate.DialogResult);
            }
        }

        [Fact]
        public void StopHaltsTheStandardSetsThatCalculateAfterTheCustomRun()
        {
            using (var form = new MainForm())
            {
                form.Show();
                Button calculate = form.Controls.OfType<Button>().Single(b => b.Name == "btnCalculate");
                Button stop = form.Controls.OfType<Button>().Single(b => b.Name == "btnStop");
                PumpUntil(() => calculate.Enabled, 10);
                StandardFrame standard = form.Controls.OfType<StandardFrame>().Single();
                Assert.True(standard.AddProblem(Write("halted.std", "[StandardFireSet]\nName=Halted\nProblem=HEA 200\n")));
                MainState last = standard.CurrentState;
                // The user stops as soon as the standard sets start, once the empty custom run is done.
                standard.StatusChanged += (s, e) => { last = e.MainState; if (last == MainState.Calculating) stop.PerformClick(); };
                calculate.PerformClick();
                // Waiting ends once the standard frame leaves both the ready and the calculating
                // states.
                PumpUntil(() => last != MainState.ReadyToCalculate && last != MainState.Calculating);
                Assert.Equal(MainState.CalculationFailed, last);
                Assert.False(File.Exists(Path.Combine(Dir, "halted.std.log")));
            }
        }

        static Process RunBatch(string mode, string setText)
        {
            string set = Write(mode + ".std", setText);
            // The list file sits in a subfolder named after the mode and holds the path of the set
            // file on its own line.
            string list = Path.Combine(Directory.CreateDirectory(Path.Combine(Dir, mode)).FullName, "STANDARDSETS.BFP");
            File.WriteAllText(list, set + "\n");
            // The assembly holding MainForm is launched under mono with the mode and the quoted
            // list path as arguments, and WaitForExit gives it up to 60 s.
            var p = Process.Start(new ProcessStartInfo("mono", "\"" + new Uri(typeof(MainForm).Assembly.CodeBase).LocalPath + "\" " + mode + " \"" + list + "\"") { UseShellExecute = false });
            p.WaitForExit(60000);
            return p;
        }

        [Fact]
        public void BatchModesRunWithoutAWindow()
        {
            const string set = "[StandardFireSet]\nName=Columns\nProblem=HEA 200\nProblem=HEB 300\n";
            // Both modes exit with code 1; OPTIMISATION logs one OptimiseThickness line for each
            // problem in the set, while SECTIONFACTOR logs only the first problem.
            Assert.Equal(1, RunBatch("OPTIMISATION", set).ExitCode);
            Assert.Equal(new[] { "OptimiseThickness HEA 200", "OptimiseThickness HEB 300" }, File.ReadAllLines(Path.Combine(Dir, "OPTIMISATION.std.log")));
            Assert.Equal(1, RunBatch("SECTIONFACTOR", set).ExitCode);
            Assert.Equal(new[] { "WriteSectionFactor HEA 200" }, File.ReadAllLines(Path.Combine(Dir, "SECTIONFACTOR.std.log")));
        }
    }
}
