/* h2osim_GUI_ControlBindingEditor */

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Gui
{
	// Editor for a ControlBinding.  The triggering input can be entered by
	// hand or captured with a preview box that records the next key, press or
	// wheel roll, taking into account which modifier keys are held.  The
	// layout scales with the window font.
	public class ControlBindingEditor : Form
	{
		/// <summary>
		/// The kind decides the hint text, the list choices, and which capture events record
		/// anything.
		/// </summary>
		private ControlKind kind;
		private TextBox capture;          // click here and press the input
		private ComboBox input;           // manual choice, used when capture is empty
		private CheckBox shift, ctrl, alt;
		private Label preview;
		public ControlBinding result;     // the chosen binding; null when cleared

		// buttons held down, and buttons seen since the box went empty; a drag
		// is captured as the buttons that were pressed, even if one was then
		// let go before the other
		private MouseButtons pressed = MouseButtons.None;
		private MouseButtons collected = MouseButtons.None;

		// true while the controls are being updated from the binding, to
		// keep them from re-firing the change event
		private bool updating = false;

		public ControlBindingEditor(ControlEntry entry, ControlBinding current)
		{
			kind = entry.kind;

			Text = "Control: " + entry.name;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowIcon = false;

			// The font must be set before any px() call below, since every size is scaled from its
			// height.
			Font = DialogStyle.font();
			Font f = Font;

			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			TableLayoutPanel outer = DialogStyle.table(1);
			outer.Padding = new Padding(DialogStyle.px(f, 12));
			outer.RowCount = 6;

			Label description =
				DialogStyle.label(entry.description);
			description.MaximumSize =
				new Size(DialogStyle.px(f, 470), 0);
			description.Margin = new Padding(0, 0, 0,
				DialogStyle.px(f, 10));
			outer.Controls.Add(description);

			// capture box: the next key or press is recorded here
			string hint;
			switch (kind)
			{
			case ControlKind.Key:
				hint = "Click the box and press the key " +
					"with its modifiers:";
				break;
			case ControlKind.Drag:
				hint = "Press and release the mouse " +
					"button(s) in the box with the " +
					"modifiers held:";
				break;
			case ControlKind.Wheel:
				hint = "Click the box and roll the wheel " +
					"with the modifiers held:";
				break;
			case ControlKind.Hold:
				hint = "Click the box and press the " +
					"modifier key(s) to hold:";
				break;
			default:
				hint = "Press the mouse button in the box " +
					"with the modifiers held:";
				break;
			}
			Label explainText = DialogStyle.label(hint);
			explainText.MaximumSize =
				new Size(DialogStyle.px(f, 470), 0);
			outer.Controls.Add(explainText);

			capture = new TextBox();
			capture.Multiline = true;
			capture.ReadOnly = true;
			capture.Size = new Size(DialogStyle.px(f, 470),
				f.Height * 3);
			capture.Margin = new Padding(0,
				DialogStyle.px(f, 4), 0,
				DialogStyle.px(f, 12));
			capture.BackColor = SystemColors.Window;
			// cue text; the label below always shows the current
			// binding as text
			capture.TextAlign = HorizontalAlignment.Center;
			capture.Text = "(capture area)";
			capture.PreviewKeyDown +=
				new PreviewKeyDownEventHandler(
					capturePreviewKeyDown);
			capture.KeyDown +=
				new KeyEventHandler(captureKeyDown);
			capture.MouseDown +=
				new MouseEventHandler(captureMouseDown);
			capture.MouseUp +=
				new MouseEventHandler(captureMouseUp);
			capture.MouseWheel +=
				new MouseEventHandler(captureMouseWheel);
			// no context menu, so the box cannot be copied out
			capture.ContextMenuStrip =
				new ContextMenuStrip();
			outer.Controls.Add(capture);

			// manual entry
			TableLayoutPanel manual =
				DialogStyle.table(5);

			Label orSelect = DialogStyle.label("Or select:");
			orSelect.Margin = new Padding(0, 0,
				DialogStyle.px(f, 8), 0);
			manual.Controls.Add(orSelect);

			input = new ComboBox();
			input.DropDownStyle =
				ComboBoxStyle.DropDownList;
			input.Width = DialogStyle.px(f, 150);
			input.Anchor = AnchorStyles.Left;
			input.MaxDropDownItems = 20;
			foreach (string choice in inputChoices())
				input.Items.Add(choice);
			// Kinds with no case in inputChoices, such as Hold, get an empty list, so the combo
			// box is disabled.
			input.Enabled = input.Items.Count > 0;
			input.SelectedIndexChanged +=
				new EventHandler(manualChanged);
			manual.Controls.Add(input);

			// tall enough for the checkbox glyph at the current font size
			float modH = (float)(f.Height * 1.6 + DialogStyle.px(f, 4));
			manual.RowStyles.Add(new RowStyle(
				SizeType.Absolute, modH));

			shift = checkBox(manual, "Shift");
			ctrl = checkBox(manual, "Ctrl");
			alt = checkBox(manual, "Alt");

			outer.Controls.Add(manual);

			preview = DialogStyle.label("");
			preview.Font = new Font(f, FontStyle.Bold);
			preview.MaximumSize = new Size(DialogStyle.px(f, 470), 0);
			preview.Margin = new Padding(0,
				DialogStyle.px(f, 12), 0,
				DialogStyle.px(f, 12));
			outer.Controls.Add(preview);

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			// Right-to-left flow puts the first control added at the right, so the buttons read
			// OK, Unbind, Cancel.
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.AutoSize = true;
			buttons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			buttons.Anchor = AnchorStyles.Right;
			buttons.Margin = new Padding(0);

			Button cancel = DialogStyle.button(f, "Cancel");
			cancel.DialogResult = DialogResult.Cancel;
			Button clear = DialogStyle.button(f, "Unbind");
			clear.Click += new EventHandler(clearClick);
			Button ok = DialogStyle.button(f, "OK");
			ok.DialogResult = DialogResult.OK;

			buttons.Controls.Add(cancel);
			buttons.Controls.Add(clear);
			buttons.Controls.Add(ok);
			outer.Controls.Add(buttons);

			Controls.Add(outer);
			// The capture box is not focused at first, so keys go nowhere until it is clicked.
			ActiveControl = input;

			// The dialog starts from whatever current.clone() returns, or from an empty binding
			// when current is null.
			show(current != null ? current.clone() : null);
			GC.KeepAlive(this);
		}

		// create a checkbox, add it to a row, and keep a reference
		private CheckBox checkBox(TableLayoutPanel row, string text)
		{
			CheckBox c = new CheckBox();
			c.Text = text;
			c.AutoSize = true;
			c.Anchor = AnchorStyles.Left;
			c.Margin = new Padding(
				DialogStyle.px(Font, 12), 0, 0, 0);
			c.CheckedChanged += new EventHandler(manualChanged);
			row.Controls.Add(c);
			GC.KeepAlive(this);
			return c;
		}

		// manual input choices: the listing shown in the dialog
		private List<string> inputChoices()
		{
			List<string> choices = new List<string>();
			switch (kind)
			{
			case ControlKind.Key:
				for (char c = 'A'; c <= 'Z'; ++c)
					choices.Add(new string(c, 1));
				for (char c = '0'; c <= '9'; ++c)
					choices.Add(new string(c, 1));
				for (int f = 1; f <= 12; ++f)
					choices.Add(string.Format("F{0}",
						f));
				choices.AddRange(new string[] {
					"Esc", "Enter", "Space", "Delete",
					"Insert", "Home", "End", "PageUp",
					"PageDown", "Back", "Tab", "Up",
					"Down", "Left", "Right" });
				break;
			case ControlKind.Press:
			case ControlKind.DoubleClick:
				choices.AddRange(new string[] {
					"Left", "Middle", "Right" });
				break;
			case ControlKind.Drag:
				choices.AddRange(new string[] {
					"Left", "Middle", "Right",
					"Left+Right", "Left+Middle",
					"Middle+Right" });
				break;
			case ControlKind.Wheel:
				choices.Add("Wheel");
				break;
			}
			GC.KeepAlive(this);
			return choices;
		}

		// show a binding in the controls and the preview
		private void show(ControlBinding b)
		{
			// Setting SelectedIndex and Checked below fires manualChanged, which would otherwise
			// overwrite result with a parse of half-updated controls.
			updating = true;
			result = b;
			if (b != null)
			{
				// The modifiers are stripped so the text can match a plain list entry. IndexOf
				// returns -1 when nothing matches, which clears the selection.
				ControlBinding c = b.clone();
				c.alt = false;
				c.ctrl = false;
				c.shift = false;
				// a hold binding has modifiers only, no input to select
				string choice = kind ==
					ControlKind.Hold ? "" :
					c.ToString();
				input.SelectedIndex =
					input.Items.IndexOf(choice);
				shift.Checked = b.shift;
				ctrl.Checked = b.ctrl;
				alt.Checked = b.alt;
				preview.Text = "Binding: " + b.displayText();
			}
			else
			{
				input.SelectedIndex = -1;
				shift.Checked = false;
				ctrl.Checked = false;
				alt.Checked = false;
				preview.Text = "Binding: (none)";
			}
			updating = false;
		}

		// use a captured binding
		private void setFromCapture(ControlBinding b)
		{
			// A null or invalid capture is ignored, and the previous binding and box text stay.
			if (b == null || !b.isValid())
				return;
			show(b);
			capture.Text = b.displayText();
			GC.KeepAlive(this);
		}

		private void manualChanged(object sender, EventArgs e)
		{
			if (updating)
				return;

			string key = input.SelectedItem != null ?
				input.SelectedItem.ToString() : string.Empty;
			// combine the chosen input with the modifier checkboxes
			string text = (ctrl.Checked ? "Ctrl+" : "") +
				(shift.Checked ? "Shift+" : "") +
				(alt.Checked ? "Alt+" : "") + key;

			ControlBinding b = ControlBinding.parse(
				kind, text.TrimEnd(new char[] { '+' }));
			result = b;
			// When parse returns null, the preview shows "(incomplete)".
			preview.Text = "Binding: " + (b != null ?
				b.displayText() : "(incomplete)");
			GC.KeepAlive(this);
		}

		private void clearClick(object sender, EventArgs e)
		{
			// Setting DialogResult closes a modal dialog. An OK result with a null binding means
			// unbind, which the caller can tell apart from Cancel.
			result = null;
			DialogResult = DialogResult.OK;
		}

		// start a new binding with the current modifier settings
		private ControlBinding withModifiers(Keys modifiers)
		{
			ControlBinding b = new ControlBinding(kind);
			b.shift = (modifiers & Keys.Shift) != 0;
			b.ctrl = (modifiers & Keys.Control) != 0;
			b.alt = (modifiers & Keys.Alt) != 0;
			return b;
		}

		private void capturePreviewKeyDown(object sender,
			PreviewKeyDownEventArgs e)
		{
			// so the arrow keys record instead of moving the focus
			e.IsInputKey = true;
			GC.KeepAlive(this);
		}

		private void captureKeyDown(object sender, KeyEventArgs e)
		{
			e.SuppressKeyPress = true;
			e.Handled = true;
			if (kind == ControlKind.Hold)
			{
				// capture the modifiers on their own, whether pressed
				// alone or together
				setFromCapture(withModifiers(e.Modifiers));
				GC.KeepAlive(this);
				return;
			}
			// A lone Shift, Ctrl or Alt (Menu) press is ignored so capture waits for the main key.
			// Holding Ctrl and then pressing C records Ctrl+C.
			if (kind != ControlKind.Key ||
				e.KeyCode == Keys.ShiftKey ||
				e.KeyCode == Keys.ControlKey ||
				e.KeyCode == Keys.Menu)
			{
				GC.KeepAlive(this);
				return;
			}

			ControlBinding b = withModifiers(e.Modifiers);
			b.key = e.KeyCode;
			setFromCapture(b);
		}

		// remember a button that went down over the capture box, with
		// the modifier keys held; buttons may go down one after the
		// other, and a later press keeps the earlier ones
		private void captureMouseDown(object sender, MouseEventArgs e)
		{
			// so the box captures the mouse up
			capture.Focus();
			pressed |= e.Button;
			collected |= e.Button;
			if (kind == ControlKind.Press ||
				kind == ControlKind.DoubleClick)
			{
				// Only a single left, middle or right button makes a binding; other buttons are
				// ignored here.
				if (e.Button == MouseButtons.Left ||
					e.Button == MouseButtons.Middle ||
					e.Button == MouseButtons.Right)
				{
					ControlBinding b =
						withModifiers(
							ModifierKeys);
					b.buttons = e.Button;
					setFromCapture(b);
				}
			}
		}

		// capture a drag once every button has been let go
		private void captureMouseUp(object sender, MouseEventArgs e)
		{
			// The drag ends only when the last held button is released.
			pressed &= ~e.Button;
			if (pressed == MouseButtons.None &&
				kind == ControlKind.Drag)
			{
				ControlBinding b = withModifiers(
					ModifierKeys);
				// Pressing Left, then Right, then letting go of Left and then Right gives
				// Left|Right. Other buttons are masked out.
				b.buttons = collected & (MouseButtons.Left |
					MouseButtons.Right |
					MouseButtons.Middle);
				setFromCapture(b);
			}
			// collected is emptied only after all buttons are up, so the next drag starts fresh.
			if (pressed == MouseButtons.None)
				collected = MouseButtons.None;
		}

		// the mouse wheel rolled over the capture box
		private void captureMouseWheel(object sender, MouseEventArgs e)
		{
			if (kind != ControlKind.Wheel)
			{
				GC.KeepAlive(this);
				return;
			}
			// Only the modifiers are recorded; the roll direction is not kept.
			setFromCapture(withModifiers(ModifierKeys));
			GC.KeepAlive(this);
		}
	}
}
