using System;

namespace MivaTro.Enterprise.Infrastructure.Bindings
{
    /// <summary>
    /// Defines the data of an event that is raised when a binding is added to or removed from a list.
    /// </summary>
    public class BindingListChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new instance with the specified binding and type of change.
        /// </summary>
        /// <param name="binding">The binding that was added or removed.</param>
        /// <param name="changeType">The type of change.</param>
        public BindingListChangeEventArgs(IBinding binding, ListChangeType changeType)
        {
            // The binding is stored as given, without a null check. Add is 0 and Remove is 1, set
            // explicitly so the values stay fixed if members are reordered.
            Binding = binding;
            ChangeType = changeType;
        }

        /// <summary>
        /// Gets the binding that was added or removed.
        /// </summary>
        public IBinding Binding { get; private set; }

        /// <summary>
        /// Gets the type of change.
        /// </summary>
        public ListChangeType ChangeType { get; private set; }

        /// <summary>
        /// Defines the types of change of a binding list.
        /// </summary>
        public enum ListChangeType
        {
            /// <summary>
            /// A binding was added.
            /// </summary>
            Add = 0,

            /// <summary>
            /// A binding was removed.
            /// </summary>
            Remove = 1
        }
    }
}
