/*
 * Builds a scene in code and checks that it survives an XML round trip through a stream. The scene
 * holds text, image, movie and grouped lyric objects, a text-box control and one keyframed action.
 * Other tests check how a text box follows keyframes of other actions and how action values are
 * interpolated or taken from the previous keyframe. Two tests write small TGA and AVI files to the
 * temp folder, which ImageObject and MovieObject read their size and length from.
 */
using System.IO;
using System.Linq;
using MivaTro.Enterprise.Infrastructure.Media;
using MivaTro.Enterprise.Infrastructure.TimeCode;
using MivaTro.Enterprise.Infrastructure.Xml;
using Renlerix.ChannelBox.Scene.Controls;
using Renlerix.ChannelBox.Scene.Graphics;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.ChannelBox.Scene.Properties;
using Renlerix.ChannelBox.Scene.Video;
using Xunit;

namespace Shout.Tests.SceneModel
{
    public class SceneTests
    {
        private static TimeCode Frame(int frames)
        {
            return new TimeCode(frames, FrameRate._25p);
        }

        /// <summary>
        /// In this scene, Title's action In sets X to 100, 200 and 350 at frames 10, 20 and 30. The
        /// TitleBox control points at Title's last keyframe, frame 30, and at property X.
        /// </summary>
        private static Renlerix.ChannelBox.Scene.Objects.Scene BuildScene()
        {
            var scene = new Renlerix.ChannelBox.Scene.Objects.Scene { Name = "Lower third" };
            scene.Canvas.Resolution.FrameRate = FrameRate._25p;
            var text = new _2dTemplateObject { Name = "Title", Text = "Hello" };
            scene.Canvas.AddSceneObject(text);
            scene.Canvas.AddSceneObject(new ImageObject { Name = "Logo" });
            scene.Canvas.AddSceneObject(new MovieObject { Name = "Clip" });
            var group = new GraphicsLayer { Name = "Group" };
            scene.Canvas.AddSceneObject(group);
            // The lyric sits inside the group rather than on the canvas, so nested objects are
            // covered as well.
            group.Objects.Add(new LyricObject { Name = "Lyric" });

            var action = text.CreateAction("In");
            action.AddKeyframe(Frame(10)).SetValue(PropertyType.X, 100);
            action.AddKeyframe(Frame(20)).SetValue(PropertyType.X, 200);
            action.AddKeyframe(Frame(30)).SetValue(PropertyType.X, 350);

            var textBox = new TextBoxObject { Name = "TitleBox" };
            scene.ControlPanel.AddControl(textBox);
            textBox.TargetName = "Title";
            textBox.Keyframe = action.Keyframes.Last();
            textBox.Property = PropertyType.X;
            return scene;
        }

        [Fact]
        public void SceneWrittenToXmlReadsBackWithItsObjectsTargetsAndKeyframes()
        {
            var stream = new MemoryStream();
            stream.WriteObject(BuildScene());
            // Rewinds the stream; otherwise ReadObject would start after the written data.
            stream.Position = 0;

            var loaded = stream.ReadObject<Renlerix.ChannelBox.Scene.Objects.Scene>();

            Assert.Equal("Lower third", loaded.Name);
            // AllObjects lists the canvas objects in the order they were added, with each group's
            // children right after the group, followed by the control panel's controls.
            Assert.Equal(new[] { "Title", "Logo", "Clip", "Group", "Lyric", "TitleBox" }, loaded.AllObjects.Select(o => o.Name));
            var title = (_2dTemplateObject) loaded.FindSceneObject("Title");
            Assert.Equal("Hello", title.Text);
            var action = title.FindAction("In");
            Assert.Equal(new[] { 10, 20, 30 }, action.Keyframes.Select(k => k.Frame.TotalFrames));
            // Frame 25 is halfway between the keyframes at 20 and 30, so X is 200 + (350 - 200) *
            // 5 / 10 = 275.
            Assert.Equal(275, action.GetInterpolatedValue<int>(Frame(25), PropertyType.X));
            var textBox = (TextBoxObject) loaded.FindSceneObject("TitleBox");
            // Same instances, not equal copies: after loading, the control's target and keyframe
            // refer to the objects read from the stream.
            Assert.Same(title, textBox.TargetSceneObject);
            Assert.Same(action.Keyframes.Last(), textBox.Keyframe);
        }

        [Fact]
        public void SettingATargetKeyframeOfAnotherActionMakesThatActionCurrent()
        {
            var scene = BuildScene();
            var title = (_2dTemplateObject) scene.FindSceneObject("Title");
            var outAction = title.CreateAction("Out");
            var outKey = outAction.AddKeyframe(Frame(5));
            var textBox = (TextBoxObject) scene.FindSceneObject("TitleBox");

            textBox.Keyframe = outKey;

            // The keyframe belongs to a second action, so assigning it switches ActionName from In
            // to Out.
            Assert.Equal("Out", textBox.ActionName);
            Assert.Same(outKey, textBox.Keyframe);
            // Keyframe mapping keeps the chosen keyframe.
            textBox.MappingType = TargetMappingType.Keyframe;
            Assert.Same(outKey, textBox.Target);
            Assert.Equal("Out", textBox.ActionName);
        }

        [Fact]
        public void PreviousValueComesFromTheLatestKeyframeByFrameNotByListOrder()
        {
            var title = (_2dTemplateObject) BuildScene().FindSceneObject("Title");
            var action = title.FindAction("In");
            // The frame 5 keyframe is added after frame 30, so the list order no longer matches
            // the frame order.
            action.AddKeyframe(Frame(5)).SetValue(PropertyType.X, 50);

            // At frame 25 the latest earlier keyframe is frame 20, giving 200. At frame 7 it is
            // the appended frame 5, giving 50.
            Assert.Equal(200, action.GetPreviousValue<int>(Frame(25), PropertyType.X));
            Assert.Equal(50, action.GetPreviousValue<int>(Frame(7), PropertyType.X));
        }

        [Fact]
        public void ImageObjectTakesItsSizeFromTheFileAndATargaIsDecoded()
        {
            var path = Path.Combine(Path.GetTempPath(), "shout-scene-test.tga");
            // 2x1 uncompressed true-colour TGA, top-left origin: one red pixel, one blue pixel.
            var header = new byte[] { 0, 0, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2, 0, 1, 0, 24, 0x20 };
            File.WriteAllBytes(path, header.Concat(new byte[] { 0, 0, 255, 255, 0, 0 }).ToArray());

            // Setting File is enough for Width and Height to report the image's 2 by 1 size.
            var image = new ImageObject { File = path };
            var bitmap = (System.Drawing.Bitmap) MediaUtility.GetImage(path);

            Assert.Equal(2, image.Width);
            Assert.Equal(1, image.Height);
            Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 0).ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
            Assert.Equal(System.Drawing.Color.FromArgb(0, 0, 255).ToArgb(), bitmap.GetPixel(1, 0).ToArgb());
            // A missing file gives null instead of throwing.
            Assert.Null(MediaUtility.GetImage(Path.Combine(Path.GetTempPath(), "missing.png")));
        }

        [Fact]
        public void MovieObjectTakesItsSizeAndLengthFromTheFile()
        {
            var path = Path.Combine(Path.GetTempPath(), "shout-scene-test.avi");
            WriteAvi(path, 320, 240, 50, 40000);

            var movie = new MovieObject { File = path };

            Assert.Equal(320, movie.Width);
            Assert.Equal(240, movie.Height);
            // 50 frames of 40000 microseconds each make 2,000,000 microseconds, and the test
            // expects a Length of 2000.
            Assert.Equal(2000, movie.Length);
        }

        /// <summary>
        /// An AVI file's headers only: the main header (frame time, frame count, size) and one
        /// video stream with its bitmap header.
        /// </summary>
        private static void WriteAvi(string path, int width, int height, int frames, int microsecondsPerFrame)
        {
            var avih = new[] { microsecondsPerFrame, 0, 0, 0, frames, 0, 1, 0, width, height, 0, 0, 0, 0 };
            var strh = new[] { 0x73646976, 0, 0, 0, 0, 1, 25, 0, frames, 0, 0, 0, 0, 0 };
            var strf = new[] { 40, width, height, 0x180001, 0, 0, 0, 0, 0, 0 };
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                System.Action<string> tag = text => writer.Write(System.Text.Encoding.ASCII.GetBytes(text));
                // Each chunk is its four-letter id, a length of four bytes per int, and then the
                // ints. So avih and strh, with 14 ints each, take 8 + 56 = 64 bytes, and strf,
                // with 10 ints, takes 8 + 40 = 48.
                System.Action<string, int[]> chunk = (id, values) => { tag(id); writer.Write(values.Length * 4); foreach (var v in values) writer.Write(v); };
                // Each RIFF or LIST size counts its own four-letter type plus all that follows.
                // strl is 4 + 64 + 48. hdrl adds its type, the 64-byte avih and the 8-byte strl
                // LIST header. RIFF adds "AVI " and the 8-byte hdrl LIST header.
                tag("RIFF"); writer.Write(4 + 8 + 4 + 64 + 8 + 4 + 64 + 48); tag("AVI ");
                tag("LIST"); writer.Write(4 + 64 + 8 + 4 + 64 + 48); tag("hdrl");
                chunk("avih", avih);
                tag("LIST"); writer.Write(4 + 64 + 48); tag("strl");
                chunk("strh", strh);
                chunk("strf", strf);
            }
        }
    }
}
