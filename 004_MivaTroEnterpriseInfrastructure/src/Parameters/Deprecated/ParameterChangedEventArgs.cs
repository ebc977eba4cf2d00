using System;

namespace MivaTro.Enterprise.Infrastructure.Parameters.Deprecated
{
    /// <summary>
    /// Raised when a parameter's value changes; OldValue is the text it held before.
    /// </summary>
    public class ParameterChangedEventArgs : EventArgs
    {
        public ParameterChangedEventArgs(Parameter parameter, string oldValue)
        {
            Parameter = parameter;
            OldValue = oldValue;
        }

        public Parameter Parameter { get; private set; }

        public string OldValue { get; private set; }
    }
}
