using System;
using System.Linq;
using MivaTro.Enterprise.Infrastructure.Attributes;
using MivaTro.Enterprise.Infrastructure.Extensions;

namespace MivaTro.Enterprise.Infrastructure.TimeCode
{
    /// <summary>
    /// An attribute that specifies a frame rate.
    /// </summary>
    public class FrameRateAttribute : ValueAttribute
    {
        public FrameRateAttribute(double frameRate) : base(frameRate) { }
    }
    
    /// <summary>
    /// A static class of time code extensions.
    /// </summary>
    public static class FrameRateExtensions
    {
        /// <summary>
        /// Converts this from an frame rate value to a frame rate type.
        /// </summary>
        /// <param name="frameRate">The frame rate value.</param>
        /// <returns>A frame rate type.</returns>
        public static FrameRateType ToFrameRateType(this double frameRate)
        {
            foreach (FrameRateType type in Enum.GetValues(typeof(FrameRateType)))
            {
                // An exact double comparison against the attribute values.
                if (type.GetAttribute<FrameRateAttribute, double>() == frameRate)
                {
                    return type;
                }
            }

            // When no attribute matches, the value falls back to _29_97, not to the type behind
            // FrameRate.Default.
            return FrameRateType._29_97;
        }

        /// <summary>
        /// Converts this frame rate type to a frame rate value.
        /// </summary>
        /// <param name="type">The frame rate type.</param>
        /// <returns>The resulting frame rate value.</returns>
        public static FrameRate ToFrameRate(this FrameRateType type)
        {
            // Progressive rates are listed before the interlaced ones of the same type, so a type
            // shared by both resolves to the progressive rate.
            var result = FrameRate.Values.FirstOrDefault(item => item.Type == type);
            // If nothing is found, FirstOrDefault returns default(FrameRate), which this check
            // rejects, falling back to Default.
            if (!result.Equals(default(FrameRate)))
            {
                return result;
            }

            return FrameRate.Default;
        }

        /// <summary>
        /// Converts this rate to a progressive frame rate value.
        /// </summary>
        /// <param name="rate">The field rate.</param>
        /// <returns>The resulting frame rate value.</returns>
        public static FrameRate ToFrameRate(this double rate)
        {
            return ToFrameRate(rate, false);
        }

        /// <summary>
        /// Converts this field rate to a frame rate value.
        /// </summary>
        /// <param name="fieldRate">The field rate.</param>
        /// <param name="interlaced">Specifies whether the frame rate is interlaced.</param>
        /// <returns>The resulting frame rate value.</returns>
        public static FrameRate ToFrameRate(this double fieldRate, bool interlaced)
        {
            // An exact double match on the field rate, so interlaced rates must be given as the
            // field rate, for example 59.94, not 29.97.
            var result = FrameRate.Values.FirstOrDefault(item => item.FieldRate == fieldRate && item.Interlaced == interlaced);
            if (!result.Equals(default(FrameRate)))
            {
                return result;
            }

            return FrameRate.Default;
        }

        /// <summary>
        /// Converts the frame rate type to its value.
        /// </summary>
        /// <param name="frameRateType">The frame rate type</param>
        /// <returns>The resulting frame rate value.</returns>
        public static double ToFrameRateValue(this FrameRateType frameRateType)
        {
            return frameRateType.GetAttribute<FrameRateAttribute,double>();
        }
    }
}
