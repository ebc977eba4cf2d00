/*
 * Exercises the deprecated parameter list, the binding object and the settings classes through
 * their public calls. Parameter lists are written to XML and read back, driven by XML command
 * strings, and watched through their change events. A settings list is saved to its own file and
 * reloaded, and a settings file is updated one section at a time. The settings tests touch real
 * files, so each one removes what it made in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MivaTro.Enterprise.Infrastructure.Bindings;
using MivaTro.Enterprise.Infrastructure.Objects;
using MivaTro.Enterprise.Infrastructure.Parameters.Deprecated;
using MivaTro.Enterprise.Infrastructure.Parameters.Deprecated.Xml;
using MivaTro.Enterprise.Infrastructure.Settings;
using Xunit;

namespace Shout.Tests.Infrastructure
{
    public class ParametersTests
    {
        [Fact]
        public void ParameterListRoundTripsThroughXmlAndRunsXmlCommands()
        {
            // The name given here becomes the prefix of each parameter's full name, as the later
            // check of GetFullName on Count shows with {Show::Count}.
            var list = new ParameterList("Show");
            list.Set("Title", "Hello");
            list.Set("Count", 3);
            list.Set("Ratio", 1.5);
            list.Get("Title").Bindings.Add("Db::Field");

            // ToXmlString and FromXmlString are chained, so the copy holds only what survives the
            // XML text: the list name, the typed values and the bindings.
            var copy = ParameterList.FromXmlString(ParameterList.ToXmlString(list));
            Assert.Equal("Show", copy.Name);
            Assert.Equal("Hello", copy.GetString("Title"));
            Assert.Equal(3, copy.GetInteger("Count"));
            Assert.Equal(1.5, copy.GetDouble("Ratio"));
            Assert.Equal(new[] { "Db::Field" }, copy.Get("Title").Bindings.ToArray());
            Assert.Equal("{Show::Count}", copy.Get("Count").GetFullName());

            // The command is built as an object and sent as its XML string, so ExecuteXml parses
            // the same text an outside caller would send; the reply is text, and the test only
            // looks for True in it.
            var command = new ParameterListCommand { Execute = "SetParameterValues" };
            command.Parameters.Set("Count", 7);
            var reply = list.ExecuteXml(command.ToXmlString());
            Assert.Contains("True", reply);
            // The command changes the list it was run on, not the copy read back from XML.
            Assert.Equal(7, list.GetInteger("Count"));
        }

        [Fact]
        public void BadCommandsGetTheErrorReply()
        {
            var list = new ParameterList();
            // An unknown Execute name and text that is not XML both give an error reply instead of
            // an exception, and FromXmlString gives null for truncated XML.
            Assert.Contains("Error", list.ExecuteXml("<Command><Execute>Nope</Execute></Command>"));
            Assert.Contains("Error", list.ExecuteXml("not xml"));
            Assert.Null(ParameterList.FromXmlString("<Parameters><Parameter>"));
        }

        [Fact]
        public void ValuesAreNormalisedToTheirTypeAndChangesReported()
        {
            var list = new ParameterList();
            var changes = new List<string>();
            // Each change is recorded as the old value, then >, then the new value, so the
            // expected list below reads as a trace of the Set calls.
            list.ParameterChanged += (sender, args) => changes.Add(args.OldValue + ">" + args.Parameter.Value);

            list.Set("Count", 1);
            // Text that does not parse as an integer is stored as 0 and flagged with Mismatch; the
            // change from 1 to 0 is reported.
            var parameter = list.Set("Count", "abc", ParameterType.Integer);
            Assert.Equal("0", parameter.Value);
            Assert.True(parameter.Mismatch);

            // Creating Count with 1 reported nothing; setting 5 reports 0>5, and setting the text
            // 5 as an integer leaves the value unchanged, so no third entry appears.
            list.Set("Count", 5);
            list.Set("Count", "5", ParameterType.Integer);
            Assert.Equal(new[] { "1>0", "0>5" }, changes);

            // Names that hold the :: separator or only white space are refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => list.Set("a::b", "x"));
            Assert.Throws<ArgumentException>(() => list.Set(" ", "x"));
        }

        [Fact]
        public void BindingChangesAreReported()
        {
            var parameter = new Parameter("Title", "x");
            var changed = new List<string>();
            parameter.PropertyChanged += (sender, args) => changed.Add(args.PropertyName);
            // Adding, replacing by index and removing each raise PropertyChanged once, with the
            // name Bindings.
            parameter.Bindings.Add("a");
            parameter.Bindings[0] = "b";
            parameter.Bindings.Remove("b");
            Assert.Equal(new[] { "Bindings", "Bindings", "Bindings" }, changed);

            var target = new PropertyList { Name = "Source" };
            target["Text"] = "value";
            // The binding gets null in its constructor and reads the Text entry of whichever
            // PropertyList the Target setter below gives it.
            var binding = new BindingObject(null) { Property = "Text" };
            var targetChanges = 0;
            binding.TargetChanged += (sender, args) => targetChanges++;
            binding.Target = target;
            target.Name = "Renamed";
            Assert.Equal("value", binding.Value);
            // Two TargetChanged events are expected, one for assigning Target and one for renaming
            // the target, and Value still reads the Text entry after the rename.
            Assert.Equal(2, targetChanges);
        }

        private class ShowSettings : SettingsBase
        {
            public override string Name { get { return "General"; } }
        }

        private class ShowSettingsList : SettingsListBase
        {
            private readonly ISettings[] list = { new ShowSettings() };
            /// <summary>
            /// Field initialisers run before the constructor body, so List already holds the one
            /// settings entry when Initialize runs.
            /// </summary>
            public ShowSettingsList() { Initialize(); }
            public override string Name { get { return "Show"; } }
            public override IEnumerable<ISettings> List { get { return list; } }
            public string Title { get; set; }
        }

        // A settings list is made (its file in the folder of the company and product at the
        // system drive's root, "/" under Mono), saved when one of its settings asks and loaded.
        [Fact]
        public void SettingsListIsMadeAndSavedOnRequest()
        {
            var list = new ShowSettingsList { Title = "Finals" };
            // The folder of SettingsFile may not exist yet, so it is made first; the finally block
            // deletes it and its parent only when they are empty, which leaves folders that hold
            // other files.
            var folder = Directory.CreateDirectory(Path.GetDirectoryName(list.SettingsFile));
            try
            {
                ((SettingsBase)list.List.Single()).RequestSave();
                // A fresh list starts with a null Title, so reading Finals back shows that
                // LoadSettings read the file written after the child settings requested a save.
                var loaded = new ShowSettingsList();
                loaded.LoadSettings();
                Assert.Equal("Finals", loaded.Title);
            }
            finally
            {
                File.Delete(list.SettingsFile);
                if (!folder.EnumerateFileSystemInfos().Any()) folder.Delete();
                if (!folder.Parent.EnumerateFileSystemInfos().Any()) folder.Parent.Delete();
            }
        }

        [Fact]
        public void SettingsFileSavesAndLoadsASettingsList()
        {
            // The GUID in the file name keeps repeated or parallel runs from sharing a file.
            var path = Path.Combine(Path.GetTempPath(), "core-settings-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                var list = new ParameterList("General");
                list.Set("Offline", true);
                // Sections are kept by name: writing Other after General leaves General in the
                // file, as the reads below check.
                SettingsManager.UpdateSettings(path, "General", list);
                SettingsManager.UpdateSettings(path, "Other", new ParameterList("Other"));

                var loaded = new SettingsFile(path).GetSettings<ParameterList>("General");
                Assert.True(loaded.GetBoolean("Offline"));
                // A section name that is not in the file gives null rather than an exception.
                Assert.Null(new SettingsFile(path).GetSettings<ParameterList>("Missing"));

                var reloaded = new SettingsFile(path);
                // Updating through an instance loaded from disk must keep the sections already
                // there; both earlier sections are read back afresh after this call.
                reloaded.UpdateSettings("Third", new ParameterList("Third"));
                Assert.True(new SettingsFile(path).GetSettings<ParameterList>("General").GetBoolean("Offline"));
                Assert.NotNull(new SettingsFile(path).GetSettings<ParameterList>("Other"));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
