/*
 * Kinds of control a control panel can hold, as returned by IControlPanelObject.Type; only Button,
 * FilePicker and TextBox carry a resource image name.
 */
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.ChannelBox.Scene.Controls
{
    public enum ControlPanelObjectType
    {
        None,

        ActionOffset,

        [ResourceImageName("button_blank")]
        Button,

        CheckBox,

        ComboBox,

        [ResourceImageName("file_picker")]
        FilePicker,

        GroupBox,

        ImageComboBox,

        Label,

        Proxy,

        RadioButton,

        RichText,

        Spinner,

        [ResourceImageName("text_box_blank")]
        TextBox,

        Time,

        VbScript
    }
}
