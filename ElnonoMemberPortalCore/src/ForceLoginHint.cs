/*
 * Empty presentation hint; a presenter acts on its type alone.
 */
using Cirrious.MvvmCross.ViewModels;

namespace Elnono.MemberPortal.Core
{
    public class ForceLoginHint: MvxPresentationHint
    {
    }
}
