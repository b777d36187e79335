/*
 * Holds the keyboard, mouse and wheel bindings of every control entry, and turns input events into
 * actions. A static table of entries, built once, gives each control its mode, kind, category,
 * description and default bindings. Each instance maps entry ids to at most two parsed bindings. A
 * preset is laid over the defaults; it is either the default, one of three built-in sets of
 * override lines, or an .ini file in a preset folder. The user file then adds per-preset overrides
 * from [preset] sections. Saving writes only the bindings that differ from the preset, and the
 * event methods return the best-scoring matching entry's action.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace Gui {

public class ControlBindings {

	/// <summary>
	/// Filled once by the static constructor and shared by every instance. Its order decides ties
	/// in best() and the line order of saved sections.
	/// </summary>
	public static List<ControlEntry> entries;
	public const string DefaultPreset = "TerraStereo default";

	/// <summary>
	/// The preset these bindings start from. Saving uses it both as the user-file section name and
	/// as the baseline that overrides are measured against.
	/// </summary>
	public string presetName;
	/// <summary>
	/// Keyed by entry id, such as "Standard.Pan" as used in the built-in presets. Every constructor
	/// path fills a list for each entry, and an empty list means the control is unbound.
	/// </summary>
	public Dictionary<string, List<ControlBinding>> map;

	/// <summary>
	/// Always starts from the defaults without the inverted shift, so every entry has a list even
	/// before a preset is applied.
	/// </summary>
	public ControlBindings() {
		presetName = DefaultPreset;
		map = new Dictionary<string, List<ControlBinding>>();
		applyDefaults(false);
	}

	/// <summary>
	/// Deep copy: the new map gets its own lists filled with each binding's clone(). Editing the
	/// copy therefore leaves this instance unchanged.
	/// </summary>
	public ControlBindings clone() {
		ControlBindings c = new ControlBindings();
		c.presetName = presetName;
		foreach (KeyValuePair<string, List<ControlBinding>> kv in map) {
			List<ControlBinding> l = new List<ControlBinding>();
			foreach (ControlBinding b in kv.Value) l.Add(b.clone());
			c.map[kv.Key] = l;
		}
		return c;
	}

	/// <summary>
	/// Runs before any static or instance member is used, so find(), best() and applyDefaults()
	/// always see the full entry table.
	/// </summary>
	static ControlBindings() {
		buildEntries();
	}

	/// <summary>
	/// Linear, case-insensitive search over the entry ids. Returns null for an unknown id, which
	/// setText() reports as an error and conflicts() treats as nothing.
	/// </summary>
	public static ControlEntry find(string id) {
		foreach (ControlEntry e in entries) if (string.Compare(e.id(), id, true) == 0) return e;
		return null;
	}

	/// <summary>
	/// The default and the three built-in presets always come first. After them come the names of
	/// the .ini files, sorted. A file with the same name as a built-in (exact case) is not listed
	/// twice, and fromPreset() would use the built-in for it anyway.
	/// </summary>
	public static List<string> presetNames(string presetFolder) {
		List<string> r = new List<string>();
		r.Add(DefaultPreset);
		r.Add("Blender");
		r.Add("Autodesk Fusion");
		r.Add("SolidWorks");
		if (presetFolder != null && Directory.Exists(presetFolder)) {
			string[] files = Directory.GetFiles(presetFolder, "*.ini");
			Array.Sort(files);
			for (int i = 0; i < files.Length; i++) {
				string n = Path.GetFileNameWithoutExtension(files[i]);
				if (!r.Contains(n)) r.Add(n);
			}
		}
		return r;
	}

	/// <summary>
	/// The defaults are applied again here because the constructor ignores invertShift;
	/// applyDefaults clears the map first. Every early return gives these defaults with presetName
	/// still the default, including an unknown file name or a missing file.
	/// </summary>
	public static ControlBindings fromPreset(string name, string presetFolder, bool invertShift) {
		ControlBindings c = new ControlBindings();
		c.applyDefaults(invertShift);
		// A null name and the default preset (in any case) both mean plain defaults.
		if (name == null || string.Compare(name, DefaultPreset, true) == 0) return c;
		if (presetFolder == null && builtInPreset(name) == null) return c;
		// Keys are matched without case. For built-in presets a later line for the same key
		// replaces an earlier one, which lets the preset-specific lines override the shared
		// shortcut lines.
		Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		string preset = null;
		string[] builtIn = builtInPreset(name);
		if (builtIn != null) {
			// Each built-in line is split at its first '='. For example, "Standard.WheelMove="
			// gives an empty value, and setText() turns that into an empty list, unbinding the
			// control.
			for (int i = 0; i < builtIn.Length; i++) {
				string line = builtIn[i];
				int p = line.IndexOf('=');
				values[line.Substring(0, p)] = line.Substring(p + 1);
			}
		} else if (!readFile(Path.Combine(presetFolder, name + ".ini"), values, ref preset)) {
			return c;
		}
		// Set only once the preset's lines are in hand, so a preset that could not be found keeps
		// the default name.
		c.presetName = name;
		// Each key is applied on its own. A line with an unknown id or a bad binding is logged and
		// leaves that control at its default, while the other lines still apply.
		foreach (KeyValuePair<string, string> kv in values) {
			string error = null;
			if (!c.setText(kv.Key, kv.Value, ref error)) Console.WriteLine("Control preset " + name + ": " + error);
		}
		return c;
	}

	/// <summary>
	/// A selected name that is not among the listed presets (the comparison is case-sensitive)
	/// falls back to the default. Only the overrides saved under the name finally used are applied.
	/// If the user file could not be read, user is null and plain preset bindings are returned.
	/// </summary>
	public static ControlBindings loadUser(string userFile, string presetFolder, bool invertShift) {
		string selected = null;
		Dictionary<string, Dictionary<string, string>> user = readUserFile(userFile, ref selected);
		if (!presetNames(presetFolder).Contains(selected)) selected = DefaultPreset;
		ControlBindings c = fromPreset(selected, presetFolder, invertShift);
		Dictionary<string, string> overrides = null;
		if (user != null && user.TryGetValue(selected, out overrides)) c.applyOverrides(overrides, userFile);
		return c;
	}

	/// <summary>
	/// Unlike loadUser, the name is not checked against the preset list. presetName is forced to
	/// the given name even when fromPreset fell back to defaults, so a later save writes under that
	/// name.
	/// </summary>
	public static ControlBindings loadUserPreset(string userFile, string name, string presetFolder, bool invertShift) {
		string sel = null;
		Dictionary<string, Dictionary<string, string>> user = readUserFile(userFile, ref sel);
		ControlBindings c = fromPreset(name, presetFolder, invertShift);
		c.presetName = name;
		Dictionary<string, string> overrides = null;
		if (user != null && user.TryGetValue(name, out overrides)) c.applyOverrides(overrides, userFile);
		return c;
	}

	/// <summary>
	/// Lists presets whose section in the user file holds at least one override. The list is empty
	/// when the file is missing or cannot be read.
	/// </summary>
	public static List<string> modifiedPresets(string userFile) {
		List<string> r = new List<string>();
		string sel = null;
		Dictionary<string, Dictionary<string, string>> user = readUserFile(userFile, ref sel);
		if (user == null) return r;
		foreach (KeyValuePair<string, Dictionary<string, string>> kv in user)
			if (kv.Value.Count > 0) r.Add(kv.Key);
		return r;
	}

	/// <summary>
	/// Saves just this preset's overrides. The selected preset recorded in the file becomes this
	/// instance's presetName.
	/// </summary>
	public bool saveUser(string userFile, string presetFolder, bool invertShift) {
		List<ControlBindings> l = new List<ControlBindings>();
		l.Add(this);
		return saveUserAll(userFile, l, presetName, presetFolder, invertShift);
	}

	/// <summary>
	/// Each passed preset's overrides replace that preset's section as a whole. Sections for other
	/// presets are kept from the file as read. Returns false when the file cannot be read or
	/// written.
	/// </summary>
	public static bool saveUserAll(string userFile, IEnumerable<ControlBindings> presets, string selected, string presetFolder, bool invertShift) {
		string sel = null;
		// The file is read first so that the changes of presets not passed in survive the rewrite;
		// a file that cannot be read is not rewritten.
		Dictionary<string, Dictionary<string, string>> user = readUserFile(userFile, ref sel);
		if (user == null) return false;
		foreach (ControlBindings p in presets) {
			// The baseline is rebuilt with the same folder and invertShift, so an override is
			// stored only where the user's text differs from what loading the preset would give.
			ControlBindings preset = fromPreset(p.presetName, presetFolder, invertShift);
			Dictionary<string, string> overrides = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (ControlEntry e in entries) {
				// Texts are compared as strings, so the same bindings in another order, such as
				// "A; B" against "B; A", count as a change and are saved.
				string t = p.text(e.id());
				if (t != preset.text(e.id())) overrides[e.id()] = t;
			}
			// An empty dictionary here, meaning nothing differs, makes the writing loop below skip
			// the section, which drops that preset's earlier changes.
			user[p.presetName] = overrides;
		}
		List<string> lines = new List<string>();
		lines.Add("; TerraStereo controls: the selected preset and the user's changes to the presets ([preset] sections of Mode.Action=binding; binding).");
		lines.Add("; Edit with Controls > Configure Controls (Restore Original removes the changes of a preset).");
		lines.Add("Preset=" + selected);
		// Sections appear in the dictionary's order. A flat root section read earlier was put
		// under the selected preset's name by readUserFile, so it is written back as a proper
		// section.
		foreach (KeyValuePair<string, Dictionary<string, string>> kv in user) {
			if (kv.Value.Count == 0) continue;
			lines.Add("");
			lines.Add("[" + kv.Key + "]");
			// Only keys that match an entry id are written, in table order, so unknown keys from
			// the old file are dropped on rewrite.
			foreach (ControlEntry e in entries) {
				string t;
				if (kv.Value.TryGetValue(e.id(), out t)) lines.Add(e.id() + "=" + t);
			}
		}
		try {
			File.WriteAllLines(userFile, lines.ToArray());
		} catch (Exception x) {
			Console.WriteLine("Controls: " + x.Message);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Two instances are equal when every entry's bindings have the same text; the preset names are
	/// not compared.
	/// </summary>
	public bool sameAs(ControlBindings other) {
		foreach (ControlEntry e in entries) if (text(e.id()) != other.text(e.id())) return false;
		return true;
	}

	/// <summary>
	/// A missing id gives a new empty list that is not stored, so adding to it changes nothing. A
	/// stored id gives the map's own list.
	/// </summary>
	public List<ControlBinding> get(string id) {
		List<ControlBinding> l = null;
		if (map.TryGetValue(id, out l)) return l;
		return new List<ControlBinding>();
	}

	/// <summary>
	/// Stores the list itself, without the parsing, duplicate or two-binding checks that setText()
	/// applies.
	/// </summary>
	public void set(string id, List<ControlBinding> bindings) {
		map[id] = bindings;
	}

	/// <summary>
	/// Bindings are joined with "; ", the same separator setText() splits on, so text() output can
	/// be read back. An unbound control gives an empty string.
	/// </summary>
	public string text(string id) {
		List<ControlBinding> l = get(id);
		string[] parts = new string[l.Count];
		for (int i = 0; i < l.Count; i++) parts[i] = l[i].ToString();
		return string.Join("; ", parts);
	}

	/// <summary>
	/// On any error the map is left unchanged, because the new list is stored only at the end. The
	/// entry's own id is used as the key, so keys written in any case are stored under the same
	/// spelling.
	/// </summary>
	public bool setText(string id, string text, ref string error) {
		ControlEntry e = find(id);
		if (e == null) {
			error = "Unknown control " + id;
			return false;
		}
		List<ControlBinding> l = new List<ControlBinding>();
		foreach (string p in text.Split(';')) {
			// Empty pieces are skipped, so an empty or all-space text stores an empty list, which
			// unbinds the control.
			if (p.Trim().Length == 0) continue;
			ControlBinding b = ControlBinding.parse(e.kind, p);
			if (b == null) {
				error = string.Format("Invalid binding '{0}' for {1} ({2})", p.Trim(), e.id(), e.kind);
				return false;
			}
			// A binding for the same input as one already in the list is dropped silently instead
			// of being counted.
			if (!l.Exists(b.sameInput)) l.Add(b);
		}
		// The limit is checked after duplicates are removed. For example, three different wheel
		// bindings are rejected, but "Wheel; Wheel" is stored as one binding.
		if (l.Count > 2) {
			error = "At most two bindings per control: " + e.id();
			return false;
		}
		map[e.id()] = l;
		return true;
	}

	// the mouse press and key bindings of the same mode and vertex / cursor area context
	// conflict with each other: a press would never run (hold modifiers are allowed)
	public List<string> conflicts(string id, ControlBinding binding) {
		// Returns the ids of other entries whose current bindings would collide with the given
		// binding, each id listed at most once. Hold entries and unknown ids give an empty list.
		List<string> r = new List<string>();
		ControlEntry e = find(id);
		if (e == null || binding == null || e.kind == ControlKind.Hold) return r;
		foreach (ControlEntry o in entries) {
			if (o == e) continue;
			// The popup menu and drag entries are compared across kinds. Only the buttons and the
			// three modifiers are compared, not sameInput, and the check is limited to overlapping
			// modes.
			bool popupFly = e.action == ControlAction.PopupMenu && o.kind == ControlKind.Drag
				|| o.action == ControlAction.PopupMenu && e.kind == ControlKind.Drag;
			if (popupFly) {
				bool mouseMode = o.mode == e.mode || o.mode == ControlMode.Any || e.mode == ControlMode.Any;
				foreach (ControlBinding c in get(o.id())) {
					if (mouseMode && c.buttons == binding.buttons && c.shift == binding.shift
						&& c.ctrl == binding.ctrl && c.alt == binding.alt) {
						r.Add(o.id());
						break;
					}
				}
				continue;
			}
			// Otherwise only entries of the same kind and the same vertex, group and dragging
			// context are compared, since best() separates entries whose contexts differ. For
			// example, the locked DragVertex and DataPoint both on Left are not reported.
			if (o == e || o.kind != e.kind || o.vertexOnly != e.vertexOnly
				|| o.groupsOnly != e.groupsOnly || o.dragging != e.dragging) continue;
			// ControlMode.Any overlaps every mode, so a keyboard entry can clash with an entry of
			// any mode.
			bool sameMode = o.mode == e.mode || o.mode == ControlMode.Any || e.mode == ControlMode.Any;
			if (!sameMode) continue;
			foreach (ControlBinding c in get(o.id())) {
				if (c.sameInput(binding)) {
					r.Add(o.id());
					break;
				}
			}
		}
		return r;
	}

	/// <summary>
	/// Uses ControlMode.Any as the mode, so only entries declared for Any can match in best(); the
	/// table declares every key entry that way.
	/// </summary>
	public ControlAction key(Keys key, bool shift, bool ctrl, bool alt) {
		return best(ControlKind.Key, ControlMode.Any, key, MouseButtons.None, shift, ctrl, alt, false, false, false);
	}

	/// <summary>
	/// onVertex and inGroups unlock the vertex-only and group-only entries. For example, in the
	/// locked mode Left off a vertex gives DataPoint, while on a vertex DragVertex scores 1 against
	/// 0 and wins.
	/// </summary>
	public ControlAction press(ControlMode mode, MouseButtons button, bool shift, bool ctrl, bool alt,
		bool onVertex, bool inGroups) {
		return best(ControlKind.Press, mode, Keys.None, button, shift, ctrl, alt, onVertex, inGroups, false);
	}

	public ControlAction doubleClick(ControlMode mode, MouseButtons button, bool shift, bool ctrl, bool alt) {
		return best(ControlKind.DoubleClick, mode, Keys.None, button, shift, ctrl, alt, false, false, false);
	}

	/// <summary>
	/// held is the set of mouse buttons held during the drag, matched against the drag binding's
	/// buttons.
	/// </summary>
	public ControlAction drag(ControlMode mode, MouseButtons held, bool shift, bool ctrl, bool alt) {
		return best(ControlKind.Drag, mode, Keys.None, held, shift, ctrl, alt, false, false, false);
	}

	/// <summary>
	/// draggingVertex unlocks DragElevation and DragElevationFine, which share their Standard
	/// defaults with CursorSize and WheelMoveBig and win only while a vertex is being dragged.
	/// </summary>
	public ControlAction wheel(ControlMode mode, bool shift, bool ctrl, bool alt, bool draggingVertex) {
		return best(ControlKind.Wheel, mode, Keys.None, MouseButtons.None, shift, ctrl, alt, false, false, draggingVertex);
	}

	/// <summary>
	/// True when any Hold entry for the action in this mode (or Any) has a binding with at least
	/// one modifier and those modifiers are held. A hold binding without modifiers never counts.
	/// </summary>
	public bool held(ControlMode mode, ControlAction action, bool shift, bool ctrl, bool alt) {
		foreach (ControlEntry e in entries) {
			if (e.kind != ControlKind.Hold || e.action != action) continue;
			if (e.mode != mode && e.mode != ControlMode.Any) continue;
			foreach (ControlBinding b in get(e.id()))
				if (b.modifierCount() > 0 && b.modifiersHeld(shift, ctrl, alt)) return true;
		}
		return false;
	}

	/// <summary>
	/// The order of these calls is the order best() uses to break ties between equal scores, and
	/// the order in which saved sections list their keys.
	/// </summary>
	private static void buildEntries() {
		entries = new List<ControlEntry>();
		// keyboard
		add(ControlMode.Any, ControlAction.CreateMode, ControlKind.Key, "Keyboard", "Create mode", "Sets the drawing mode to 'create'.", "F1");
		add(ControlMode.Any, ControlAction.ModifyMode, ControlKind.Key, "Keyboard", "Modify mode", "Sets the drawing mode to 'modify'.", "F2");
		add(ControlMode.Any, ControlAction.ToggleCenteredMode, ControlKind.Key, "Keyboard", "Toggle centered mouse modes", "Toggles between the locked and the static (stealth) centered mouse modes; from the standard mode to the static mode.", "F5");
		add(ControlMode.Any, ControlAction.Escape, ControlKind.Key, "Keyboard", "Escape one", "Removes one item at a time from the selected view: front clip, rear clip, view lock / synchronization, single / dual view. Stops a playback.", "Esc");
		add(ControlMode.Any, ControlAction.EscapeAll, ControlKind.Key, "Keyboard", "Escape all", "Removes all clips, locks and synchronizations at once.", "Shift+Esc");
		add(ControlMode.Any, ControlAction.ClickAtCursor, ControlKind.Key, "Digitizing", "Left click at the cursor", "Same as a left button press at the cursor (data point in the centered modes).", "Enter");
		add(ControlMode.Any, ControlAction.SpaceAction, ControlKind.Key, "Keyboard", "Selection display / refresh cursor", "Group editing: toggles the selection display. Centered modes: refreshes the centered cursor; in the linear offset tool moves the cursor to the matching reference vertex. Pauses a playback.", "Space");
		add(ControlMode.Any, ControlAction.DeleteVertex, ControlKind.Key, "Digitizing", "Delete vertex", "Deletes the highlighted vertex of the active shape (undoable).", "Delete");
		add(ControlMode.Any, ControlAction.DeleteShape, ControlKind.Key, "Digitizing", "Delete active shape", "Deletes all vertices of the active shape (undoable).", "Shift+Delete");
		add(ControlMode.Any, ControlAction.Undo, ControlKind.Key, "Digitizing", "Undo", "Undoes the last change of the active shape. Group editing: resets the current trimming.", "Ctrl+Z");
		add(ControlMode.Any, ControlAction.Redo, ControlKind.Key, "Digitizing", "Redo", "Redoes the undone change.", "Ctrl+R");
		add(ControlMode.Any, ControlAction.HomeAction, ControlKind.Key, "Digitizing", "Back to the edited vertex / reset plane offset", "Modify mode: moves the cursor back to the edited vertex. Plane cursor: resets the plane offset.", "Home");
		add(ControlMode.Any, ControlAction.PageUpAction, ControlKind.Key, "Digitizing", "Next vertex / forward", "Modify mode: next vertex. Plane cursor: plane offset up. Cross section: moves it forward (Shift half a step, Ctrl zooms the cross section view). Otherwise one wheel step forward.", "PageUp");
		add(ControlMode.Any, ControlAction.PageDownAction, ControlKind.Key, "Digitizing", "Previous vertex / backward", "Modify mode: previous vertex. Plane cursor: plane offset down. Cross section: moves it backward (Shift half a step, Ctrl zooms the cross section view). Otherwise one wheel step backward.", "PageDown");
		add(ControlMode.Any, ControlAction.CsZoomOriginal, ControlKind.Key, "Cross section", "Cross section zoom: original", "Locked views: the original zoom of the cross section view.", "1");
		add(ControlMode.Any, ControlAction.CsZoomOut, ControlKind.Key, "Cross section", "Cross section zoom out", "Locked views: zooms the cross section view out.", "2");
		add(ControlMode.Any, ControlAction.CsZoomIn, ControlKind.Key, "Cross section", "Cross section zoom in", "Locked views: zooms the cross section view in.", "3");
		add(ControlMode.Any, ControlAction.CsZoom4x, ControlKind.Key, "Cross section", "Cross section zoom 4x", "Locked views: four times the original zoom.", "4");
		add(ControlMode.Any, ControlAction.CsThinner, ControlKind.Key, "Cross section", "Thinner cross section", "Decreases the cross section thickness.", "5");
		add(ControlMode.Any, ControlAction.CsThicker, ControlKind.Key, "Cross section", "Thicker cross section", "Increases the cross section thickness.", "6");
		add(ControlMode.Any, ControlAction.DistanceClipDown, ControlKind.Key, "View", "Distance clip down", "Decreases the distance clip of the channel tab.", "7");
		add(ControlMode.Any, ControlAction.DistanceClipUp, ControlKind.Key, "View", "Distance clip up", "Increases the distance clip of the channel tab.", "8");
		add(ControlMode.Any, ControlAction.AreaXY, ControlKind.Key, "Digitizing", "XY area measurement", "Finalizes the active shape as an XY area measurement.", "A");
		add(ControlMode.Any, ControlAction.SelectAllGroupPoints, ControlKind.Key, "Groups", "Select all points of the group", "Point Select cursor: selects all points of the active group.", "Ctrl+A");
		add(ControlMode.Any, ControlAction.LineEndPoint, ControlKind.Key, "Digitizing", "Vertex at the line end point", "Plane cursors: adds a vertex at the end point of the line feature detected by the cursor.", "Shift+B");
		add(ControlMode.Any, ControlAction.FrontClip, ControlKind.Key, "View", "Set front clip", "Clips the points closer than the snapped point.", "C");
		add(ControlMode.Any, ControlAction.SinglePointMode, ControlKind.Key, "Digitizing", "Single point mode", "Sets the digitize mode to single points.", "E");
		add(ControlMode.Any, ControlAction.LineStringType, ControlKind.Key, "Digitizing", "Line string", "Sets the type of the active shape to an open line string.", "Shift+E");
		add(ControlMode.Any, ControlAction.AngleOrGroupCursor, ControlKind.Key, "Digitizing", "Angle measurement / group cursor", "Finalizes the active shape as an angle measurement. Group editing: toggles the group select / point select (plane while trimming) cursors.", "G");
		add(ControlMode.Any, ControlAction.HorizontalView, ControlKind.Key, "View", "Horizontal view", "Horizontal viewing in the active view.", "H");
		add(ControlMode.Any, ControlAction.HiresSnapshot, ControlKind.Key, "View", "High resolution snapshot", "Creates a high resolution snapshot image.", "I");
		add(ControlMode.Any, ControlAction.MergeGroups, ControlKind.Key, "Groups", "Merge selected groups", "Merges the selected groups.", "J");
		add(ControlMode.Any, ControlAction.LengthXY, ControlKind.Key, "Digitizing", "XY length measurement", "Finalizes the active shape as an XY length measurement.", "L");
		add(ControlMode.Any, ControlAction.Length3D, ControlKind.Key, "Digitizing", "3D length measurement", "Finalizes the active shape as a 3D length measurement.", "Shift+L");
		add(ControlMode.Any, ControlAction.AutomaticMovement, ControlKind.Key, "Movement", "Automatic movement", "Toggles the automatic movement.", "M");
		add(ControlMode.Any, ControlAction.AttachCameraToPoints, ControlKind.Key, "Movement", "Attach camera to points", "Toggles Attach Camera to Points.", "Shift+M");
		add(ControlMode.Any, ControlAction.OpenPolygon, ControlKind.Key, "Digitizing", "Open polygon", "Planar shape: sets it to a closed open polygon.", "Shift+O");
		add(ControlMode.Any, ControlAction.FilledPolygon, ControlKind.Key, "Digitizing", "Filled polygon", "Planar shape: sets it to a closed filled polygon.", "Shift+P");
		add(ControlMode.Any, ControlAction.NoTexture, ControlKind.Key, "View", "No texture", "Toggles the HiRes images off / on.", "Q");
		add(ControlMode.Any, ControlAction.RecordFrames, ControlKind.Key, "View", "Record frames", "Toggles the frame recording.", "R");
		add(ControlMode.Any, ControlAction.ReverseShape, ControlKind.Key, "Digitizing", "Reverse shape", "Reverses the vertex order of the active shape (the reference line in the linear offset tool before the first vertex).", "Shift+R");
		add(ControlMode.Any, ControlAction.Snapshot, ControlKind.Key, "View", "Snapshot", "Records a single frame.", "S");
		add(ControlMode.Any, ControlAction.ClosedLineType, ControlKind.Key, "Digitizing", "Closed line", "Sets the type of the active shape to a closed line.", "Shift+S");
		add(ControlMode.Any, ControlAction.TopView, ControlKind.Key, "View", "Top view", "Top view at the snapped point without other orientation change.", "T");
		add(ControlMode.Any, ControlAction.TopViewNorth, ControlKind.Key, "View", "Top view, north up", "Top view with the orientation reset.", "Shift+T");
		add(ControlMode.Any, ControlAction.BottomView, ControlKind.Key, "View", "Bottom view", "View from below.", "Ctrl+Shift+T");
		add(ControlMode.Any, ControlAction.BackClip, ControlKind.Key, "View", "Set back clip", "Clips the points farther than the snapped point.", "U");
		add(ControlMode.Any, ControlAction.WheelMode, ControlKind.Key, "Movement", "Wheel mode", "Toggles the mouse wheel between move / zoom and elevation highlight.", "W");
		add(ControlMode.Any, ControlAction.TrimGroup, ControlKind.Key, "Groups", "Trim current group", "Trims the current group.", "X");
		add(ControlMode.Any, ControlAction.HeightDifference, ControlKind.Key, "Digitizing", "Height difference measurement", "Finalizes the active shape as a height difference measurement.", "Z");
		add(ControlMode.Any, ControlAction.LinearOffset, ControlKind.Key, "Digitizing", "Linear offset tool", "Starts a line parallel to a reference line (double click the reference line next).", "Shift+Z");
		// holds
		add(ControlMode.Standard, ControlAction.HoldStopSnapping, ControlKind.Hold, "Cursor", "Hold: stop snapping", "Keeps the current depth plane (the plane of the plane cursors) while the mouse moves.", "Ctrl");
		add(ControlMode.Any, ControlAction.HoldGroupSelection, ControlKind.Hold, "Groups", "Hold: continuous selection", "Group / point select cursors select continuously while the mouse moves.", "Shift");
		add(ControlMode.Any, ControlAction.HoldTrajectoryRelative, ControlKind.Hold, "Movement", "Hold: relative to the trajectory", "Attached to a trajectory: the drag and the wheel move relative to the trajectory instead of along it.", "Ctrl");
		add(ControlMode.Any, ControlAction.HoldVertexSnapXY, ControlKind.Hold, "Digitizing", "Hold: vertex snap xy only", "The vertex snap keeps the cursor elevation.", "Ctrl");
		add(ControlMode.Locked, ControlAction.HoldFineMovement, ControlKind.Hold, "Movement", "Hold: fine movement", "Finer panning and rotation.", "Shift");
		add(ControlMode.Any, ControlAction.HoldManualOffset, ControlKind.Hold, "Digitizing", "Hold: manual offset", "Linear offset tool: the xy offset of the vertex is taken from the mouse point instead of the offset parameters.", "Ctrl+Shift");
		// presses (standard mode)
		add(ControlMode.Standard, ControlAction.DataPoint, ControlKind.Press, "Digitizing", "Data point", "Adds a vertex (inserts it on a segment of the active shape).", "Shift+Left");
		add(ControlMode.Standard, ControlAction.DragVertex, ControlKind.Press, "Digitizing", "Drag vertex", "On a vertex of the active shape: drags the vertex until the button is released.", "Left");
		add(ControlMode.Standard, ControlAction.VertexSnap, ControlKind.Press, "Digitizing", "Vertex snap", "Snaps to the nearest vertex of the active or a saved shape and adds a vertex there.", "Shift+Middle");
		add(ControlMode.Standard, ControlAction.MiddleClick, ControlKind.Press, "Cursor", "Snap elevation", "Modify mode: snaps the cursor elevation to the points under the mouse.", "Middle");
		// drags (standard mode)
		add(ControlMode.Standard, ControlAction.Pan, ControlKind.Drag, "Movement", "Pan", "Pans the view. Attached to a trajectory: moves along it.", "Left");
		add(ControlMode.Standard, ControlAction.Turn, ControlKind.Drag, "Movement", "Turn camera", "Turns the camera (perspective). In parallel projection rotates around the pressed point.", "Right");
		add(ControlMode.Standard, ControlAction.RotateAroundPoint, ControlKind.Drag, "Movement", "Rotate around the snapped point", "Rotates the model around the snapped point.", "Left+Right");
		add(ControlMode.Standard, ControlAction.Roll, ControlKind.Drag, "Movement", "Roll", "Rotates the view around its viewing axis at the snapped point.", "Middle");
		// wheel (standard mode)
		add(ControlMode.Standard, ControlAction.WheelMove, ControlKind.Wheel, "Movement", "Move / zoom", "Moves towards the snapped point (perspective), zooms (parallel), moves along an attached trajectory, adjusts the elevation highlight or the automatic movement speed.", "Wheel");
		add(ControlMode.Standard, ControlAction.WheelMoveBig, ControlKind.Wheel, "Movement", "Move / zoom, big steps", "As Move / zoom with bigger steps. Zooms the second view of a cross section.", "Shift+Wheel");
		// No defaults are given, so this entry starts unbound. With invertShift, applyDefaults
		// gives it the big-step binding.
		add(ControlMode.Standard, ControlAction.WheelMoveSmall, ControlKind.Wheel, "Movement", "Move / zoom, small steps", "As Move / zoom with smaller steps. Zooms the second view of a cross section.");
		add(ControlMode.Standard, ControlAction.WheelMoveReversed, ControlKind.Wheel, "Movement", "Move / zoom, reversed", "As Move / zoom with the opposite wheel direction (forward moves away / zooms out).");
		add(ControlMode.Standard, ControlAction.DragZoom, ControlKind.Drag, "Movement", "Zoom (drag)", "Moves towards the snapped point (perspective) or zooms (parallel) by dragging: up = closer, down = away.");
		add(ControlMode.Standard, ControlAction.CursorSize, ControlKind.Wheel, "Cursor", "Cursor size", "Adjusts the cursor radius. With a HiRes image index channel browses the images.", "Ctrl+Wheel", "Ctrl+Shift+Wheel");
		add(ControlMode.Standard, ControlAction.DragElevation, ControlKind.Wheel, "Cursor", "Vertex elevation while dragging", "Changes the elevation of the dragged vertex by the Delta Z of the user tab.", "Ctrl+Wheel");
		add(ControlMode.Standard, ControlAction.DragElevationFine, ControlKind.Wheel, "Cursor", "Vertex elevation while dragging, fine", "Changes the elevation of the dragged vertex by a tenth of the Delta Z.", "Shift+Wheel");
		// locked mode
		add(ControlMode.Locked, ControlAction.DataPoint, ControlKind.Press, "Digitizing", "Data point", "Digitizes a vertex at the cursor.", "Left");
		add(ControlMode.Locked, ControlAction.DataPointAutoInc, ControlKind.Press, "Digitizing", "Data point with auto increment", "Digitizes a vertex and moves the cursor ahead by the last segment.", "Shift+Left");
		add(ControlMode.Locked, ControlAction.DragVertex, ControlKind.Press, "Digitizing", "Drag vertex", "On a vertex of the active shape: grabs the vertex; the mouse movement drags it until the button is released.", "Left");
		add(ControlMode.Locked, ControlAction.VertexSnap, ControlKind.Press, "Digitizing", "Vertex snap", "Snaps the cursor to the nearest vertex and adds a vertex there.", "Shift+Middle");
		add(ControlMode.Locked, ControlAction.DropCursor, ControlKind.Press, "Cursor", "Drop cursor", "Drops the cursor to the point cloud.", "Middle");
		add(ControlMode.Locked, ControlAction.PanDropped, ControlKind.Drag, "Movement", "Pan dropped to points", "Pans and keeps the cursor dropped to the point cloud.", "Middle");
		add(ControlMode.Locked, ControlAction.RotateAroundCursor, ControlKind.Drag, "Movement", "Rotate around the cursor", "Rotates the model around the cursor.", "Right");
		add(ControlMode.Locked, ControlAction.RotateAroundCursorZ, ControlKind.Drag, "Movement", "Rotate around the cursor z", "Rotates the model around the z axis at the cursor.", "Ctrl+Right");
		add(ControlMode.Locked, ControlAction.WheelMove, ControlKind.Wheel, "Movement", "Move", "Moves towards the cursor.", "Wheel");
		add(ControlMode.Locked, ControlAction.WheelMoveReversed, ControlKind.Wheel, "Movement", "Move, reversed", "As Move with the opposite wheel direction.");
		add(ControlMode.Locked, ControlAction.CursorElevation, ControlKind.Wheel, "Cursor", "Cursor elevation", "Changes the cursor elevation by the Delta Z of the user tab.", "Ctrl+Wheel");
		add(ControlMode.Locked, ControlAction.CursorElevationFine, ControlKind.Wheel, "Cursor", "Cursor elevation, fine", "Changes the cursor elevation by a tenth of the Delta Z.", "Shift+Wheel");
		add(ControlMode.Locked, ControlAction.CursorSize, ControlKind.Wheel, "Cursor", "Cursor size", "Adjusts the cursor radius.", "Ctrl+Shift+Wheel");
		// static (stealth) mode
		add(ControlMode.Static, ControlAction.DataPoint, ControlKind.Press, "Digitizing", "Data point", "Digitizes a vertex at the cursor.", "Shift+Left");
		add(ControlMode.Static, ControlAction.DragVertex, ControlKind.Press, "Digitizing", "Drag vertex", "Mouse pointer at the centered cursor on a vertex: drags the vertex with the pan.", "Left");
		add(ControlMode.Static, ControlAction.VertexSnap, ControlKind.Press, "Digitizing", "Vertex snap", "Snaps the cursor to the nearest vertex and adds a vertex there.", "Shift+Middle");
		add(ControlMode.Static, ControlAction.DropCursor, ControlKind.Press, "Cursor", "Drop cursor at the pointer", "Drops the cursor to the point cloud under the mouse pointer.", "Middle");
		add(ControlMode.Static, ControlAction.Pan, ControlKind.Drag, "Movement", "Pan", "Pans the world in helicopter mode.", "Left");
		add(ControlMode.Static, ControlAction.PanInverted, ControlKind.Drag, "Movement", "Pan inverted", "Pans in the opposite direction (moves the cursor).", "Ctrl+Left");
		add(ControlMode.Static, ControlAction.RotateZ, ControlKind.Drag, "Movement", "Rotate z", "Rotates the model around the z axis at the cursor.", "Middle");
		add(ControlMode.Static, ControlAction.RotateAroundCursor, ControlKind.Drag, "Movement", "Rotate around the cursor", "Rotates the model around the cursor.", "Right");
		add(ControlMode.Static, ControlAction.RotateAroundCursorZ, ControlKind.Drag, "Movement", "Rotate around the cursor z", "Rotates the model around the z axis at the cursor.", "Ctrl+Right");
		add(ControlMode.Static, ControlAction.WheelMove, ControlKind.Wheel, "Movement", "Move", "Moves towards the cursor.", "Wheel");
		add(ControlMode.Static, ControlAction.WheelMoveReversed, ControlKind.Wheel, "Movement", "Move, reversed", "As Move with the opposite wheel direction.");
		add(ControlMode.Static, ControlAction.CursorElevation, ControlKind.Wheel, "Cursor", "Cursor elevation", "Changes the cursor elevation by the Delta Z of the user tab.", "Ctrl+Wheel");
		add(ControlMode.Static, ControlAction.CursorElevationFine, ControlKind.Wheel, "Cursor", "Cursor elevation, fine", "Changes the cursor elevation by a tenth of the Delta Z.", "Shift+Wheel");
		add(ControlMode.Static, ControlAction.CursorSize, ControlKind.Wheel, "Cursor", "Cursor size", "Adjusts the cursor radius.", "Ctrl+Shift+Wheel");
		// group selection
		foreach (ControlMode mode in new ControlMode[] { ControlMode.Standard, ControlMode.Locked, ControlMode.Static }) {
			add(mode, ControlAction.ToggleGroup, ControlKind.Press, "Groups", "Toggle group selection", "Group channels: toggles the selection of the group under the cursor.", "Shift+Left");
		}
		add(ControlMode.Any, ControlAction.HighlightGroup, ControlKind.Press, "Groups", "Highlight group", "Group channels: highlights the group under the cursor while the button is held.", "Middle", "Shift+Middle");
		// the menu and the double clicks
		add(ControlMode.Any, ControlAction.PopupMenu, ControlKind.Press, "Menu", "Context menu", "Opens the context (popup) menu: mouse modes, cross section tools, snap on class...", "Shift+Right");
		add(ControlMode.Any, ControlAction.SelectShape, ControlKind.DoubleClick, "Digitizing", "Select shape / reference line", "Selects a saved shape for editing (the reference line in the linear offset tool, the trajectory in trajectory selection).", "Left");
		add(ControlMode.Any, ControlAction.SaveShape, ControlKind.DoubleClick, "Digitizing", "Save shape", "Saves the active shape.", "Right");
		// The context flags are derived from the action after all entries exist. So any entry with
		// one of these actions, in any mode, becomes vertex-only, groups-only or dragging-only.
		foreach (ControlEntry e in entries) {
			e.vertexOnly = (e.action == ControlAction.DragVertex);
			e.groupsOnly = (e.action == ControlAction.ToggleGroup || e.action == ControlAction.HighlightGroup);
			e.dragging = (e.action == ControlAction.DragElevation || e.action == ControlAction.DragElevationFine);
		}
	}

	/// <summary>
	/// The params array of default binding texts is stored as given. Passing none leaves an empty
	/// array, so the entry starts unbound.
	/// </summary>
	private static void add(ControlMode mode, ControlAction action, ControlKind kind, string category, string name,
			string description, params string[] defaults) {
		ControlEntry e = new ControlEntry();
		e.mode = mode;
		e.action = action;
		e.kind = kind;
		e.category = category;
		e.name = name;
		e.description = description;
		e.defaults = defaults;
		entries.Add(e);
	}

	//                                                      the user files

	private static bool readFile(string file, Dictionary<string, string> values, ref string preset) {
		// Returns false only for a missing file, which fromPreset treats as falling back to
		// defaults. Section headers and comment lines are skipped, so all keys go into one flat
		// set, and a later duplicate key wins.
		if (!File.Exists(file)) return false;
		foreach (string raw in File.ReadAllLines(file)) {
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#") || line.StartsWith("[")) continue;
			int p = line.IndexOf('=');
			// Lines without '=' or with an empty key are ignored rather than reported.
			if (p <= 0) continue;
			string key = line.Substring(0, p).Trim();
			string val = line.Substring(p + 1).Trim();
			if (string.Compare(key, "Preset", true) == 0) preset = val;
			else values[key] = val;
		}
		return true;
	}

	// the selected preset name and the user's overrides of every preset ([preset] sections);
	// a flat override file is read as the overrides of the selected preset; null when it cannot be read
	private static Dictionary<string, Dictionary<string, string>> readUserFile(string file, ref string selected) {
		// Keys and section names are matched without case, so "[blender]" and "[Blender]" fill the
		// same section.
		Dictionary<string, Dictionary<string, string>> all = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
		// With no Preset= line, or with no file at all, the default preset is the selection.
		selected = DefaultPreset;
		try {
			// A missing file gives an empty, non-null result, so saveUserAll can still create it.
			if (!File.Exists(file)) return all;
			Dictionary<string, string> current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			// Lines before the first section go into root. Preset= is taken as the selection only
			// there; inside a section it is stored as an ordinary key.
			Dictionary<string, string> root = current;
			foreach (string raw in File.ReadAllLines(file)) {
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#")) continue;
				if (line.StartsWith("[") && line.EndsWith("]")) {
					string section = line.Substring(1, line.Length - 2).Trim();
					// A section that appears twice merges into one dictionary, and a later key
					// replaces an earlier one.
					if (!all.TryGetValue(section, out current)) {
						current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
						all[section] = current;
					}
					continue;
				}
				int p = line.IndexOf('=');
				if (p <= 0) continue;
				string key = line.Substring(0, p).Trim();
				string val = line.Substring(p + 1).Trim();
				if (string.Compare(key, "Preset", true) == 0 && current == root) selected = val;
				else current[key] = val;
			}
			// The flat lines become the selected preset's overrides only when the file has no
			// section for that preset; otherwise they are dropped.
			if (root.Count > 0 && !all.ContainsKey(selected)) all[selected] = root;
		} catch (Exception x) {
			// Read errors are logged, and null tells that the file's overrides are unknown.
			Console.WriteLine("Controls: " + x.Message);
			return null;
		}
		return all;
	}

	/// <summary>
	/// Each override is applied on its own. A bad one is logged with the file name and leaves that
	/// control as the preset set it.
	/// </summary>
	private void applyOverrides(Dictionary<string, string> values, string source) {
		if (values == null) return;
		foreach (KeyValuePair<string, string> kv in values) {
			string error = null;
			if (!setText(kv.Key, kv.Value, ref error)) Console.WriteLine("Controls " + source + ": " + error);
		}
	}

	/// <summary>
	/// Returns "id=binding" lines, with the shared shortcut lines first and the preset's own lines
	/// after them, so the latter win in fromPreset. An unknown name gives null, which tells
	/// fromPreset to look for an .ini file.
	/// </summary>
	private static string[] builtInPreset(string name) {
		List<string> l = new List<string>();
		if (string.Compare(name, "Blender", true) == 0) {
			l.AddRange(Module1.DefaultShortcutBindings());
			l.AddRange(new string[] { "Standard.RotateAroundPoint=Middle; Left+Right", "Standard.Pan=Shift+Middle; Left",
				"Standard.DragZoom=Ctrl+Middle" });
		} else if (string.Compare(name, "Autodesk Fusion", true) == 0) {
			l.AddRange(Module1.DefaultShortcutBindings());
			l.AddRange(new string[] { "Standard.RotateAroundPoint=Shift+Middle; Left+Right", "Standard.Pan=Middle; Left" });
		} else if (string.Compare(name, "SolidWorks", true) == 0) {
			l.AddRange(Module1.DefaultShortcutBindings());
			// Empty values unbind the forward wheel moves in all three modes, and the reversed
			// moves take over the plain wheel.
			l.AddRange(new string[] { "Standard.RotateAroundPoint=Middle; Left+Right", "Standard.Pan=Ctrl+Middle; Left",
				"Standard.DragZoom=Shift+Middle", "Standard.WheelMove=", "Standard.WheelMoveReversed=Wheel", "Locked.WheelMove=",
				"Locked.WheelMoveReversed=Wheel", "Static.WheelMove=", "Static.WheelMoveReversed=Wheel" });
		} else {
			return null;
		}
		return l.ToArray();
	}

	//                                                      resolution

	private ControlAction best(ControlKind kind, ControlMode mode, Keys key, MouseButtons buttons, bool shift, bool ctrl,
		bool alt, bool onVertex, bool inGroups, bool draggingVertex) {
		// Picks, among entries of the given kind that fit the mode and context, the binding with
		// the highest score. ControlAction.None is returned when nothing matches.
		ControlAction result = ControlAction.None;
		int bestScore = -1;
		foreach (ControlEntry e in entries) {
			if (e.kind != kind) continue;
			if (e.mode != mode && e.mode != ControlMode.Any) continue;
			if (e.vertexOnly && !onVertex) continue;
			if (e.groupsOnly && !inGroups) continue;
			if (e.dragging && !draggingVertex) continue;
			foreach (ControlBinding b in get(e.id())) {
				// Both the key and the buttons must match exactly. Key events pass
				// MouseButtons.None and mouse events pass Keys.None, so a binding of the other
				// kind cannot match.
				if (b.key != key || b.buttons != buttons) continue;
				if (!b.modifiersHeld(shift, ctrl, alt)) continue;
				int ctrlBonus = b.ctrl ? 2 : 0;
				int specificity = (e.vertexOnly || e.groupsOnly || e.dragging) ? 1 : 0;
				// More modifiers weigh most, then Ctrl, then context specificity. For example,
				// with Ctrl+Wheel counted as one modifier, the Standard CursorSize binding scores
				// 4+0+2=6. While dragging a vertex, DragElevation's Ctrl+Wheel scores 4+1+2=7 and
				// wins.
				int score = b.modifierCount() * 4 + specificity + ctrlBonus;
				// Strictly greater, so on a tie the entry earlier in the table keeps the result.
				if (score > bestScore) {
					bestScore = score;
					result = e.action;
				}
			}
		}
		return result;
	}

	private void applyDefaults(bool invertShift) {
		// Clearing first lets fromPreset re-run this over the constructor's defaults without
		// leaving stale lists.
		map.Clear();
		foreach (ControlEntry e in entries) {
			List<ControlBinding> l = new List<ControlBinding>();
			// Each default text is parsed with the entry's kind. Entries without defaults get an
			// empty list.
			foreach (string s in e.defaults) l.Add(ControlBinding.parse(e.kind, s));
			map[e.id()] = l;
		}
		if (invertShift) { // Shift + Wheel makes the smaller steps, the bigger steps get no binding
			// The list is moved rather than copied; WheelMoveSmall has no defaults in the table,
			// so nothing is lost there.
			map["Standard.WheelMoveSmall"] = map["Standard.WheelMoveBig"];
			map["Standard.WheelMoveBig"] = new List<ControlBinding>();
		}
	}
}
}
