/*
 * A mutable holder for red, green, blue and alpha values stored as plain integers, with no range
 * check. Equals matches two instances only when all four components are equal, and ToString lists
 * them for display.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
    internal sealed class RGB : IColorSpaceStructure
    {
        private int red;
        private int green;
        private int blue;
        private int alpha;

        internal int Red
        {
            get { return red; }
            set { red = value; }
        }

        internal int Green
        {
            get { return green; }
            set { green = value; }
        }

        internal int Blue
        {
            get { return blue; }
            set { blue = value; }
        }

        internal int Alpha
        {
            get { return alpha; }
            set { alpha = value; }
        }

        /// <summary>
        /// Components are stored as given and are not limited to any range.
        /// </summary>
        internal RGB(int red, int green, int blue, int alpha)
        {
            this.red = red;
            this.green = green;
            this.blue = blue;
            this.alpha = alpha;
        }

        public override string ToString()
        {
            return string.Format("Red: {0}; Green: {1}; Blue: {2}; Alpha: {3}", Red, Green, Blue, Alpha);
        }

        /// <summary>
        /// A null argument or an object of any other type, including HSB, compares as false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool test = false;

            if (obj is RGB)
            {
                RGB classInstance = (RGB)obj;
                if ((Red == classInstance.Red) && (Blue == classInstance.Blue) && (Green == classInstance.Green) &&
                    (alpha == classInstance.alpha))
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
