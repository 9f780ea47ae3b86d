using System;

//
// clsMass - Class definition
//
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Holds one ingredient's mass, always stored internally in grams; every unit property converts
    /// to or from that single value.
    /// </summary>
    class clsMass
    {
        private const double dblGramsPerKiloGram = 1000;
        private const double dblGramsPerPound = 453.59237;
        private const double dblGramsPerMilliGram = 0.001;
        private const double dblGramsPerOunce = 28.3495231;

        private string strIngredient;
        private double dblMass;

        public string Ingredient
        {
            get { return (strIngredient); }
            set { strIngredient = value; }
        }

        public double ValueInGrams
        {
            get { return (dblMass); }
            set { dblMass = value; }
        }

        public double ValueInKiloGrams
        {
            get { return (dblMass / dblGramsPerKiloGram); }
            set { dblMass = value * dblGramsPerKiloGram; }

        }

        public double ValueInMilliGrams
        {
            get { return (dblMass / dblGramsPerMilliGram); }
            set { dblMass = value * dblGramsPerMilliGram; }
        }

        public double ValueInPounds
        {
            get { return (dblMass / dblGramsPerPound); }
            set { dblMass = value * dblGramsPerPound; }
        }

        public double ValueInOunces
        {
            get { return (dblMass / dblGramsPerOunce); }
            set { dblMass = value * dblGramsPerOunce; }
        }


        /// <summary>
        /// Both parts add onto one total, so an ounce value of 16 or more is kept as given rather
        /// than rejected, e.g. 1 lb 20 oz gives 1020.1 g.
        /// </summary>
        public void SetValueInPoundsAndOunces(double Pounds, double Ounces)
        {
            dblMass = Pounds * dblGramsPerPound;
            dblMass = dblMass + (Ounces * dblGramsPerOunce);
        }

        public string GetValueInPoundsAndOunces()
        {
            // The whole mass is first rounded to the nearest whole ounce, then split into 16-ounce
            // pounds. For example, 1000 g is 35.27 oz, which rounds to 35 and is shown as 2 lb 3
            // oz.
            int iPoundsInOunces = Convert.ToInt32(dblMass / dblGramsPerOunce);
            // Integer division truncates, so 35 ounces gives 2 pounds.
            int iPounds = iPoundsInOunces / 16;
            double dblOunces;
            string strPounds;
            string strOunces;
            string strPoundsAndOunces;
            
            iPoundsInOunces = iPoundsInOunces - (iPounds * 16);

            // Zero or negative masses also take this branch and are shown in ounces only.
            if (iPounds <= 0)
            {
                dblOunces = dblMass / dblGramsPerOunce;

                //
                //  If we are not dealing with an even number of ounces and the
                //  decimal part is less than 10, but more than 0 (ie. 1.5), we
                //  will want to output the number to two decimal places to be safe.
                //
                if (dblOunces < 10 && (dblOunces % 1 > 0))
                {
                    // The "oz" suffix is padded to five characters, so the result ends in trailing
                    // spaces.
                    return (string.Format("{0:#0.00}",dblOunces) + string.Format ("{0,-5}", "oz"));
                }
                //
                //  If we are not dealing with an even number of ounces and the decimal
                //  part is more than 9, but less than 100 (ie. 23.5), we
                //  will want to output the number to one decimal places to be safe.
                //
                else if (dblOunces < 100 && (dblOunces % 1 > 0))
                {
                    return (string.Format("{0:#0.0}", dblOunces) + string.Format("{0,-5}", "oz"));
                }
                //
                //  The decimal place of Ounces is only significant after 100, so we will return
                //  the value of zero decimal places (ie. 234) by default unless the statements above
                //  did something.
                //
                else
                {
                    return (string.Format("{0:#0}", dblOunces) + string.Format("{0,-5}", "oz"));
                }
            }
            else
            {
                strPounds = string.Format("{0:#0}", iPounds);

                // Rounding can reach an exact pound. For example, 450 g is 15.87 oz, which rounds
                // to 16 and is shown as "1lb" with no ounces.
                if (iPoundsInOunces == 0)
                {
                    strPoundsAndOunces = strPounds + string.Format("{0,-5}", "lb");
                }
                else
                {
                    strOunces = string.Format("{0:#0}", iPoundsInOunces);
                    strPoundsAndOunces = strPounds + "lb " + string.Format("{0,2}", strOunces) + string.Format("{0,-5}", "oz");
                }
                
                return (strPoundsAndOunces);
            }
        }
    }
}
