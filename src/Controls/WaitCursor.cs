/*
 * Shows the wait cursor for the lifetime of a using block, then restores whatever override was
 * active before.
 */
using System;
using System.Windows.Input;

namespace Dial.Tgl.Plugin.Gui.Controls
{
    public class WaitCursor : IDisposable
    {
        private readonly Cursor _previousCursor;

        public WaitCursor()
        {
            // Saving the previous override lets nested instances restore each other in order.
            _previousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = _previousCursor;
        }
    }
}
