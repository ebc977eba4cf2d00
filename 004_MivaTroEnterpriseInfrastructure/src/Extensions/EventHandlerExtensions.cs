/*
 * Null-safe raise for generic EventHandler events, doing nothing when no subscriber is attached.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.Extensions
{
    public static class EventHandlerExtensions
    {
        public static void Raise<TArgs>(this EventHandler<TArgs> handler, object sender, TArgs args) where TArgs : EventArgs
        {
            if (handler != null)
                handler(sender, args);
        }
    }
}
