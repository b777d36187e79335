/*
 * Form logic for interlaced stereo panes, control bindings and shutdown cleanup. When the stereo
 * mode interlaces, a timer and window moves both poll the panes and ask their OpenGL threads to
 * recompose. The current control mode and modifier keys are resolved against the bindings.
 * Bindings can be edited in a dialog or applied and read back as text, and each change is saved to
 * the controls file. Native buffers are released when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Gui {
	public unsafe partial class Form1 : Form {
		/// <summary>
		/// Stereo mode 4 gives interlace mode 1 and mode 5 gives mode 2. Every other mode gives 0,
		/// which means no interlacing.
		/// </summary>
		public static int interlaceModeOf(int stereoMode) {
			return stereoMode == 4 ? 1 : stereoMode == 5 ? 2 : 0;
		}

		/// <summary>
		/// Only stereo modes 1 and 3 count as quad stereo.
		/// </summary>
		public static bool isQuadStereo(int stereoMode) {
			switch (stereoMode) {
			case 1:
			case 3:
				return true;
			}
			return false;
		}

		public void initInterlace() {
			// Nothing is hooked up without interlacing, so non-interlaced modes never poll.
			if (interlaceModeOf(stereoDisplayMode) == 0)
				return;

			// Panes are checked on every window move and also every 100 ms by the timer, so a
			// recompose is requested shortly after the panes report they need one.
			Move += interlace_Move;
			interlaceTimer = new Timer();
			interlaceTimer.Interval = 100;
			interlaceTimer.Tick += interlace_Tick;
			interlaceTimer.Start();
		}

		// Asks each OpenGL thread to recompose its pane when that pane reports it needs it.
		public void checkInterlace() {
			var panel = pcvPanel;
			if (panel != null && panel.needsRecompose())
				oglThread.tryFireRequest(ThreadOpenGLMessage.RequestRecompose);

			// The second pane is checked only while it is visible.
			var panel2 = pcvPanel2;
			if (panel2 != null && panel2.Visible && panel2.needsRecompose())
				oglThread2.tryFireRequest(ThreadOpenGLMessage.RequestRecompose);
		}

		public void interlace_Tick(object sender, EventArgs e) {
			checkInterlace();
		}

		public void interlace_Move(object sender, EventArgs e) {
			checkInterlace();
		}

		public ControlMode controlMode() {
			// Static mode wins over the locked-centered menu check, so the menu item matters only
			// outside static mode.
			return StaticMode ? ControlMode.Static :
				(lockedCenteredModeToolStripMenuItem.Checked ? ControlMode.Locked : ControlMode.Standard);
		}

		public bool altHeld() {
			return (ModifierKeys & Keys.Alt) != 0;
		}

		public bool controlHeld(ControlAction action) {
			return controls.held(controlMode(), action, shiftPressed, ctrlPressed, altHeld());
		}

		private void configureControlsToolStripMenuItem_Click(object sender, EventArgs e) {
			// The dialog's bindings replace the current ones only on OK. If saving fails, the new
			// bindings stay in use and only a warning is shown.
			using (var dlg = new Gui.ControlsDialog(controls, controlsFile, controlPresetFolder, settings.checkBoxInvertShift.Checked))
			if (dlg.ShowDialog(this) == DialogResult.OK) {
				controls = dlg.bindings;
				if (!ControlBindings.saveUserAll(controlsFile, dlg.changedPresets(), controls.presetName,
						controlPresetFolder, settings.checkBoxInvertShift.Checked)) {
					MessageBox.Show("Unable to save the controls to " + controlsFile, "Controls",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Sets the modifier flags for the duration of the setViewOnTop call so it sees this key
		/// combination. The caller's real flags are restored before returning.
		/// </summary>
		private bool setViewOnTopWith(bool shift, bool ctrl) {
			bool wasShift = shiftPressed;
			bool wasCtrl = ctrlPressed;
			shiftPressed = shift;
			ctrlPressed = ctrl;
			bool shown = setViewOnTop(null, false);
			shiftPressed = wasShift;
			ctrlPressed = wasCtrl;
			return shown;
		}

		/// <summary>
		/// Returns null on success or an error message. Changes go to a clone in this order: load
		/// the preset, reset to that preset's defaults, then apply each binding. If any step fails,
		/// the live bindings stay untouched.
		/// </summary>
		public string mcpSetControls(string preset, bool reset, Dictionary<string, string> bindings) {
			string error = null;
			bool invertShift = settings.checkBoxInvertShift.Checked;
			var next = controls.clone();
			if (preset != null) {
				if (!ControlBindings.presetNames(controlPresetFolder).Contains(preset))
					return "Unknown preset " + preset + " (" +
						string.Join(", ", ControlBindings.presetNames(controlPresetFolder).ToArray()) + ")";
				next = ControlBindings.loadUserPreset(controlsFile, preset, controlPresetFolder, invertShift);
			}
			if (reset)
				next = ControlBindings.fromPreset(next.presetName, controlPresetFolder, invertShift);
			if (bindings != null) {
				foreach (var entry in bindings) {
					error = null;
					// A null binding value is applied as an empty string.
					if (!next.setText(entry.Key, entry.Value != null ? entry.Value : "", ref error))
						return error;
				}
			}
			// The new bindings go live before the save, so a save error still leaves them active.
			controls = next;
			if (!next.saveUser(controlsFile, controlPresetFolder, invertShift))
				return "Unable to save " + controlsFile;
			return null;
		}

		/// <summary>
		/// Builds a JSON-style string by hand, such as
		/// {"preset":"p","modified":[],"presets":["p"],"controls":[{"id":...}]}. Double quotes in
		/// entry names become apostrophes.
		/// </summary>
		public string mcpGetControls() {
			var result = new System.Text.StringBuilder();
			result.Append("{\"preset\":\"" + controls.presetName + "\",\"modified\":[");
			var modified = ControlBindings.modifiedPresets(controlsFile);
			for (int k = 0; k < modified.Count; ++k)
				result.Append((k != 0 ? ",\"" : "\"") + modified[k] + "\"");
			result.Append("],\"presets\":[");
			var presetNames = ControlBindings.presetNames(controlPresetFolder);
			for (int k = 0; k < presetNames.Count; ++k)
				result.Append((k != 0 ? ",\"" : "\"") + presetNames[k] + "\"");
			result.Append("],\"controls\":[");
			bool first = true;
			// The first flag keeps a comma from appearing before the first control object.
			foreach (var entry in ControlBindings.entries) {
				if (!first) result.Append(",");
				result.Append(string.Format("{{\"id\":\"{0}\",\"kind\":\"{1}\",\"name\":\"{2}\",\"bindings\":\"{3}\"}}",
					entry.id(), entry.kind, entry.name.Replace("\"", "'"), controls.text(entry.id())));
				first = false;
			}
			result.Append("]}");
			return result.ToString();
		}

		/// <summary>
		/// Each native buffer is freed only when its pointer is non-null.
		/// </summary>
		private void ReleaseResources() {
			closeSpaceMouse();
			if (spareDepthBuf != null)
				Module1.FreeMemory(spareDepthBuf);
			if (components != null)
				components.Dispose();
			if (camDelta12 != null)
				Module1.delete(camDelta12, 24);
			if (comparisonPoint != null)
				Module1.delete(comparisonPoint, 456);
		}
	}
}
