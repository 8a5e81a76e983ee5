/*
 * Colours a TextView's text from a bool: TrueColor when the bound value is true, and FalseColor
 * otherwise, including null. Both colours are plain properties and should be set before the first
 * value arrives, or the default Color struct is applied.
 */
using System;
using Android.Graphics;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Target;

namespace MemberPortal.Droid.V2.Bindings
{
    public class TextViewTextColorTargetBinding : MvxAndroidTargetBinding
    {
        public Color TrueColor { get; set; }

        public Color FalseColor { get; set; }

        protected TextView TextView
        {
            get
            {
                return (TextView)Target;
            }
        }

        public TextViewTextColorTargetBinding(TextView textView) : base(textView)
        {

        }

        public override Type TargetType
        {
            get
            {
                return typeof(bool);
            }
        }

        public override Cirrious.MvvmCross.Binding.MvxBindingMode DefaultMode
        {
            get { return Cirrious.MvvmCross.Binding.MvxBindingMode.OneWay; }
        }

        protected override void SetValueImpl(object target, object value)
        {
            // Null is checked before the unboxing cast, so an unset source falls to FalseColor
            // instead of throwing.
            if (value != null && (bool) value)
            {
                TextView.SetTextColor(TrueColor);
            }
            else
            {
                TextView.SetTextColor(FalseColor);
            }
        }        
    }
}
