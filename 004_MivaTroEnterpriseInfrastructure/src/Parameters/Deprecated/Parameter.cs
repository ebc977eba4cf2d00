/*
 * Holds one named setting as a type tag plus a string, so it can be stored as XML and shown in
 * bound controls. Every assignment to Value passes through GetFormattedValue, which parses the
 * text under the current Type and rewrites it in an invariant form; when parsing fails it stores a
 * default and sets Mismatch. PropertyChanged and ValueChanged fire only if the stored string
 * actually changed. Changing Type runs that formatting again on the current text. The typed
 * getters parse the string back, fall back to the caller's default on a type or parse mismatch,
 * and GetValue picks the getter by Type.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace MivaTro.Enterprise.Infrastructure.Parameters.Deprecated
{
    public class Parameter : INotifyPropertyChanged
    {
        #region Fields

        private string name;

        private ParameterBindingList bindings;

        private ParameterType type;

        /// <summary>
        /// Stored text for every type; byte arrays are held as Base64 text.
        /// </summary>
        private string value;

        #endregion

        #region Constructors

        public Parameter()
        {
            // Goes through the Bindings setter so the list's add, change and remove events are
            // subscribed from construction on.
            Bindings = new ParameterBindingList();
        }

        /// <summary>
        /// The bytes are kept as Base64; a null array throws from Convert.ToBase64String.
        /// </summary>
        public Parameter(string name, byte[] value)
            : this()
        {
            this.name = name;
            type = ParameterType.ByteArray;
            this.value = Convert.ToBase64String(value);
        }

        public Parameter(string name, string value)
            : this()
        {
            // Fields are assigned directly, so no formatting runs and no event is raised.
            this.name = name;
            type = ParameterType.String;
            this.value = value;
        }

        public Parameter(string name, string value, ParameterType type)
            : this()
        {
            this.name = name;
            this.type = type;
            // Raise is false, so no PropertyChanged fires during construction. The text is stored
            // as given, without GetFormattedValue, so Mismatch stays false even for text the type
            // cannot parse.
            SetProperty("Value", ref this.value, value, false);
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised only when the stored string changes, with the previous string in the event args;
        /// PropertyChanged also carries "Name", "Type" and "Bindings".
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> ValueChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Set by each formatting pass: true when the last text given to Value could not be parsed
        /// for the current Type and was replaced by a default. It is not serialized and is hidden
        /// from property grids.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool Mismatch { get; private set; }

        /// <summary>
        /// The raw text of the last Value assignment, kept whether or not it parsed, so rejected
        /// input can still be shown.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public string MismatchValue { get; private set; }

        [XmlElement, ResourceDisplayName("NameText", "Name", typeof(Parameter))]
        public string Name
        {
            get { return name; }
            // Colons are stripped, so "a:b" becomes "ab", which keeps the "::" separator of
            // GetFullName unambiguous. A null name throws here.
            set { SetProperty("Name", ref name, value.Replace(":", string.Empty), true); }
        }

        /// <summary>
        /// Back-reference set by the owning ParameterList; excluded from XML.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public ParameterList ParameterList { get; set; }

        [XmlElement, ResourceDisplayName("TypeText", "Type", typeof(Parameter))]
        public ParameterType Type
        {
            get { return type; }
            set
            {
                // The new Type must be stored before the next line runs, because formatting reads
                // it.
                SetProperty("Type", ref type, value, true);
                // Reassigning the current text formats it again under the new type. Example: Value
                // "12.5" with Type switched to Integer fails long.TryParse, so Value becomes "0",
                // Mismatch is set, MismatchValue keeps "12.5" and ValueChanged fires with old
                // value "12.5".
                Value = this.value;
            }
        }

        [XmlElement, ResourceDisplayName("ValueText", "Value", typeof(Parameter))]
        public string Value
        {
            get { return value; }
            set
            {
                // Captured before formatting so ValueChanged can report what was replaced.
                var oldValue = this.value;

                SetProperty("Value", ref this.value, GetFormattedValue(value));

                // Equal text after formatting raises nothing: assigning "TRUE" to a Bool whose
                // value is already "True" formats to "True" and stops here.
                if (oldValue == this.value)
                {
                    return;
                }
                ValueChanged.Raise(this, new ParameterChangedEventArgs(this, oldValue));
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public byte[] ValueBytes
        {
            get
            {
                try
                {
                    // Behaves like GetByteArray with a null default: null for other types or for
                    // text that isn't valid Base64.
                    return Type == ParameterType.ByteArray ? Convert.FromBase64String(value) : null;
                }
                catch
                {
                    return null;
                }
            }
        }

        [XmlElement]
        [Browsable(false)]
        public ParameterBindingList Bindings
        {
            get { return bindings; }
            set
            {
                // Detaches from the old list first so that list no longer raises "Bindings"
                // changes on this parameter.
                if (bindings != null)
                {
                    bindings.ItemAdded -= OnBindingListChanged;
                    bindings.ItemChanged -= OnBindingListChanged;
                    bindings.ItemRemoved -= OnBindingListChanged;
                }
                // A null list throws on the subscription below.
                bindings = value;
                bindings.ItemAdded += OnBindingListChanged;
                bindings.ItemChanged += OnBindingListChanged;
                bindings.ItemRemoved += OnBindingListChanged;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Each typed getter returns defaultValue when Type differs or the text doesn't parse. No
        /// conversion between types is attempted, so an Integer "1" read as Boolean gives the
        /// default.
        /// </summary>
        public bool GetBoolean(bool defaultValue = false)
        {
            if (type != ParameterType.Bool)
                return defaultValue;

            bool result;
            if (!bool.TryParse(value, out result))
            {
                return defaultValue;
            }
            return result;
        }

        public byte[] GetByteArray(byte[] defaultValue = null)
        {
            try
            {
                return type == ParameterType.ByteArray ? Convert.FromBase64String(value) : defaultValue;
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public DateTime GetDateTime(DateTime defaultValue = new DateTime())
        {
            if (type != ParameterType.DateTime)
                return defaultValue;

            DateTime result;
            // Parsed with the invariant culture, the same culture GetFormattedValue writes with.
            if (!DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                return defaultValue;
            }
            return result;
        }

        public double GetDouble(double defaultValue = 0.0)
        {
            if (type != ParameterType.Double)
                return defaultValue;

            double result;
            // This parses with the invariant culture, matching the stored form.
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
            {
                return defaultValue;
            }
            return result;
        }

        public int GetInteger(int defaultValue = 0)
        {
            if (type != ParameterType.Integer)
                return defaultValue;

            int result;
            if (!int.TryParse(value, out result))
            {
                return defaultValue;
            }
            return result;
        }

        public long GetLong(long defaultValue = 0L)
        {
            if (type != ParameterType.Long)
                return defaultValue;

            long result;
            if (!long.TryParse(value, out result))
            {
                return defaultValue;
            }
            return result;
        }

        public string GetFullName()
        {
            // Doubled braces are literal braces. Example: list "Plant" and name "Speed" give
            // "{Plant::Speed}"; without a list, or with a blank list name, the result is
            // "{Speed}".
            if (ParameterList == null || String.IsNullOrWhiteSpace(ParameterList.Name))
            {
                return String.Format("{{{0}}}", Name);
            }
            return String.Format("{{{0}::{1}}}", ParameterList.Name, Name);
        }

        public string GetString()
        {
            // Returns the stored text whatever the Type, which is Base64 for byte arrays.
            return value;
        }


        public TimeSpan GetTimeSpan(TimeSpan defaultValue = new TimeSpan())
        {
            if (type != ParameterType.TimeSpan)
                return defaultValue;

            TimeSpan result;
            if (!TimeSpan.TryParse(value, out result))
            {
                return defaultValue;
            }
            return result;
        }

        /// <summary>
        /// Boxes the typed result of the getter chosen by Type, with each getter's own default on
        /// failure (false, null, DateTime.MinValue, 0 or TimeSpan.Zero); an unlisted Type value
        /// returns the raw text.
        /// </summary>
        public object GetValue()
        {
            switch (type)
            {
                case ParameterType.Bool:
                    return GetBoolean();
                case ParameterType.ByteArray:
                    return GetByteArray();
                case ParameterType.DateTime:
                    return GetDateTime();
                case ParameterType.Double:
                    return GetDouble();
                case ParameterType.Integer:
                    return GetInteger();
                case ParameterType.Long:
                    return GetLong();
                case ParameterType.String:
                    return GetString();
                case ParameterType.TimeSpan:
                    return GetTimeSpan();
                default:
                    return value;
            }
        }

        public void Set(bool parameterValue)
        {
            // SetValue assigns Type before Value so the text is formatted under the new type.
            SetValue(parameterValue, ParameterType.Bool);
        }

        public void Set(byte[] parameterValue)
        {
            // byte[] isn't IConvertible, so this overload sets Type and then Value itself, in the
            // same order as SetValue.
            Type = ParameterType.ByteArray;
            Value = Convert.ToBase64String(parameterValue);
        }

        public void Set(DateTime parameterValue)
        {
            SetValue(parameterValue, ParameterType.DateTime);
        }

        public void Set(double parameterValue)
        {
            SetValue(parameterValue, ParameterType.Double);
        }

        public void Set(int parameterValue)
        {
            SetValue(parameterValue, ParameterType.Integer);
        }

        public void Set(long parameterValue)
        {
            SetValue(parameterValue, ParameterType.Long);
        }

        public void Set(string parameterValue)
        {
            SetValue(parameterValue, ParameterType.String);
        }

        public void Set(TimeSpan parameterValue)
        {
            // TimeSpan isn't IConvertible either; its ToString gives the constant format that
            // TimeSpan.TryParse reads back.
            Type = ParameterType.TimeSpan;
            Value = parameterValue.ToString();
        }

        #endregion

        #region Auxillary Methods

        private string GetFormattedValue(string unformatted)
        {
            // Reset on every call so Mismatch reflects only this input.
            Mismatch = false;
            MismatchValue = unformatted;

            switch (Type)
            {
                case ParameterType.Bool:
                    bool boolean;
                    if (!bool.TryParse(unformatted, out boolean))
                    {
                        Mismatch = true;
                        boolean = false;
                    }
                    // Produces "True" or "False"; input that fails to parse is stored as "False".
                    return boolean.ToString(CultureInfo.InvariantCulture);

                case ParameterType.ByteArray:
                    try
                    {
                        // This only validates, and the Base64 text is kept as given; null or
                        // malformed input stores an empty string.
                        Convert.FromBase64String(unformatted);
                        return unformatted;
                    }
                    catch (Exception)
                    {
                        Mismatch = true;
                        return string.Empty;
                    }

                case ParameterType.DateTime:
                    DateTime dateTime;
                    // Unparseable text stores the invariant form of DateTime.MinValue.
                    if (!DateTime.TryParse(unformatted, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
                    {
                        Mismatch = true;
                        dateTime = new DateTime();
                    }
                    return dateTime.ToString(CultureInfo.InvariantCulture);

                case ParameterType.Double:
                    double parsedDouble;
                    // NumberStyles.Float allows no thousands separator, so "1,5" fails and stores
                    // "0" with Mismatch set, while "1.5e3" becomes "1500".
                    if (!double.TryParse(unformatted, NumberStyles.Float, CultureInfo.InvariantCulture, out parsedDouble))
                    {
                        Mismatch = true;
                        parsedDouble = 0.0;
                    }
                    return parsedDouble.ToString(CultureInfo.InvariantCulture);

                case ParameterType.Integer:
                    // Integer text is parsed as long and written back in canonical form, so "
                    // +007" becomes "7".
                    long parsedLong;
                    if (!long.TryParse(unformatted, out parsedLong))
                    {
                        Mismatch = true;
                        parsedLong = 0;
                    }
                    return parsedLong.ToString(CultureInfo.InvariantCulture);

                case ParameterType.TimeSpan:
                    TimeSpan timeSpan;
                    if (!TimeSpan.TryParse(unformatted, out timeSpan))
                    {
                        Mismatch = true;
                        timeSpan = new TimeSpan();
                    }
                    // Parsed spans are written in constant format: "1:30" becomes "01:30:00".
                    return timeSpan.ToString();

                // Long, String and any other type keep the text unchanged and never set Mismatch.
                default:
                    return unformatted;
            }
        }

        private void OnBindingListChanged(string changed)
        {
            // Any add, change or removal in Bindings is surfaced as a PropertyChanged for
            // "Bindings".
            PropertyChanged.DynamicRaise(this, new PropertyChangedEventArgs("Bindings"));
        }

        private void SetProperty<T>(string propertyName, ref T oldValue, T newValue, bool raise = true)
        {
            // A name matching no public property throws ArgumentException, so a mistyped name
            // fails at once instead of raising a change event for a property that doesn't exist.
            if (GetType().GetProperty(propertyName) == null)
            {
                throw new ArgumentException(String.Format("No property named '{0}' on {1}.", propertyName, GetType().FullName));
            }

            // Static object.Equals compares strings by value and handles nulls, so reassigning
            // equal text or the same enum value changes and raises nothing.
            if (Equals(oldValue, newValue)) return;

            oldValue = newValue;

            if (raise)
                PropertyChanged.DynamicRaise(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SetValue<T>(T parameterValue, ParameterType parameterType)
            where T : IConvertible
        {
            Type = parameterType;
            // Invariant culture, so 1.5 is written as "1.5" in every locale; GetFormattedValue
            // then parses it back with the same culture.
            Value = parameterValue.ToString(CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
