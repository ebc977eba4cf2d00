/*
 * Flag enums whose values are written into the native LVGROUP structure by the group collection's
 * SendGroupInfo.
 */
using System;
using System.ComponentModel;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor
{
    #region LINESTYLE

    [Flags]
    public enum GroupState : uint
    {
        /// <summary>
        /// EXPANDED is zero, so it adds nothing when combined; collapsing sends COLLAPSIBLE |
        /// COLLAPSED together.
        /// </summary>
        COLLAPSIBLE = 0x00000008,
        COLLAPSED = 0x00000001,
        EXPANDED = 0x00000000
    }

    [Flags]
    public enum LVGFlags : uint
    {
        TOP = 1,
        VCENTER = 2,
        BOTTOM = 3
    }

    /// <summary>
    /// Marks which LVGROUP members the control should read.
    /// </summary>
    [Flags]
    public enum ListViewGroupMask : uint
    {
        [Description("pszHeader member is valid")]
        Header = 0x0001,

        [Description("iGroupId member is valid")]
        GroupId = 0x0010,

        [Description("g is valid")]
        State = 0x0004,

        [Description("uAlign is valid")]
        uAlign = 0x0008,

        [Description("pszSubtitle is valid")]
        Subtitle = 0x00000100
    }


    #endregion
}
