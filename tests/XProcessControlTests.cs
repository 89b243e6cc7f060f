/*
 * Drives XProcessControlCtl against real windows: each test shows Forms, registers their handles
 * under names, then checks the control's answers through its out and ref parameters. Tests that
 * check effects on the windows ask the X server directly, running xwininfo or xprop as child
 * processes. Because registrations outlive a single control instance, each test uses its own names
 * or overwrites them, and counts are compared before and after rather than as absolute values.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using XPROCESSCONTROLLib;
using Xunit;

// Each test creates the control as a caller does and links real Forms, shown on Xvfb with two
// monitors (the README's test command). The control's table of names is shared by the process.
public class XProcessControlTests
{
    static Form Show(int x, int y, int width, int height)
    {
        // Manual start position makes Bounds exact, which the position tests compare number for
        // number.
        var form = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(x, y, width, height) };
        form.Show();
        // Pumps messages so the window is created and shown before its handle is registered or
        // queried.
        Application.DoEvents();
        return form;
    }

    static string Run(string program, string arguments)
    {
        // UseShellExecute must be false for stdout redirection to work.
        using (var p = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
        {
            // Output is read to the end before WaitForExit, so a child that fills the pipe cannot
            // block while the test waits on it.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }

    [Fact]
    public void RegistersAndLooksUpHandlesByName()
    {
        using (Form first = Show(10, 10, 200, 150), second = Show(300, 10, 200, 150))
        {
            XProcessControlCtl control = new XProcessControlCtl();
            control.SetWindowHandle("Lookup", first.Handle.ToInt32());
            control.SetWindowHandle("Lookup", second.Handle.ToInt32());
            int handle = 0;
            // A second registration under the same name replaces the first, and a fresh instance
            // sees it, so the table is not per instance.
            new XProcessControlCtl().GetWindowHandle("Lookup", ref handle);
            Assert.Equal(second.Handle.ToInt32(), handle);

            // The sentinel shows that an unknown name leaves the ref value untouched rather than
            // zeroing it.
            handle = 12345;
            control.GetWindowHandle("Never registered", ref handle);
            Assert.Equal(12345, handle);
        }
    }

    [Fact]
    public void CountsTheNamesRegistered()
    {
        using (Form form = Show(10, 10, 200, 150))
        {
            XProcessControlCtl control = new XProcessControlCtl();
            // The starting count is read first because earlier tests may already have registered
            // names.
            control.GetWindowCount(out int before);
            control.SetWindowHandle("Count 1", form.Handle.ToInt32());
            control.SetWindowHandle("Count 2", form.Handle.ToInt32());
            // Re-registering "Count 1" replaces its entry, so three calls add only two names.
            control.SetWindowHandle("Count 1", form.Handle.ToInt32());
            control.GetWindowCount(out int after);
            Assert.Equal(before + 2, after);
        }
    }

    [Fact]
    public void FindsTheSearchConfigAndMapWindows()
    {
        using (Form search = Show(40, 50, 300, 200), config = Show(400, 60, 250, 180), map = Show(100, 500, 350, 220))
        {
            XProcessControlCtl control = new XProcessControlCtl();
            control.SetWindowHandle("Search", search.Handle.ToInt32());
            control.SetWindowHandle("Config", config.Handle.ToInt32());
            control.SetWindowHandle("Map", map.Handle.ToInt32());
            control.FindSearchPos(out int x, out int y, out int width, out int height);
            // Each Find method returns the Form's bounds unchanged, e.g. 40,50 with 300x200 for
            // Search.
            Assert.Equal(new[] { 40, 50, 300, 200 }, new[] { x, y, width, height });
            control.FindConfigPos(out x, out y, out width, out height);
            Assert.Equal(new[] { 400, 60, 250, 180 }, new[] { x, y, width, height });
            control.FindMapPos(out x, out y, out width, out height);
            Assert.Equal(new[] { 100, 500, 350, 220 }, new[] { x, y, width, height });
        }
    }

    [Fact]
    public void AHandleThatIsNoWindowFindsZeros()
    {
        XProcessControlCtl control = new XProcessControlCtl();
        // A handle value with no window behind it is accepted at registration; only the lookup of
        // its rectangle yields all zeros.
        control.SetWindowHandle("Map", 0x7FFFFFF);
        control.FindMapPos(out int x, out int y, out int width, out int height);
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { x, y, width, height });
    }

    [Fact]
    public void FindsTheLiveWindowAndTheSecondMonitor()
    {
        using (Form live = Show(70, 80, 320, 240))
        {
            XProcessControlCtl control = new XProcessControlCtl();
            control.SetWindowHandle("Live", live.Handle.ToInt32());
            control.FindLivePos(out int x, out int y, out int width, out int height,
                out int x2, out int y2, out int width2, out int height2, out int dualMon);
            Assert.Equal(new[] { 70, 80, 320, 240 }, new[] { x, y, width, height });
            // The second monitor's rectangle and the flag of 1 come from the test display's
            // two-monitor layout, not from the Form.
            Assert.Equal(new[] { 0, 0, 1024, 768, 1 }, new[] { x2, y2, width2, height2, dualMon });
        }
    }

    [Fact]
    public void SwitchesFromOneWindowToAnother()
    {
        using (Form source = Show(10, 10, 200, 150), dest = Show(300, 10, 200, 150))
        {
            XProcessControlCtl control = new XProcessControlCtl();
            control.SetWindowHandle("Switch source", source.Handle.ToInt32());
            control.SetWindowHandle("Switch dest", dest.Handle.ToInt32());
            // The first name's window is hidden, so dest becomes unviewable here.
            control.SwitchProcess("Switch dest", "Switch source");
            Assert.Contains("Map State: IsUnviewable", Run("xwininfo", "-id " + dest.Handle));
            // Reversing the arguments hides source and makes dest viewable again.
            control.SwitchProcess("Switch source", "Switch dest");
            Assert.Contains("Map State: IsUnviewable", Run("xwininfo", "-id " + source.Handle));
            Assert.Contains("Map State: IsViewable", Run("xwininfo", "-id " + dest.Handle));
        }
    }

    [Fact]
    public void FitsAWindowToItsScreen()
    {
        using (Form map = Show(500, 400, 300, 200))
        {
            XProcessControlCtl control = new XProcessControlCtl();
            control.SetWindowHandle("Map", map.Handle.ToInt32());
            control.RequestScreenOptimization("Map");
            // The move and resize are processed before the rectangle is read back.
            Application.DoEvents();
            control.FindMapPos(out int x, out int y, out int width, out int height);
            Assert.Equal(new[] { 0, 0 }, new[] { x, y });
            // Only a lower bound is checked for size, since the fitted size follows the screen
            // rather than the original 300x200.
            Assert.True(width >= 1280 && height >= 1024, $"{width}x{height}");
        }
    }

    [Fact]
    public void PassesAChangedSettingOnToTheWindows()
    {
        using (Form form = Show(10, 10, 200, 150))
        {
            XProcessControlCtl control = new XProcessControlCtl();
            control.SetWindowHandle("Setting", form.Handle.ToInt32());
            // Each setting becomes a STRING property named by the key on the registered window.
            control.NotifyInternalConfigChanged("XPC_NAME", "dark");
            // A short -7 is written as "-7", and true as "1".
            control.NotifyInternalConfigChanged("XPC_LEVEL", (short)-7);
            control.NotifyInternalConfigChanged("XPC_ON", true);
            string properties = Run("xprop", "-id " + form.Handle);
            Assert.Contains("XPC_NAME(STRING) = \"dark\"", properties);
            Assert.Contains("XPC_LEVEL(STRING) = \"-7\"", properties);
            Assert.Contains("XPC_ON(STRING) = \"1\"", properties);
            // A double value is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => control.NotifyInternalConfigChanged("XPC_RATE", 1.5));
        }
    }
}
