/*
 * A mutable holder for hue, saturation, brightness and alpha values stored as plain integers. No
 * range is checked or clamped. Equals treats two instances as equal when all four values match,
 * and ToString formats all four for display. It implements IColorSpaceStructure, as RGB does.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
    internal sealed class HSB : IColorSpaceStructure
    {
        private int m_hue;
        private int m_saturation;
        private int m_brightness;

        internal int Hue
        {
            get { return m_hue; }
            set { m_hue = value; }
        }

        internal int Saturation
        {
            get { return m_saturation; }
            set { m_saturation = value; }
        }

        internal int Brightness
        {
            get { return m_brightness; }
            set { m_brightness = value; }
        }

        private int m_alpha;

        internal int Alpha
        {
            get { return m_alpha; }
            set { m_alpha = value; }
        }

        /// <summary>
        /// Values are stored exactly as given; any integer is accepted, including negative values.
        /// </summary>
        internal HSB(int hue, int saturation, int brightness, int alpha)
        {
            m_hue = hue;
            m_saturation = saturation;
            m_brightness = brightness;
            m_alpha = alpha;
        }

        public override string ToString()
        {
            return
                string.Format("Hue: {0}; Saturation: {1}; Brightness: {2}; Alpha: {3}", Hue, Saturation, Brightness, Alpha);
        }

        /// <summary>
        /// A null argument or any non-HSB object, such as an RGB with the same numbers, compares as
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool test = false;
            if (obj is HSB)
            {
                HSB classInstance = (HSB)obj;
                if ((Hue == classInstance.Hue) && (Saturation == classInstance.Saturation) &&
                    (Brightness == classInstance.Brightness) && (m_alpha == classInstance.m_alpha))
                {
                    test = true;
                }
            }
            return test;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
