// Stand-in for Xamarin.Android's Android.Content.Res: Resources answers from the app's own Resource class
// (found through [assembly: ResourceDesigner(..., IsApplication = true)]) and from the app's resource files,
// which the app's build copies to <output>/Resources (values/strings.xml, layout/*.xml, menu/*.xml).
namespace Android.Content.Res
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Xml.Linq;
    using Android.Runtime;

    public sealed class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();

        private Resources()
        {
        }

        public Configuration Configuration
        {
            get { return new Configuration(); }
        }

        /// <summary>The id of the field <paramref name="name"/> in the app's Resource.&lt;defType&gt; class, or 0.</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            // defPackage is ignored, and name must be a bare entry name; Android also accepts a
            // fully qualified "package:type/entry" name and looks in the package it names.
            return AppResources.GetId(defType, name);
        }

        public string GetString(int id)
        {
            var name = AppResources.GetName("string", id);
            string text;
            if (name == null || !AppResources.Strings.TryGetValue(name, out text))
            {
                throw new NotFoundException(string.Format("String resource ID #0x{0:x}", id));
            }
            return text;
        }

        /// <summary>The resource's name, e.g. "button_done" for Resource.Id.button_done (the device prints view ids so).</summary>
        public string GetResourceEntryName(int resid)
        {
            var name = AppResources.GetName(null, resid);
            if (name == null)
            {
                throw new NotFoundException(string.Format("Unable to find resource ID #0x{0:x}", resid));
            }
            return name;
        }

        public sealed class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    public sealed class Configuration : Java.Lang.Object
    {
        public Java.Util.Locale Locale
        {
            get { return Java.Util.Locale.Default; }
        }
    }

    /// <summary>The app's Resource class, its resource files, and "@type/name" references.</summary>
    internal static class AppResources
    {
        /// <summary>
        /// When no AndroidManifest.xml is found in the output folder, PackageName falls back to
        /// this fixed name; on Android the package name comes from the installed manifest.
        /// </summary>
        private const string DefaultPackageName = "memberportal.droid.v2";
        private static readonly object Gate = new object();
        private static Type _resourceClass;
        private static Dictionary<string, string> _strings;
        private static string _packageName;

        /// <summary>Where the app's Resources folder was copied: values, layout, menu, drawable.</summary>
        public static string Directory
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        /// <summary>From the package attribute of AndroidManifest.xml in the output folder, if there is one.</summary>
        public static string PackageName
        {
            get
            {
                lock (Gate)
                {
                    if (_packageName == null)
                    {
                        _packageName = DefaultPackageName;
                        foreach (var path in new[] { Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml"), Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml") })
                        {
                            if (File.Exists(path))
                            {
                                var package = (string)XDocument.Load(path).Root.Attribute("package");
                                if (!string.IsNullOrEmpty(package))
                                {
                                    _packageName = package;
                                }
                                break;
                            }
                        }
                    }
                    return _packageName;
                }
            }
        }

        /// <summary>values/strings.xml by name.</summary>
        public static Dictionary<string, string> Strings
        {
            get
            {
                lock (Gate)
                {
                    if (_strings == null)
                    {
                        var strings = new Dictionary<string, string>();
                        // Only the default values folder is read; Android picks qualified folders
                        // such as values-fr by the device's locale and configuration.
                        var path = Path.Combine(Directory, "values", "strings.xml");
                        if (File.Exists(path))
                        {
                            foreach (var element in XDocument.Load(path, LoadOptions.PreserveWhitespace).Root.Elements("string"))
                            {
                                strings[(string)element.Attribute("name")] = Unescape(element.Value);
                            }
                        }
                        _strings = strings;
                    }
                    return _strings;
                }
            }
        }

        public static int GetId(string type, string name)
        {
            var field = GetNested(type)?.GetField(name.Replace('.', '_'), BindingFlags.Public | BindingFlags.Static);
            return field != null && field.FieldType == typeof(int) ? (int)field.GetValue(null) : 0;
        }

        /// <summary>The field name of <paramref name="id"/> in Resource.&lt;type&gt;, or in any nested class when type is null.</summary>
        public static string GetName(string type, int id)
        {
            var resourceClass = ResourceClass;
            if (resourceClass == null)
            {
                return null;
            }
            var classes = type == null ? resourceClass.GetNestedTypes() : new[] { GetNested(type) };
            foreach (var nested in classes.Where(c => c != null))
            {
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (field.FieldType == typeof(int) && (int)field.GetValue(null) == id)
                    {
                        return field.Name;
                    }
                }
            }
            return null;
        }

        /// <summary>Loads Resources/&lt;folder&gt;/&lt;name of id in Resource.&lt;type&gt;&gt;.xml.</summary>
        public static XElement LoadXml(string type, string folder, int id)
        {
            var name = GetName(type, id);
            if (name == null)
            {
                throw new Resources.NotFoundException(string.Format("Resource ID #0x{0:x} is not a {1} of the app", id, type));
            }
            // Qualified folders such as layout-land are never consulted, and the plain XML file is
            // parsed at run time; Android chooses among qualified folders by the current
            // configuration.
            var path = Path.Combine(Directory, folder, name + ".xml");
            if (!File.Exists(path))
            {
                throw new Resources.NotFoundException("Missing resource file " + path);
            }
            return XDocument.Load(path).Root;
        }

        /// <summary>"@+id/x", "@id/x", "@string/x", "@android:id/x" … to the id; 0 if it names nothing.</summary>
        public static int ResolveReference(string value)
        {
            if (string.IsNullOrEmpty(value) || value[0] != '@')
            {
                return 0;
            }
            var slash = value.IndexOf('/');
            if (slash < 0)
            {
                return 0;
            }
            var type = value.Substring(1, slash - 1).TrimStart('+');
            var name = value.Substring(slash + 1);
            if (type.StartsWith("android:", StringComparison.Ordinal))
            {
                var field = typeof(Android.Resource).GetNestedType(Capitalize(type.Substring(8)))?.GetField(Capitalize(name));
                return field != null ? (int)field.GetValue(null) : 0;
            }
            return GetId(type, name);
        }

        /// <summary>"@string/x" to the text of x, anything else as written.</summary>
        public static string ResolveText(string value)
        {
            string text;
            if (value != null && value.StartsWith("@string/", StringComparison.Ordinal) && Strings.TryGetValue(value.Substring(8), out text))
            {
                return text;
            }
            return value;
        }

        private static Type ResourceClass
        {
            get
            {
                lock (Gate)
                {
                    if (_resourceClass == null)
                    {
                        var candidates = AppDomain.CurrentDomain.GetAssemblies()
                            .Where(a => !a.IsDynamic)
                            .SelectMany(a => a.GetCustomAttributes<ResourceDesignerAttribute>().Select(d => new { Assembly = a, Designer = d }))
                            .OrderByDescending(c => c.Designer.IsApplication);
                        var chosen = candidates.FirstOrDefault();
                        _resourceClass = chosen?.Assembly.GetType(chosen.Designer.FullName);
                    }
                    return _resourceClass;
                }
            }
        }

        private static Type GetNested(string type)
        {
            string name;
            switch (type)
            {
                case "attr":
                    name = "Attribute";
                    break;
                case "dimen":
                    name = "Dimension";
                    break;
                default:
                    name = Capitalize(type);
                    break;
            }
            return ResourceClass?.GetNestedType(name);
        }

        private static string Capitalize(string s)
        {
            return string.IsNullOrEmpty(s) ? s : char.ToUpperInvariant(s[0]) + s.Substring(1);
        }

        /// <summary>Android's rules for string resources: whitespace collapses outside quotes; \n, \t, \', \", \\, \uXXXX.</summary>
        private static string Unescape(string raw)
        {
            var result = new StringBuilder();
            var quoted = false;
            var lastWasSpace = false;
            for (var i = 0; i < raw.Length; i++)
            {
                var c = raw[i];
                if (c == '"')
                {
                    quoted = !quoted;
                    continue;
                }
                if (c == '\\' && i + 1 < raw.Length)
                {
                    var next = raw[++i];
                    switch (next)
                    {
                        case 'n':
                            result.Append('\n');
                            break;
                        case 't':
                            result.Append('\t');
                            break;
                        case 'u':
                            if (i + 4 < raw.Length)
                            {
                                result.Append((char)int.Parse(raw.Substring(i + 1, 4), NumberStyles.HexNumber));
                                i += 4;
                            }
                            break;
                        default:
                            result.Append(next);
                            break;
                    }
                    lastWasSpace = false;
                    continue;
                }
                if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (!lastWasSpace)
                    {
                        result.Append(' ');
                    }
                    lastWasSpace = true;
                    continue;
                }
                result.Append(c);
                lastWasSpace = false;
            }
            // Trimming also drops leading and trailing spaces that came from a quoted part, such
            // as the spaces in " hi " written in quotes; Android keeps spaces inside quotes.
            return result.ToString().Trim(' ');
        }
    }
}
