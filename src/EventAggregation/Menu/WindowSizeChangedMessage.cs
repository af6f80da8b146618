/*
 * Message carrying a width value, settable only from the constructor or derived classes.
 */
namespace Dial.Tgl.Plugin.Gui.EventAggregation.Menu
{
    public class WindowSizeChangedMessage
    {
        public double ActualWidth { get; protected set; }

        public WindowSizeChangedMessage(double actualWidth)
        {
            ActualWidth = actualWidth;
        }
    }
}
