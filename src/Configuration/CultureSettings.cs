/*
 * Picks the UI culture from a supported set: those cultures for which the Resource type has its
 * own resource set. The invariant set stands for a single fallback reported as en-GB. At startup
 * the thread culture can be overridden by a numeric command-line argument, then checked against
 * that set. ChangeCulture also sets the default for threads created later.
 */
using System.Linq;
using System.Threading;
using System.Resources;
using System.Globalization;
using System.Collections.Generic;

namespace Dial.Tgl.Plugin.Gui.Configuration
{
    public class Language
    {
        public int Lcid { get; set; }
        public string Name { get; set; }
        public bool IsFallback { get; set; }

        public Language(int lcid, string name, bool isFallback = false)
        {
            Lcid = lcid;
            Name = name;
            IsFallback = isFallback;
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", Lcid, Name);
        }
    }

    public static class CultureSettings
    {
        public static int CurrentLCID { get; private set; }

        /// <summary>
        /// This is the first method that needs to be called when Jaldetia is started
        /// </summary>
        public static void InitCurrentCulture()
        {
            // Order matters: the thread's culture is the default, the first numeric argument
            // overrides it, and validation comes last so any unsupported result becomes the
            // fallback.
            CurrentLCID = Thread.CurrentThread.CurrentCulture.LCID;

            CurrentLCID = GetLCIDFromCommandLine(CurrentLCID);
            CurrentLCID = ValidateLCID(CurrentLCID);

            var culture = new CultureInfo(CurrentLCID);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }

        /// <summary>
        /// The language selection dropdown can change the language
        /// </summary>
        public static void ChangeCulture(int lcid)
        {
            CurrentLCID = ValidateLCID(lcid);

            var culture = new CultureInfo(CurrentLCID);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            // Unlike InitCurrentCulture, this also changes the default culture for threads started
            // later.
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }

        private static int GetLCIDFromCommandLine(int fallbackLCID)
        {
            var commandParams = System.Environment.GetCommandLineArgs();
            // The loop starts at index 0, the program path, and returns the first argument that
            // parses as an int. For "app.exe 1031", 1031 is used.
            for (var i = 0; i != commandParams.Length; ++i)
            {
                int desiredLCID;
                if (int.TryParse(commandParams[i], out desiredLCID))
                {
                    return desiredLCID;
                }
            }

            return fallbackLCID;
        }

        private static int ValidateLCID(int langId)
        {
            // Ensure that CurrentLCID is in the list of supported languages
            // If not, return the fallback language
            var supportedLanguages = GetAllowedLanguages().ToList();
            // Suppose resources exist only for neutral "de" (LCID 7). Then a de-DE thread (1031)
            // is not in the list and gets the fallback.
            if (!supportedLanguages.Select(language => language.Lcid).Contains(langId))
            {
                // Single throws unless exactly one fallback exists, which here requires the
                // invariant resource set to be found.
                langId = supportedLanguages.Single(language => language.IsFallback).Lcid;
            }
            return langId;
        }

        /// <summary>
        /// Return all language ids that are supported
        /// </summary>
        /// <returns>Enumerable containing language ids</returns>
        private static IEnumerable<Language> GetAllowedLanguages()
        {
            var resource = new ResourceManager(typeof(Resource));
            var cultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
            var languages = new List<Language>();
            ResourceSet resourceSet;
            bool isCultureSupported;
            
            foreach (var culture in cultures)
            {
                // Parent lookup is off, so a culture counts only if it has its own resource set.
                // Resources are still loaded if not yet cached.
                resourceSet = resource.GetResourceSet(culture, true, false);
                isCultureSupported = (resourceSet != null);

                // If invariant culture is used, convert lcid to fallback lcid
                if (isCultureSupported && culture.TextInfo.LCID == CultureInfo.InvariantCulture.LCID)
                {
                    // The invariant resources are listed under the en-GB LCID and marked as
                    // fallback, so validation returns that LCID.
                    languages.Add(new Language(CultureInfo.GetCultureInfo("en-GB").LCID, 
                        "en", 
                        true));
                }
                else if (isCultureSupported)
                {
                    languages.Add(new Language(culture.TextInfo.LCID, culture.ToString()));
                }
            }

            return languages;
        }
    }
}
