// Stand-in for MvvmCross 3's binding engine (Cirrious.MvvmCross.Binding.Bindings), written from what the app's bindings need:
// a source path with dots followed through INotifyPropertyChanged, values pushed to the target on the UI thread, and
// two-way targets writing back to the source.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.Bindings.Target;
using Cirrious.MvvmCross.Binding.Droid;

namespace Cirrious.MvvmCross.Binding.Bindings
{
    /// <summary>
    /// A binding whose source follows the binding context's DataContext.
    /// </summary>
    public interface IMvxUpdateableBinding : IDisposable
    {
        object DataContext { set; }
    }

    /// <summary>
    /// "Target Path": the target name and the source path (property names separated by dots, each may carry a list index as
    /// in LatestEvents[0].Title; empty or "." is the source itself).
    /// </summary>
    internal class MvxBindingDescription
    {
        public MvxBindingDescription(string targetName, string sourcePath, MvxBindingMode mode = MvxBindingMode.Default)
        {
            TargetName = targetName;
            SourcePath = sourcePath;
            Mode = mode;
        }

        public string TargetName { get; private set; }

        public string SourcePath { get; private set; }

        public MvxBindingMode Mode { get; private set; }

        /// <summary>
        /// Parses the MvxBind text "Text UserName; Click LoginCommand; Visible Message.IsRead".
        /// </summary>
        public static IEnumerable<MvxBindingDescription> Parse(string text)
        {
            foreach (var part in text.Split(';'))
            {
                var trimmed = part.Trim();
                if (trimmed.Length == 0)
                {
                    continue;
                }
                var space = trimmed.IndexOfAny(new[] { ' ', '\t' });
                yield return space < 0
                    ? new MvxBindingDescription(trimmed, "")
                    : new MvxBindingDescription(trimmed.Substring(0, space), trimmed.Substring(space + 1).Trim());
            }
        }
    }

    /// <summary>
    /// Source path to one target binding. Source changes go to the target on the UI thread; for TwoWay and OneWayToSource
    /// the target's changes are written to the last property of the path.
    /// </summary>
    internal class MvxFullBinding : IMvxUpdateableBinding
    {
        private readonly IMvxTargetBinding _targetBinding;
        private readonly string[] _path;
        private readonly MvxBindingMode _mode;
        private readonly object _lock = new object();
        private MvxSourcePathObserver _source;
        private bool _isUpdatingSource;
        private bool _disposed;

        public MvxFullBinding(object dataContext, string sourcePath, IMvxTargetBinding targetBinding, MvxBindingMode mode)
        {
            _targetBinding = targetBinding;
            _path = (sourcePath ?? "").Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToArray();
            _mode = mode == MvxBindingMode.Default ? targetBinding.DefaultMode : mode;
            if (_mode == MvxBindingMode.TwoWay || _mode == MvxBindingMode.OneWayToSource)
            {
                _targetBinding.SubscribeToEvents();
                _targetBinding.ValueChanged += OnTargetValueChanged;
            }
            DataContext = dataContext;
        }

        public object DataContext
        {
            set
            {
                lock (_lock)
                {
                    if (_disposed)
                    {
                        return;
                    }
                    if (_source != null)
                    {
                        _source.Dispose();
                    }
                    _source = new MvxSourcePathObserver(value, _path);
                    if (_mode != MvxBindingMode.OneTime)
                    {
                        _source.Changed += OnSourceChanged;
                    }
                }
                if (_mode == MvxBindingMode.OneWayToSource)
                {
                    return;
                }
                UpdateTarget();
            }
        }

        private void OnSourceChanged()
        {
            if (!_isUpdatingSource)
            {
                UpdateTarget();
            }
        }

        private void UpdateTarget()
        {
            MvxSourcePathObserver source;
            lock (_lock)
            {
                source = _source;
            }
            var value = MvxValueConversion.MakeSafe(source.Value, _targetBinding.TargetType);
            MvxAndroidHost.Run(() =>
            {
                lock (_lock)
                {
                    if (_disposed || source != _source)
                    {
                        return;
                    }
                }
                try
                {
                    _targetBinding.SetValue(value);
                }
                catch (Exception exception)
                {
                    // MvvmCross 3 traces a failing target update and goes on.
                    Mvx.Error("Binding: problem updating the target {0}: {1}", string.Join(".", _path), exception);
                }
            });
        }

        private void OnTargetValueChanged(object sender, MvxTargetChangedEventArgs args)
        {
            MvxSourcePathObserver source;
            lock (_lock)
            {
                source = _source;
            }
            if (source == null)
            {
                return;
            }
            _isUpdatingSource = true;
            try
            {
                source.SetValue(args.Value);
            }
            finally
            {
                _isUpdatingSource = false;
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                if (_disposed)
                {
                    return;
                }
                _disposed = true;
                if (_source != null)
                {
                    _source.Dispose();
                }
            }
            _targetBinding.ValueChanged -= OnTargetValueChanged;
            _targetBinding.Dispose();
        }
    }

    /// <summary>
    /// Follows root.A.B.C: listens to PropertyChanged on every object along the path and re-walks the rest of the path
    /// when an intermediate property changes.
    /// </summary>
    internal class MvxSourcePathObserver : IDisposable
    {
        private readonly string[] _path;
        private readonly object[] _objects;
        private readonly PropertyChangedEventHandler[] _handlers;
        private readonly object _lock = new object();
        private bool _disposed;

        public MvxSourcePathObserver(object root, string[] path)
        {
            _path = path;
            _objects = new object[Math.Max(path.Length, 1)];
            _handlers = new PropertyChangedEventHandler[_objects.Length];
            _objects[0] = root;
            Walk(0);
        }

        public event Action Changed;

        /// <summary>
        /// The value at the end of the path; null when an object along it is missing.
        /// </summary>
        public object Value
        {
            get
            {
                lock (_lock)
                {
                    var last = _objects[_objects.Length - 1];
                    if (_path.Length == 0 || last == null)
                    {
                        return last;
                    }
                    return ReadProperty(last, _path[_path.Length - 1]);
                }
            }
        }

        /// <summary>
        /// Writes the last property of the path, converted to its type; nothing when the path is broken or read-only.
        /// </summary>
        public void SetValue(object value)
        {
            object last;
            lock (_lock)
            {
                last = _objects[_objects.Length - 1];
            }
            if (_path.Length == 0 || last == null)
            {
                return;
            }
            var property = FindProperty(last.GetType(), _path[_path.Length - 1]);
            if (property == null || !property.CanWrite)
            {
                Mvx.Warning("Binding: cannot write {0} on {1}", _path[_path.Length - 1], last.GetType().Name);
                return;
            }
            try
            {
                property.SetValue(last, MvxValueConversion.MakeSafe(value, property.PropertyType), BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (ArgumentException)
            {
                Mvx.Warning("Binding: cannot write {0} to {1}.{2}", value, last.GetType().Name, property.Name);
            }
        }

        private void Walk(int fromLevel)
        {
            lock (_lock)
            {
                if (_disposed)
                {
                    return;
                }
                for (var i = fromLevel; i < _objects.Length; i++)
                {
                    Unsubscribe(i);
                    if (i > 0)
                    {
                        _objects[i] = ReadProperty(_objects[i - 1], _path[i - 1]);
                    }
                    var notifying = _objects[i] as INotifyPropertyChanged;
                    if (notifying != null && _path.Length > 0)
                    {
                        var level = i;
                        _handlers[i] = (sender, args) => OnPropertyChanged(level, args.PropertyName);
                        notifying.PropertyChanged += _handlers[i];
                    }
                }
            }
        }

        private void OnPropertyChanged(int level, string propertyName)
        {
            if (!string.IsNullOrEmpty(propertyName) && propertyName != _path[level].Split('[')[0])
            {
                return;
            }
            if (level + 1 < _objects.Length)
            {
                Walk(level + 1);
            }
            var handler = Changed;
            if (handler != null)
            {
                handler();
            }
        }

        private void Unsubscribe(int level)
        {
            var notifying = _objects[level] as INotifyPropertyChanged;
            if (notifying != null && _handlers[level] != null)
            {
                notifying.PropertyChanged -= _handlers[level];
            }
            _handlers[level] = null;
        }

        /// <summary>
        /// The property's value, or for "Name[i]" the list item at i; null when the object, the property or the item is
        /// missing or the getter throws (traced).
        /// </summary>
        private static object ReadProperty(object owner, string name)
        {
            var bracket = name.IndexOf('[');
            if (bracket > 0)
            {
                var list = ReadProperty(owner, name.Substring(0, bracket)) as System.Collections.IList;
                var index = int.Parse(name.Substring(bracket + 1).TrimEnd(']'), CultureInfo.InvariantCulture);
                return list != null && index < list.Count ? list[index] : null;
            }
            var property = owner == null ? null : FindProperty(owner.GetType(), name);
            if (property == null || !property.CanRead)
            {
                return null;
            }
            try
            {
                return property.GetValue(owner, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception exception)
            {
                Mvx.Error("Binding: problem reading {0}.{1}: {2}", owner.GetType().Name, name, exception);
                return null;
            }
        }

        internal static PropertyInfo FindProperty(Type type, string name)
        {
            // The most derived declaration wins when a property is redeclared with `new`.
            for (var current = type; current != null; current = current.BaseType)
            {
                var property = current.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    return property;
                }
            }
            foreach (var face in type.GetInterfaces())
            {
                var property = face.GetProperty(name);
                if (property != null)
                {
                    return property;
                }
            }
            return null;
        }

        public void Dispose()
        {
            lock (_lock)
            {
                _disposed = true;
                Changed = null;
                for (var i = 0; i < _objects.Length; i++)
                {
                    Unsubscribe(i);
                }
            }
        }
    }

    internal static class MvxValueConversion
    {
        /// <summary>
        /// MvvmCross's truthiness: null is false, a bool is itself, a string is true when not empty, a number when not 0,
        /// any other object is true.
        /// </summary>
        public static bool ToBoolean(object value)
        {
            if (value == null)
            {
                return false;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            var text = value as string;
            if (text != null)
            {
                return text.Length > 0;
            }
            if (value is IConvertible && !(value is Enum))
            {
                try
                {
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
                }
                catch (Exception)
                {
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Converts value for a target or property of type `type`: null becomes the type's default, strings get
        /// ToString(), bools get ToBoolean, other convertible values Convert.ChangeType; what can't be converted stays as it is.
        /// </summary>
        public static object MakeSafe(object value, Type type)
        {
            if (type == null || type == typeof(object))
            {
                return value;
            }
            var underlying = Nullable.GetUnderlyingType(type);
            if (value == null)
            {
                return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            var target = underlying ?? type;
            if (target == typeof(string))
            {
                return value.ToString();
            }
            if (target == typeof(bool))
            {
                return ToBoolean(value);
            }
            try
            {
                if (target.IsEnum)
                {
                    return value is string ? Enum.Parse(target, (string)value, true) : Enum.ToObject(target, value);
                }
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                {
                    return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
                }
            }
            catch (Exception)
            {
                // An unconvertible value (e.g. "abc" for an int) is handed over unchanged, as MvvmCross 3 does.
            }
            return value;
        }
    }
}
