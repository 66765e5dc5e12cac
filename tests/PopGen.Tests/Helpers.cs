using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Gui;
using Gui.Controls;
using PopGen;
using Xunit;

// The windows and the generator are singletons, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program as a user does: the command panel, the map window and its preview.
/// </summary>
public static class User
{
    /// <summary>
    /// A new generator with a fixed seed, and a new map window registered with it.
    /// </summary>
    public static MapForm Start(int seed = 1)
    {
        ScriptForm.Instance.Generator = new Generator();
        ScriptForm.Instance.Generator._random = new Random(seed);
        MapForm.Instance.Dispose();
        return MapForm.Instance;
    }

    public static Generator.State State
    {
        get { return ScriptForm.Instance.Generator._state; }
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// Chooses the command by its name in the combo box, types the values and presses Execute;
    /// returns whether an error box opened.
    /// </summary>
    public static bool Run(string command, params string[] values)
    {
        CommandControl panel = Find<CommandControl>(ScriptForm.Instance, "commandControl");
        Find<ComboBox>(panel, "comboBoxCommand").SelectedItem = command;
        for (int i = 0; i < 12; i++)
        {
            Find<TextBox>(panel._params, "textBoxParam" + (i + 1)).Text = i < values.Length ? values[i] : "";
        }
        return User.ErrorBox(panel.Execute);
    }

    /// <summary>
    /// Runs the action and closes the error box it opens, which would wait for a click and so
    /// stop the tests; returns whether one opened.
    /// </summary>
    public static bool ErrorBox(Action action)
    {
        bool seen = false;
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.Text == App.name && !(form is ScriptForm))
                {
                    seen = true;
                    form.Close();
                    return;
                }
            }
        };
        timer.Start();
        action();
        timer.Dispose();
        return seen;
    }

    public static string Stats
    {
        get { return Find<Label>(MapForm.Instance, "labelStats").Text; }
    }

    /// <summary>
    /// One number of the statistics label: Land, Objects or Markers.
    /// </summary>
    public static int Stat(string name)
    {
        string text = User.Stats.Substring(User.Stats.IndexOf(name + ": ") + name.Length + 2);
        return int.Parse(new string(text.TakeWhile(char.IsDigit).ToArray()));
    }

    public static Color Pixel(int x, int y)
    {
        return MapForm.Instance.previewControl._picBmp.GetPixel(x, y);
    }

    public static bool IsWater(Color c)
    {
        return c.B > c.G;
    }

    /// <summary>
    /// Raises a mouse event on the preview's picture box, as the window system does.
    /// </summary>
    public static void Mouse(string name, MouseButtons button, int x, int y, int delta = 0)
    {
        Control box = MapForm.Instance.previewControl.Controls.Find("pictureBox", true)[0];
        Control target = name == "MouseWheel" ? (Control)MapForm.Instance.previewControl : box;
        MethodInfo raise = typeof(Control).GetMethod("On" + name, BindingFlags.NonPublic | BindingFlags.Instance);
        raise.Invoke(target, new object[] { new MouseEventArgs(button, 1, x, y, delta) });
    }

    public static void Drag(MouseButtons button, int x1, int y1, int x2, int y2)
    {
        User.Mouse("MouseMove", MouseButtons.None, x1, y1);
        User.Mouse("MouseDown", button, x1, y1);
        User.Mouse("MouseMove", button, (x1 + x2) / 2, (y1 + y2) / 2);
        User.Mouse("MouseMove", button, x2, y2);
        User.Mouse("MouseUp", button, x2, y2);
    }

    public static int Count(bool[,] cells)
    {
        int n = 0;
        foreach (bool c in cells)
        {
            n += c ? 1 : 0;
        }
        return n;
    }
}

/// <summary>
/// Keeps what the generator tells, for the tests of its rules.
/// </summary>
public class Recorder : Generator.Observer
{
    public List<string> Calls = new List<string>();

    public static Generator Generator(int seed = 1)
    {
        Generator generator = new Generator();
        generator._random = new Random(seed);
        generator._observer = new Recorder();
        return generator;
    }

    public static List<string> Of(Generator generator)
    {
        return ((Recorder)generator._observer).Calls;
    }

    public static List<string> Errors(Generator generator)
    {
        return Recorder.Of(generator).Where(c => c.StartsWith("error ")).Select(c => c.Substring(6)).ToList();
    }

    public override void UpdatePreview() { this.Calls.Add("preview"); }
    public override void UpdateLayers() { this.Calls.Add("layers"); }
    public override void UpdateProgress(float progress) { this.Calls.Add("progress " + progress); }
    public override void WriteLog(string log) { this.Calls.Add("log " + log); }
    public override void Error(string message) { this.Calls.Add("error " + message); }
    public override void SetUndoRedo(bool undoable, bool redoable) { this.Calls.Add("undo " + undoable + " redo " + redoable); }
}

public static class GeneratorExtensions
{
    public static void Run(this Generator generator, Command.Type type, params string[] values)
    {
        generator.Run(null, type, values);
    }

    public static void Run(this Generator generator, bool[,] area, Command.Type type, params string[] values)
    {
        string[] texts = new string[12];
        values.CopyTo(texts, 0);
        generator.Execute(new Command(type, texts), area);
    }
}
