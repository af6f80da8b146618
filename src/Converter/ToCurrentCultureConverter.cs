/*
 * Binding converter that picks one text from a set of translatable contents and localizes it to
 * the culture in CultureSettings, falling back to the untranslated text; Convert delegates to
 * GetTranslation, which subclasses reuse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Dial.Tgl.Data.Model.Culture;
using Dial.Tgl.Plugin.Gui.Configuration;

namespace Dial.Tgl.Plugin.Gui.Converter
{
    public  class ToCurrentCultureConverter : IValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetTranslation(value, parameter);
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        protected string GetTranslation(object value, object parameter)
        {
            var currentLcid = CultureSettings.CurrentLCID;
            var languageDependentInfos = (HashSet<TranslatableContent>)value;
            // The parameter's string form is parsed as a TranslationType name or number, and an
            // unknown name throws.
            var translationType = (TranslationType)Enum.Parse(typeof(TranslationType), parameter.ToString());

            var content = languageDependentInfos.First(t => t.Type == translationType);
            var translation = content.Translations.FirstOrDefault(t => t.Lcid == currentLcid);

            // A missing or whitespace-only translation for the current LCID yields the base
            // content instead.
            return translation == null || string.IsNullOrWhiteSpace(translation.Content) ? content.Content : translation.Content;
        }
    }
}
