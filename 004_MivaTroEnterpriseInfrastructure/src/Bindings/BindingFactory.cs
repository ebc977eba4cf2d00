using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace MivaTro.Enterprise.Infrastructure.Bindings
{
    /// <summary>
    /// Defines a single instance that builds bindings from descriptors.
    /// </summary>
    public class BindingFactory
    {
        /// <summary>
        /// The single instance is created when the type first initializes. The constructor is
        /// private, so Instance is the only way to obtain it.
        /// </summary>
        static BindingFactory()
        {
            Instance = new BindingFactory();
        }

        private BindingFactory()
        {
            // Starts empty. Create returns only orphan bindings until descriptors are added. The
            // setter lets callers replace the whole list.
            BindingDescriptors = new List<BindingFactoryDescriptor>();
        }

        /// <summary>
        /// Gets the static instance of this class.
        /// </summary>
        public static BindingFactory Instance { get; private set; }

        /// <summary>
        /// Gets the binding descriptors of this factory.
        /// </summary>
        public IList<BindingFactoryDescriptor> BindingDescriptors { get; set; }

        /// <summary>
        /// Returns an instance of <see cref="IBinding"/> for the specified text parsed using the registered bindings.
        /// </summary>
        /// <param name="parent">An <see cref="IBindingParent"/> that is the parent of the binding.</param>
        /// <param name="text">A <see cref="String"/> to create the binding for.</param>
        /// <returns>An <see cref="IBinding"/> instance that represents the text with the parent.</returns>
        public IBinding Create(IBindingParent parent, string text)
        {
            // Null text never reaches the pattern match. It yields an orphan with empty Text.
            if (text == null)
            {
                return new OrphanBinding(parent) { Text = String.Empty };
            }

            // Reached only for non-null text. A null parent throws here.
            var parentType = parent.GetType();
            // Descriptors are tried in list order and the first match wins, so registration order
            // sets priority. A descriptor applies when the parent's runtime type is its
            // BindingParentType or derives from it.
            foreach (var descriptor in BindingDescriptors.Where(x => x.BindingParentType.IsAssignableFrom(parentType)))
            {
                // IsMatch succeeds on a match anywhere in the text unless the pattern is anchored.
                if (Regex.IsMatch(text, descriptor.Pattern))
                {
                    // OutputBindingType must implement IBinding and have a public constructor that
                    // takes the parent as its only argument, otherwise Activator or the cast
                    // throws.
                    var outputBinding = (IBinding)Activator.CreateInstance(descriptor.OutputBindingType, parent);
                    outputBinding.Text = text;
                    return outputBinding;
                }
            }
            // When nothing matches, the original text is kept on the orphan.
            return new OrphanBinding(parent) { Text = text };
        }
    }
}
