/*
 * Holds the crumb trail for one hierarchy element and fits it into a pixel width. Setting a new
 * element or a new width rebuilds or re-measures the trail. Then it shortens inner crumbs one at a
 * time until the measured text fits. The first and last crumbs are never shortened. The list
 * raises no change events, so each public change ends by refreshing the default collection view
 * that bound controls read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Dial.Tgl.Data.Model.Marketing;

namespace Dial.Tgl.Plugin.Gui.BreadCrumbs
{
    public class BreadCrumbContainer : IEnumerable<BreadCrumb>
    {
        /// <summary>
        /// Width limit in device-independent units; it changes through SetMaxWidth.
        /// </summary>
        private double _maxWidth;
        private readonly string _shortString;
        private readonly List<BreadCrumb> _trail;

        public int Length
        {
            get { return _trail.Count; }
        }

        public BreadCrumbContainer(string shortString, double maxWidth)
        {
            _shortString = shortString;
            _maxWidth = maxWidth;
            _trail = new List<BreadCrumb>();
        }

        public void SetMaxWidth(double actualWidth)
        {
            _maxWidth = actualWidth;
            FitToMaxWidth();
            // The list sends no change notifications, so this refresh makes bound views enumerate
            // the trail again.
            CollectionViewSource.GetDefaultView(this).Refresh();
        }

        public void SetCrumb(HierarchyElement hierarchyElement)
        {
            // trail is ordered, so we need to reverse
            var elements = hierarchyElement.GetParentList().AsEnumerable().Reverse().Select(element => new BreadCrumb(element));
            _trail.Clear();
            _trail.AddRange(elements);
            FitToMaxWidth();
            CollectionViewSource.GetDefaultView(this).Refresh();
        }

        public void Shorten()
        {
            // We have to skip at least 2 chars (root and higher parent)
            if (_trail.Count < 2)
            {
                return;
            }

            // search for non shortened breadcrumb
            for (var i = 1; i <= _trail.Count - 2; i++)
            {
                if (_trail[i].IsShortened == false)
                {
                    _trail[i].IsShortened = true;
                    _trail[i].DisplayName = _shortString;
                    break;
                }
            }
        }

        /// <summary>
        /// Gives each crumb its full name back, then shortens the trail while its text is wider than the maximum
        /// </summary>
        private void FitToMaxWidth()
        {
            foreach (var breadCrumb in _trail)
            {
                breadCrumb.IsShortened = false;
                breadCrumb.ResetDisplayName();
            }

            // The second test stops the loop once no inner crumb is left to shorten. Without it,
            // Shorten would do nothing and the loop would never end. With fewer than 2 crumbs,
            // Take gets a count of zero or less and yields nothing.
            while (GetTrailWidth() > _maxWidth && _trail.Skip(1).Take(_trail.Count - 2).Any(crumb => !crumb.IsShortened))
            {
                Shorten();
            }
        }

        private double GetTrailWidth()
        {
            // The width is measured with the system message font over all display names joined,
            // separators included.
            var typeface = new Typeface(SystemFonts.MessageFontFamily, SystemFonts.MessageFontStyle, SystemFonts.MessageFontWeight, FontStretches.Normal);
            var text = new FormattedText(string.Concat(_trail.Select(crumb => crumb.DisplayName)), CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight, typeface, SystemFonts.MessageFontSize, Brushes.Black, 1.0);
            return text.WidthIncludingTrailingWhitespace;
        }

        IEnumerator<BreadCrumb> IEnumerable<BreadCrumb>.GetEnumerator()
        {
            return _trail.GetEnumerator();
        }
        
        public IEnumerator GetEnumerator()
        {
            return _trail.GetEnumerator();
        }
    }
}
