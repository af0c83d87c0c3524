// Stand-in for the host framework's translation service (RaltaLia.Localization).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using RaltaLia.Windows.Forms;

namespace RaltaLia.Localization
{
    /// <summary>A window whose texts are translated on a language change.</summary>
    public interface ITranslatableContainer
    {
        void OnTranslate(object sender, EventArgs e);
        ResourceManager GetRessMgr();
    }

    /// <summary>
    /// The current language and the translatable containers with their providers. SetLanguage
    /// sets the UI culture, applies each provider's texts and calls the container's OnTranslate.
    /// </summary>
    public static class LVLanguage
    {
        private static string language = "en";

        public static readonly Hashtable LanguagePropertyProviderHashtable = Hashtable.Synchronized(new Hashtable());

        public static string GetLanguage()
        {
            return language;
        }

        public static void SetLanguage(string lang)
        {
            language = lang;
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(lang);
            foreach (DictionaryEntry entry in LanguagePropertyProviderHashtable.Cast<DictionaryEntry>().ToArray())
            {
                ITranslatableContainer container = (ITranslatableContainer)entry.Key;
                if (container is Control && ((Control)container).IsDisposed)
                {
                    // A closed window is no longer translated.
                    LanguagePropertyProviderHashtable.Remove(container);
                    continue;
                }
                ((LVLanguagePropertyProvider)entry.Value).Apply(container.GetRessMgr());
                container.OnTranslate(null, EventArgs.Empty);
            }
        }

        /// <summary>The manager of the assembly's Resources.Translation.Strings resource.</summary>
        public static ResourceManager GetTranslateResManager(Assembly assembly)
        {
            string name = assembly.GetManifestResourceNames().First(n => n.EndsWith(".Resources.Translation.Strings.resources"));
            return new ResourceManager(name.Substring(0, name.Length - ".resources".Length), assembly);
        }
    }
}
