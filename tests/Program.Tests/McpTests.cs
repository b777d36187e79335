/*
 * Tests the program's stdio MCP server by starting the built assembly under mono with --mcp as a
 * child process, writing JSON-RPC lines to its stdin and parsing the newline-separated answers
 * from its stdout. session writes every request at once, closes stdin and hands the process to
 * end, which collects all answers and requires the program to exit with 0. The main-path test
 * instead reads one answer per request, so it can poll the load progress between calls. call
 * builds a tools/call request; text, success and failure unwrap the first content item and check
 * its isError flag. The checks cover the handshake, the tool list matching Form1's public mcp
 * methods, error reporting and a full project session.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Script.Serialization;
using Gui;
using Xunit;

namespace Program.Tests
{
    public class McpTests
    {
        /// <summary>
        /// The limit is raised because a capture answer carries a whole PNG as base64, which can
        /// exceed the serializer's default length.
        /// </summary>
        static readonly JavaScriptSerializer json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };

        /// <summary>Runs the program with --mcp, as the README starts it.</summary>
        static Process start()
        {
            // The assembly path is quoted so a path with spaces stays a single argument to mono.
            var start = new ProcessStartInfo("mono", "\"" + typeof(Form1).Assembly.Location + "\" --mcp")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            var program = Process.Start(start);
            // Stderr is read and discarded so that a full stderr pipe cannot stall the program
            // while the test reads only stdout.
            program.ErrorDataReceived += delegate { };
            program.BeginErrorReadLine();
            return program;
        }

        /// <summary>
        /// Closes the program's stdin. The program must then end with 0, having written nothing but
        /// answers to stdout: those that are left to read.
        /// </summary>
        static List<Dictionary<string, object>> end(Process program)
        {
            // Closing stdin is what tells the program to finish.
            program.StandardInput.Close();
            // Stdout is drained asynchronously before waiting, so the program cannot block writing
            // into a full pipe while WaitForExit waits on it.
            var output = program.StandardOutput.ReadToEndAsync();
            bool exited = program.WaitForExit(30000);
            // A program that is still running after 30 seconds is killed before the assertion
            // fails, so no child process outlives the test.
            if (!exited)
                program.Kill();
            Assert.True(exited, "The program did not end when its stdin closed");
            Assert.Equal(0, program.ExitCode);
            var answers = new List<Dictionary<string, object>>();
            // Every non-empty line goes through parse, so any stdout text that is not a JSON-RPC
            // 2.0 object fails the test.
            foreach (string line in output.Result.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                answers.Add(parse(line));
            return answers;
        }

        static Dictionary<string, object> parse(string line)
        {
            // A line that is valid JSON but not an object fails the cast; an array would
            // deserialize to object[].
            var answer = (Dictionary<string, object>)json.DeserializeObject(line);
            Assert.Equal("2.0", answer["jsonrpc"]);
            return answer;
        }

        /// <summary>Writes the lines to the program's stdin and closes it; the answers.</summary>
        static List<Dictionary<string, object>> session(params string[] lines)
        {
            using (var program = start())
            {
                foreach (string line in lines)
                    program.StandardInput.WriteLine(line);
                return end(program);
            }
        }

        /// <summary>
        /// Both the tool name and the arguments are inserted unescaped, so arguments must already
        /// be JSON object text.
        /// </summary>
        static string call(int id, string tool, string arguments)
        {
            return "{\"jsonrpc\":\"2.0\",\"id\":" + id + ",\"method\":\"tools/call\",\"params\":{\"name\":\"" + tool +
                "\",\"arguments\":" + arguments + "}}";
        }

        // The text of a tool's answer, and whether it is an error result.
        static string text(Dictionary<string, object> answer, out bool isError)
        {
            // Follows result.content[0].text; an answer carrying an error instead of a result
            // fails here with a missing key.
            var result = (Dictionary<string, object>)answer["result"];
            isError = (bool)result["isError"];
            return (string)((Dictionary<string, object>)((object[])result["content"])[0])["text"];
        }

        static string success(Dictionary<string, object> answer)
        {
            string t = text(answer, out bool isError);
            Assert.False(isError, t);
            return t;
        }

        static string failure(Dictionary<string, object> answer)
        {
            string t = text(answer, out bool isError);
            Assert.True(isError, t);
            return t;
        }

        [Fact]
        public void InitializeAndEveryMcpMethodHasItsTool()
        {
            // The notification has no id, so only the initialize and tools/list requests are
            // answered.
            var answers = session(
                "{\"jsonrpc\":\"2.0\",\"id\":1,\"method\":\"initialize\",\"params\":{\"protocolVersion\":\"2024-11-05\",\"capabilities\":{}}}",
                "{\"jsonrpc\":\"2.0\",\"method\":\"notifications/initialized\"}",
                "{\"jsonrpc\":\"2.0\",\"id\":2,\"method\":\"tools/list\"}");

            // The notification gets no answer.
            Assert.Equal(2, answers.Count);
            var init = (Dictionary<string, object>)answers[0]["result"];
            Assert.Equal(1, answers[0]["id"]);
            Assert.Equal("2024-11-05", init["protocolVersion"]);
            Assert.True(((Dictionary<string, object>)init["capabilities"]).ContainsKey("tools"));

            // A tool name is derived from its method name: the mcp prefix is dropped, an
            // underscore goes before each capital after the first character, and the result is
            // lowercased, so mcpSetOffsetParams becomes set_offset_params.
            var tools = ((object[])((Dictionary<string, object>)answers[1]["result"])["tools"]).Cast<Dictionary<string, object>>();
            // mcpRenderPanel takes a panel object: it is the window thread's side of request_render and capture.
            var methods = typeof(Form1).GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.Name.StartsWith("mcp") && m.Name != "mcpRenderPanel")
                .Select(m => Regex.Replace(m.Name.Substring(3), "(?<=.)([A-Z])", "_$1").ToLowerInvariant());
            // Both sides are sorted, so order does not matter, but an extra, missing or duplicated
            // name fails.
            Assert.Equal(methods.OrderBy(n => n), tools.Select(t => (string)t["name"]).OrderBy(n => n));
            var drag = (Dictionary<string, object>)tools.First(t => (string)t["name"] == "drag")["inputSchema"];
            Assert.Equal("object", drag["type"]);
            Assert.Contains("toX", (object[])drag["required"]);
        }

        [Fact]
        public void ControlsAreSetReadAndReset()
        {
            // The sequence rebinds a control, reads it back, tries an invalid key, resets, and
            // reads again.
            var answers = session(
                call(1, "set_controls", "{\"bindings\":{\"Any.CreateMode\":\"F7\"}}"),
                call(2, "get_controls", "{}"),
                call(3, "set_controls", "{\"bindings\":{\"Any.CreateMode\":\"NoSuchKey\"}}"),
                call(4, "set_controls", "{\"reset\":true}"),
                call(5, "get_controls", "{}"));

            Assert.Equal("OK", success(answers[0]));
            var controls = (Dictionary<string, object>)json.DeserializeObject(success(answers[1]));
            // Changing one binding leaves the default preset selected but lists it as modified;
            // after the reset nothing is modified.
            Assert.Equal(ControlBindings.DefaultPreset, controls["preset"]);
            Assert.Contains(ControlBindings.DefaultPreset, (object[])controls["modified"]);
            var create = ((object[])controls["controls"]).Cast<Dictionary<string, object>>().First(c => (string)c["id"] == "Any.CreateMode");
            Assert.Equal("F7", create["bindings"]);
            Assert.StartsWith("Invalid binding 'NoSuchKey'", failure(answers[2]));
            Assert.Equal("OK", success(answers[3]));
            controls = (Dictionary<string, object>)json.DeserializeObject(success(answers[4]));
            Assert.Empty((object[])controls["modified"]);
        }

        [Fact]
        public void LoadProgressAndOffsetParamsAreRead()
        {
            // No project is created first, so these calls run against an empty program.
            var answers = session(
                call(1, "get_load_progress", "{}"),
                call(2, "set_offset_params", "{\"offsetX_mm\":250,\"slope_percent\":2.5,\"upwardsLeft\":true}"),
                call(3, "get_offset_params", "{}"));

            var progress = (Dictionary<string, object>)json.DeserializeObject(success(answers[0]));
            Assert.Equal(false, progress["loading"]);
            Assert.Equal(100, progress["percent"]);
            Assert.Equal(false, progress["projectLoaded"]);
            Assert.Equal("", progress["error"]);
            Assert.Equal("OK", success(answers[1]));
            var offset = (Dictionary<string, object>)json.DeserializeObject(success(answers[2]));
            Assert.Equal(250, offset["offsetX_mm"]);
            // The serializer returns non-integral numbers as decimal, hence the decimal literal
            // here and a plain int for 250.
            Assert.Equal(2.5m, offset["slope_percent"]);
            Assert.Equal(true, offset["upwardsLeft"]);
            Assert.Equal(false, offset["adjustForDz"]);
        }

        [Fact]
        public void FailuresAreErrorResultsAndTheServerGoesOn()
        {
            // Tool failures come back as results flagged isError, while an unknown method and an
            // unparsable line get JSON-RPC error objects; the last call shows the server still
            // answers after all of them.
            var answers = session(
                call(1, "set_channel", "{\"channel\":\"rgb\"}"),
                call(2, "no_such_tool", "{}"),
                call(3, "mouse_move", "{\"x\":\"left\",\"y\":1}"),
                call(4, "drag", "{\"fromX\":1}"),
                "{\"jsonrpc\":\"2.0\",\"id\":5,\"method\":\"no/such/method\"}",
                "not json",
                call(7, "get_load_progress", "{}"));

            Assert.Equal("No project is loaded", failure(answers[0]));
            Assert.Equal("Unknown tool: no_such_tool", failure(answers[1]));
            Assert.Equal("x must be an integer", failure(answers[2]));
            Assert.Equal("fromY is required", failure(answers[3]));
            // -32601 and -32700 are the JSON-RPC codes for an unknown method and a parse error;
            // the line that is not JSON still gets an answer.
            Assert.Equal(-32601, ((Dictionary<string, object>)answers[4]["error"])["code"]);
            Assert.Equal(-32700, ((Dictionary<string, object>)answers[5]["error"])["code"]);
            Assert.Equal(7, answers[6]["id"]);
            success(answers[6]);
        }

        /// <summary>
        /// The main path over stdio, each answer read before the next request is written: a project
        /// from a LAS file, loaded; a capture of the pane's size; a session saved and loaded; shapes
        /// imported and listed; a key.
        /// </summary>
        [Fact]
        public void AProjectIsCreatedCapturedSavedAndGetsShapesOverStdio()
        {
            // ProjectsTests supplies the LAS writer and its temporary folder, which are cleaned up
            // when it is disposed.
            using (var projects = new ProjectsTests())
            using (var program = start())
            {
                string las = projects.las("a.las", new[] { 1.0, 2, 3 }, new[] { 5.0, 6, 7 }), folder = Path.GetDirectoryName(las);
                int id = 0;
                // Each request gets the next id and waits up to 30 seconds for exactly one line,
                // whose id must match, so answers have to arrive in request order.
                Func<string, string, Dictionary<string, object>> ask = (tool, arguments) =>
                {
                    program.StandardInput.WriteLine(call(++id, tool, arguments));
                    var line = program.StandardOutput.ReadLineAsync();
                    Assert.True(line.Wait(30000), tool + " got no answer");
                    var answer = parse(line.Result);
                    Assert.Equal(id, answer["id"]);
                    return answer;
                };
                // Polls every 100 ms until loading ends or 30 seconds pass, then requires a loaded
                // project and an empty error.
                Action loaded = () =>
                {
                    var watch = Stopwatch.StartNew();
                    Dictionary<string, object> progress;
                    while ((bool)(progress = (Dictionary<string, object>)json.DeserializeObject(success(ask("get_load_progress", "{}"))))["loading"]
                        && watch.ElapsedMilliseconds < 30000)
                        Thread.Sleep(100);
                    Assert.Equal(false, progress["loading"]);
                    Assert.Equal(true, progress["projectLoaded"]);
                    Assert.Equal("", progress["error"]);
                };
                // Serializing the arguments escapes backslashes and quotes in the paths, which
                // call would otherwise insert raw.
                string arguments = json.Serialize(new { files = new[] { las }, project = Path.Combine(folder, "site", "site.prj") });
                Assert.Equal("OK", success(ask("create_project", arguments)));
                loaded();

                var image = (Dictionary<string, object>)((object[])((Dictionary<string, object>)ask("capture", "{}")["result"])["content"])[0];
                Assert.Equal("image/png", image["mimeType"]);
                // The pane's size is read from the error message for a point far outside the view,
                // and the captured PNG must have exactly that size.
                var pane = Regex.Match(failure(ask("mouse_move", "{\"x\":100000,\"y\":0}")), @"of (\d+) x (\d+) pixels");
                using (var png = new Bitmap(new MemoryStream(Convert.FromBase64String((string)image["data"]))))
                    Assert.Equal(pane.Groups[1].Value + " x " + pane.Groups[2].Value, png.Width + " x " + png.Height);

                string tss = Path.Combine(folder, "a.tss");
                Assert.Equal("OK", success(ask("save_session", json.Serialize(new { file = tss }))));
                Assert.True(File.Exists(tss));
                Assert.Equal("OK", success(ask("load_session", json.Serialize(new { file = tss }))));
                loaded();

                string shapes = Path.Combine(folder, "shapes.txt");
                // One layer with one ROAD shape of two vertices whose first two columns are (0, 0)
                // and (3, 4), so its 2D length is 5.
                File.WriteAllText(shapes, "Shapes 1\nLayer\t1\nShape\t1\t2\tROAD\n0\t0\t1\t-1\t0\n3\t4\t1\t-1\t0\n");
                Assert.Equal("OK", success(ask("import_shapes", json.Serialize(new { file = shapes }))));
                var road = (Dictionary<string, object>)((object[])json.DeserializeObject(success(ask("list_shapes", "{\"codes\":[\"ROAD\"]}"))))[0];
                Assert.Equal(2, road["vertices"]);
                Assert.Equal(5, road["length2d"]);
                Assert.Equal("OK", success(ask("key", "{\"key\":\"T\"}")));
                // Every answer was already read one by one, so nothing is left on stdout after
                // stdin closes, and the exit code must still be 0.
                Assert.Empty(end(program));
            }
        }
    }
}
