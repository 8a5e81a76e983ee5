// Stand-in for Xamarin.Android's Android.Views.LayoutInflater: builds a view tree from the app's
// Resources/layout/<Name>.xml. Plain tags are Android.Widget / Android.Views / Android.Webkit types; a dotted tag
// names a loaded View type by full name (case-insensitive) or, failing that, by its last segment ("Mvx.MvxListView").
// It sets id, text, hint, visibility, enabled, checked, contentDescription and background, and reports every view
// it creates, with all its XML attributes, through ViewInflated (the MvvmCross binding half reads MvxBind there).
namespace Android.Views
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Xml.Linq;
    using Android.Content;
    using Android.Content.Res;
    using Android.Graphics;
    using Android.Util;
    using Android.Widget;

    public class LayoutInflater : Java.Lang.Object
    {
        private const string AndroidNamespace = "http://schemas.android.com/apk/res/android";
        private static readonly string[] PlainNamespaces = { "Android.Widget.", "Android.Views.", "Android.Webkit." };
        private static readonly ConcurrentDictionary<string, Type> ViewTypes = new ConcurrentDictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        private LayoutInflater(Context context)
        {
            Context = context;
        }

        /// <summary>
        /// Raised for every view the inflater creates, after its id and standard attributes are set and before its
        /// children are created. The dictionary holds all the element's attributes: android-namespace ones as
        /// "android:name", res-auto ones as "local:name" (whatever prefix the file uses), others as written.
        /// </summary>
        public static event Action<View, IReadOnlyDictionary<string, string>> ViewInflated;

        public Context Context { get; }

        /// <summary>
        /// Android's From returns the context's inflater service and throws if there is none; this
        /// stub builds a new inflater on each call, even for a null context.
        /// </summary>
        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        /// <summary>As on Android: returns root when the new view was attached to it, else the new view.</summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Create(AppResources.LoadXml("layout", "layout", resource));
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        internal static Type ResolveViewType(string tag)
        {
            return ViewTypes.GetOrAdd(tag, FindViewType);
        }

        private View Create(XElement element)
        {
            var tag = element.Name.LocalName;
            // Android's <include> also applies the include's layout_ attributes and
            // android:visibility to the included view; this stub carries over only android:id.
            if (tag == "include")
            {
                var included = Create(AppResources.LoadXml("layout", "layout", AppResources.ResolveReference((string)element.Attribute("layout"))));
                var includeId = AppResources.ResolveReference((string)element.Attribute(XName.Get("id", AndroidNamespace)));
                if (includeId != 0)
                {
                    included.Id = includeId;
                }
                return included;
            }

            var type = ResolveViewType(tag);
            var attributes = new AttributeSet(element);
            var view = Construct(type, attributes);
            ApplyStandardAttributes(view, element);
            ViewInflated?.Invoke(view, attributes.Named);

            var group = view as ViewGroup;
            foreach (var child in element.Elements())
            {
                // Android gives the parent view focus for a <requestFocus> child; this stub drops
                // the tag.
                if (child.Name.LocalName == "requestFocus")
                {
                    continue;
                }
                if (group == null)
                {
                    throw new InvalidOperationException(string.Format("<{0}> is not a ViewGroup and cannot hold <{1}>", tag, child.Name.LocalName));
                }
                group.AddView(Create(child));
            }
            return view;
        }

        private View Construct(Type type, IAttributeSet attributes)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            try
            {
                var withAttributes = type.GetConstructor(flags, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
                if (withAttributes != null)
                {
                    return (View)withAttributes.Invoke(new object[] { Context, attributes });
                }
                // Android's inflater calls only a public (Context, AttributeSet) constructor and
                // fails without it; the fallback to a (Context) constructor, and the search of
                // non-public constructors, exist only in this stub.
                var plain = type.GetConstructor(flags, null, new[] { typeof(Context) }, null);
                if (plain == null)
                {
                    throw new InvalidOperationException(type.FullName + " has no (Context, IAttributeSet) or (Context) constructor");
                }
                return (View)plain.Invoke(new object[] { Context });
            }
            catch (TargetInvocationException ex)
            {
                // Android wraps a constructor's failure in InflateException; here the
                // constructor's own exception is rethrown with its original stack trace.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        private static void ApplyStandardAttributes(View view, XElement element)
        {
            foreach (var attribute in element.Attributes().Where(a => a.Name.NamespaceName == AndroidNamespace))
            {
                var value = attribute.Value;
                switch (attribute.Name.LocalName)
                {
                    case "id":
                        view.Id = AppResources.ResolveReference(value);
                        break;
                    case "text":
                        if (view is TextView)
                        {
                            ((TextView)view).Text = AppResources.ResolveText(value);
                        }
                        break;
                    case "hint":
                        if (view is TextView)
                        {
                            ((TextView)view).Hint = AppResources.ResolveText(value);
                        }
                        break;
                    case "visibility":
                        view.Visibility = value == "gone" ? ViewStates.Gone : value == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
                        break;
                    case "enabled":
                        view.Enabled = value != "false";
                        break;
                    case "checked":
                        if (view is CompoundButton)
                        {
                            ((CompoundButton)view).Checked = value == "true";
                        }
                        break;
                    case "contentDescription":
                        view.ContentDescription = AppResources.ResolveText(value);
                        break;
                    case "background":
                        if (value.StartsWith("#", StringComparison.Ordinal))
                        {
                            view.SetBackgroundColor(Color.ParseColor(value));
                        }
                        else
                        {
                            view.SetBackgroundResource(AppResources.ResolveReference(value));
                        }
                        break;
                }
            }
        }

        private static Type FindViewType(string tag)
        {
            if (!tag.Contains('.'))
            {
                foreach (var prefix in PlainNamespaces)
                {
                    var plain = typeof(View).Assembly.GetType(prefix + tag);
                    if (plain != null && typeof(View).IsAssignableFrom(plain))
                    {
                        return plain;
                    }
                }
            }
            else
            {
                var views = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(LoadableTypes)
                    .Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract).ToList();
                var lastSegment = tag.Substring(tag.LastIndexOf('.') + 1);
                var found = views.FirstOrDefault(t => string.Equals(t.FullName, tag, StringComparison.OrdinalIgnoreCase))
                    ?? views.FirstOrDefault(t => string.Equals(t.Name, lastSegment, StringComparison.OrdinalIgnoreCase));
                if (found != null)
                {
                    return found;
                }
            }
            // Android reports an unknown tag with InflateException; this stub throws
            // InvalidOperationException.
            throw new InvalidOperationException("Binary XML: error inflating class " + tag + ": no such view type");
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }

        /// <summary>An element's attributes, as IAttributeSet for view constructors and by name for ViewInflated.</summary>
        private sealed class AttributeSet : Java.Lang.Object, IAttributeSet
        {
            private readonly List<XAttribute> _attributes;

            public AttributeSet(XElement element)
            {
                _attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList();
                var named = new Dictionary<string, string>();
                foreach (var attribute in _attributes)
                {
                    named[KeyOf(attribute)] = attribute.Value;
                }
                Named = named;
            }

            public IReadOnlyDictionary<string, string> Named { get; }

            public int AttributeCount
            {
                get { return _attributes.Count; }
            }

            public string GetAttributeName(int index)
            {
                return _attributes[index].Name.LocalName;
            }

            public string GetAttributeValue(int index)
            {
                return _attributes[index].Value;
            }

            public string GetAttributeValue(string namespaceURI, string name)
            {
                return (string)_attributes.FirstOrDefault(a => a.Name.LocalName == name && (namespaceURI == null || a.Name.NamespaceName == namespaceURI));
            }

            private static string KeyOf(XAttribute attribute)
            {
                var ns = attribute.Name.NamespaceName;
                if (ns.Length == 0)
                {
                    return attribute.Name.LocalName;
                }
                if (ns == AndroidNamespace)
                {
                    return "android:" + attribute.Name.LocalName;
                }
                if (ns.StartsWith("http://schemas.android.com/apk/res", StringComparison.Ordinal))
                {
                    return "local:" + attribute.Name.LocalName;
                }
                var prefix = attribute.Parent.GetPrefixOfNamespace(attribute.Name.Namespace);
                return (prefix ?? ns) + ":" + attribute.Name.LocalName;
            }
        }
    }
}
