/*
 * Lets an MvvmCross fluent binding set run a callback when a view-model property changes, by
 * binding a BindingTrigger's Value to that property.
 */
using System;
using System.Linq.Expressions;
using Cirrious.MvvmCross.Binding.BindingContext;

namespace Elnono.PellaNia.Framework.Droid.Mvvm
{
    public static class BindingExtension
    {
        /// <summary>
        /// Binds the trigger's Value to the source property, so the action runs when the bound
        /// value arrives. The property's type is the action's, so callers need not name it.
        /// </summary>
        public static BindingTrigger<TValue> BindTrigger<TOwningTarget, TSource, TValue>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, 
            Expression<Func<TSource, TValue>> sourceProperty,
            Action<TValue> action,
            bool triggerAlways = false)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            BindingTrigger<TValue> bindingTrigger = new BindingTrigger<TValue>(action, triggerAlways);
            // The To call needs a Func<TSource, object>, so the property body is wrapped in a
            // conversion to object. Value types are boxed by this conversion.
            set.Bind(bindingTrigger).For(t => t.Value).To(Expression.Lambda<Func<TSource, object>>(Expression.Convert(sourceProperty.Body, typeof(object)), sourceProperty.Parameters));
            return bindingTrigger;
        }
    }

    /// <summary>
    /// The binding writes to Value, and the setter decides whether to invoke the action.
    /// </summary>
    public class BindingTrigger<T>
    {
        private readonly Action<T> _action;
        private readonly bool _triggerAlways;
        private bool _valueInitialized;

        private T _value;

        public T Value
        {
            get { return this._value; }
            set
            {
                T oldValue = this._value;
                this._value = value;

                // The first set always fires, even when the value equals the default. After that,
                // the action runs only on a change unless triggerAlways is set. For an int
                // trigger, setting 0, then 0, then 5 runs the action for the first 0 and for 5.
                if (this._triggerAlways || !this._valueInitialized || !Object.Equals(this._value, oldValue))
                {
                    this._action(this._value);
                }

                // This runs after the action, so if the action throws, the next set fires again as
                // if it were the first.
                this._valueInitialized = true;
            }
        }

        public BindingTrigger(Action<T> action, bool triggerAlways = false)
        {
            this._action = action;
            this._triggerAlways = triggerAlways;
        }
    }
}
