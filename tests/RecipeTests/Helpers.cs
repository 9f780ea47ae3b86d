using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Security.Policy;
using System.Windows.Forms;
using WindowsFormsApplication1;

namespace RecipeTests
{
    /// <summary>
    /// Starts the program's forms as the program joins them, works their controls and answers the
    /// modal windows (message boxes, file dialogs) that they open.
    /// </summary>
    static class Helpers
    {
        // Indexes in the unit list that frmRecipe_Load fills.
        public const int Cm = 0, Cup = 1, Each = 3, Gram = 5, LbOz = 17;

        /// <summary>
        /// Deletes the registration from the program's own store, the one its assembly's location
        /// names.
        /// </summary>
        public static void ClearRegistration()
        {
            Url identity = new Url(typeof(frmRegistration).Assembly.CodeBase);
            using (IsolatedStorageFile isf = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, identity))
            {
                if (isf.FileExists("Registration.txt"))
                {
                    isf.DeleteFile("Registration.txt");
                }
            }
        }

        /// <summary>
        /// Fills in the registration and clicks Register; returns the message shown, or null.
        /// </summary>
        public static string Register(frmRegistration reg, string name, string email)
        {
            reg.Show();
            reg.tbName.Text = name;
            reg.tbEmail.Text = email;
            return AnswerMessage(delegate { Click(reg, "btnRegister"); });
        }

        /// <summary>
        /// Registers through the registration form when needed, then shows the main window.
        /// </summary>
        public static frmRecipe StartRecipe()
        {
            using (frmRegistration reg = new frmRegistration())
            {
                if (!reg.Complete)
                {
                    Register(reg, "Test Cook", "cook@example.org");
                }
            }
            // A registration dialog here would mean the registration was not kept: it is
            // cancelled, so that the test fails instead of waiting.
            frmRecipe form = new frmRecipe();
            Answer(delegate { form.Show(); }, delegate(Form unexpected) { unexpected.Close(); });
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static object Field(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                {
                    return f.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static void Click(Control form, string button)
        {
            Find<Button>(form, button).PerformClick();
            Application.DoEvents();
        }

        public static void ClickMenu(frmRecipe form, string menu, string item)
        {
            MenuStrip strip = Find<MenuStrip>(form, "menuStrip1");
            ((ToolStripMenuItem)strip.Items[menu]).DropDownItems[item].PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Types one ingredient row as a user does: name, unit, amount (and ounces).
        /// </summary>
        public static void FillRow(frmRecipe form, int row, string name, int unit, string amount, string ounces = null)
        {
            form.pnlIngredients.Controls["tbIngredient" + row].Text = name;
            ((ComboBox)form.pnlIngredients.Controls["cbUnit" + row]).SelectedIndex = unit;
            form.pnlIngredients.Controls["tbAmount" + row].Text = amount;
            if (ounces != null)
            {
                form.pnlIngredients.Controls["tbAmountB" + row].Text = ounces;
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Next, Next, Next: from the Ingredients page to the New Recipe page.
        /// </summary>
        public static void ShowNewRecipe(frmRecipe form)
        {
            Click(form, "btnIngredientsNext");
            Click(form, "btnPortionsNext");
            Click(form, "btnMethodNext");
        }

        /// <summary>
        /// Raises the box's Validating event as leaving the box does; returns the message shown,
        /// or null.
        /// </summary>
        public static string Validate(Control box, out bool refused)
        {
            CancelEventArgs e = new CancelEventArgs();
            MethodInfo onValidating = typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic);
            string message = AnswerMessage(delegate { onValidating.Invoke(box, new object[] { e }); });
            refused = e.Cancel;
            return message;
        }

        /// <summary>
        /// Runs act; the modal windows that it opens are handed to the answers in turn.
        /// </summary>
        public static void Answer(Action act, params Action<Form>[] answers)
        {
            List<Form> answered = new List<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(OpenForms()))
                {
                    if (f.Modal && f.Visible && !answered.Contains(f) && answered.Count < answers.Length)
                    {
                        answered.Add(f);
                        answers[answered.Count - 1](f);
                        break;
                    }
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>
        /// Clicks the button with this text, for dialogs whose buttons have no names.
        /// </summary>
        public static void ClickText(Control dialog, string text)
        {
            foreach (Control c in dialog.Controls)
            {
                if (c is Button && c.Text == text)
                {
                    ((Button)c).PerformClick();
                    return;
                }
                ClickText(c, text);
            }
        }

        /// <summary>
        /// Runs act and closes the message box that it shows; returns its text, or null.
        /// </summary>
        public static string AnswerMessage(Action act)
        {
            string message = null;
            Answer(act, delegate(Form box)
            {
                message = (string)Field(box, "msgbox_text");
                box.Close();
            });
            return message;
        }

        /// <summary>
        /// Runs act and answers the file dialog that it opens with this path; then closes the
        /// message box that follows, if any, and returns its text, or null.
        /// </summary>
        public static string AnswerFile(Action act, string path)
        {
            string message = null;
            Answer(act, delegate(Form dialogForm)
            {
                object dialog = Field(dialogForm, "owner");
                ((ComboBox)Field(dialog, "fileNameComboBox")).Text = path;
                ((Button)Field(dialog, "openSaveButton")).PerformClick();
            }, delegate(Form box)
            {
                message = (string)Field(box, "msgbox_text");
                box.Close();
            });
            return message;
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms)
            {
                yield return f;
            }
        }
    }
}
