/*
 * Tests the collection types: ListObject's add and remove events, the basics of SynchronizedList
 * and SynchronizedDictionary, and their enumeration of a snapshot so a loop body may change them.
 * It also tests PropertyList's change events and its lookups after growing to many names.
 */
using System.Collections.Generic;
using System.Linq;
using MivaTro.Enterprise.Infrastructure.Objects;
using Xunit;

namespace Shout.Tests.Infrastructure
{
    public class ObjectsTests
    {
        [Fact]
        public void ListsDictionaryAndPropertyListWorkTogether()
        {
            var added = new List<string>();
            var removed = new List<string>();
            var list = new ListObject<string>();
            list.ItemAdded += added.Add;
            list.ItemRemoved += removed.Add;
            list.Add("a");
            // Insert raises ItemAdded just as Add does, and RemoveAt raises ItemRemoved just as
            // Remove does, so both lists read a then b.
            list.Insert(0, "b");
            list.Remove("a");
            list.RemoveAt(0);
            Assert.Equal(new[] { "a", "b" }, added);
            Assert.Equal(new[] { "a", "b" }, removed);

            var synchronized = new SynchronizedList<int>();
            Assert.True(synchronized.TryAdd(1));
            // TryAdd refuses a value that is already in the list.
            Assert.False(synchronized.TryAdd(1));

            var dictionary = new SynchronizedDictionary<string, int> { { "one", 1 }, { "two", 2 } };
            dictionary["three"] = 3;
            Assert.True(dictionary.Remove("two"));
            int value;
            Assert.True(dictionary.TryGetValue("three", out value));
            Assert.Equal(3, value);
            Assert.False(dictionary.TryGetValue("two", out value));

            var properties = new PropertyList();
            var changed = new List<string>();
            properties.PropertyChanged += (parent, name) => changed.Add(name);
            properties["Width"] = 10;
            // Setting an equal value again raises no PropertyChanged, so Width is reported only
            // once.
            properties["Width"] = 10;
            properties.SetValue("Height", 20);
            Assert.Equal(10, properties.GetValue<int>("Width"));
            Assert.Equal(new[] { "Width", "Height" }, changed);
            Assert.Equal(2, properties.PropertyCount);
            // Each property points back to the PropertyList that holds it.
            Assert.Same(properties, properties.Properties["Height"].Parent);
        }

        [Fact]
        public void PropertyTableFindsEveryNameAfterGrowing()
        {
            var properties = new PropertyList();
            // 200 names make the table grow, and every one must still be found with its own value
            // afterwards.
            for (var i = 0; i < 200; i++)
            {
                properties["p" + i] = i;
            }

            Assert.Equal(200, properties.PropertyCount);
            Assert.All(Enumerable.Range(0, 200), i => Assert.Equal(i, properties.GetValue<int>("p" + i)));
            Assert.Equal(200, properties.Properties.Select(p => p.Name).Distinct().Count());
            Assert.False(properties.Exists("p200"));
            // An unknown name gives null from the untyped GetValue instead of throwing.
            Assert.Null(properties.GetValue("missing"));
        }

        [Fact]
        public void SynchronizedDictionaryEnumeratesASnapshot()
        {
            var dictionary = new SynchronizedDictionary<int, string> { { 1, "a" }, { 2, "b" } };
            // Adding and removing inside the loop does not throw, because the loop walks the
            // entries present when it started.
            foreach (var pair in dictionary.Where(p => p.Value == "a"))
            {
                dictionary[pair.Key + 10] = "c";
                dictionary.Remove(pair.Key);
            }

            Assert.Equal(new[] { 2, 11 }, dictionary.Select(p => p.Key).OrderBy(k => k));
            // The indexer throws KeyNotFoundException for a removed key.
            Assert.Throws<KeyNotFoundException>(() => dictionary[1]);
        }

        [Fact]
        public void SynchronizedListEnumeratesASnapshot()
        {
            var list = new SynchronizedList<int> { 1, 2 };
            // The list behaves the same way: 1 is removed and 11 is added at the end, leaving 2
            // then 11.
            foreach (var value in list.Where(v => v == 1))
            {
                list.Remove(value);
                list.Add(value + 10);
            }

            Assert.Equal(new[] { 2, 11 }, list.ToArray());
        }
    }
}
