namespace Dial.Tgl.Plugin.Gui.Helpers
{
    /// <summary>
    /// The program's logging helpers; the view models write to the log through their injected ILogger
    /// </summary>
    public static class Logger
    {
    }
}
