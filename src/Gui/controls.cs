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
      // Modifiers are always written in the order Ctrl, Shift, Alt; parse accepts any order and
      // "Control".
      string str1 = this.ctrl ? "Ctrl+" : "";
      string str2 = this.shift ? "Shift+" : "";
      string str3 = this.alt ? "Alt+" : "";
      string str = str1 + str2 + str3;
      switch (this.kind)
      {
        case ControlKind.Key:
          result = str + ControlBinding.keyName(this.key);
          break;
        case ControlKind.Wheel:
          result = str + "Wheel";
          break;
        case ControlKind.Hold:
          char[] trimChars1 = new char[1]{'+'};
          // Hold has no key or button, so only the modifiers remain, e.g. "Ctrl+Shift".
          result = str.TrimEnd(trimChars1);
          break;
        default:
          string button = "";
          if ((this.buttons & MouseButtons.Left) != MouseButtons.None)
            button += "Left+";
          if ((this.buttons & MouseButtons.Middle) != MouseButtons.None)
            button += "Middle+";
          if ((this.buttons & MouseButtons.Right) != MouseButtons.None)
            button += "Right+";
          char[] trimChars = new char[1]{'+'};
          result = str + button.TrimEnd(trimChars);
          break;
      }
      return result;
    }

    // string for display, using other symbols
    public string displayText()
    {
      // E.g. a Ctrl+Left press shows as "Ctrl + Left click".
      string result = this.ToString().Replace("+", " + ");
      switch (this.kind)
      {
        case ControlKind.Press:
          string str3 = result + " click";
          return str3;
        case ControlKind.DoubleClick:
          string str2 = result + " double click";
          return str2;
        case ControlKind.Drag:
          string str1 = result + " drag";
          return str1;
        case ControlKind.Hold:
          string str4 = "hold " + result;
          return str4;
        default:
          return result;
      }
    }

    // parse a canonical string back into a binding; null = invalid
    public static ControlBinding parse(ControlKind kind, string text)
    {
      if (text == null)
        return (ControlBinding) null;
      ControlBinding result = new ControlBinding(kind);
      bool flag = false;
      foreach (string text2 in text.Split('+'))
      {
        string str1 = text2.Trim();
        // An empty token rejects text like "Ctrl++", a trailing '+' and the empty string.
        if (str1.Length == 0)
          return (ControlBinding) null;
        string str2 = str1.ToLowerInvariant();
        if (str2 == "shift")
          result.shift = true;
        else if (str2 == "ctrl" || str2 == "control")
        {
          result.ctrl = true;
        }
        else if (str2 == "alt")
        {
          result.alt = true;
        }
        else
        {
          // Once a key or button token has been read, a second one is accepted only for Drag,
          // Press or DoubleClick; the check below narrows that to Drag, so "Left+Right" parses
          // only as a drag.
          if (flag && kind != ControlKind.Drag && kind != ControlKind.Press && kind != ControlKind.DoubleClick)
            return (ControlBinding) null;
          switch (kind)
          {
            case ControlKind.Key:
              // Numpad names are matched case-sensitively before the case-insensitive enum parse,
              // so they win over enum names.
              int index = Array.IndexOf<string>(Module1.NumpadKeyNames(), str1);
              Keys result2 = Keys.None;
              if (index >= 0)
                result2 = Module1.NumpadKeys()[index];
              else if (!Enum.TryParse<Keys>(str1, true, out result2) || result2 == Keys.None || (result2 & Keys.Modifiers) != Keys.None || result2 == Keys.ShiftKey || result2 == Keys.ControlKey || result2 == Keys.Menu)
                return (ControlBinding) null;
              // The modifier keys themselves and values carrying modifier bits were rejected
              // above, because modifiers live only in the bool flags.
              result.key = result2;
              break;
            case ControlKind.Wheel:
              if (str2 != "wheel")
                return (ControlBinding) null;
              break;
            case ControlKind.Hold:
              // Hold takes only modifier tokens; any other token is invalid.
              return (ControlBinding) null;
            default:
              if (str2 == "left")
                result.buttons |= MouseButtons.Left;
              else if (str2 == "middle")
                result.buttons |= MouseButtons.Middle;
              else if (str2 == "right")
                result.buttons |= MouseButtons.Right;
              else
                return (ControlBinding) null;
              if (kind != ControlKind.Drag && flag)
                return (ControlBinding) null;
              break;
          }
          flag = true;
        }
      }
      // Catches inputs made only of modifiers, such as "Ctrl" for a Key binding.
      return result.isValid() ? result : (ControlBinding) null;
    }

    public static string keyName(Keys key)
    {
      // Uses the same numpad table as parse, so the name reads back to the same key.
      int num = Array.IndexOf<Keys>(Module1.NumpadKeys(), key);
      string str;
      if (num >= 0)
        str = Module1.NumpadKeyNames()[num];
      else
        str = key.ToString();
      return str;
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
      // Unlike sameInput, a Press and a Drag on the same buttons and modifiers count as equal
      // here.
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
      // A binding with no modifiers matches every modifier state.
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
          // Hold needs at least one modifier because it has nothing else to bind.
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
      // Yields "<mode>.<action>", using the enum names.
      return this.mode.ToString() + "." + this.action.ToString();
    }
}
}
