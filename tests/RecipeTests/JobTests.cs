/*
 * Drives a frmRecipe through its controls, menus and dialogs as a user would, and checks what each
 * job produces. SetUp gets a new form from Helpers.StartRecipe and TearDown disposes it, so no
 * rows, text or page carry over between tests. Modal dialogs are answered by callbacks passed to
 * Helpers.Answer and its variants, which return any message shown. RequiresSTA runs the fixture on
 * a single-threaded apartment thread, which WinForms and the clipboard need.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using WindowsFormsApplication1;

namespace RecipeTests
{
    /// <summary>
    /// One test a job, through frmRecipe as the program joins it, behind a registration.
    /// </summary>
    [TestFixture, RequiresSTA]
    public class JobTests
    {
        private frmRecipe form;

        [SetUp]
        public void Start()
        {
            form = Helpers.StartRecipe();
        }

        [TearDown]
        public void Stop()
        {
            form.Dispose();
        }

        private Control Row(string name)
        {
            // Row controls are named with their row number at the end, such as tbIngredient2. The
            // string indexer returns null when no control has that name, which the tests use to
            // show a row is absent.
            return form.pnlIngredients.Controls[name];
        }

        private void TypeRecipe(string name, string portions, string newPortions, string method)
        {
            form.tbRecipeName.Text = name;
            form.tbPortions.Text = portions;
            form.tbNewPortions.Text = newPortions;
            form.tbMethod.Text = method;
        }

        private void AssertPage(string page)
        {
            // AreSame compares the page found by name with SelectedTab, so it checks which page is
            // showing, not only that the page exists.
            Assert.AreSame(Helpers.Find<TabPage>(form, page), Helpers.Find<TabControl>(form, "tabRecipe").SelectedTab);
        }

        private string NewRecipeText()
        {
            return Helpers.Find<RichTextBox>(form, "rtbNewRecipe").Text;
        }

        [Test]
        public void StartShowsTheIngredientsPageWithOneRowOfTheUnits()
        {
            AssertPage("tabAddIngredients");
            // Only the first row exists at start, and its unit list holds 21 entries.
            Assert.AreEqual(21, ((ComboBox)Row("cbUnit1")).Items.Count);
            Assert.IsNull(Row("cbUnit2"));
        }

        [Test]
        public void IngredientRowsAreAddedDeletedAndRenumbered()
        {
            Button next = Helpers.Find<Button>(form, "btnIngredientsNext");
            // Next stays disabled until row 1 is filled, and filling the last row also adds a new
            // empty row below it.
            Assert.IsFalse(next.Enabled);
            Helpers.FillRow(form, 1, "Flour", Helpers.Gram, "250");
            Assert.IsTrue(next.Enabled);
            Assert.IsNotNull(Row("tbIngredient2"));
            Helpers.FillRow(form, 2, "Milk", Helpers.Cup, "1");
            Helpers.FillRow(form, 3, "Eggs", Helpers.Each, "3");
            // Each disables the second amount box, while lb/oz enables it and labels it oz.
            Assert.IsFalse(Row("tbAmountB3").Enabled);
            Helpers.FillRow(form, 4, "Beef", Helpers.LbOz, "1");
            Assert.IsTrue(Row("tbAmountB4").Enabled);
            Assert.AreEqual("oz", Row("lblUnit4").Text);
            Row("tbAmountB4").Text = "8";
            bool refused;
            // Validating the unit box again with lb/oz still chosen keeps the ounces already
            // typed.
            Helpers.Validate(Row("cbUnit4"), out refused);
            Assert.AreEqual("8", Row("tbAmountB4").Text);

            // Rows 1 to 4 are filled and row 5 is the empty one added after row 4. Deleting row 2
            // moves Eggs and Beef up to rows 2 and 3 and renumbers their labels, leaving four
            // rows, so no row 5 remains.
            Helpers.Click(form, "btnDelete2");

            Assert.AreEqual("Eggs", Row("tbIngredient2").Text);
            Assert.AreEqual("2", Row("lblIngredientNumber2").Text);
            Assert.AreEqual("3", Row("lblIngredientNumber3").Text);
            Assert.AreEqual("Beef", Row("tbIngredient3").Text);
            Assert.IsNull(Row("tbIngredient5"));
        }

        /// <summary>
        /// Each bad value shows a message and is refused (and cleared, where clears is set); the
        /// good value passes.
        /// </summary>
        private static void AssertChecked(Control box, bool clears, string good, params string[] bad)
        {
            bool refused;
            foreach (string value in bad)
            {
                box.Text = value;
                Assert.IsNotNull(Helpers.Validate(box, out refused), value);
                Assert.IsTrue(refused, value);
                // Ingredient amounts are cleared when refused; the portion boxes are passed false
                // because their text is kept.
                if (clears)
                {
                    Assert.AreEqual("", box.Text, value);
                }
            }
            box.Text = good;
            Assert.IsNull(Helpers.Validate(box, out refused), good);
            Assert.IsFalse(refused, good);
        }

        [Test]
        public void BadAmountsAreRefusedWithAMessage()
        {
            Helpers.FillRow(form, 1, "Flour", Helpers.Gram, "1");
            // Text, a negative number and 1000000 are refused, while a fraction such as 0.5
            // passes.
            AssertChecked(Row("tbAmount1"), true, "0.5", "abc", "-1", "1000000");
        }

        [Test]
        public void BadOuncesAreRefusedWithAMessage()
        {
            Helpers.FillRow(form, 1, "Beef", Helpers.LbOz, "1");
            // The ounce box refuses 16, 1.5, -1 and text but takes 15, so among these only a whole
            // number of ounces below a pound passes.
            AssertChecked(Row("tbAmountB1"), true, "15", "16", "1.5", "-1", "x");
        }

        [Test]
        public void BadPortionsAreRefusedWithAMessage()
        {
            // 999 passes, while both 0 and 1000 are refused with the text left in the box.
            AssertChecked(form.tbPortions, false, "999", "0", "abc", "1000");
            AssertChecked(form.tbNewPortions, false, "1", "-5");
        }

        [Test]
        public void NewRecipeShowsTheTableScaledByPortionsThenTheMethod()
        {
            // Going from 4 to 8 portions doubles every amount: 250g becomes 500g, 1 cup 2cup, 10cm
            // 20cm, 3 each 6off, and 1lb 4oz becomes 2lb 8oz.
            TypeRecipe("Stew", "4", "8", "Mix it all.");
            Helpers.FillRow(form, 1, "Flour", Helpers.Gram, "250");
            Helpers.FillRow(form, 2, "Milk", Helpers.Cup, "1");
            Helpers.FillRow(form, 3, "Ribbon", Helpers.Cm, "10");
            Helpers.FillRow(form, 4, "Eggs", Helpers.Each, "3");
            Helpers.FillRow(form, 5, "Beef", Helpers.LbOz, "1", "4");

            Helpers.ShowNewRecipe(form);

            string text = NewRecipeText();
            AssertPage("tabNewRecipe");
            StringAssert.StartsWith("Stew", text);
            StringAssert.Contains("Portions\\Servings: 8", text);
            // Each line is compared with its exact padding, so the column widths are fixed. After
            // the name come the scaled amount in its own unit, then metric, then imperial; for
            // example, 500g shows as 1lb 2oz.
            StringAssert.Contains(" 1  Flour                              500g          500g        1lb  2oz   \r\n", text);
            StringAssert.Contains(" 2  Milk                                 2cup        473ml         16.7fl oz\r\n", text);
            StringAssert.Contains(" 3  Ribbon                              20cm         200mm         7.87in   \r\n", text);
            StringAssert.Contains(" 4  Eggs                                 6off          6off           6off  \r\n", text);
            StringAssert.Contains(" 5  Beef                            2lb  8oz        1134g        2lb  8oz   \r\n", text);
            // Carriage returns are removed first, so the check holds whichever line endings the
            // rich text box keeps.
            StringAssert.EndsWith("Method\n\nMix it all.", text.Replace("\r", ""));
        }

        [Test]
        public void CopyPutsThePlainTextRecipeOnTheClipboard()
        {
            TypeRecipe("Stew", "10", "20", "Mix it all.");
            Helpers.FillRow(form, 1, "Flour", Helpers.Gram, "250");
            Helpers.ShowNewRecipe(form);

            Helpers.Click(form, "btnCopy");

            string copied = Clipboard.GetText();
            // The copied text uses CR LF line endings throughout. Going from 10 to 20 portions
            // also doubles, so the flour line matches the one shown for 4 to 8.
            StringAssert.StartsWith("--Recipe Converter--\r\n\r\nStew\r\nPortions\\Servings: 20\r\n\r\nIngredients\r\n", copied);
            StringAssert.Contains(" 1  Flour                              500g          500g        1lb  2oz   \r\n", copied);
            StringAssert.EndsWith("Method\r\nMix it all.", copied);
        }

        [Test]
        public void FileNewClearsTheRecipe()
        {
            TypeRecipe("Stew", "4", "8", "Mix it all.");
            Helpers.FillRow(form, 1, "Flour", Helpers.Gram, "250");

            // File, New resets the form: one row reading New Ingredient with no amount, an empty
            // name and method, and both portion boxes back to 10.
            Helpers.ClickMenu(form, "fileToolStripMenuItem", "newRecipeToolStripMenuItem");

            Assert.AreEqual("New Ingredient", Row("tbIngredient1").Text);
            Assert.AreEqual("", Row("tbAmount1").Text);
            Assert.IsNull(Row("tbIngredient2"));
            Assert.AreEqual("", form.tbRecipeName.Text);
            Assert.AreEqual("", form.tbMethod.Text);
            Assert.AreEqual("10", form.tbPortions.Text);
            Assert.AreEqual("10", form.tbNewPortions.Text);
        }

        [Test]
        public void SavedRecipeOpensWithItsPoundsAndOunces()
        {
            // A fresh GUID name keeps runs from reading each other's files.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rcp");
            TypeRecipe("Roast", "4", "4", "Roast it.");
            Helpers.FillRow(form, 1, "Beef", Helpers.LbOz, "1", "8");
            Helpers.FillRow(form, 2, "Salt", Helpers.Gram, "5");
            // AnswerFile gives the path to the file dialog that the menu click opens.
            Helpers.AnswerFile(delegate { Helpers.ClickMenu(form, "fileToolStripMenuItem", "saveToolStripMenuItem"); }, path);
            Helpers.ClickMenu(form, "fileToolStripMenuItem", "newRecipeToolStripMenuItem");

            Helpers.AnswerFile(delegate { Helpers.ClickMenu(form, "fileToolStripMenuItem", "openToolStripMenuItem"); }, path);

            Assert.AreEqual("8", Row("tbAmountB1").Text);
            Assert.AreEqual("4", form.tbPortions.Text);
            string text = NewRecipeText();
            AssertPage("tabNewRecipe");
            StringAssert.StartsWith("Roast", text);
            // With 4 portions going to 4 nothing is scaled, and 1lb 8oz shows as 680g.
            StringAssert.Contains(" 1  Beef                            1lb  8oz         680g        1lb  8oz   \r\n", text);
            StringAssert.Contains(" 2  Salt", text);
            StringAssert.EndsWith("Roast it.", text);

            // A file that ends early is reported in a message.
            File.WriteAllText(path, "<RecipeConverter><FileFormatVersion>1</FileFormatVersion>");
            // The file now stops after its version element; a non-null result means opening it
            // showed a message.
            Assert.IsNotNull(Helpers.AnswerFile(delegate { Helpers.ClickMenu(form, "fileToolStripMenuItem", "openToolStripMenuItem"); }, path));
            File.Delete(path);
        }

        [Test]
        public void PrintPreviewsThePagesAndPrintsThemToThePrinter()
        {
            form.tbRecipeName.Text = "Stew";
            Helpers.FillRow(form, 1, "Flour", Helpers.Gram, "250");
            Helpers.FillRow(form, 2, "Milk", Helpers.Cup, "1");
            Helpers.ShowNewRecipe(form);
            // With two ingredients the preview has a single page.
            Assert.AreEqual(1, PrintPreview(false));

            // 120 method lines, Stir 1. to Stir 120., push the recipe past one page.
            string[] method = new string[120];
            for (int line = 0; line < method.Length; line++)
                method[line] = "Stir " + (line + 1) + ".";
            form.tbMethod.Text = string.Join("\r\n", method);
            string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            // PDFs already in HOME/PDF are counted first, so only a file added by this print is
            // taken.
            int printed = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").Length : 0;
            int pages = PrintPreview(true);

            Assert.Greater(pages, 1);
            // CUPS writes the PDF a little later; it is whole once it ends with %%EOF.
            string pdf = "", file = "";
            // Polls every 100 ms for up to 300 tries, 30 seconds in all, until the newest file
            // ends in %%EOF.
            for (int wait = 0; wait < 300 && !pdf.TrimEnd().EndsWith("%%EOF"); wait++)
            {
                Thread.Sleep(100);
                string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0];
                Array.Sort(files, (a, b) => File.GetLastWriteTime(a).CompareTo(File.GetLastWriteTime(b)));
                // Files are sorted by write time, and the last one is taken only once there are
                // more than before printing.
                file = files.Length > printed ? files[files.Length - 1] : "";
                pdf = file != "" ? File.ReadAllText(file) : "";
            }
            // The pattern counts page objects; the \b keeps /Pages, the page tree, from matching,
            // so the count should equal the preview's pages.
            Assert.AreEqual(pages, System.Text.RegularExpressions.Regex.Matches(pdf, @"/Type\s*/Page\b").Count);
            // The printed pages hold the whole recipe: the Imperial column and every method line.
            System.Diagnostics.Process pdftotext = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + file + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            // Standard output is read to its end before WaitForExit, so a full pipe cannot stall
            // the child process.
            string printedText = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            StringAssert.Contains("Imperial", printedText);
            // Every method line must appear, showing that none was cut at a page break.
            foreach (string line in method)
                StringAssert.Contains(line, printedText);
        }

        /// <summary>
        /// Print, OK in the print dialog, then the preview: returns its page count, after its own
        /// Print button when print is set.
        /// </summary>
        private int PrintPreview(bool print)
        {
            int pages = 0;
            // Answer runs the click and hands each dialog it opens, in order, to the next
            // callback: first the print dialog, then the preview.
            Helpers.Answer(delegate { Helpers.Click(form, "btnPrint"); }, delegate(Form printDialog)
            {
                Helpers.ClickText(printDialog, "OK");
            }, delegate(Form preview)
            {
                PrintPreviewControl control = ((PrintPreviewDialog)preview).PrintPreviewControl;
                // The private page_infos field stays null until the preview has laid out its
                // pages. Up to 100 waits of 50 ms, 5 seconds in all, pump messages meanwhile.
                for (int wait = 0; wait < 100 && Helpers.Field(control, "page_infos") == null; wait++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                pages = ((Array)Helpers.Field(control, "page_infos")).Length;
                if (print)
                {
                    foreach (Control toolBar in preview.Controls)
                    {
                        if (toolBar is ToolBar)
                        {
                            // OnButtonClick is protected, so reflection raises a click on the
                            // toolbar's first button as a user click would.
                            typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toolBar, new object[] { new ToolBarButtonClickEventArgs(((ToolBar)toolBar).Buttons[0]) });
                        }
                    }
                }
                preview.Close();
            });
            return pages;
        }

        [Test]
        public void TabHeadersDoNotChangeThePage()
        {
            TabControl tabs = Helpers.Find<TabControl>(form, "tabRecipe");
            // Choosing page index 1 by its header is undone: the ingredients page stays selected
            // and the portions page stays hidden.
            tabs.SelectedIndex = 1;
            Application.DoEvents();
            AssertPage("tabAddIngredients");
            Assert.IsTrue(Helpers.Find<TabPage>(form, "tabAddIngredients").Visible);
            Assert.IsFalse(Helpers.Find<TabPage>(form, "tabPortions").Visible);

            Helpers.FillRow(form, 1, "Flour", Helpers.Gram, "250");
            Helpers.Click(form, "btnIngredientsNext");
            // After Next has moved on to tabPortions, selecting index 3 is undone the same way.
            tabs.SelectedIndex = 3;
            Application.DoEvents();
            AssertPage("tabPortions");
            Assert.IsTrue(Helpers.Find<TabPage>(form, "tabPortions").Visible);
            Assert.IsFalse(Helpers.Find<TabPage>(form, "tabNewRecipe").Visible);
        }

        [Test]
        public void AboutOpensAndOKClosesIt()
        {
            Form shown = null;
            Helpers.Answer(delegate { Helpers.ClickMenu(form, "helpToolStripMenuItem", "aboutToolStripMenuItem"); }, delegate(Form about)
            {
                // Kept so the box can be checked after OK has closed it.
                shown = about;
                Helpers.Click(about, "btnOK");
            });
            Assert.IsInstanceOf<frmAbout>(shown);
            Assert.IsFalse(shown.Visible);
        }

        [Test]
        public void WebAddressGoesToTheOpenerOrShowsTheError()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string opener = Path.Combine(folder, "xdg-open");
            string opened = Path.Combine(folder, "opened");
            // A small shell script named xdg-open, put first on PATH, writes the address it is
            // given to the file opened.
            File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + opener).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                // A null result means no message was shown when the address was opened.
                Assert.IsNull(Helpers.AnswerMessage(delegate { Helpers.ClickMenu(form, "helpToolStripMenuItem", "ralveLionetToolStripMenuItem"); }));
                // The script runs in its own process, so the file is awaited for up to 50 tries of
                // 100 ms.
                for (int wait = 0; wait < 50 && !File.Exists(opened); wait++)
                {
                    Thread.Sleep(100);
                }
                Assert.AreEqual("http://www.cookbook-tools.example\n", File.ReadAllText(opened));

                File.Delete(opener);
                // With the script deleted and PATH holding only the folder, no opener can be
                // found, and the failure must show a message.
                Environment.SetEnvironmentVariable("PATH", folder);
                Assert.IsNotNull(Helpers.AnswerMessage(delegate { Helpers.ClickMenu(form, "helpToolStripMenuItem", "ralveLionetToolStripMenuItem"); }));
            }
            finally
            {
                // Restored in finally, so a failed assertion does not leave the changed PATH for
                // later tests.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }

        [Test]
        public void ExitClosesTheMainWindow()
        {
            Helpers.ClickMenu(form, "fileToolStripMenuItem", "exitToolStripMenuItem");
            // Exit leaves the main window disposed, not just hidden.
            Assert.IsTrue(form.IsDisposed);
        }
    }
}
