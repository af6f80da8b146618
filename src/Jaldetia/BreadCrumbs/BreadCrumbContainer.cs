using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using Dial.Tgl.Data.Model.Marketing;

namespace Dial.Tgl.Plugin.Gui.BreadCrumbs
{
    public class BreadCrumbContainer : IEnumerable<BreadCrumb>
    {
        private readonly double _maxWidth;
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
        }

        public void SetCrumb(HierarchyElement hierarchyElement)
        {
            // trail is ordered, so we need to reverse
            var elements = hierarchyElement.GetParentList().AsEnumerable().Reverse().Select(element => new BreadCrumb(element));
            _trail.Clear();
            _trail.AddRange(elements);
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
