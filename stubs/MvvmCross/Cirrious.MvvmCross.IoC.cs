// Stand-in for MvvmCross 3's Cirrious.MvvmCross.IoC namespace: the app imports it (MemberPortalKeys.cs,
// LeaveAppForNavigationDialog.cs) but uses none of its types, so it only has to exist.
namespace Cirrious.MvvmCross.IoC
{
    internal static class NamespaceHolder
    {
    }
}
