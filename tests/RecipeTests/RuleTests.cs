/*
 * Tests that the unit classes keep their conversion factors and that quantities become the
 * expected text: clsMass pounds-and-ounces strings and the recipe form's formatNumber rounding.
 */
using NUnit.Framework;
using WindowsFormsApplication1;

namespace RecipeTests
{
    /// <summary>
    /// The rules that the New Recipe table rests on: number and pounds-and-ounces text, and the
    /// unit factors.
    /// </summary>
    [TestFixture, RequiresSTA]
    public class RuleTests
    {
        [Test]
        public void PoundsAndOuncesText()
        {
            clsMass mass = new clsMass();
            mass.ValueInOunces = 2.5;
            Assert.AreEqual("2.50oz   ", mass.GetValueInPoundsAndOunces());
            mass.ValueInOunces = 12.4;
            Assert.AreEqual("12.4oz   ", mass.GetValueInPoundsAndOunces());
            // 450 g is about 15.9 oz, yet the text is a whole pound, so the ounces are rounded
            // before being split into pounds.
            mass.ValueInGrams = 450;
            Assert.AreEqual("1lb   ", mass.GetValueInPoundsAndOunces());
            mass.ValueInGrams = 1000;
            Assert.AreEqual("2lb  3oz   ", mass.GetValueInPoundsAndOunces());
            // 1 lb plus 20 oz is 36 oz, which the text shows as 2 lb 4 oz, so surplus ounces carry
            // into pounds.
            mass.SetValueInPoundsAndOunces(1, 20);
            Assert.AreEqual("2lb  4oz   ", mass.GetValueInPoundsAndOunces());
        }

        [Test]
        public void FormatNumberGivesTwoOneOrNoDecimals()
        {
            // formatNumber belongs to the form, so a started form is needed, and it is disposed
            // when the test ends.
            using (frmRecipe form = Helpers.StartRecipe())
            {
                Assert.AreEqual("2.50", form.formatNumber(2.5));
                Assert.AreEqual("12.3", form.formatNumber(12.345));
                Assert.AreEqual("251", form.formatNumber(250.6));
                // A whole number drops its decimals entirely, while 2.5 keeps two.
                Assert.AreEqual("3", form.formatNumber(3.0));
            }
        }

        [Test]
        public void UnitFactorsKeepTheirStatedRelations()
        {
            // Each assignment replaces the stored quantity, so each assertion checks one factor on
            // its own.
            clsVolume volume = new clsVolume();
            volume.ValueInTablespoons = 1;
            Assert.AreEqual(3, volume.ValueInTeaspoons, 1e-6);
            volume.ValueInPints = 1;
            Assert.AreEqual(4, volume.ValueInGills, 1e-6);
            volume.ValueInGills = 1;
            Assert.AreEqual(5, volume.ValueInFluidOunces, 1e-6);
            volume.ValueInQuarts = 1;
            Assert.AreEqual(2, volume.ValueInPints, 1e-6);
            volume.ValueInGallons = 1;
            Assert.AreEqual(4, volume.ValueInQuarts, 1e-6);

            clsLength length = new clsLength();
            length.ValueInInches = 1;
            Assert.AreEqual(25.4, length.ValueInMilliMetres, 1e-9);
            length.ValueInMetres = 1;
            Assert.AreEqual(100, length.ValueInCentiMetres, 1e-9);

            clsMass mass = new clsMass();
            mass.ValueInPounds = 1;
            Assert.AreEqual(16, mass.ValueInOunces, 1e-6);
        }
    }
}
