using System;

namespace MivaTro.Enterprise.Infrastructure.Bindings
{
    /// <summary>
    /// Defines an object that describes a binding.
    /// </summary>
    public class BindingFactoryDescriptor
    {
        /// <summary>
        /// Creates a new <see cref="BindingFactoryDescriptor"/> with the specified template text, parent type, and output type.
        /// </summary>
        /// <param name="pattern">A template pattern to match with the text.</param>
        /// <param name="parentType">The type of parent that is required for this binding.</param>
        /// <param name="outputType">The type for the binding that is outputted by a match.</param>
        public BindingFactoryDescriptor(string pattern, Type parentType, Type outputType)
        {
            // No argument is checked here. A null parent type or pattern fails only later, inside
            // BindingFactory.Create.
            Pattern = pattern;
            BindingParentType = parentType;
            OutputBindingType = outputType;
        }

        /// <summary>
        /// Gets or sets the parent type of this binding.
        /// </summary>
        public Type BindingParentType { get; set; }

        /// <summary>
        /// Gets or sets the output type of the target binding.
        /// </summary>
        public Type OutputBindingType { get; set; }

        /// <summary>
        /// Gets or sets template pattern to match with the text.
        /// </summary>
        public string Pattern { get; set; }
    }
}
