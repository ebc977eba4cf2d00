using System;

namespace MivaTro.Enterprise.Infrastructure.Bindings
{
    /// <summary>
    /// Defines the data of an event that is raised by a binding.
    /// </summary>
    public class BindingNotificationEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new instance for the specified binding.
        /// </summary>
        /// <param name="binding">The binding that raised the event.</param>
        public BindingNotificationEventArgs(IBinding binding)
        {
            // BindingList forwards this same instance, so Binding stays the originating binding
            // even when the sender is the list.
            Binding = binding;
        }

        /// <summary>
        /// Gets the binding that raised the event.
        /// </summary>
        public IBinding Binding { get; private set; }
    }
}
