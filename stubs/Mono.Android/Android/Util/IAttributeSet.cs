// Stand-in for Xamarin.Android's Android.Util.IAttributeSet: the XML attributes a view is inflated with.
namespace Android.Util
{
    using Android.Runtime;

    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }

        string GetAttributeName(int index);

        string GetAttributeValue(int index);

        string GetAttributeValue(string namespaceURI, string name);
    }
}
