/*
 * Stores a renderer type through ValueAttribute so that it can be attached as an attribute.
 */
using System;
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemRenderers {

    public class SubItemRendererAttribute : ValueAttribute {

        public SubItemRendererAttribute(Type rendererType) : base(rendererType) {
        }
    }
}
