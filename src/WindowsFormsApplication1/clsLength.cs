//
// clsLength - Class definition
//
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Keeps a single length in millimetres; each unit property converts from it on every access,
    /// so setting any unit changes what all the others return.
    /// </summary>
    class clsLength
    {
        private const double dblMilliMetresPerMetre = 1000;
        private const double dblMilliMetresPerCentiMetre = 10;
        /// <summary>
        /// The inch is defined as exactly 25.4 mm.
        /// </summary>
        private const double dblMilliMetresPerInch = 25.4;

        private string strIngredient;
        private double dblLength;

        public string Ingredient
        {
            get { return (strIngredient); }
            set { strIngredient = value; }
        }

        public double ValueInMilliMetres
        {
            // The stored value is already in millimetres, so no conversion is applied.
            get { return (dblLength); }
            set { dblLength = value; }
        }

        public double ValueInMetres
        {
            get { return (dblLength / dblMilliMetresPerMetre); }
            // Example: setting 1.5 metres stores 1500 mm.
            set { dblLength = value * dblMilliMetresPerMetre; }

        }

        public double ValueInCentiMetres
        {
            get { return (dblLength / dblMilliMetresPerCentiMetre); }
            set { dblLength = value * dblMilliMetresPerCentiMetre; }
        }

        public double ValueInInches
        {
            // Example: 254 mm gives 10 inches.
            get { return (dblLength / dblMilliMetresPerInch); }
            set { dblLength = value * dblMilliMetresPerInch; }
        }
    }
}
