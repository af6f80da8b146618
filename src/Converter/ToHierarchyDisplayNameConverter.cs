/*
 * Builds a display label for a hierarchy element: its name in the current culture, with an
 * asterisk appended when it has children.
 */
using System;
using System.Globalization;
using System.Linq;
using Dial.Tgl.Data.Model.Culture;
using Dial.Tgl.Data.Model.Marketing;

namespace Dial.Tgl.Plugin.Gui.Converter
{
    public  class ToHierarchyDisplayNameConverter : ToCurrentCultureConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var element = value as HierarchyElement;
            // Any value that isn't a HierarchyElement, including null, shows as an empty label.
            if (element == null) return string.Empty;
            var langDependentInfos = element.LangDependentInfos;
            var elementName = GetTranslation(langDependentInfos, default(TranslationType));

            return $"{elementName}{(element.Childs.Any() ? "*" : string.Empty)}";
        }
    }
}
