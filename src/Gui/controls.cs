/*
 * Models a user-assignable input binding (a keyboard key, mouse button set, wheel or held
 * modifiers, each with optional Ctrl, Shift and Alt) and a catalogue entry describing one
 * configurable action. ControlBinding converts to a canonical "+"-joined string through ToString,
 * and parse turns that string back into a binding, rejecting it with null when isValid fails or a
 * token is out of place. displayText builds on ToString for readable labels. sameInput,
 * sameButtonsAndModifiers and modifiersHeld compare bindings with each other or with a live
 * modifier state. ControlEntry groups a mode, action and kind with descriptive text and default
 * strings, and id joins mode and action into one key.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Gui
{
public class ControlBinding
  {
    public ControlKind kind;
    public Keys key;
    public MouseButtons buttons;
    public bool shift;
    public bool ctrl;
    public bool alt;


    public ControlBinding(ControlKind kind)
    {
      this.kind = kind;
      // defaults: key/buttons = None, modifiers false
      this.key = Keys.None;
      this.buttons = MouseButtons.None;
      this.shift = false;
      this.ctrl = false;
      this.alt = false;
    }

    // deep copy
    public ControlBinding clone()
    {
      ControlBinding b = new ControlBinding(this.kind);
      b.key = this.key;
      b.buttons = this.buttons;
      b.shift = this.shift;
      b.ctrl = this.ctrl;
      b.alt = this.alt;
      return b;
    }

    // canonical string, parseable back by parse()
    public override string ToString()
    {
      string result = "";
      // Modifiers are always written in the order Ctrl, Shift, Alt, whatever order parse read them
      // in, so equal bindings give equal strings.
      string modifiers = (this.ctrl ? "Ctrl+" : "") + (this.shift ? "Shift+" : "") + (this.alt ? "Alt+" : "");
      switch (this.kind)
      {
        case ControlKind.Key:
          result = modifiers + ControlBinding.keyName(this.key);
          break;
        case ControlKind.Wheel:
          result = modifiers + "Wheel";
          break;
        case ControlKind.Hold:
          // A Hold binding has no key or button, so only its modifiers are emitted, with the
          // trailing "+" removed: Ctrl and Shift give "Ctrl+Shift".
          result = modifiers.TrimEnd('+');
          break;
        // Covers the mouse kinds (Press, DoubleClick, Drag); buttons are emitted in the fixed
        // order Left, Middle, Right, so Left and Right held give "Left+Right".
        default:
          string button = "";
          if ((this.buttons & MouseButtons.Left) != MouseButtons.None)
            button += "Left+";
          if ((this.buttons & MouseButtons.Middle) != MouseButtons.None)
            button += "Middle+";
          if ((this.buttons & MouseButtons.Right) != MouseButtons.None)
            button += "Right+";
          result = modifiers + button.TrimEnd('+');
          break;
      }
      return result;
    }

    // string for display, using other symbols
    public string displayText()
    {
      // Spaces are put around each "+", so a Ctrl left press shows as "Ctrl + Left click".
      string result = this.ToString().Replace("+", " + ");
      switch (this.kind)
      {
        case ControlKind.Press:
          return result + " click";
        case ControlKind.DoubleClick:
          return result + " double click";
        case ControlKind.Drag:
          return result + " drag";
        case ControlKind.Hold:
          return "hold " + result;
        default:
          return result;
      }
    }

    // parse a canonical string back into a binding; null = invalid
    public static ControlBinding parse(ControlKind kind, string text)
    {
      if (text == null)
        return null;
      ControlBinding result = new ControlBinding(kind);
      bool keyOrButtonRead = false;
      foreach (string part in text.Split('+'))
      {
        string token = part.Trim();
        // An empty token comes from an empty string, a doubled "+" or a leading or trailing "+",
        // and makes the whole text invalid.
        if (token.Length == 0)
          return null;
        string lowerToken = token.ToLowerInvariant();
        if (lowerToken == "shift")
          result.shift = true;
        else if (lowerToken == "ctrl" || lowerToken == "control")
        {
          result.ctrl = true;
        }
        else if (lowerToken == "alt")
        {
          result.alt = true;
        }
        else
        {
          // After one key or button has been read, only the mouse kinds may go on to a further
          // non-modifier token; every other kind rejects a second one here.
          if (keyOrButtonRead && kind != ControlKind.Drag && kind != ControlKind.Press && kind != ControlKind.DoubleClick)
            return null;
          switch (kind)
          {
            case ControlKind.Key:
              // Numpad names are matched case-sensitively by position, and the match picks the
              // Keys value at the same index; other names go to a case-insensitive enum parse.
              int index = Array.IndexOf<string>(Module1.NumpadKeyNames(), token);
              Keys parsedKey = Keys.None;
              if (index >= 0)
                parsedKey = Module1.NumpadKeys()[index];
              else if (!Enum.TryParse<Keys>(token, true, out parsedKey) || parsedKey == Keys.None || (parsedKey & Keys.Modifiers) != Keys.None || parsedKey == Keys.ShiftKey || parsedKey == Keys.ControlKey || parsedKey == Keys.Menu)
                return null;
              result.key = parsedKey;
              break;
            case ControlKind.Wheel:
              if (lowerToken != "wheel")
                return null;
              break;
            case ControlKind.Hold:
              // Hold accepts modifier tokens only, so any other token invalidates it.
              return null;
            default:
              if (lowerToken == "left")
                result.buttons |= MouseButtons.Left;
              else if (lowerToken == "middle")
                result.buttons |= MouseButtons.Middle;
              else if (lowerToken == "right")
                result.buttons |= MouseButtons.Right;
              else
                return null;
              // Together with the check above, only Drag may combine several buttons; Press and
              // DoubleClick fail on a second button here.
              if (kind != ControlKind.Drag && keyOrButtonRead)
                return null;
              break;
          }
          keyOrButtonRead = true;
        }
      }
      // The kind-specific check catches text that held only modifiers, such as a Key binding with
      // no key or a Hold binding with none.
      return result.isValid() ? result : null;
    }

    public static string keyName(Keys key)
    {
      int index = Array.IndexOf<Keys>(Module1.NumpadKeys(), key);
      string name;
      if (index >= 0)
        name = Module1.NumpadKeyNames()[index];
      else
        name = key.ToString();
      return name;
    }

    // exact same input (kind + key + buttons + every modifier)
    [return: MarshalAs(UnmanagedType.U1)]
    public bool sameInput(ControlBinding other)
    {
      if (other != null && other.kind == this.kind && other.key == this.key && other.buttons == this.buttons && other.shift == this.shift && other.ctrl == this.ctrl && other.alt == this.alt)
        return true;
      return false;
    }

    // same key, buttons and modifiers; press and drag also
    // count as the same kind
    [return: MarshalAs(UnmanagedType.U1)]
    public bool sameButtonsAndModifiers(ControlBinding o)
    {
      if (o != null && o.key == this.key && o.buttons == this.buttons && o.shift == this.shift && o.ctrl == this.ctrl && o.alt == this.alt && (o.kind == this.kind || (o.kind == ControlKind.Press || o.kind == ControlKind.Drag) && (this.kind == ControlKind.Press || this.kind == ControlKind.Drag)))
        return true;
      return false;
    }

    public int modifierCount()
    {
      return (this.alt ? 1 : 0) + (this.ctrl ? 1 : 0) + (this.shift ? 1 : 0);
    }

    // true iff this binding's modifiers are a subset of the
    // given modifier state
    [return: MarshalAs(UnmanagedType.U1)]
    public bool modifiersHeld(bool s, bool c, bool a)
    {
      return (!this.shift || s) && (!this.ctrl || c) && (!this.alt || a);
    }

    // kind-specific validity check (used when parsing)
    [return: MarshalAs(UnmanagedType.U1)]
    public bool isValid()
    {
      switch (this.kind)
      {
        case ControlKind.Key:
          return this.key != Keys.None;
        case ControlKind.Wheel:
          return true;
        case ControlKind.Hold:
          return this.modifierCount() > 0;
        default:
          return this.buttons != MouseButtons.None;
      }
    }
  }


public class ControlEntry
{
    public ControlMode mode;
    public ControlAction action;
    public ControlKind kind;
    public string category;
    public string name;
    public string description;
    public string[] defaults;
    public bool vertexOnly;
    public bool groupsOnly;
    public bool dragging;

    public string id()
    {
      // Joins the enum names with a dot, giving a key of the form "Mode.Action".
      return this.mode.ToString() + "." + this.action.ToString();
    }
}
}
