/*
 * Maps a bound event-category value onto one of four line drawables and sets it as the background
 * of a LinearLayout, with the plain blue line as the fallback. MvvmCross hands each new source
 * value to SetValue, which this class overrides to do all the work, so SetValueImpl is left empty.
 * The binding is one-way, so nothing flows back from the view to the source.
 */
using System;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Target;
using Elnono.MemberPortal.Contracts.DataTransferObjects;

namespace MemberPortal.Droid.V2.Bindings
{
    public class EventShapeBackgroundTargetBinding : MvxAndroidTargetBinding
    {
        /// <summary>
        /// Kept as the concrete layout type so SetValue can call SetBackgroundResource without
        /// casting Target.
        /// </summary>
        private readonly LinearLayout _linearLayout;

        public EventShapeBackgroundTargetBinding(LinearLayout view) : base(view)
        {
            _linearLayout = view;
        }

        protected override void SetValueImpl(object target, object value)
        {
            
        }

        public override void SetValue(object value)
        {
            // The as-cast gives null for a null value or for anything that is not a boxed
            // EventCategory, such as a string, and that sends it to the else branch below.
            var categoryValue = value as EventCategory?;

            if (categoryValue != null)
            {
                switch (categoryValue)
                {
                        case EventCategory.Applications:
                    _linearLayout.SetBackgroundResource(Resource.Drawable.event_blue_line);
                    break;
                case EventCategory.MLW:
                    _linearLayout.SetBackgroundResource(Resource.Drawable.event_blue_light_line);
                    break;
                case EventCategory.Kickoff:
                    _linearLayout.SetBackgroundResource(Resource.Drawable.event_light_blue_line);
                    break;
                case EventCategory.Deadline:
                    _linearLayout.SetBackgroundResource(Resource.Drawable.event_dark_blue_line);
                    break;
                    // Categories without a case of their own share the Applications drawable.
                    default:
                    _linearLayout.SetBackgroundResource(Resource.Drawable.event_blue_line);
                    break;
                }
            }
            else
            {
                _linearLayout.SetBackgroundResource(Resource.Drawable.event_blue_line);
            }
            
        }

        public override Type TargetType
        {
            get
            { 
                return typeof(EventCategory); 
            }
        }

        public override Cirrious.MvvmCross.Binding.MvxBindingMode DefaultMode
        {
            get { return Cirrious.MvvmCross.Binding.MvxBindingMode.OneWay; }
        }
    }
}
