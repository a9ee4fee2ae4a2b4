/*
 * Launches or reuses a separate Reinforcement Design process and drives it as a remote window over
 * a local TCP socket using JSON messages. connect finds a running instance's port via PortFinder,
 * or starts one and reads the port from its ready signal on standard output. It then reads one
 * byte, begins asynchronous reads that feed bytes to a JSONChunker, and sends an "open" call. Each
 * complete chunk is parsed in OnChunk: "return" messages are routed to the waiting RemoteCall by
 * id, and "event" messages become save, kill and help events. The open, latest and connected flags
 * are shared state that connectionClosed resets.
 */
using System;

using System.Text;
using System.Text.RegularExpressions;

using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

using ReinforcementDesign.JSON;

namespace ReinforcementDesign
{
    /// <summary>
    /// Waits for the reply to one outgoing call: it subscribes to the app's events when created and
    /// unsubscribes itself when its reply arrives or the connection closes.
    /// </summary>
    internal class RemoteCall
    {
        protected int id;
        protected ManualResetEvent evt;
        protected string method;
        protected JsonValue value;
        protected ReinforcementDesignApp rd;

        public RemoteCall(ReinforcementDesignApp rd, int id, string method)
        {
            this.method = method;
            this.id = id;
            this.evt = new System.Threading.ManualResetEvent(false);
            this.rd = rd;
            rd.OnReturn += new ReinforcementDesignApp.ReturnEvent(OnReturn);
            rd.OnConnectionClosed += new ReinforcementDesignApp.DataEvent(OnConnectionClosed);
        }

        /// <summary>
        /// Every pending call receives every return, so each one ignores replies whose id is not
        /// its own; the value is stored before the event is set, so a woken waiter sees it.
        /// </summary>
        protected void OnReturn(int id, JsonValue value)
        {
            if (id == this.id)
            {
                this.Dispose();
                this.value = value;
                this.evt.Set();
            }
        }

        /// <summary>
        /// Releases the waiter without a value, so WaitOne does not block forever once the socket
        /// is gone.
        /// </summary>
        protected void OnConnectionClosed(object sender)
        {
            this.Dispose();
            this.evt.Set();
        }

        public bool WaitOne()
        {
            return this.evt.WaitOne();
        }

        public void Dispose()
        {
            // Removing a newly created delegate works because delegates compare equal when their
            // target and method match.
            rd.OnReturn -= new ReinforcementDesignApp.ReturnEvent(OnReturn);
            rd.OnConnectionClosed -= new ReinforcementDesignApp.DataEvent(OnConnectionClosed);
        }
    }

    /// <summary>
    /// A camera orientation sent to the companion as two unit vectors: x, the horizontal axis, and
    /// y, which the angle constructor fills with the viewing direction.
    /// </summary>
    public class VantagePoint : JsonSerializable
    {
        protected Double translateX;
        protected Double translateY;
        protected Double translateZ;
        protected Double rotationX;
        protected Double rotationY;
        protected Double[] x;
        protected Double[] y;

        public VantagePoint(Double translateX, Double translateY, Double translateZ, Double rotationX, Double rotationY)
        {
            this.translateX = translateX;
            this.translateY = translateY;
            this.translateZ = translateZ;
            this.rotationX = rotationX;
            this.rotationY = rotationY;
            // Worked example: rotationX 0 and rotationY 90 give an x axis of about (0, 0, 1) and a
            // direction of (-1, 0, 0), the same vectors as preset view 5.
            this.x = calculateXAxis();
            this.y = calculateDirectionVector();
        }

        /// <summary>
        /// Views 1 to 6 choose fixed axes; any other value leaves x and y null, and the translation
        /// and rotation fields stay 0 for every view.
        /// </summary>
        public VantagePoint(int view)
        {
            if (view == 1)
            {
                // front
                this.x = new Double[] { 1.0, 0.0, 0.0 };
                this.y = new Double[] { 0.0, 0.0, 1.0 };
            }
            else if (view == 2)
            {
                // top
                this.x = new Double[] { 1.0, 0.0, 0.0 };
                this.y = new Double[] { 0.0, 1.0, 0.0 };
            }
            else if (view == 3)
            {
                // back
                this.x = new Double[] { -1.0, 0.0, 0.0 };
                this.y = new Double[] { 0.0, 0.0, -1.0 };
            }
            else if (view == 4)
            {
                // bottom
                this.x = new Double[] { 1.0, 0.0, 0.0 };
                this.y = new Double[] { 0.0, -1.0, 0.0 };
            }
            else if (view == 5)
            {
                // left
                this.x = new Double[] { 0.0, 0.0, 1.0 };
                this.y = new Double[] { -1.0, 0.0, 0.0 };
            }
            else if (view == 6)
            {
                // right
                this.x = new Double[] { 0.0, 0.0, -1.0 };
                this.y = new Double[] { 1.0, 0.0, 0.0 };
            }
        }

        public Double[] calculateDirectionVector()
        {
            Double x = rotationX * Math.PI / 180.0;
            // The yaw is negated before use, which turns the direction toward negative X for
            // positive rotationY: with rotationY 90, sin(-90°) gives i = -1.
            Double y = -rotationY * Math.PI / 180.0;
            Double i = Math.Cos(x) * Math.Sin(y);
            Double j = Math.Sin(x);
            Double k = Math.Cos(x) * Math.Cos(y);

            return new Double[] { i, j, k };
        }

        public Double[] calculateXAxis()
        {
            Double y = rotationY * Math.PI / 180.0;
            return new Double[] { Math.Cos(y), 0.0, Math.Sin(y) };
        }

        public JsonValue toJSON()
        {
            JsonObject json = new JsonObject();
            // Only the two axes are serialised; translation and rotation serve only to derive
            // them.
            json.Set("x", this.x);
            json.Set("y", this.y);

            return json;
        }
    }

    public class ReinforcementDesignApp
    {
        const string DEV_EXE = @"node_modules\electron\dist\electron.exe";
        const string PROD_EXE = @"Reinforcement Design\diamonds-rd.exe";

        private String exe = "";
        private String cwd = "";
        private String processName = "";
        private bool production = true;
        private String language = "en";
        private String ini = "";
        private int port { get; set; }
        private String helpFile { get; set; }
        private System.Net.Sockets.TcpClient tcp { get; set; }
        private System.Net.Sockets.NetworkStream stream { get; set; }
        private System.Diagnostics.Process child { get; set; }
        /// <summary>
        /// latest is true only after an OnRefresh handler has run since the last invalidate or
        /// disconnect; open tracks whether a design window is showing; connected becomes true only
        /// after the open call has returned.
        /// </summary>
        private Boolean latest { get; set; }
        private Boolean open { get; set; }
        private Boolean connected { get; set; }
        private JSONChunker chunker = new JSONChunker();

        public delegate void ReturnEvent(int id, JsonValue value);
        public delegate void HelpEvent(int id);
        public delegate void DataEvent(Object sender);
        public delegate void StringEvent(string str);

        public event StringEvent OnSave;
        public event DataEvent OnRefresh;
        public event DataEvent OnClose;
        public event DataEvent OnGetLanguage;
        public event DataEvent OnGetHelpFile;
        public event DataEvent OnBeforeStart;
        public event DataEvent OnStart;
        public event DataEvent OnConnectionClosed;
        public event ReturnEvent OnReturn;
        public event HelpEvent OnHelp;

        public ReinforcementDesignApp()
        {
            chunker.OnChunk += new JSONChunker.Chunk(OnChunk);

            // first try production
            String directoryName = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            String exeName = Path.Combine(directoryName, PROD_EXE);

            // The production build is looked for next to the entry assembly; otherwise the
            // development Electron build is resolved relative to the executing assembly's
            // location.
            if (File.Exists(exeName))
            {
                this.exe = exeName;
                this.production = true;
            }
            else
            {
                string root = Assembly.GetExecutingAssembly().Location;
                this.cwd = Path.GetFullPath(root + "../../../../../../../lib/reinforcement-design");
                this.exe = System.IO.Path.GetFullPath(this.cwd + "/" + DEV_EXE);
                this.production = false;
            }
            // The process name without its extension is what connect uses to find an already
            // running instance.
            this.processName = Path.GetFileNameWithoutExtension(exe);
        }
        public ReinforcementDesignApp(string lng, string ini = "") : this()
        {
            language = lng;
            this.ini = ini;
        }

        private int start()
        {
            if (this.OnBeforeStart != null)
            {
                // OnBeforeStart is raised before the child process is created.
                OnBeforeStart(this);
            }
            const string signal = "REINFORCEMENT_DESIGN_READY";
            this.child = new Process();
            this.child.StartInfo.FileName = this.exe;
            this.child.StartInfo.RedirectStandardOutput = true;
            this.child.StartInfo.UseShellExecute = false;

            if (this.production)
            {
                this.child.StartInfo.Arguments = String.Format("-- --signal={0} --ini={1}", signal, this.ini);
            }
            else
            {
                this.child.StartInfo.Arguments = String.Format(". --signal={0} --ini={1} --splash", signal, this.ini);
                this.child.StartInfo.WorkingDirectory = this.cwd;
            }
            this.child.EnableRaisingEvents = true;
            this.child.Exited += new EventHandler(this.exited);
            this.child.Start();

            // The port is the run of digits that follows the signal at the start of a line, e.g.
            // "REINFORCEMENT_DESIGN_READY5123" gives 5123; other lines are ignored.
            Regex ready = new Regex("^" + signal + "(?<port>\\d+)");
            int port = 0;
            bool waiting = true;
            do {
                string text = this.child.StandardOutput.ReadLine().Trim();
                if (ready.IsMatch(text))
                {
                    MatchCollection matches = ready.Matches(text);
                    Match match = matches[0];
                    port = Int32.Parse(match.Groups["port"].Value);
                    waiting = false;
                }
                else if (text == "ERROR")
                {
                    // OnStart is raised even when startup fails, so a listener that reacted to
                    // OnBeforeStart is still notified before the exception.
                    if (this.OnStart != null)
                    {
                        OnStart(this);
                    }
                    throw new Exception("Unable to start up Reinforcement Design");
                }
            } while (waiting);
            if (this.OnStart != null)
            {
                this.OnStart(this);
            }
            return port;
        }

        /// <summary>
        /// Runs when the companion ends, so the next call starts it again.
        /// </summary>
        void exited(object sender, EventArgs e)
        {
            // Clearing tcp makes connect's early return fail, so the next connect searches for or
            // relaunches the process.
            this.child = null;
            this.tcp = null;
        }

        public Boolean isConnected()
        {
            return this.connected;
        }

        public void connect()
        {
            if (this.tcp != null && this.tcp.Connected)
            {
                return;
            }

            int port;
            Process[] processes = Process.GetProcessesByName(this.processName);
            // A running instance is reused when netstat shows its port; a port of 0 or any failure
            // in the lookup falls back to launching a new one.
            if (processes.Length == 0)
            {
                port = start();
            }
            else
            {
                var portFinder = new PortFinder();
                try
                {
                    port = portFinder.find(this.processName);
                    if (port == 0)
                    {
                        port = start();
                    }
                }
                catch
                {
                    port = start();
                }
            }

            this.tcp = new System.Net.Sockets.TcpClient("127.0.0.1", port);
            this.stream = this.tcp.GetStream();
            byte[] buffer = new byte[1];
            // Blocks until the companion sends its first byte, which is discarded and never
            // reaches the chunker.
            this.stream.Read(buffer, 0, 1);
            this.reading();
            // openWindow blocks until the "open" call returns or the connection drops, and
            // connected becomes true only afterwards.
            this.openWindow();
            this.connected = true;
        }

        private void openWindow()
        {
            // These handlers run first so they can set language or helpFile through setLanguage or
            // setHelpFile; connected is still false here, so those setters only store the value.
            if (this.OnGetLanguage != null)
            {
                OnGetLanguage(this);
            }
            if (this.OnGetHelpFile != null)
            {
                OnGetHelpFile(this);
            }
            var arg = new JsonObject();
            arg.Set("language", this.language);
            arg.Set("helpFile", this.helpFile);
            arg.Set("ini", this.ini);
            call("open", arg).WaitOne();
        }

        private void connectionClosed()
        {
            // Raising OnConnectionClosed also wakes and unsubscribes every pending RemoteCall.
            this.connected = false;
            this.open = false;
            this.latest = false;
            this.stream = null;
            this.tcp = null;
            if (this.OnConnectionClosed != null)
            {
                OnConnectionClosed(this);
            }
        }

        private void reading()
        {
            if (this.stream == null)
            {
                return;
            }
            byte[] buffer = new byte[4096];
            // readComplete runs on a callback thread, so OnChunk and the OnReturn, OnSave and
            // OnHelp handlers run there rather than on the caller's thread.
            this.stream.BeginRead(buffer, 0, buffer.Length, new AsyncCallback(readComplete), buffer);
        }

        private void readComplete(IAsyncResult iar)
        {
            byte[] buffer = (byte[])iar.AsyncState;
            try
            {
                if (this.stream == null)
                {
                    return;
                }
                // A read of 0 bytes means the peer closed: reading stops there, so it cannot take
                // bytes from the next connection.
                int read = this.stream.EndRead(iar);
                if (read == 0)
                {
                    this.connectionClosed();
                    return;
                }
                for (int i = 0; i < read; i++)
                {
                    // The chunker receives the bytes one by one and raises OnChunk each time it
                    // has a complete JSON message, which may span several reads.
                    chunker.feed(buffer[i]);
                }
                // Each successful read posts the next one, keeping exactly one read outstanding
                // per connection.
                this.reading();
            }
            catch (SocketException exception)
            {
                System.Diagnostics.Debug.WriteLine("Socket Exception: " + exception.ToString());
                this.connectionClosed();
            }
            catch (System.IO.IOException exception)
            {
                System.Diagnostics.Debug.WriteLine("IO Exception: " + exception.ToString());
                this.connectionClosed();
            }
        }

        /// <summary>
        /// With one argument the call sends it as "argument"; with none or several, as in
        /// call("bake") or call("fetch", json, opts), the params overload sends an array as
        /// "arguments".
        /// </summary>
        private RemoteCall call(String method, JsonSerializable obj)
        {
            var packet = new JsonObject();
            packet.Def("argument", obj.toJSON());
            return doCall(method, packet);
        }

        private RemoteCall call(String method, object arg)
        {
            var packet = new JsonObject();
            packet.Def("argument", JsonFactory.build(arg));
            return doCall(method, packet);
        }

        private RemoteCall call(String method, params object[] rest)
        {
            var packet = new JsonObject();
            packet.Def("arguments", JsonFactory.build(rest));
            return doCall(method, packet);
        }

        private RemoteCall doCall(String method, JsonObject packet)
        {
            // Ids start at 0 and rise by one per call within this instance.
            int id = this.callId++;
            packet.Def("type", "call");
            packet.Def("name", method);
            packet.Def("id", id);
            StringBuilder sb = new StringBuilder();
            packet.build(sb);
            string json = sb.ToString();
            byte[] bytes = Encoding.UTF8.GetBytes(json);

            // The RemoteCall subscribes before the request is written, so a reply that arrives at
            // once is not missed.
            RemoteCall rc = new RemoteCall(this, id, method);
            // connect may start the companion and perform its own "open" call first; when the
            // socket is already connected, it returns at once.
            this.connect();
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
            return rc;
        }

        /// <summary>
        /// Sends a one-way event without an id or reply; stream is used directly, so connect must
        /// have succeeded first.
        /// </summary>
        public void trigger(String evt, Object arg)
        {
            var packet = new JsonObject();
            packet.Def("type", "event");
            packet.Def("name", evt);
            packet.Def("argument", arg);
            // The packet's string form is followed by a NUL character before encoding.
            string json = packet + "\0";
            byte[] bytes = Encoding.UTF8.GetBytes(json);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        private int callId = 0;
        private void OnChunk(object sender, string chunk)
        {
            JsonParser parser = new JsonParser();
            JsonObject packet = (JsonObject)parser.Parse(chunk);
            string type = packet.GetString("type");
            if (type == "return")
            {
                // Each pending RemoteCall compares this id with its own.
                int id = packet.GetInt("id");
                JsonValue arg = packet["value"];
                if (OnReturn != null)
                {
                    OnReturn.Invoke(id, arg);
                }
            }
            else if (type == "event")
            {
                String name = packet.GetString("name");
                if (name == "save")
                {
                    String data = packet.GetString("data");
                    // A save ends the session: open is cleared, OnSave gets the data string, then
                    // OnClose is raised.
                    this.open = false;
                    if (OnSave != null)
                    {
                        OnSave(data);
                    }
                    this.close();
                }
                else if (name == "kill")
                {
                    // The socket is closed here; the pending read then ends, and readComplete
                    // finds stream already null and returns.
                    this.tcp.Close();
                    this.connectionClosed();
                    this.close();
                }
                else if (name == "help") {
                    // The help event's data field carries an integer that is passed unchanged to
                    // OnHelp.
                    int id = packet.GetInt("data");
                    if (OnHelp != null)
                    {
                        OnHelp(id);
                    }
                }
            }
        }

        public ReinforcementDesignApp setLanguage(String lng, Boolean send = false)
        {
            this.language = lng;
            // The stored value is always updated; it is sent only when asked and connected,
            // without waiting for the reply.
            if (send && this.connected)
            {
                call("setLanguage", language);
            }
            return this;
        }

        public ReinforcementDesignApp setUnits(JsonObject units)
        {
            if (this.connected)
            {
                // Units are not stored, so values given while disconnected are dropped rather than
                // sent later.
                call("setUnits", units);
            }
            return this;
        }

        public ReinforcementDesignApp setHelpFile(string file, bool send = false)
        {
            this.helpFile = file;
            if (send && this.connected)
            {
                call("setHelpFile", this.helpFile);
            }
            return this;
        }

        public void fetch(JsonObject json, JsonObject opts)
        {
            call("fetch", json, opts);
        }

        public void invalidate()
        {
            this.latest = false;
        }

        public Boolean verifyLatest()
        {
            // Returns true whenever the data was stale, even with no OnRefresh handler; latest
            // becomes true only when a handler ran, so without one every call returns true.
            if (!this.latest)
            {
                if (OnRefresh != null)
                {
                    // refresh
                    OnRefresh(this);
                    this.latest = true;
                }
                return true;
            }
            return false;
        }

        public void design(int[] plates)
        {
            this.open = true;

            JsonObject arg = new JsonObject();
            arg.Set("plates", plates);

            call("design", arg);
        }

        public void design(int view, Double x, Double y, Double z, int[] exclude = null)
        {
            this.open = true;
            // Passing null plates means no "plates" key is written.
            this.design(null, view, x, y, z, exclude);
        }

        public void design(int[] plates, int view, Double x, Double y, Double z, int[] exclude = null)
        {
            this.open = true;

            string[] views = { "none", "front", "top", "back", "bottom", "left", "right" };
            // The view indexes the names array: 0 is "none", 1 to 6 match the preset views, and
            // any other value throws an index exception.
            string v = views[view];

            JsonObject json = new JsonObject();
            JsonObject proj = new JsonObject();
            json.Set("projection", proj);
            // exclude is set even when it is null; plates is added only when given.
            json.Set("exclude", exclude);

            proj.Set("view", v).Set("o", new Double[] { x, y, z });
            if (plates != null)
            {
                json.Set("plates", plates);
            }

            call("design", json);
        }

        public void design(int[] plates, VantagePoint vp)
        {
            this.open = true;

            JsonObject arg = new JsonObject();
            arg.Set("plates", plates);
            arg.Set("vantagePoint", vp);

            call("design", arg);
        }

        public void bake()
        {
            // Unlike the other commands, bake blocks until the companion replies or the connection
            // closes.
            this.call("bake").WaitOne();
        }

        public void focus()
        {
            this.call("focus");
        }

        public void bringToFrontIfOpen()
        {
            // open is set by every design overload and cleared by a save event or a lost
            // connection.
            if (this.open)
            {
                this.focus();
            }
        }

        public void showDetailedReinforcementResults(JsonObject opts)
        {
            this.call("showDetailedReinforcementResults", opts);
        }

        private void close()
        {
            // Only raises OnClose; the socket and the child process are left as they are.
            if (this.OnClose != null)
            {
                OnClose(this);
            }
        }
    }
}
