/*
 * Wraps one hierarchy element as a crumb whose shown text can be swapped for a short placeholder
 * and later restored from the element's full text; the container builds, shortens and resets these
 * crumbs.
 */
using Dial.Tgl.Data.Model.Marketing;

namespace Dial.Tgl.Plugin.Gui.BreadCrumbs
{
    public class BreadCrumb
    {
        private string _displayName;

        public HierarchyElement Hierarchy { get; set; }
        public string DisplayName
        {
            get
            {
                // The separator is added on read, so the stored text stays clean and every crumb,
                // even a shortened one, is measured and shown with " » " after it.
                return _displayName + " » ";
            }
            set { _displayName = value; }
        }

        /// <summary>
        /// Returns a non shortened string
        /// </summary>
        public string RealName
        {
            get { return Hierarchy.ToString(); }
        }

        public bool IsShortened { get; set; }

        public BreadCrumb(HierarchyElement hierarchy)
        {
            Hierarchy = hierarchy;
            // RealName reads Hierarchy.ToString(), so a null element throws here.
            DisplayName = RealName;
        }

        public void ResetDisplayName()
        {
            DisplayName = RealName;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
