using System;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Objects;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace MivaTro.Enterprise.Infrastructure.Bindings
{
    /// <summary>
    /// Defines a list of bindings.
    /// </summary>
    /// <typeparam name="T">The type of binding contained by the list.</typeparam>
    public abstract class BindingList<T> : ListObject<T>, IXmlPropertyReader where T : IBinding
    {
        /// <summary>
        /// Creates an instance of the generic type.
        /// </summary>
        /// <param name="text">Text of the binding to create.</param>
        public abstract T CreateBinding(string text);

        /// <summary>
        /// Constructs an instance of the binding list with the given parent.
        /// </summary>
        /// <param name="parent">The parent object of the binding list.</param>
        protected BindingList(IBindingParent parent)
        {
            // The parent is set once and is not passed to the base list.
            Parent = parent;
        }

        /// <summary>
        /// Name of the items in this list.
        /// </summary>
        public override string ItemName
        {
            get { return "Binding"; }
        }

        /// <summary>
        /// Gets the parent object of this list.
        /// </summary>
        protected IBindingParent Parent { get; private set; }

        /// <summary>
        /// Creates and inserts a new item in this list.
        /// </summary>
        /// <param name="text">Text of the item to create and insert into this list.</param>
        /// <returns>Item that was created and inserted into this list.</returns>
        public virtual T Add(string text)
        {
            // CreateBinding only builds the item. Events are wired in OnItemAdded, not here.
            var item = CreateBinding(text);
            Add(item);
            return item;
        }

        /// <summary>
        /// Called after an item has been added to the list.
        /// </summary>
        /// <param name="item">Item that was added to the list.</param>
        protected override void OnItemAdded(T item)
        {
            // Base handling runs first. Subscriptions then follow, so ListChanged observers see an
            // item whose events already forward.
            base.OnItemAdded(item);
            // Each item's events are re-raised by the list, so observers subscribe once to the
            // list instead of to every binding.
            item.TargetChanged += OnBindingTargetChanged;
            item.TargetValueChanged += OnBindingTargetValueChanged;
            ListChanged.Raise(this, new BindingListChangeEventArgs(item, BindingListChangeEventArgs.ListChangeType.Add));
        }

        /// <summary>
        /// Called after an item has been removed from the list.
        /// </summary>
        /// <param name="item">Item that was removed from the list.</param>
        protected override void OnItemRemoved(T item)
        {
            base.OnItemRemoved(item);
            // Unsubscribing stops a removed binding from forwarding through this list and from
            // keeping a reference to it.
            item.TargetChanged -= OnBindingTargetChanged;
            item.TargetValueChanged -= OnBindingTargetValueChanged;
            ListChanged.Raise(this, new BindingListChangeEventArgs(item, BindingListChangeEventArgs.ListChangeType.Remove));
        }

        /// <summary>
        /// Occurs when an item in the list has been added or removed.
        /// </summary>
        public event EventHandler<BindingListChangeEventArgs> ListChanged;

        /// <summary>
        /// Occurs when the value for the property of an object has changed.
        /// </summary>
        public event EventHandler<BindingNotificationEventArgs> TargetChanged;

        /// <summary>
        /// Occurs when the value for the name of an object has changed.
        /// </summary>
        public event EventHandler<BindingNotificationEventArgs> TargetValueChanged;

        private void OnBindingTargetChanged(object sender, BindingNotificationEventArgs args)
        {
            // The sender becomes the list. The args pass through unchanged, so args.Binding still
            // names the binding that raised the event.
            TargetChanged.Raise(this, args);
        }

        private void OnBindingTargetValueChanged(object sender, BindingNotificationEventArgs args)
        {
            TargetValueChanged.Raise(this, args);
        }

        /// <summary>
        /// A child without a Target node passes null to CreateBinding. Subclasses must accept that.
        /// </summary>
        void IXmlPropertyReader.ReadProperties(XmlType type, XmlTypeNode node)
        {
            foreach (var bindingNode in node.ChildNodes)
            {
                var targetNode = bindingNode.GetNode("Target");
                var target = targetNode == null ? null : targetNode.Text;
                var item = CreateBinding(target);
                // Properties are read before Add, so ListChanged observers receive a fully read
                // binding.
                bindingNode.ReadProperties(item);
                Add(item);
            }
        }
    }
}
