/*
 * Opens four Forms at fixed rectangles and registers each handle with an XProcessControlCtl under
 * a name; every later call refers to windows only by those names. It then prints the control's
 * count, each window's rectangle and two handle lookups, switches windows, fits Map to its screen
 * and announces two settings. Messages are pumped after calls that create or change windows, so
 * the next query sees the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using XPROCESSCONTROLLib;

// Shows four windows, links them through the control, and prints what each call gives.
static class Program
{
    static Form Show(string title, int x, int y, int width, int height)
    {
        // Manual start position makes the Form use Bounds as given, so the printed rectangles can
        // be checked against these numbers.
        var form = new Form { Text = title, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(x, y, width, height) };
        form.Show();
        return form;
    }

    static void Main()
    {
        Form live = Show("Live", 10, 20, 400, 300), search = Show("Search", 450, 30, 320, 240),
            config = Show("Config", 60, 400, 280, 200), map = Show("Map", 500, 420, 360, 260);
        // Pumps pending messages so the windows exist and are placed before their handles are
        // registered and measured.
        Application.DoEvents();

        XProcessControlCtl control = new XProcessControlCtl();
        control.SetWindowHandle("Live", live.Handle.ToInt32());
        control.SetWindowHandle("Search", search.Handle.ToInt32());
        control.SetWindowHandle("Config", config.Handle.ToInt32());
        control.SetWindowHandle("Map", map.Handle.ToInt32());

        control.GetWindowCount(out int count);
        Console.WriteLine($"GetWindowCount: {count}");
        // Besides the Live window's rectangle, this reports a second monitor's rectangle and a
        // dual-monitor flag.
        control.FindLivePos(out int x, out int y, out int width, out int height,
            out int x2, out int y2, out int width2, out int height2, out int dualMon);
        Console.WriteLine($"FindLivePos: {x},{y} {width}x{height}; second monitor {x2},{y2} {width2}x{height2}; dual {dualMon}");
        control.FindSearchPos(out x, out y, out width, out height);
        Console.WriteLine($"FindSearchPos: {x},{y} {width}x{height}");
        control.FindConfigPos(out x, out y, out width, out height);
        Console.WriteLine($"FindConfigPos: {x},{y} {width}x{height}");
        control.FindMapPos(out x, out y, out width, out height);
        Console.WriteLine($"FindMapPos: {x},{y} {width}x{height}");

        int handle = 0;
        control.GetWindowHandle("Search", ref handle);
        Console.WriteLine($"GetWindowHandle(\"Search\"): {handle} (Form's Handle {search.Handle.ToInt32()})");
        // A sentinel of -1 shows the result for an unregistered name: the tests expect the ref
        // value to be left as it was.
        handle = -1;
        control.GetWindowHandle("Unknown", ref handle);
        Console.WriteLine($"GetWindowHandle(\"Unknown\"): {handle} (kept)");

        // The tests expect the first name's window to be hidden and the second's to be shown.
        control.SwitchProcess("Live", "Search");
        Application.DoEvents();
        Console.WriteLine("SwitchProcess(\"Live\", \"Search\"): done");
        control.RequestScreenOptimization("Map");
        Application.DoEvents();
        // Map is measured again because the optimization request moves and resizes it.
        control.FindMapPos(out x, out y, out width, out height);
        Console.WriteLine($"RequestScreenOptimization(\"Map\"), then FindMapPos: {x},{y} {width}x{height}");

        control.NotifyInternalConfigChanged("Theme", "dark");
        control.NotifyInternalConfigChanged("Volume", 7);
        Console.WriteLine("NotifyInternalConfigChanged(\"Theme\", \"dark\") and (\"Volume\", 7): done");
    }
}
