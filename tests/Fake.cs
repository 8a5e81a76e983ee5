/*
 * Implements any interface at runtime through DispatchProxy as a recording double. Every call is
 * logged with its method name and arguments, and its result comes from an Answers entry keyed by
 * that name. Property accessors appear under their accessor names, such as "get_Session". Wrap
 * fits each result to the method's return type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace MemberPortal.Tests
{
    /// <summary>
    /// A recording test double for an interface: every call is kept, answers come from Answers by
    /// method name, else a completed task or the default value.
    /// </summary>
    public class Fake<T> : DispatchProxy where T : class
    {
        public List<(string Name, object[] Args)> Calls { get; } = new List<(string, object[])>();

        public Dictionary<string, Func<object[], object>> Answers { get; } = new Dictionary<string, Func<object[], object>>();

        public T Object => (T)(object)this;

        /// <summary>
        /// DispatchProxy.Create returns the proxy typed as T; it is also a Fake&lt;T&gt;, which
        /// gives access to Calls and Answers.
        /// </summary>
        public static Fake<T> Create() => (Fake<T>)(object)DispatchProxy.Create<T, Fake<T>>();

        public IEnumerable<object[]> CallsTo(string name) => Calls.Where(c => c.Name == name).Select(c => c.Args);

        protected override object Invoke(MethodInfo method, object[] args)
        {
            // Calls is locked because concurrent async callers can reach the proxy at the same
            // time.
            lock (Calls)
            {
                Calls.Add((method.Name, args));
            }
            if (Answers.TryGetValue(method.Name, out var answer))
                return Wrap(method.ReturnType, answer(args));
            return Wrap(method.ReturnType, null);
        }

        private static object Wrap(Type type, object value)
        {
            // An answer may return a ready Task, which is passed through; plain values get
            // wrapped. With no answer, Task<int> becomes FromResult(0) and Task<string> becomes
            // FromResult<string>(null).
            if (type == typeof(Task))
                return value as Task ?? Task.CompletedTask;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
            {
                if (value is Task)
                    return value;
                var inner = type.GetGenericArguments()[0];
                value ??= inner.IsValueType ? Activator.CreateInstance(inner) : null;
                return typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(inner).Invoke(null, new[] { value });
            }
            // Non-task methods get the value or the type's default; void gives null.
            return value ?? (type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null);
        }
    }
}
