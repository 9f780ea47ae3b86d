/*
 * Checks frmRegistration against the isolated store. Refused input writes nothing, a stored
 * registration is read back by a new form, and cancelling the dialog that showing frmRecipe brings
 * up disposes the main window.
 */
using System.Windows.Forms;
using NUnit.Framework;
using WindowsFormsApplication1;

namespace RecipeTests
{
    /// <summary>
    /// The registration check, each test starting with no registration stored.
    /// </summary>
    [TestFixture, RequiresSTA]
    public class RegistrationTests
    {
        [SetUp]
        public void NoRegistration()
        {
            // Removing any stored registration before each test keeps one test's Register from
            // making Complete true in the next.
            Helpers.ClearRegistration();
        }

        [Test]
        public void AnEmptyFieldIsRefusedAndNothingIsStored()
        {
            using (frmRegistration reg = new frmRegistration())
            {
                // A non-null result is the message shown. The second call fails because a name of
                // one space counts as empty after trimming.
                Assert.IsNotNull(Helpers.Register(reg, "Test Cook", ""));
                Assert.IsNotNull(Helpers.Register(reg, " ", "cook@example.org"));
                Assert.IsFalse(reg.Complete);
                Assert.IsTrue(reg.Visible);
            }
            using (frmRegistration reg = new frmRegistration())
            {
                // A new form reads the store in its constructor and finds nothing written.
                Assert.IsFalse(reg.Complete);
            }
        }

        [Test]
        public void RegisterStoresARegistrationThatANewFormReadsBack()
        {
            using (frmRegistration reg = new frmRegistration())
            {
                Assert.IsNull(Helpers.Register(reg, "Test Cook", "cook@example.org"));
                Assert.IsTrue(reg.Complete);
            }
            using (frmRegistration reg = new frmRegistration())
            {
                Assert.IsTrue(reg.Complete);
                Assert.AreEqual("cook@example.org", reg.tbEmail.Text);
            }
        }

        [Test]
        public void CancelLeavesCompleteFalseAndLoadDisposesTheMainWindow()
        {
            frmRecipe form = new frmRecipe();
            Form asked = null;
            // Showing the main window opens the registration dialog, which the callback cancels.
            Helpers.Answer(delegate { form.Show(); }, delegate(Form dialog)
            {
                asked = dialog;
                Helpers.Click(dialog, "btnCancel");
            });
            Assert.IsInstanceOf<frmRegistration>(asked);
            Assert.IsTrue(form.IsDisposed);
            // Complete is false because cancelling wrote nothing to the store.
            using (frmRegistration reg = new frmRegistration())
            {
                Assert.IsFalse(reg.Complete);
            }
        }
    }
}
