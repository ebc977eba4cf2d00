/*
 * Checks the attribute-driven XML writer and reader through the WriteObject and ReadObject stream
 * extensions. XmlSample has one property of each kind the writer treats specially: attributes,
 * order markers, drawing and time code types, nested objects, lists of derived items, arrays,
 * ignored defaults and ignored type names. The tests compare typed values after a round trip and
 * also the XML text, since writing the object that was read must give the same text again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.TimeCode;
using MivaTro.Enterprise.Infrastructure.Xml;
using Xunit;

namespace Shout.Tests.Infrastructure
{
    public class XmlChild
    {
        public string Name { get; set; }
        public int Value { get; set; }
    }

    /// <summary>
    /// The derived item makes the writer record a type name, so the reader can build the subclass
    /// again; the round trip checks this through Extra.
    /// </summary>
    public class XmlSubChild : XmlChild
    {
        public double Extra { get; set; }
    }

    public class XmlSample : IXmlInvalidPropertyReader
    {
        public XmlSample()
        {
            Items = new List<XmlChild>();
        }

        /// <summary>
        /// XmlLast and XmlFirst put these elements at the end and at the start of the output,
        /// wherever the properties are declared; the writing test checks both ends.
        /// </summary>
        [XmlLast]
        public string Last { get; set; }
        [XmlAttribute]
        public string Id { get; set; }
        public Color Color { get; set; }
        public Font Font { get; set; }
        public Point Location { get; set; }
        public FrameRate FrameRate { get; set; }
        public TimeCode Duration { get; set; }
        public XmlChild Nested { get; set; }
        /// <summary>
        /// Items has a private setter and an XmlElement attribute, and CopyPropertiesFrom is
        /// expected to fill the list that is already there instead of replacing it.
        /// </summary>
        [XmlElement]
        public List<XmlChild> Items { get; private set; }
        public int[] Numbers { get; set; }
        [XmlFirst]
        public string First { get; set; }
        /// <summary>
        /// With XmlIgnoreDefault the value 0 is not written at all, while any other value is
        /// written and read back.
        /// </summary>
        [XmlIgnoreDefault]
        public int Skipped { get; set; }
        /// <summary>
        /// XmlIgnoreType writes no type name, so a subclass assigned here is read back as the
        /// declared XmlChild and loses its extra fields.
        /// </summary>
        [XmlIgnoreType]
        public XmlChild Plain { get; set; }

        /// <summary>
        /// Collects the names of child elements the reader could not apply; the interface method
        /// below fills it.
        /// </summary>
        public List<string> Invalid = new List<string>();

        /// <summary>
        /// The reader calls this for a child element it rejects, and the test keeps only the
        /// element's name.
        /// </summary>
        void IXmlInvalidPropertyReader.ReadInvalidProperty(XmlType type, XmlTypeNode node, XmlTypeNode child)
        {
            Invalid.Add(child.Name);
        }
    }

    public class XmlTests
    {
        private static string ToXml(object value)
        {
            using (var stream = new MemoryStream())
            {
                stream.WriteObject(value);
                // The bytes are decoded as UTF-8, the same encoding FromXml uses to turn text into
                // bytes, so text from two ToXml calls can be compared directly.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static XmlSample FromXml(string xml)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                return stream.ReadObject<XmlSample>();
            }
        }

        private static XmlSample CreateSample()
        {
            // Sets every property except Skipped and Plain, which the tests set where they need
            // them.
            var sample = new XmlSample
            {
                Id = "s1", First = "f", Last = "l",
                Color = Color.FromArgb(128, 10, 20, 30),
                Font = new Font(FontFamily.GenericSansSerif, 12.5f, FontStyle.Bold | FontStyle.Italic),
                Location = new Point(3, 4),
                FrameRate = FrameRate._25p,
                Duration = new TimeCode(1234, FrameRate._25p),
                Nested = new XmlChild { Name = "n", Value = 7 },
                Numbers = new[] { 1, 2, 3 },
            };
            sample.Items.Add(new XmlChild { Name = "a", Value = 1 });
            // The second item is the subclass, so the list mixes the declared type and a derived
            // type.
            sample.Items.Add(new XmlSubChild { Name = "b", Value = 2, Extra = 2.5 });
            return sample;
        }

        [Fact]
        public void RoundTrip_AttributesListsNestedObjectsAndCustomTypes_EqualOriginal()
        {
            var original = CreateSample();
            var xml = ToXml(original);

            var read = FromXml(xml);

            Assert.Equal("s1", read.Id);
            Assert.Equal(original.Color, read.Color);
            Assert.Equal(original.Font, read.Font);
            Assert.Equal(new Point(3, 4), read.Location);
            Assert.Equal(original.Duration, read.Duration);
            Assert.Equal(FrameRate._25p, read.Duration.FrameRate);
            Assert.Equal(7, read.Nested.Value);
            Assert.Equal(new[] { 1, 2, 3 }, read.Numbers);
            Assert.Equal(2.5, Assert.IsType<XmlSubChild>(read.Items[1]).Extra);
            // Writing the object that was read must reproduce the original text exactly, which
            // also checks element order and formatting.
            Assert.Equal(xml, ToXml(read));
        }

        [Fact]
        public void CloneThroughXml_GivesSeparateEqualCopy()
        {
            var original = CreateSample();

            var clone = original.CloneThroughXml();

            Assert.NotSame(original, clone);
            // The items are new objects as well, so the clone is a deep copy and not a copy of
            // references.
            Assert.NotSame(original.Items[0], clone.Items[0]);
            Assert.Equal(ToXml(original), ToXml(clone));
        }

        [Fact]
        public void ReadObject_EmptyStream_ReturnsNull()
        {
            // An empty stream gives null instead of an exception.
            Assert.Null(new MemoryStream().ReadObject<XmlSample>());
        }

        [Fact]
        public void Write_FirstAndAttributesLead_LastTrails_DefaultIgnored()
        {
            var sample = CreateSample();

            var xml = ToXml(sample);

            // The Id attribute sits on the root tag and First comes straight after it, though
            // First is declared late in the class.
            Assert.Contains("<XmlSample Id=\"s1\"><First>f</First>", xml);
            Assert.EndsWith("<Last>l</Last></XmlSample>", xml);
            Assert.DoesNotContain("Skipped", xml);
            sample.Skipped = 5;
            Assert.Equal(5, FromXml(ToXml(sample)).Skipped);
        }

        [Fact]
        public void IgnoredType_WritesNoTypeName_AndReadsTheDeclaredType()
        {
            var sample = CreateSample();
            sample.Plain = new XmlSubChild { Name = "p", Extra = 1 };

            var xml = ToXml(sample);
            var read = FromXml(xml);

            // The derived Extra is not written; Value still appears as 0 because only
            // XmlIgnoreDefault drops zeros.
            Assert.Contains("<Plain><Name>p</Name><Value>0</Value></Plain>", xml);
            Assert.Equal(typeof(XmlChild), read.Plain.GetType());
            Assert.Equal("p", read.Plain.Name);
        }

        [Fact]
        public void TypeNameNotAssignable_SkipsPropertyAndReportsIt()
        {
            // System.Version cannot be assigned to XmlChild, so Nested is skipped and reported,
            // and reading goes on with First.
            var read = FromXml("<XmlSample Id=\"i\"><Nested TypeName=\"System.Version, mscorlib\">1.0</Nested><First>f</First></XmlSample>");

            Assert.Null(read.Nested);
            Assert.Equal("f", read.First);
            Assert.Equal(new[] { "Nested" }, read.Invalid);
        }

        [Fact]
        public void CopyPropertiesFrom_FillsTargetsOwnList()
        {
            var target = new XmlSample();
            var items = target.Items;

            target.CopyPropertiesFrom(CreateSample());

            // The list instance taken before the copy is still the one in use, and it now holds
            // both items.
            Assert.Same(items, target.Items);
            Assert.Equal(2, target.Items.Count);
            Assert.Equal("s1", target.Id);
        }
    }
}
