/*
 * Null-safe invoke helpers for Action delegates with zero, one or two arguments: each does nothing
 * when no handler is attached, otherwise calls it synchronously.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.Extensions
{
    public static class ActionExtensions
    {
        public static void Raise(this Action action)
        {
            if (action != null)
                action();
        }

        public static void Raise<T>(this Action<T> action, T arg)
        {
            if (action != null)
                action(arg);
        }

        public static void Raise<T1, T2>(this Action<T1, T2> action, T1 arg1, T2 arg2)
        {
            if (action != null)
                action(arg1, arg2);
        }
    }
}
