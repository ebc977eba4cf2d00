/*
 * A list entry that always starts disabled and keeps a fixed index. The index is exposed read-only
 * and hidden from property grids through Browsable(false).
 */
using System;
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.UserInterface.Attributes;

namespace MivaTro.Enterprise.Infrastructure.Objects
{
    [Serializable]
    public class ListItemObject : EnabledObject
    {
        protected int index;

        public ListItemObject(int index)
        {
            this.index = index;
            this.enabled = false;
        }

        #region Public Operations

        [Browsable(false)] 
        public int Index
        {
            get
            {
                return this.index;
            }
        }

        #endregion
    }
}
