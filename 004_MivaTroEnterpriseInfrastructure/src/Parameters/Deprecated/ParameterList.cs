/*
 * Keeps a named, bindable set of Parameters in which each name occurs once. Every insertion goes
 * through Set(name, value, type), which checks the name, then either updates the existing entry or
 * creates one owned by this list and forwards its ValueChanged as ParameterChanged. Lookups and
 * single changes hold collectionLock, while the range methods and ExecuteXml loop over per-item
 * calls. ExecuteXml reads an XML command, applies Add, Delete, Get or Set and answers with an XML
 * reply; FromXmlString, ToXmlString and the IXmlProperty members convert the whole list. List
 * change events go through Invoke when it requires marshalling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Parameters.Deprecated.Xml;
using MivaTro.Enterprise.Infrastructure.Properties;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace MivaTro.Enterprise.Infrastructure.Parameters.Deprecated
{
    public class ParameterList : BindingList<Parameter>, IXmlPropertyReader, IXmlPropertyWriter
    {
        #region Fields

        /// <summary>
        /// Monitor lock shared by lookups, typed getters, Clone, GetRange, Remove and Set. It is
        /// reentrant, so GetRange and Remove can call Get while holding it.
        /// </summary>
        private readonly object collectionLock;

        /// <summary>
        /// Command names are compared ordinally and case-sensitively with
        /// ParameterListCommand.Execute in ExecuteXml.
        /// </summary>
        private const string AddParametersCommandXml = "AddParameters";

        private const string DeleteParametersCommandXml = "DeleteParameters";

        private const string GetParametersCommandXml = "GetParameterValues";

        private const string SetParametersCommandXml = "SetParameterValues";

        /// <summary>
        /// Element name for each parameter, used both when writing and when reading the XML.
        /// </summary>
        private const string ParameterName = "Parameter";

        #endregion

        #region Constructors

        public ParameterList()
        {
            collectionLock = new object();
            Image = Properties.Resources.document_connection;
            RaiseListChangedEvents = true;
        }

        public ParameterList(string name)
            : this()
        {
            Name = name;
        }

        #endregion

        #region Events

        public event EventHandler<ParameterChangedEventArgs> ParameterChanged;

        #endregion

        #region Properties

        [XmlIgnore]
        public Image Image { get; set; }

        /// <summary>
        /// When set, OnListChanged raises list change events on this object's thread.
        /// </summary>
        public ISynchronizeInvoke Invoke { get; set; }

        /// <summary>
        /// Set only by the constructor and when XML is read; Clone and GetRange carry it over to
        /// their copies.
        /// </summary>
        public string Name { get; private set; }

        #endregion

        #region Methods

        public static ParameterList FromXmlString(string xml)
        {
            using (var memoryStream = new MemoryStream())
            {
                var buffer = Encoding.UTF8.GetBytes(xml);
                memoryStream.Write(buffer, 0, buffer.Length);
                // Write leaves the position at the end, so the stream must be rewound before
                // ReadObject can read from the start.
                memoryStream.Seek(0, SeekOrigin.Begin);

                try
                {
                    return memoryStream.ReadObject<ParameterList>();
                }
                catch (Exception)
                {
                    // Any read failure, including a rejected parameter name, yields null instead
                    // of an exception.
                    return null;
                }
            }
        }

        public static string ToXmlString(ParameterList parameterList)
        {
            using (var memoryStream = new MemoryStream())
            {
                // Written under a "Parameters" root and decoded as UTF-8, the encoding
                // FromXmlString reads.
                memoryStream.WriteObject(parameterList, "Parameters", typeof (ParameterList));
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// Hides BindingList.Add, and the given item itself is not inserted. Its name, value and
        /// type go through Set, which updates a parameter of that name or creates one owned by this
        /// list. Its bindings are deep-copied through XML so the two don't share a list. A call
        /// made through a BindingList&lt;Parameter&gt; reference reaches the base Add instead.
        /// </summary>
        public new void Add(Parameter item)
        {
            Set(item.Name, item.Value, item.Type).Bindings = item.Bindings.CloneThroughXml();
        }

        /// <summary>
        /// Each Set takes the lock on its own, so a range is not applied as one locked step.
        /// </summary>
        public void AddRange(IEnumerable<Parameter> parameters)
        {
            foreach (var p in parameters)
            {
                Set(p.Name, p.Value, p.Type).Bindings = p.Bindings.CloneThroughXml();
            }
        }

        public void AddRange(ParameterList parameters)
        {
            foreach (var p in parameters)
            {
                Set(p.Name, p.Value, p.Type).Bindings = p.Bindings.CloneThroughXml();
            }
        }

        public ParameterList Clone()
        {
            lock (collectionLock)
            {
                // Copies through Set like Add, so each copy gets its own binding list and points
                // back to the clone; event subscribers are not copied.
                var clone = new ParameterList(Name);
                foreach (var p in this)
                {
                    clone.Set(p.Name, p.Value, p.Type).Bindings = p.Bindings.CloneThroughXml();
                }
                return clone;
            }
        }

        public string ExecuteXml(string xml)
        {
            using (var memoryStream = new MemoryStream())
            {
                byte[] buffer = Encoding.UTF8.GetBytes(xml);
                memoryStream.Write(buffer, 0, buffer.Length);
                memoryStream.Seek(0, SeekOrigin.Begin);

                try
                {
                    // Throws on malformed XML; the catch below turns that, an unknown command or
                    // any failure while applying it into the Error reply.
                    var request = memoryStream.ReadObject<ParameterListCommand>();
                    
                    switch (request.Execute)
                    {
                        case AddParametersCommandXml:
                            AddRange(request.Parameters);
                            return new ParameterListResponse { Command = request.Execute, Response = "True" }.ToXmlString();

                        case DeleteParametersCommandXml:
                            // Removes by name; names that aren't present are skipped.
                            RemoveRange(request.Parameters);
                            return new ParameterListResponse { Command = request.Execute, Response = "True" }.ToXmlString();

                        case GetParametersCommandXml:
                            var response = new ParameterListResponseList { Command = request.Execute };
                            // Without parameters, the reply carries the empty list created by the
                            // response constructor.
                            if (request.Parameters != null)
                            {
                                // Copies only the names found; missing ones are left out rather
                                // than failing.
                                response.Response = GetRange(request.Parameters.Select(x => x.Name));
                            }
                            return response.ToXmlString();

                        case SetParametersCommandXml:
                            SetRange(request.Parameters);
                            return new ParameterListResponse { Command = request.Execute, Response = "True" }.ToXmlString();

                        default:
                            // An unknown or missing Execute name ends in the Error reply below.
                            throw new Exception();
                    }
                }
                catch (Exception)
                {
                    // Example: Execute "Rename" gives a reply with Command "Error" and Response
                    // "False".
                    return new ParameterListResponse { Command = "Error", Response = "False" }.ToXmlString();
                }
            }
        }

        public bool Contains(string name)
        {
            lock (collectionLock)
            {
                // Names compare with ==, which is ordinal and case-sensitive, so "speed" does not
                // find "Speed".
                return this.Any(x => x.Name == name);
            }
        }

        public Parameter Get(string name)
        {
            lock (collectionLock)
            {
                // Returns the first match, or null when the name is absent.
                return this.FirstOrDefault(x => x.Name == name);
            }
        }

        public bool GetBoolean(string name, bool defaultValue = false)
        {
            lock (collectionLock)
            {
                Parameter parameterValue = this.FirstOrDefault(x => x.Name == name);
                // A missing name returns defaultValue; otherwise the parameter's own getter
                // returns it on a type or parse mismatch.
                return parameterValue == null ? defaultValue : parameterValue.GetBoolean(defaultValue);
            }
        }

        public byte[] GetByteArray(string name, byte[] defaultValue = null)
        {
            lock (collectionLock)
            {
                Parameter parameterValue = this.FirstOrDefault(x => x.Name == name);
                return parameterValue == null ? defaultValue : parameterValue.GetByteArray(defaultValue);
            }
        }

        public DateTime GetDateTime(string name, DateTime defaultValue = new DateTime())
        {
            lock (collectionLock)
            {
                Parameter parameterValue = this.FirstOrDefault(x => x.Name == name);
                return parameterValue == null ? defaultValue : parameterValue.GetDateTime(defaultValue);
            }
        }

        public double GetDouble(string name, double defaultValue = 0d)
        {
            lock (collectionLock)
            {
                Parameter parameterValue = this.FirstOrDefault(x => x.Name == name);
                return parameterValue == null ? defaultValue : parameterValue.GetDouble(defaultValue);
            }
        }

        public int GetInteger(string name, int defaultValue = 0)
        {
            lock (collectionLock)
            {
                Parameter parameterValue = this.FirstOrDefault(x => x.Name == name);
                return parameterValue == null ? defaultValue : parameterValue.GetInteger(defaultValue);
            }
        }

        public long GetLong(string name, long defaultValue = 0L)
        {
            lock (collectionLock)
            {
                Parameter parameterValue = this.FirstOrDefault(x => x.Name == name);
                return parameterValue == null ? defaultValue : parameterValue.GetLong(defaultValue);
            }
        }

        public ParameterList GetRange(IEnumerable<string> names)
        {
            lock (collectionLock)
            {
                var clone = new ParameterList(Name);
                foreach (var name in names)
                {
                    // Get takes collectionLock again, which Monitor allows on the same thread.
                    var p = Get(name);
                    if (p != null)
                    {
                        // A name listed twice updates the same copy rather than adding a second
                        // one.
                        clone.Set(p.Name, p.Value, p.Type).Bindings = p.Bindings.CloneThroughXml();
                    }
                }
                return clone;
            }
        }

        public string GetString(string name, string defaultValue = "")
        {
            lock (collectionLock)
            {
                Parameter parameterValue = this.FirstOrDefault(x => x.Name == name);
                // Only a missing name yields defaultValue; an existing parameter returns its text
                // whatever its type.
                return parameterValue == null ? defaultValue : parameterValue.GetString();
            }
        }

        public TimeSpan GetTimeSpan(string name, TimeSpan defaultValue = new TimeSpan())
        {
            lock (collectionLock)
            {
                Parameter parameterValue = this.FirstOrDefault(x => x.Name == name);
                return parameterValue == null ? defaultValue : parameterValue.GetTimeSpan(defaultValue);
            }
        }

        public new void Remove(string name)
        {
            lock (collectionLock)
            {
                var parameter = Get(name);
                // A missing name is a no-op.
                if (parameter == null)
                    return;
                // Unsubscribed before removal so the removed parameter stops raising
                // ParameterChanged on this list.
                parameter.ValueChanged -= OnParameterValueChanged;
                base.Remove(parameter);
            }
        }

        public void RemoveRange(IEnumerable<string> names)
        {
            foreach (string s in names)
            {
                Remove(s);
            }
        }

        public void RemoveRange(ParameterList parameters)
        {
            foreach (var p in parameters)
            {
                Remove(p.Name);
            }
        }

        public void Set(string name, bool value)
        {
            // Converted with the invariant culture, the same form Parameter writes back after
            // formatting.
            Set(name, value.ToString(CultureInfo.InvariantCulture), ParameterType.Bool);
        }

        public void Set(string name, byte[] value)
        {
            Set(name, Convert.ToBase64String(value), ParameterType.ByteArray);
        }

        public void Set(string name, DateTime value)
        {
            Set(name, value.ToString(CultureInfo.InvariantCulture), ParameterType.DateTime);
        }

        public void Set(string name, double value)
        {
            Set(name, value.ToString(CultureInfo.InvariantCulture), ParameterType.Double);
        }

        public void Set(string name, int value)
        {
            Set(name, value.ToString(CultureInfo.InvariantCulture), ParameterType.Integer);
        }

        public void Set(string name, string value)
        {
            // string.ToString(IFormatProvider) returns the same string; a null value throws here,
            // before the lock is taken.
            Set(name, value.ToString(CultureInfo.InvariantCulture), ParameterType.String);
        }

        public Parameter Set(string name, string value, ParameterType type)
        {
            lock (collectionLock)
            {
                // Blank names and names containing "::" or ";" are rejected; "::" is the separator
                // GetFullName uses.
                if (String.IsNullOrWhiteSpace(name) || name.Contains("::") || name.Contains(";"))
                {
                    throw new ArgumentException(Properties.Resources.ParameterNameInvalidErrorText);
                }
                Parameter parameter = Get(name);
                if (parameter == null)
                {
                    // A new parameter points back to this list and forwards ValueChanged; its
                    // constructor stores the value without formatting or events.
                    parameter = new Parameter(name, value, type) { ParameterList = this };
                    parameter.ValueChanged += OnParameterValueChanged;
                    // base.Add inserts the item and raises ListChanged through OnListChanged.
                    base.Add(parameter);
                }
                else
                {
                    // Type goes first so the new text is formatted under the new type. Changing
                    // Type also formats the old text again and can raise ValueChanged twice: an
                    // Integer "5" set to Bool "true" first becomes "False" (with Mismatch) and
                    // then "True".
                    parameter.Type = type;
                    parameter.Value = value;
                }
                return parameter;
            }
        }

        public void Set(string name, TimeSpan value)
        {
            Set(name, value.ToString(), ParameterType.TimeSpan);
        }

        public void SetRange(ParameterList parameters)
        {
            foreach (var p in parameters)
            {
                // Unlike AddRange, this leaves the bindings of existing parameters in place and
                // gives new ones empty bindings.
                Set(p.Name, p.Value, p.Type);
            }
        }

        /// <summary>
        /// When Invoke is set and the caller is off its thread, the event is marshalled synchronously.
        /// Bound controls then receive it on their own thread, and this method returns after they
        /// handle it.
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs args)
        {
            // Without Invoke, or when already on its thread, the event is raised directly.
            if (Invoke == null || !Invoke.InvokeRequired)
            {
                base.OnListChanged(args);
                return;
            }
            // base.OnListChanged is wrapped in a delegate because Invoke takes a Delegate and an
            // argument array.
            Invoke.Invoke(new ListChangedDelegate(base.OnListChanged), new object[] { args });
        }

        private void OnParameterValueChanged(object sender, ParameterChangedEventArgs args)
        {
            // Raised again with the list as sender; the args still carry the changed Parameter and
            // its old value.
            ParameterChanged.Raise(this, args);
        }

        #endregion

        #region Implementation of IXmlPropertyReader

        void IXmlPropertyReader.ReadProperties(XmlType type, XmlTypeNode node)
        {
            foreach (var childNode in node.ChildNodes)
            {
                if (childNode.Name == ParameterName)
                {
                    var parameterType = typeof(Parameter).GetXmlType();
                    var parameter = new Parameter();
                    parameterType.ReadProperties(childNode, parameter);
                    // The temporary parameter is copied in through Add and Set, so the usual name
                    // checks apply and an invalid name aborts the read.
                    Add(parameter);
                }
                if (childNode.Name == "Name")
                {
                    // The list name comes from its own child element, in any position among the
                    // parameters.
                    Name = childNode.Text;
                }
            }
        }

        #endregion

        #region Implementation of IXmlPropertyWriter

        void IXmlPropertyWriter.WriteProperties(XmlTypeWriter writer, IEnumerable<IXmlProperty> properties)
        {
            // Written only when Name is non-empty, so a nameless list reads back with Name unset.
            if (!String.IsNullOrEmpty(Name))
                writer.WriteString("Name", Name);

            foreach (var parameter in this)
            {
                // Parameters are written under the element name ReadProperties looks for, so
                // ToXmlString output reads back through FromXmlString.
                writer.WriteObject(ParameterName, parameter);
            }
        }

        #endregion

        #region Delegate

        /// <summary>
        /// Matches the signature of base.OnListChanged so it can be passed to Invoke.
        /// </summary>
        private delegate void ListChangedDelegate(ListChangedEventArgs args);

        #endregion
    }
}
