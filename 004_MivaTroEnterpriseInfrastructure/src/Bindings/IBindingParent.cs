using System;
using System.Collections.Generic;

namespace MivaTro.Enterprise.Infrastructure.Bindings
{
    /// <summary>
    /// Defines an type that contains bindings.
    /// </summary>
    public interface IBindingParent
    {
        /// <summary>
        /// An event that is raised when a binding is added or removed from this binding parent.
        /// </summary>
        event EventHandler<BindingListChangeEventArgs> BindingListChanged;

        /// <summary>
        /// An event that is raised when the target of a binding has changed.
        /// </summary>
        event EventHandler<BindingNotificationEventArgs> BindingTargetChanged;

        /// <summary>
        /// Gets bindings of this parent.
        /// </summary>
        IEnumerable<IBinding> Bindings { get; }
        
        /// <summary>
        /// Adds the specified binding.
        /// </summary>
        /// <param name="binding">A binding to add.</param>
        void Add(IBinding binding);

        /// <summary>
        /// Adds a binding to the list and places it's target at the specified location.
        /// </summary>
        /// <param name="binding">A binding to add.</param>
        /// <param name="location">The preferred position in the target.  For example, a <see cref="Point"/>.</param>
        void Add(IBinding binding, object location);

        /// <summary>
        /// Removes the specified binding from the binding list and restores the item back to it's value when this specification 
        /// was created.
        /// </summary>
        /// <exception cref="InvalidOperationException">No <see cref="IPropertyList"/> target is bound by this <see cref="IBindingParent"/>.</exception>
        /// <param name="binding">The binding instance to remove.</param>
        /// <returns>The value for the specified <paramref name="binding"/>.</returns>
        object Remove(IBinding binding);

        /// <summary>
        /// Disables all bindings in this parent.
        /// </summary>
        void DisableBindings();

        /// <summary>
        /// Enables all bindings in this parent.
        /// </summary>
        void EnableBindings();
    }
}
