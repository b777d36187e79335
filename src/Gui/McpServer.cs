/*
 * Turns JSON-RPC lines into calls on Form1 and their results back into reply lines. The
 * constructor fills the tool list, with schemas built from compact parameter strings, so it must
 * be complete before start launches the reader thread. run reads each line and hands it to answer,
 * which handles initialize, tools/list and tools/call; callTool picks the thread and turns
 * exceptions into error results. call validates each argument through the typed helpers, calls the
 * matching Form1 method and wraps its return value through status, data or result. png encodes the
 * raw frame that capture returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web.Script.Serialization;

namespace Gui
{
    /// <summary>
    /// The MCP server of --mcp: JSON-RPC 2.0 over stdin and stdout, one message a line, with a tool
    /// for each public mcp* method of Form1. It reads on a thread of its own; the methods run on the
    /// window's thread through Invoke, except mcpCapture, which waits for that thread to render.
    /// When stdin ends, the window is closed and the program ends.
    /// </summary>
    public class McpServer
    {
        /// <summary>
        /// Every tool except capture runs on this window's thread through Invoke, and run closes it
        /// when input ends.
        /// </summary>
        readonly Form1 form;
        /// <summary>
        /// Read only by the reader thread, one JSON-RPC message a line.
        /// </summary>
        readonly TextReader input;
        /// <summary>
        /// Written only by the reader thread, one reply a line, flushed after each so the client
        /// gets it at once.
        /// </summary>
        readonly TextWriter output;
        // A capture's image is larger than the serializer's default limit of 2 MB.
        readonly JavaScriptSerializer json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
        /// <summary>
        /// The tool descriptors sent for tools/list, in the order the constructor adds them;
        /// nothing changes the list after that.
        /// </summary>
        readonly List<object> tools = new List<object>();

        public McpServer(Form1 form, TextReader input, TextWriter output)
        {
            this.form = form;
            this.input = input;
            this.output = output;
            // A parameter is "name:type:description"; a * after the name makes it required.
            const string panel = "panel:integer:1 or 2 for the left or right view, any other value for the selected one";
            // Each parameter string becomes a schema property; "project*:string:..." gives the
            // property project and puts it in the required list.
            tool("create_project", "Starts creating a project from point cloud files (or a local 3D Tiles tileset) and loading it; poll get_load_progress for the result",
                "files:string[]:full paths of the point cloud files (LAS, LAZ, ...)",
                "tileset:string:full path of a 3D Tiles tileset .json, used when files is not given",
                "project*:string:full path of the new .prj file; its folder is created",
                "overwrite:boolean:delete the converted files (octree folder) of an earlier project in that folder",
                "ptc:string:point class file (.ptc) to attach",
                "classes:integer[]:class codes to load",
                "channels:string[]:channels to create: rgb, intensity, classification, gaussian, density, surface, elevation, surfel",
                "trajectory:string:trajectory folder",
                "shadow:boolean:a shadow project",
                "mpointsPerBlock:integer:million points per block of a shadow project");
            tool("get_load_progress", "State of the last loading (project, channel, session): loading, percent, description, projectLoaded and error");
            tool("get_channel_selection", "The channels prepared for the next project load");
            tool("attach_ptc", "Attaches (or replaces) the point class file of the loaded project; poll get_load_progress for the result",
                "ptc*:string:full path of the .ptc file");
            tool("set_channel", "Shows another channel of the loaded project; poll get_load_progress for the result",
                "channel*:string:rgb, intensity, classification or surface");
            tool("save_session", "Saves the session (views, shapes, settings of the loaded project)",
                "file*:string:full path ending with .tss, in an existing folder");
            tool("load_session", "Loads a session file; poll get_load_progress for the result",
                "file*:string:full path of the .tss file");
            tool("load_latest_session", "Loads the session stored in the settings as the default for the next start");
            // The 5000 ms default in the description matches the fallback call passes for
            // timeoutMs.
            tool("capture", "A PNG image of the next frame a view renders",
                panel,
                "rightEye:boolean:the right eye's image (stereo mode only)",
                "composed:boolean:the frame as composed for the view, with what is drawn over the point cloud",
                "timeoutMs:integer:how long to wait for the frame, 5000 ms if not given");
            tool("request_render", "Renders a view again", panel);
            tool("get_timing", "The render timing summary of a view (empty without a frame)", panel);
            tool("import_shapes", "Imports the shapes of a file as reference layers",
                "file*:string:path of the shape file");
            tool("export_shapes", "Writes the shapes of the reference layers to a file",
                "file*:string:path of the file to write",
                "codes:string[]:only shapes with these feature codes (all if not given)",
                "overwrite:boolean:replace an existing file");
            tool("list_shapes", "The reference layers with their code, shape and vertex counts, lengths and bounds",
                "codes:string[]:only layers with these feature codes (all if not given)",
                "details:boolean:list each shape too");
            tool("set_feature_code", "Sets the feature code of the active shape",
                "code*:string:1 to 15 characters");
            tool("get_offset_params", "The settings of the linear offset tool");
            tool("set_offset_params", "Sets the linear offset tool; what is not given stays as it is",
                "offsetX_mm:integer:horizontal offset in mm",
                "offsetZ_mm:integer:vertical offset in mm",
                "slope_percent:number:slope in percent",
                "upwardsLeft:boolean:the slope rises to the left",
                "adjustForDz:boolean:adjust the offset for the height difference",
                "deriveSlope:boolean:derive the slope from the reference line (offset tool active, shift+Z)");
            tool("mouse_move", "Moves the mouse over a view, as the user does; returns what is under the cursor",
                panel,
                "x*:integer:pixel column in the view",
                "y*:integer:pixel row in the view");
            // The default of 10 steps matches the fallback call passes for steps.
            tool("drag", "Drags a vertex of the active shape with the Drag vertex control of the standard mouse mode",
                panel,
                "fromX*:integer:start column, on a vertex",
                "fromY*:integer:start row, on a vertex",
                "toX*:integer:end column",
                "toY*:integer:end row",
                "steps:integer:mouse moves on the way, 10 if not given");
            tool("key", "Presses a key in the active view, as the user does",
                "key*:string:a System.Windows.Forms.Keys name such as Z, Escape, Delete, Return, F1",
                "shift:boolean:with Shift",
                "ctrl:boolean:with Ctrl");
            tool("set_mouse_mode", "Sets the mouse mode and the view based center of rotation",
                "mode:string:standard, locked or stealth",
                "viewBased:boolean:view based center of rotation");
            tool("get_controls", "The mouse and key controls: the preset, the presets, and each control's id, kind, name and bindings");
            // bindings is the only parameter of type object, which gets string values in its
            // schema.
            tool("set_controls", "Changes the mouse and key controls and saves them",
                "preset:string:switch to this preset",
                "reset:boolean:restore the preset's own bindings",
                "bindings:object:control id to binding text (up to two bindings separated by ';', empty clears)");
        }

        /// <summary>
        /// Builds a JSON schema from the parameter strings; each string needs at least two colons.
        /// "classes:integer[]:class codes to load" becomes {type: array, items: {type: integer}},
        /// not required.
        /// </summary>
        void tool(string name, string description, params string[] parameters)
        {
            Dictionary<string, object> properties = new Dictionary<string, object>();
            List<string> required = new List<string>();
            foreach (string parameter in parameters)
            {
                // The count of 3 keeps any further colons inside the description.
                string[] part = parameter.Split(new[] { ':' }, 3);
                // Only a trailing * is removed, so id differs from the raw name exactly when the
                // parameter is required.
                string id = part[0].TrimEnd('*');
                if (id != part[0])
                    required.Add(id);
                Dictionary<string, object> property = new Dictionary<string, object>();
                // A [] suffix makes an array whose items have the type before it, as "string[]"
                // gives items of type string.
                if (part[1].EndsWith("[]"))
                {
                    property["type"] = "array";
                    property["items"] = new Dictionary<string, object> { { "type", part[1].Substring(0, part[1].Length - 2) } };
                }
                else
                    property["type"] = part[1];
                // "bindings:object:..." gets additionalProperties of type string, so the client
                // sends only string values.
                if (part[1] == "object")
                    property["additionalProperties"] = new Dictionary<string, object> { { "type", "string" } };
                property["description"] = part[2];
                properties[id] = property;
            }
            Dictionary<string, object> schema = new Dictionary<string, object>();
            schema["type"] = "object";
            schema["properties"] = properties;
            // Tools without required parameters still send an empty list.
            schema["required"] = required;
            tools.Add(new Dictionary<string, object> { { "name", name }, { "description", description }, { "inputSchema", schema } });
        }

        /// <summary>Reads the requests on a background thread, so that a closed window ends the program.</summary>
        public void start()
        {
            // start returns at once; all reading and replying happens on this thread.
            Thread thread = new Thread(run);
            thread.Name = "MCP server";
            thread.IsBackground = true;
            thread.Start();
        }

        void run()
        {
            string line;
            // ReadLine returns null only at the end of the stream, which ends the loop.
            while ((line = input.ReadLine()) != null)
            {
                // Blank lines are skipped without any reply.
                if (line.Trim().Length == 0)
                    continue;
                string reply = answer(line);
                // Notifications give null and are not answered.
                if (reply != null)
                {
                    output.WriteLine(reply);
                    output.Flush();
                }
            }
            "MCP: stdin closed".Log();
            try
            {
                // Close must run on the window's thread; Invoke blocks this thread until it
                // returns.
                form.Invoke(new Action(form.Close));
            }
            catch (Exception x)
            {
                // The window was closed already.
                x.Log("MCP");
            }
        }

        /// <summary>The answer line to one message line, or null for a notification (no id).</summary>
        string answer(string line)
        {
            Dictionary<string, object> message = null;
            try
            {
                // Valid JSON that is not an object, such as "[1]" or "42", fails the as-cast and
                // leaves message null.
                message = json.DeserializeObject(line) as Dictionary<string, object>;
            }
            catch (Exception)
            {
            }
            // Unparsable lines get an error with a null id, since the id can't be read.
            if (message == null)
                return reply(null, null, -32700, "Parse error");
            // Without an id the message is a notification and gets no reply; an id that is present
            // but null still gets one.
            if (!message.TryGetValue("id", out object id))
                return null;
            message.TryGetValue("method", out object method);
            message.TryGetValue("params", out object parameters);
            // A method that is missing or not a string goes to the default case.
            switch (method as string)
            {
                case "initialize":
                    return reply(id, new Dictionary<string, object> {
                        { "protocolVersion", "2024-11-05" },
                        { "capabilities", new Dictionary<string, object> { { "tools", new Dictionary<string, object>() } } },
                        { "serverInfo", new Dictionary<string, object> { { "name", "pointcloud-viewer" }, { "version", "1.0" } } } });
                case "tools/list":
                    return reply(id, new Dictionary<string, object> { { "tools", tools } });
                case "tools/call":
                    // Tool failures still come back as a result with isError set, since callTool
                    // catches them; only unknown methods and parse errors become JSON-RPC errors.
                    return reply(id, callTool(parameters as Dictionary<string, object>));
                default:
                    // A missing method reads as "Method not found: " with nothing after it.
                    return reply(id, null, -32601, "Method not found: " + method);
            }
        }

        /// <summary>
        /// code is used only with an error; a reply holds either error or result, never both.
        /// </summary>
        string reply(object id, object result, int code = 0, string error = null)
        {
            Dictionary<string, object> answer = new Dictionary<string, object>();
            answer["jsonrpc"] = "2.0";
            answer["id"] = id;
            if (error != null)
                answer["error"] = new Dictionary<string, object> { { "code", code }, { "message", error } };
            else
                answer["result"] = result;
            return json.Serialize(answer);
        }

        /// <summary>
        /// Calls a tool's method: mcpCapture on this thread, all others on the window's thread. A
        /// failure of any kind is the tool's error result.
        /// </summary>
        Dictionary<string, object> callTool(Dictionary<string, object> parameters)
        {
            object name = null, args = null;
            if (parameters != null)
            {
                parameters.TryGetValue("name", out name);
                parameters.TryGetValue("arguments", out args);
            }
            string tool = name as string;
            // Missing arguments, or arguments that are not an object, become an empty dictionary,
            // so every argument reads as not given.
            Dictionary<string, object> a = args as Dictionary<string, object> ?? new Dictionary<string, object>();
            try
            {
                // mcpCapture waits for the window's thread to render; invoking it there would make
                // that thread wait for a frame it must render itself.
                if (tool == "capture")
                    return call(tool, a);
                // Invoke blocks until call returns, so one tool runs at a time; a null tool name
                // reaches call's default case.
                return (Dictionary<string, object>)form.Invoke(new Func<string, Dictionary<string, object>, Dictionary<string, object>>(call), tool, a);
            }
            catch (Exception x)
            {
                // Under Mono, Invoke hands on the method's exception wrapped.
                if (x is TargetInvocationException && x.InnerException != null)
                    x = x.InnerException;
                // The argument helpers' messages, such as "x is required", come back as they are
                // and are not logged.
                if (x is ArgumentException)
                    return result(x.Message, true);
                // Any other exception is logged and returned with its type name, as in
                // "NullReferenceException: ...".
                x.Log("MCP " + tool);
                return result(x.GetType().Name + ": " + x.Message, true);
            }
        }

        /// <summary>
        /// Maps a tool name to its Form1 method: arguments are read through the typed helpers, and
        /// the method's result goes through status, data or result.
        /// </summary>
        Dictionary<string, object> call(string name, Dictionary<string, object> a)
        {
            // Filled only by mcpMouseMove and mcpDrag; status always serializes it on success, as
            // "{}" when nothing was added.
            Dictionary<string, object> moved = new Dictionary<string, object>();
            switch (name)
            {
                case "create_project":
                    Dictionary<string, object> options = new Dictionary<string, object>();
                    // options gets only the keys the client sent; an explicit null flag becomes
                    // false.
                    foreach (string key in new[] { "overwrite", "shadow" })
                        if (a.ContainsKey(key)) options[key] = flag(a, key) ?? false;
                    foreach (string key in new[] { "ptc", "trajectory" })
                        if (a.ContainsKey(key)) options[key] = text(a, key);
                    if (a.ContainsKey("classes")) options["classes"] = array<int>(a, "classes", "integers");
                    if (a.ContainsKey("channels")) options["channels"] = array<string>(a, "channels", "strings");
                    // Unlike an absent key, "mpointsPerBlock": null fails: integer finds null with
                    // no fallback and throws "mpointsPerBlock is required".
                    if (a.ContainsKey("mpointsPerBlock")) options["mpointsPerBlock"] = integer(a, "mpointsPerBlock", null);
                    // files and tileset are null when not given.
                    return status(form.mcpCreateProject(array<string>(a, "files", "strings"), text(a, "tileset"), text(a, "project"), options));
                case "get_load_progress":
                    return data(form.mcpGetLoadProgress());
                case "get_channel_selection":
                    return data(form.mcpGetChannelSelection());
                case "attach_ptc":
                    return status(form.mcpAttachPtc(text(a, "ptc")));
                case "set_channel":
                    return status(form.mcpSetChannel(text(a, "channel")));
                case "save_session":
                    return status(form.mcpSaveSession(text(a, "file")));
                case "load_session":
                    return status(form.mcpLoadSession(text(a, "file")));
                case "load_latest_session":
                    return status(form.mcpLoadLatestSession());
                case "capture":
                    // mcpCapture fills width, height and error through its ref parameters.
                    int width = 0, height = 0;
                    string error = null;
                    byte[] pixels = form.mcpCapture(integer(a, "panel", 0), flag(a, "rightEye") ?? false, flag(a, "composed") ?? false,
                        integer(a, "timeoutMs", 5000), ref width, ref height, ref error);
                    // null pixels mean the capture failed, and error holds the text.
                    if (pixels == null)
                        return result(error, true);
                    Dictionary<string, object> image = new Dictionary<string, object>();
                    image["type"] = "image";
                    image["data"] = Convert.ToBase64String(png(pixels, width, height));
                    image["mimeType"] = "image/png";
                    // The image is the only content item, returned in place of text.
                    return new Dictionary<string, object> { { "content", new object[] { image } }, { "isError", false } };
                case "request_render":
                    // The reply is always OK, since this method returns no error text.
                    form.mcpRequestRender(integer(a, "panel", 0));
                    return status(null);
                case "get_timing":
                    // The timing text is sent as it is, not serialized as JSON.
                    return result(form.mcpGetTiming(integer(a, "panel", 0)), false);
                case "import_shapes":
                    return status(form.mcpImportShapes(text(a, "file")));
                case "export_shapes":
                    return status(form.mcpExportShapes(text(a, "file"), array<string>(a, "codes", "strings"), flag(a, "overwrite") ?? false));
                case "list_shapes":
                    return data(form.mcpListShapes(array<string>(a, "codes", "strings"), flag(a, "details") ?? false));
                case "set_feature_code":
                    return status(form.mcpSetFeatureCode(text(a, "code")));
                case "get_offset_params":
                    return data(form.mcpGetOffsetParams());
                case "set_offset_params":
                    // The overload without a fallback returns null for an absent value, so each
                    // value not given passes as null; only deriveSlope defaults to false.
                    return status(form.mcpSetOffsetParams(integer(a, "offsetX_mm"), integer(a, "offsetZ_mm"),
                        number(a, "slope_percent"),
                        flag(a, "upwardsLeft"), flag(a, "adjustForDz"), flag(a, "deriveSlope") ?? false));
                case "mouse_move":
                    return status(form.mcpMouseMove(integer(a, "panel", 0), integer(a, "x", null), integer(a, "y", null), moved), moved);
                case "drag":
                    return status(form.mcpDrag(integer(a, "panel", 0), integer(a, "fromX", null), integer(a, "fromY", null),
                        integer(a, "toX", null), integer(a, "toY", null), integer(a, "steps", 10), moved), moved);
                case "key":
                    return status(form.mcpKey(text(a, "key"), flag(a, "shift") ?? false, flag(a, "ctrl") ?? false));
                case "set_mouse_mode":
                    return status(form.mcpSetMouseMode(text(a, "mode"), flag(a, "viewBased")));
                case "get_controls":
                    // The controls text goes out unchanged.
                    return result(form.mcpGetControls(), false);
                case "set_controls":
                    Dictionary<string, string> bindings = null;
                    // Absent or null bindings pass null; each value given must be a string or
                    // null, so {"zoom": 3} throws "zoom must be a string".
                    if (a.ContainsKey("bindings") && a["bindings"] != null)
                    {
                        if (!(a["bindings"] is Dictionary<string, object> given))
                            throw new ArgumentException("bindings must be an object of control ids and binding texts");
                        bindings = new Dictionary<string, string>();
                        foreach (string id in given.Keys)
                            bindings[id] = text(given, id);
                    }
                    return status(form.mcpSetControls(text(a, "preset"), flag(a, "reset") ?? false, bindings));
                default:
                    // Tools that are not listed still get a result, marked as an error.
                    return result("Unknown tool: " + name, true);
            }
        }

        /// <summary>
        /// Puts one text item in the MCP content array; isError marks a tool failure inside a
        /// successful JSON-RPC reply.
        /// </summary>
        Dictionary<string, object> result(string text, bool isError)
        {
            Dictionary<string, object> content = new Dictionary<string, object> { { "type", "text" }, { "text", text } };
            return new Dictionary<string, object> { { "content", new object[] { content } }, { "isError", isError } };
        }

        Dictionary<string, object> data(object value)
        {
            // The value is serialized to a JSON string and sent as text, so a dictionary arrives
            // as "{...}".
            return result(json.Serialize(value), false);
        }

        // A method's error message, or on success its data (or OK).
        Dictionary<string, object> status(string error, object value = null)
        {
            if (error != null)
                return result(error, true);
            // Success with no value reads "OK".
            return value != null ? data(value) : result("OK", false);
        }

        // The arguments as the methods take them: one that is not given is null, one of another
        // type is a bad argument, which comes back as an error result.
        static object argument<T>(Dictionary<string, object> a, string name, string what)
        {
            // No conversion takes place: a value passes only if it already has type T, so with int
            // a decimal such as 2.5 is rejected; argument<object> lets any value through.
            if (!a.TryGetValue(name, out object value) || value == null || value is T)
                return value;
            throw new ArgumentException(name + " must be " + what);
        }

        static string text(Dictionary<string, object> a, string name)
        {
            return (string)argument<string>(a, name, "a string");
        }

        static T[] array<T>(Dictionary<string, object> a, string name, string what)
        {
            // JSON arrays arrive as object[]; the cast is safe because argument already checked
            // the type.
            object[] items = (object[])argument<object[]>(a, name, "an array of " + what);
            // Every item must have type T, so ["a", null] or [1, "2"] is rejected.
            if (items != null && !items.All(item => item is T))
                throw new ArgumentException(name + " must be an array of " + what);
            // An array that is not given gives null, not an empty array.
            return items?.Cast<T>().ToArray();
        }

        static int? integer(Dictionary<string, object> a, string name)
        {
            // The boxed int unboxes to int? directly; not given gives null.
            return (int?)argument<int>(a, name, "an integer");
        }

        // Without a fallback the argument is required.
        static int integer(Dictionary<string, object> a, string name, int? fallback)
        {
            // With fallback 0, an absent panel gives 0; with fallback null, an absent x throws.
            int? n = integer(a, name) ?? fallback;
            if (n == null)
                throw new ArgumentException(name + " is required");
            return (int)n;
        }

        static double? number(Dictionary<string, object> a, string name)
        {
            // Every non-null value passes here; the check below accepts only the numeric types, so
            // "2" fails and 2 becomes 2.0.
            object value = argument<object>(a, name, "a number");
            if (value == null || value is int || value is long || value is decimal || value is double)
                return value == null ? (double?)null : Convert.ToDouble(value);
            throw new ArgumentException(name + " must be a number");
        }

        static bool? flag(Dictionary<string, object> a, string name)
        {
            // Only a real JSON boolean passes; "true" as a string is rejected.
            return (bool?)argument<bool>(a, name, "true or false");
        }

        /// <summary>The captured pixels (4 bytes each, blue green red and unused, top row first) as a PNG file.</summary>
        static byte[] png(byte[] pixels, int width, int height)
        {
            // Format32bppRgb ignores the fourth byte, which matches the unused byte of each
            // captured pixel.
            using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppRgb))
            using (MemoryStream file = new MemoryStream())
            {
                BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
                for (int row = 0; row < height; row++)
                    Marshal.Copy(pixels, row * width * 4, bits.Scan0 + row * bits.Stride, width * 4);
                // The bits must be unlocked before Save can read the bitmap.
                bitmap.UnlockBits(bits);
                bitmap.Save(file, ImageFormat.Png);
                // ToArray copies out the PNG bytes before the using blocks dispose the stream and
                // bitmap.
                return file.ToArray();
            }
        }
    }
}
