/*
 * Each method subscribes to an event or reads and writes a property on one widget or binding
 * interface. This keeps those members referenced from IL, so the linker keeps them even though
 * bindings reach them only by name from layout XML. Each lambda's job is to name the members it
 * touches.
 */
using System;
using Android.Text;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore.IoC;

namespace MemberPortal.Droid.V2
{
    /// <summary>
    /// Some reflection wiring so Xamarin Studio/MSBuild detects MvvmCross binding dependencies properly
    /// (since bindings are accessed through XML instead of direct IL).
    /// </summary>
    public class LinkerPleaseInclude
    {
        public void Include(ScrollView sc)
        {
            sc.Visibility = ViewStates.Visible;
        }

        public void Include(Button button)
        {
            // References Click plus the Text getter and setter that a text binding on a Button
            // uses.
            button.Click += (s, e) => button.Text = button.Text ?? "";
        }

        public void Include(CheckBox checkBox)
        {
            // Touches CheckedChange and both sides of Checked, the members a two-way checked
            // binding reads and writes.
            checkBox.CheckedChange += (sender, args) => checkBox.Checked = !checkBox.Checked;
        }

        public void Include(Switch @switch)
        {
            @switch.CheckedChange += (sender, args) => @switch.Checked = !@switch.Checked;
        }

        public void Include(View view)
        {
            view.Click += (s, e) => view.ContentDescription = view.ContentDescription ?? "";
        }

        public void Include(TextView text)
        {
            // Text and TextChanged are referenced inside the handler and Hint outside it, covering
            // both text and hint bindings.
            text.TextChanged += (sender, args) => text.Text = text.Text ?? "";
            text.Hint = text.Hint ?? "";
        }

        public void Include(CheckedTextView text)
        {
            text.TextChanged += (sender, args) => text.Text = text.Text ?? "";
            text.Hint = text.Hint ?? "";
        }

        public void Include(CompoundButton cb)
        {
            cb.CheckedChange += (sender, args) => cb.Checked = !cb.Checked;
        }

        public void Include(SeekBar sb)
        {
            // References ProgressChanged and both the Progress getter and setter.
            sb.ProgressChanged += (sender, args) => sb.Progress = sb.Progress + 1;
        }

        public void Include(Android.App.Activity act)
        {
            act.Title = act.Title ?? "";
        }

        public void Include(System.Collections.Specialized.INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) =>
                {
                    // Formatting reads all five event-args properties so their getters are
                    // referenced; the result is discarded.
                    var foo = String.Format("{0}{1}{2}{3}{4}", e.Action, e.NewItems, e.NewStartingIndex, e.OldItems, e.OldStartingIndex);
                };
        }

        public void Include(System.Windows.Input.ICommand command)
        {
            command.CanExecuteChanged += (s, e) =>
            {
                // Names CanExecuteChanged, CanExecute and Execute, the three members a command
                // binding uses, each called with a null parameter.
                if (command.CanExecute(null))
                    command.Execute(null);
            };
        }

        public void Include(MvxPropertyInjector injector)
        {
            // Assigning a new instance references the parameterless constructor of
            // MvxPropertyInjector.
            injector = new MvxPropertyInjector();
        }

        public void Include(System.ComponentModel.INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) =>
            {
                var name = e.PropertyName;
            };
        }

        public void IncludeClick(ImageButton view)
        {
            // Keeps the Click event on ImageButton referenced; the handler does nothing.
            view.Click += (s, e) => 
            { return; };
        }
    }
}
