/*
 * Fills placeholders in HTML templates, read from resources embedded in the assembly that defines
 * App, to build the event and news detail pages. Each template is loaded once, merged with its CSS
 * (and, for news, the slider script), and kept in a static field. The public methods copy that
 * cached text and substitute model values. User-supplied values pass through HtmlText, and also
 * JsString for script, before they reach the markup.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using Elnono.PellaNia.Framework.Core;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core;
using Elnono.MemberPortal.Core.Models;

namespace Elnono.MemberPortal.Shared
{
    public class HtmlGenerator
    {
        /// <summary>
        /// Returns a new string on each call and never writes to the cached template, since
        /// string.Replace returns a copy. A null title or description empties its placeholder,
        /// because HtmlText passes null through and Replace with a null value removes the match.
        /// </summary>
        public static string GetEventDetailsHtml(Event eventObj)
        {
           string toReturn = GetRawEventDetailsHtml();

            toReturn = toReturn.Replace("{EventTitle}", HtmlText(eventObj.Title));
            // The "t" format is the current culture's short time pattern, so the text follows the
            // device locale.
            toReturn = toReturn.Replace("{EventStart}", $"Startzeit: {eventObj.Start.ToString("t")}");
            toReturn = toReturn.Replace("{EventEnd}", $"Endzeit: {eventObj.End.ToString("t")}");

            // Encoding comes before newlines become break tags; in the other order the inserted
            // tags would be escaped into visible text.
            var eventDescription = HtmlText(eventObj.Description)?.Replace(Environment.NewLine, "</br></br>");
            toReturn = toReturn.Replace("{EventDescription}", eventDescription);

            toReturn = toReturn.Replace("{EventDay}", eventObj.Start.ToString("dd"));

            // Uses the device culture's abbreviated day name, upper-cased; for example a Monday
            // under en-US gives MON.
            var eventWeekday = CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(eventObj.Start.DayOfWeek).ToUpper();
            toReturn = toReturn.Replace("{EventWeekday}", eventWeekday);

            string color;

            // Each category maps to a fixed hex colour for {EventColor}; unlisted categories share
            // the Lunch colour.
            switch (eventObj.Category) 
            {
                case EventCategory.Extern:
                    color = "#ff5e56";
                    break;
                case EventCategory.Institut:
                    color = "#9d40b4";
                    break;
                case EventCategory.Lunch:
                    color = "#005da3";
                    break;
                case EventCategory.Messe:
                    color = "#7cb525";
                    break;
                case EventCategory.PersonaleFlur:
                    color = "#CCB21F";
                    break;
                case EventCategory.Veranstaltung:
                    color = "#9e058a";
                    break;

                default:
                    color = "#005da3";
                    break;
            }
            toReturn = toReturn.Replace("{EventColor}", color);

            // A non-empty location wins; the category chooses the label only when Location is null
            // or empty.
            if (!string.IsNullOrEmpty(eventObj.Location))
            {
                toReturn = toReturn.Replace("{CategoryOrLocation}", HtmlText(eventObj.Location));
            }
            else
            {
                switch (eventObj.Category)
                {
                    case EventCategory.Extern:
                        toReturn = toReturn.Replace("{CategoryOrLocation}", "Hochschulkontakte");
                        break;
                    case EventCategory.Lunch:
                        toReturn = toReturn.Replace("{CategoryOrLocation}", "Northwind Events");
                        break;
                    case EventCategory.Institut:
                        toReturn = toReturn.Replace("{CategoryOrLocation}", "Northwind Events Außenstandorte");
                        break;
                    case EventCategory.Messe:
                        toReturn = toReturn.Replace("{CategoryOrLocation}", "Messe");
                        break;

                    // PersonaleFlur and Veranstaltung have colours above but no label case here,
                    // so without a location they show Unbekannt, like unlisted categories.
                    default:
                        toReturn = toReturn.Replace("{CategoryOrLocation}", "Unbekannt");
                        break;
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Event template with platform CSS already merged; empty until the first successful load.
        /// </summary>
        private static string _rawEventDetailsHtml;

        /// <summary>
        /// Loads the event template on first use and caches it. The empty-string check means an
        /// empty result counts as not cached and is reloaded on the next call.
        /// </summary>
        private static string GetRawEventDetailsHtml()
        {
            if (!string.IsNullOrEmpty(_rawEventDetailsHtml))
            {
                return _rawEventDetailsHtml;
            }

            // compose html string, based on base html template + platform dependend css
            var entryHtmlassembly = typeof(App).GetTypeInfo().Assembly;
            // GetManifestResourceStream returns null for an unknown name and StreamReader throws
            // on a null stream, so this resource must be embedded under exactly this name.
            Stream entryHtmlStream = entryHtmlassembly.GetManifestResourceStream("Elnono.MemberPortal.Core.Assets.EventDetails.EventDetails.html");

            // Cleared before reading so that a failed read leaves the cache empty and the next
            // call retries.
            _rawEventDetailsHtml = "";
            using (var reader = new System.IO.StreamReader(entryHtmlStream))
            {
                _rawEventDetailsHtml = reader.ReadToEnd();
            }

            Stream cssStream = null;

            // Match the build version with the corresponding manifest version code available at:
            // https://developer.android.com/reference/android/os/Build.VERSION_CODES.html

            if (Android.OS.Build.VERSION.SdkInt > Android.OS.BuildVersionCodes.JellyBeanMr2)
            {
                cssStream = entryHtmlassembly.GetManifestResourceStream("Elnono.MemberPortal.Core.Assets.EventDetails.Android.Chromium.css");
            }
            else
            {
                cssStream = entryHtmlassembly.GetManifestResourceStream("Elnono.MemberPortal.Core.Assets.EventDetails.Android.css");
            }

            // If the chosen stylesheet is missing, {PlattformCSS} stays unreplaced in the cached
            // template.
            if (cssStream != null)
            {
                string cssString;
                using (var reader = new System.IO.StreamReader(cssStream))
                {
                    cssString = reader.ReadToEnd();
                }

                _rawEventDetailsHtml = _rawEventDetailsHtml.Replace("{PlattformCSS}", cssString);
            }

            return _rawEventDetailsHtml;
        }

        private static string _rawNewsDetailsHtml;

        /// <summary>
        /// Get the html code for the news object
        /// </summary>
        public static string GetNewsDetailsHtml(NewsMessage news)
        {
            string rawHtml = GetRawNewsDetailsHtml();

            var text = HtmlText(news.Description)?.Replace(Environment.NewLine, "</br></br>");

            StringBuilder imageSb = new StringBuilder();
            foreach (var image in news.Images)
            {
                var imageUrl = Convert.ToString(image);
                imageSb.Append("<div>");
                // The click URL is escaped twice, in this order: JsString for the single-quoted
                // script literal, then HtmlText for the attribute, because the browser decodes the
                // attribute before running the script. For example it's becomes it\'s, then
                // it\&#39;s in the markup, which decodes back to it\'s for the script.
                imageSb.AppendFormat(@"<a u='image' onclick=""Android.ShowUrl('{0}')"" ><img src='{1}'/></a>",
                    HtmlText(JsString(imageUrl)), HtmlText(imageUrl));
                imageSb.Append("</div>");
            }

            rawHtml = rawHtml.Replace("{IMAGES}", imageSb.ToString());
            // Slider arrows show only for two or more images; zero or one image gives hidden.
            rawHtml = rawHtml.Replace("{ARROWVISIBILITY}", news.Images.Count > 1 ? "visible" : "hidden");
            rawHtml = rawHtml.Replace("{AUTHOR}", HtmlText(news.Author));
            rawHtml = rawHtml.Replace("{TITLE}", HtmlText(news.Title));

            var dateString = DateFormatter.AsNewsDate(news.Date);
            rawHtml = rawHtml.Replace("{DATE}", dateString);
            rawHtml = rawHtml.Replace("{NEWSTEXT}", text);
            return rawHtml;
        }

        /// <summary>
        /// Load the raw html code and replace it with css and js support
        /// </summary>
       private static string GetRawNewsDetailsHtml()
        {
            if (!string.IsNullOrEmpty(_rawNewsDetailsHtml))
            {
                return _rawNewsDetailsHtml;
            }

            var entryHtmlassembly = typeof(App).GetTypeInfo().Assembly;
            Stream entryHtmlStream = entryHtmlassembly.GetManifestResourceStream("Elnono.MemberPortal.Core.Assets.NewsDetails.NewsDetails.html");

            // Both the template and the script resource must exist, since a null stream makes its
            // StreamReader throw.
            Stream jssorStream =  entryHtmlassembly.GetManifestResourceStream("Elnono.MemberPortal.Core.Assets.NewsDetails.jssor.slider.min.js");
            Stream cssStream = null;

            Hudaf.Logger.LogInformation("GetRawNewsDetailsHtml Android.css");
            // The news page always uses Android.css, with no API-level switch as for events.
            cssStream = entryHtmlassembly.GetManifestResourceStream("Elnono.MemberPortal.Core.Assets.NewsDetails.Android.css");

            _rawNewsDetailsHtml = "";
            using (var reader = new System.IO.StreamReader(entryHtmlStream))
            {
                _rawNewsDetailsHtml = reader.ReadToEnd();
            }

            string jssorString;
            using (var jssorReader = new System.IO.StreamReader(jssorStream))
            {
                jssorString = jssorReader.ReadToEnd();
            }

            // The slider script is inlined into the template, so the page loads no separate script
            // file.
            _rawNewsDetailsHtml = _rawNewsDetailsHtml.Replace("{JSSOR}", jssorString);

            if (cssStream != null)
            {
                string cssString;
                using (var reader = new System.IO.StreamReader(cssStream))
                {
                    cssString = reader.ReadToEnd();
                }

                _rawNewsDetailsHtml = _rawNewsDetailsHtml.Replace("{PlattformCSS}", cssString);
            }
            

            return _rawNewsDetailsHtml;
        }

        /// <summary>
        /// Returns null for null, so the callers' Replace calls drop the placeholder. Apostrophes
        /// always end up as &amp;#39;, so a value cannot close the single-quoted attributes in the
        /// image markup.
        /// </summary>
        private static string HtmlText(string value)
        {
            if (value == null)
            {
                return null;
            }

            return WebUtility.HtmlEncode(value).Replace("'", "&#39;");
        }

        /// <summary>
        /// Escapes text for a single-quoted JavaScript literal; null gives an empty string. Each
        /// character is handled once; for example a\b"c becomes a\\b\"c. U+2028 and U+2029 are
        /// escaped because JavaScript treats them as line terminators that would break the literal.
        /// </summary>
        private static string JsString(string value)
        {
            var sb = new StringBuilder();
            foreach (var c in value ?? string.Empty)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\'': sb.Append("\\'"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\u2028': sb.Append("\\u2028"); break;
                    case '\u2029': sb.Append("\\u2029"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }
    }
}
