// Stand-in for Xamarin.Android's Java.Util.Locale: the language of System.Globalization.CultureInfo.CurrentUICulture.
namespace Java.Util
{
    using System.Globalization;

    public sealed class Locale
    {
        private readonly CultureInfo _culture;

        private Locale(CultureInfo culture)
        {
            _culture = culture;
        }

        /// <summary>The two-letter lowercase language code, for example "de".</summary>
        public string Language
        {
            get { return _culture.TwoLetterISOLanguageName; }
        }

        /// <summary>For Android.Content.Res.Configuration: the locale of the current UI culture.</summary>
        public static Locale Default
        {
            get { return new Locale(CultureInfo.CurrentUICulture); }
        }
    }
}
