using System;
using System.Drawing;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
    /// <summary>
    /// A column of components that together give a colour. Setting Color from code raises no
    /// event; typing in any component raises ComponentValueChanged.
    /// </summary>
    internal abstract class ColorSpace : UserControl
    {
        protected readonly ColorSpaceComponent[] components;

        protected ColorSpace(params ColorSpaceComponent[] components)
        {
            this.components = components;

            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true };
            foreach (ColorSpaceComponent component in components)
            {
                component.ComponentValueChanged += OnComponentValueChanged;
                panel.Controls.Add(component);
            }

            Controls.Add(panel);
            AutoSize = true;
        }

        internal event ColorSpaceEventHandler ComponentValueChanged;

        internal abstract Color Color { get; set; }

        private void OnComponentValueChanged(ColorSpaceComponent sender, EventArgs e)
        {
            if (ComponentValueChanged != null)
                ComponentValueChanged(this, e);
        }
    }
}
