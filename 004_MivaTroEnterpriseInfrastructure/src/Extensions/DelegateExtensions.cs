/*
 * Invokes every handler in a delegate's invocation list through reflection, passing the same
 * argument array to each.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.Extensions
{
    public static class DelegateExtensions
    {
        public static void DynamicRaise(this Delegate action, params object[] args)
        {
            if (action != null)
            {
                foreach (Delegate handler in action.GetInvocationList())
                {
                    // An exception from one handler is swallowed so the remaining handlers still
                    // run.
                    try
                    {
                        handler.DynamicInvoke(args);
                    }
                    catch
                    {

                    }
                }
            }
        }
    }
}
