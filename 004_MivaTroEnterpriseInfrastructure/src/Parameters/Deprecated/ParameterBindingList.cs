using System;
using MivaTro.Enterprise.Infrastructure.Objects;

namespace MivaTro.Enterprise.Infrastructure.Parameters.Deprecated
{
    /// <summary>
    /// The binding texts of a parameter. ItemAdded and ItemRemoved come from ListObject; setting an
    /// item through the indexer raises ItemChanged.
    /// </summary>
    public class ParameterBindingList : ListObject<string>
    {
        public event Action<string> ItemChanged;

        public override string this[int index]
        {
            get { return base[index]; }
            set
            {
                base[index] = value;
                if (ItemChanged != null)
                {
                    ItemChanged(value);
                }
            }
        }
    }
}
