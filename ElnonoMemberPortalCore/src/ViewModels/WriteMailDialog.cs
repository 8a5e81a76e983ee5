/*
 * Behaves exactly like LeaveAppForNavigationDialog, but stores its IsHideEnabled flag under its
 * own settings key, so the two dialogs remember their choices separately.
 */
using System.Linq.Expressions;
using Cirrious.MvvmCross.ViewModels;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Mvvm;
using Elnono.MemberPortal.Core.Resources;
namespace Elnono.MemberPortal.Core.ViewModels
{
    public class WriteMailDialog:LeaveAppForNavigationDialog
    {
        const string ConfigSettingsKeyStr = "WriteMailDialog.IsHideEnabled";

        protected override string ConfigSettingsKey
        {
            get
            {
                return ConfigSettingsKeyStr;
            }
        }
    }
}
