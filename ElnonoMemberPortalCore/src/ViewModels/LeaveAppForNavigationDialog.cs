/*
 * Confirmation dialog with a persisted IsHideEnabled flag. The constructor loads the flag from
 * settings, and both commands write it back before raising Closed. Result tells the listener
 * whether the user accepted. Subclasses keep their own stored flag by overriding
 * ConfigSettingsKey.
 */
using System.Linq.Expressions;
using Cirrious.MvvmCross.ViewModels;
using Elnono.PellaNia.Framework.Core;
using Elnono.PellaNia.Framework.Mvvm;
using Elnono.MemberPortal.Core.Resources;
using System;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.IoC;

namespace Elnono.MemberPortal.Core.ViewModels
{
    public class LeaveAppForNavigationDialog : BaseDialog
    {
        const string ConfigSettingsKeyStr = "LeaveAppForNavigationDialog.IsHideEnabled2";

        bool _result = false;
        bool _isHideEnabled = false;

        public bool IsHideEnabled
        {
            get { return _isHideEnabled; }
            set { _isHideEnabled = value; RaisePropertyChanged(() => IsHideEnabled); }
        }

        public bool Result
        {
            get { return _result; }
            set { _result = value; RaisePropertyChanged(() => Result); }
        }

        public InvokerCommand AcceptCommand { get; private set; }

        public InvokerCommand CancelCommand { get; private set; }

        /// <summary>
        /// LoadSettings reads this key from the base constructor, so an override must not rely on
        /// subclass fields that the subclass constructor sets.
        /// </summary>
        protected virtual string ConfigSettingsKey
        {
            get
            {
                return ConfigSettingsKeyStr;
            }
        }

        public LeaveAppForNavigationDialog()
        {
            AcceptCommand = new InvokerCommand(Accept);
            CancelCommand = new InvokerCommand(Cancel);
            LoadSettings();
        }

        private void LoadSettings()
        {
            bool isHideEnabled;
            // A missing or unparseable stored value counts as false; only text that
            // Boolean.TryParse accepts, such as "True", turns the flag on.
            if (!Boolean.TryParse(Hudaf.Settings.Load(ConfigSettingsKey), out isHideEnabled))
            {
                isHideEnabled = false;
            }
            IsHideEnabled = isHideEnabled;
        }

        private void SaveSettings()
        {
            Hudaf.Settings.Save(ConfigSettingsKey, IsHideEnabled.ToString());
        }

        private void Cancel()
        {
            Result = false;
            // Cancelling clears the flag before saving, so a cancel always stores false whatever
            // the user had ticked.
            IsHideEnabled = false;
            SaveSettings();
            Close();
        }

        private void Accept()
        {
            Result = true;
            SaveSettings();
            Close();
        }
    }
}
