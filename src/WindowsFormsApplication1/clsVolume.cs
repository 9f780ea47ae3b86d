/*
 * Stores one volume for a named ingredient, always in millilitres, and shows it in other units
 * through pairs of getters and setters. Each setter multiplies the given amount by that unit's
 * millilitres-per-unit constant and overwrites the one stored value. Each getter divides that
 * value by the same constant. Writing through any unit therefore changes what every other unit
 * reads back, because no property keeps its own copy. The ingredient name is separate and is never
 * touched by the volume properties.
 */
namespace WindowsFormsApplication1
{
    class clsVolume
    {
        /// <summary>
        /// Each constant is the number of millilitres in one of the named units. Reading in a unit
        /// divides by it, and writing in a unit multiplies by it.
        /// </summary>
        private const double dblMilliLitresPerLitre = 1000.0;
        
        private const double dblMilliLitresPerTeaspoon = 5.91939047;
        
        private const double dblMilliLitresPerTablespoon = 17.7581714;

        private const double dblMilliLitresPerFluidOunce = 28.4130742;

        private const double dblMilliLitresPerGill = 142.065371;

        private const double dblMilliLitresPerCup = 236.588237;

        private const double dblMilliLitresPerPint = 568.261485;

        private const double dblMilliLitresPerQuart = 1136.52297;

        private const double dblMilliLitresPerGallon = 4546.09188;

        private const double dblMilliLitresPerDeciLitre = 100.0;
        
        private string strIngredient;
        
        /// <summary>
        /// This is the only stored amount, held in millilitres. It starts at 0, so every unit
        /// property reads 0 until one is set.
        /// </summary>
        private double dblVolume;

        public string Ingredient
        {
            get {return strIngredient;}
            set {strIngredient = value;}
        }

        public double ValueInMilliLitres
        {
            get { return dblVolume; }
            set { dblVolume = value; }
        }

        public double ValueInLitres
        {
            get { return dblVolume / dblMilliLitresPerLitre; }
            // Example: setting 2 litres stores 2 * 1000 = 2000 ml, after which ValueInDeciLitres
            // reads 2000 / 100 = 20.
            set { dblVolume = value * dblMilliLitresPerLitre; }
        }

        public double ValueInTeaspoons
        {
            get { return dblVolume / dblMilliLitresPerTeaspoon; }
            set { dblVolume = value * dblMilliLitresPerTeaspoon; }
        }

        public double ValueInTablespoons
        {
            get { return dblVolume / dblMilliLitresPerTablespoon; }
            set { dblVolume = value * dblMilliLitresPerTablespoon; }
        }

        public double ValueInFluidOunces
        {
            get { return dblVolume / dblMilliLitresPerFluidOunce; }
            set { dblVolume = value * dblMilliLitresPerFluidOunce; }
        }

        public double ValueInGills
        {
            get { return dblVolume / dblMilliLitresPerGill; }
            set { dblVolume = value * dblMilliLitresPerGill; }
        }

        public double ValueInCups
        {
            get { return dblVolume / dblMilliLitresPerCup; }
            set { dblVolume = value * dblMilliLitresPerCup; }
        }

        public double ValueInPints
        {
            get { return dblVolume / dblMilliLitresPerPint; }
            set { dblVolume = value * dblMilliLitresPerPint; }
        }

        public double ValueInQuarts
        {
            get { return dblVolume / dblMilliLitresPerQuart; }
            set { dblVolume = value * dblMilliLitresPerQuart; }
        }

        public double ValueInGallons
        {
            get { return dblVolume / dblMilliLitresPerGallon; }
            set { dblVolume = value * dblMilliLitresPerGallon; }
        }

        public double ValueInDeciLitres
        {
            get { return dblVolume / dblMilliLitresPerDeciLitre; }
            set { dblVolume = value * dblMilliLitresPerDeciLitre; }
        }

    }
}
