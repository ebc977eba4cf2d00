/*
 * Checks how TimeCode parses and formats text, converts between the 25p, 50p and 59.94i rates,
 * handles signed values and hashing, and adds codes; it also checks that malformed text throws
 * FormatException.
 */
using System.Collections.Generic;
using MivaTro.Enterprise.Infrastructure.TimeCode;
using Xunit;

namespace Shout.Tests.Infrastructure
{
    public class TimeCodeTests
    {
        [Fact]
        public void ParsesFormatsAndConvertsBetweenFrameRates()
        {
            var code = new TimeCode(FrameRate._25p, "01:02:03.04");
            // 01:02:03.04 at 25p is 3723 seconds of 25 frames plus 4 frames, which is 93079.
            Assert.Equal((3600 + 120 + 3) * 25 + 4, code.TotalFrames);
            Assert.Equal("01:02:03.04", code.Text);

            var second = new TimeCode(30, FrameRate._59_94i);
            // At 59.94i, 30 frames count as 60 fields. Converted to 25p the same span is 25
            // frames, and 25 frames at 25p convert back to 30.
            Assert.Equal(60, second.TotalFields);
            Assert.Equal(25, second.Convert(FrameRate._25p).TotalFrames);
            Assert.Equal(30, new TimeCode(25, FrameRate._25p).Convert(FrameRate._59_94i).TotalFrames);

            var negative = new TimeCode(FrameRate._25p, "-00:00:01.00");
            Assert.Equal(-25, negative.TotalFrames);
            // The formatted text puts a space after the minus sign, although the parsed text had
            // none.
            Assert.Equal("- 00:00:01.00", negative.Text);
            // Signed or not, an equal time code finds the same key.
            Assert.Contains(negative, new HashSet<TimeCode> { new TimeCode(-25, FrameRate._25p) });
            // A copy of a signed time code keeps its sign.
            Assert.Equal("- 00:00:01.00", new TimeCodeObject(new TimeCodeObject { Text = "-00:00:01.00" }).Text);
        }

        [Fact]
        public void ArithmeticAcrossRatesKeepsTheLeftRate()
        {
            var sum = new TimeCode(25, FrameRate._25p) + new TimeCode(30, FrameRate._59_94i);
            Assert.Equal(FrameRate._25p, sum.FrameRate);
            Assert.Equal(50, sum.TotalFrames);
            Assert.False(new TimeCode(25, FrameRate._25p) == new TimeCode(25, FrameRate._50p));
        }

        [Fact]
        public void BadTextThrows()
        {
            Assert.Throws<System.FormatException>(() => new TimeCode(FrameRate._25p, "01:xx:00.00"));
        }
    }
}
