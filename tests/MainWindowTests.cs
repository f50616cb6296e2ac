/*
 * These tests drive a real MainWindow through its private fields, read by reflection, and through
 * its menu items, which are clicked and then followed by a message pump. Each test gets a new
 * instance with a shown window, and its Dispose puts back the config.xml bytes saved at
 * construction, because closing the window rewrites that file. Reports are built by Generate and
 * read back as heading lines. Printing is checked by sending the window's own PrintDocument to a
 * preview controller and recording the `_checkPrint` value at each page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Zalbemex.Tools.FontReports.Tests
{
	public class MainWindowTests : IDisposable
	{
		/// <summary>
		/// The file next to the program assembly, which the window reads on Load and writes on
		/// Closing.
		/// </summary>
		private static readonly string ConfigPath = Path.Combine(Path.GetDirectoryName(typeof(MainWindow).Assembly.Location), "config.xml");
		/// <summary>
		/// Read per test instance, before any window can change the file, so Dispose can restore it
		/// byte for byte.
		/// </summary>
		private readonly byte[] shippedConfig = File.ReadAllBytes(ConfigPath);
		private readonly MainWindow window = new MainWindow();

		public MainWindowTests()
		{
			// Show raises Load, as Application.Run does.
			window.Show();
			// Lets messages queued by Show run before a test inspects the window.
			Application.DoEvents();
		}

		public void Dispose()
		{
			// Under Mono, disposing a shown window raises Closing, which writes config.xml.
			window.Dispose();
			// Runs after the window's Dispose, whose Closing write would otherwise be the last one
			// and carry one test's settings into the next.
			File.WriteAllBytes(ConfigPath, shippedConfig);
		}

		private T Field<T>(string name, MainWindow from = null)
		{
			// Reads from another window when one is passed, as in the restart checks. An unknown
			// field name makes GetField return null, so a mistyped name ends in an exception here.
			return (T)typeof(MainWindow).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(from ?? window);
		}

		private void Click(string menu)
		{
			Field<MenuItem>(menu).PerformClick();
			// Without pumping, events raised by the click could still be queued when the caller
			// asserts.
			Application.DoEvents();
		}

		private FontReportView Result { get { return Field<FontReportView>("result"); } }
		private ListView FontList { get { return Field<ListView>("fontList"); } }
		private string Status { get { return Field<StatusBar>("statusBar").Text; } }

		// Checks the first fonts, sets the sizes and styles, and generates the report.
		private void Generate(int fonts, decimal from, decimal to, decimal step, params string[] styles)
		{
			for (int i = 0; i < fonts; i++)
			{
				FontList.Items[i].Checked = true;
			}
			Field<NumericUpDown>("fontSizeFrom").Value = from;
			Field<NumericUpDown>("fontSizeTo").Value = to;
			Field<NumericUpDown>("fontSizeStep").Value = step;
			foreach (string style in new[] { "regular", "bold", "italic", "bolditalic" })
			{
				// Each style box not named in styles is cleared, so a style left on earlier cannot
				// leak into the report.
				Field<CheckBox>(style).Checked = styles.Contains(style);
			}
			Field<TextBox>("textInput").Text = "Sample";
			Click("executeMenu");
		}

		private string[] Headings()
		{
			// Headings end in a size in brackets, as in "Name - Regular(10)". Sample lines hold
			// "Sample" and so never end in ")".
			return Result.Text.Split('\n').Where(line => line.EndsWith(")")).ToArray();
		}

		[Fact]
		public void StartAppliesShippedSettingsAndListsRegularFamilies()
		{
			// The expected list length is counted from the installed families that offer a regular
			// style.
			int regularFamilies = new InstalledFontCollection().Families.Count(f => f.IsStyleAvailable(FontStyle.Regular));

			Assert.Equal("MM Font Reports", window.Text);
			Assert.Equal("ここに文字を入力", Field<TextBox>("textInput").Text);
			Assert.Equal(30m, Field<NumericUpDown>("fontSizeFrom").Value);
			Assert.True(Field<CheckBox>("regular").Checked);
			Assert.False(Field<CheckBox>("bold").Checked);
			Assert.Equal(195, Field<ColumnHeader>("fontNameHeader").Width);
			Assert.Equal(regularFamilies, FontList.Items.Count);
			Assert.True(FontList.Items[0].Selected);
			Assert.Equal(regularFamilies + " 個のフォント", Status);

			// A config.xml that cannot be read gives the defaults, which the window takes.
			File.WriteAllText(ConfigPath, "<Configurations>");
			// A second window reads the truncated file on its own Show. The step checked here is
			// not set by the shipped file checks above.
			using (MainWindow next = new MainWindow())
			{
				next.Show();
				Assert.Equal(30m, Field<NumericUpDown>("fontSizeFrom", next).Value);
				Assert.Equal(1m, Field<NumericUpDown>("fontSizeStep", next).Value);
			}
		}

		[Fact]
		public void ExitKeepsSettingsForTheNextStart()
		{
			Field<TextBox>("textInput").Text = "kept";
			Field<NumericUpDown>("fontSizeTo").Value = 42;
			Field<CheckBox>("italic").Checked = true;
			// Turns the option on, so the restart must also bring back a menu check state.
			Click("useFontMenu");
			Click("exitMenu");

			using (MainWindow next = new MainWindow())
			{
				next.Show();
				Assert.Equal("kept", Field<TextBox>("textInput", next).Text);
				Assert.Equal(42m, Field<NumericUpDown>("fontSizeTo", next).Value);
				Assert.True(Field<CheckBox>("italic", next).Checked);
				Assert.True(Field<MenuItem>("useFontMenu", next).Checked);
			}
		}

		[Fact]
		public void ReloadRefillsTheListAndSelectsTheFirstFont()
		{
			FontList.Items[0].Selected = false;
			FontList.Items[1].Selected = true;
			FontList.Items[1].Checked = true;

			Click("reloadMenu");

			Assert.True(FontList.Items[0].Selected);
			Assert.Empty(FontList.CheckedItems);
			// The status reports the count of the refilled list, not a fixed number.
			Assert.Equal(FontList.Items.Count + " 個のフォント", Status);
		}

		[Fact]
		public void CheckAllAndNone()
		{
			Click("selectAllMenu");
			Assert.Equal(FontList.Items.Count, FontList.CheckedItems.Count);

			Click("unSelectAllMenu");
			Assert.Empty(FontList.CheckedItems);
		}

		[Fact]
		public void SampleTextFollowsTheSelectedFontWhileTheOptionIsOn()
		{
			TextBox textInput = Field<TextBox>("textInput");

			Click("useFontMenu");
			Assert.True(Field<MenuItem>("useFontMenu").Checked);
			Assert.Equal(FontList.Items[0].Text, textInput.Font.Name);

			FontList.Items[0].Selected = false;
			FontList.Items[1].Selected = true;
			Field<NumericUpDown>("fontSizeFrom").Value = 12;
			Application.DoEvents();
			Assert.Equal(FontList.Items[1].Text, textInput.Font.Name);
			Assert.Equal(12f, textInput.Font.Size);

			Click("useFontMenu");
			Assert.False(Field<MenuItem>("useFontMenu").Checked);
			// With the option off, the text box goes back to the window's own font.
			Assert.Equal(window.Font, textInput.Font);
		}

		[Fact]
		public void ReportHasAHeadingAndASampleInItsFontForEachFontStyleAndSize()
		{
			Generate(2, 10, 11, 1, "regular", "bold");

			string first = FontList.Items[0].Text, second = FontList.Items[1].Text;
			// Order is by font, then style, then size, so sizes are the innermost loop.
			Assert.Equal(new[] {
				first + " - Regular(10)", first + " - Regular(11)", first + " - Bold(10)", first + " - Bold(11)",
				second + " - Regular(10)", second + " - Regular(11)", second + " - Bold(10)", second + " - Bold(11)" }, Headings());
			// A sample is followed by an empty line and then by the next font's heading, which
			// starts with that font's name.
			Assert.Contains("Sample\n\n" + second, Result.Text);
			Assert.Equal("生成が完了しました。", Status);
			Assert.True(Field<MenuItem>("executeMenu").Enabled);
			Assert.False(Field<MenuItem>("cancelMenu").Enabled);

			// The last "Sample", six characters long, belongs to the last entry, which is the
			// second font in Bold at 11.
			Result.Select(Result.Text.LastIndexOf("Sample"), 6);
			Assert.Equal(second, Result.SelectionFont.Name);
			Assert.Equal(11f, Result.SelectionFont.Size);
			Assert.Equal(FontStyle.Bold, Result.SelectionFont.Style);
		}

		[Fact]
		public void ReportSizesRunFromByStepUpToTo()
		{
			Generate(1, 10, 15, 2, "bolditalic");

			// From 10 by 2 gives 10, 12 and 14. The next size, 16, is above 15, so the run stops.
			Assert.Equal(new[] { "10", "12", "14" }, Headings().Select(h => h.Split('(')[1].TrimEnd(')')));
			Assert.All(Headings(), h => Assert.Contains(" - Bold, Italic(", h));

			// A step typed as 0 is raised to the control's minimum of 1, so the run still ends at
			// "to"; the cancel only ends a run that would not end by itself.
			Result.TextChanged += delegate { if (20 < Headings().Length) Click("cancelMenu"); };
			// Setting Text rather than Value, because NumericUpDown throws when Value is set below
			// Minimum, while typed text is clamped.
			Field<NumericUpDown>("fontSizeStep").Text = "0";
			Click("executeMenu");
			// With a step of 1, the run from 10 to 15 gives six sizes.
			Assert.Equal(new[] { "10", "11", "12", "13", "14", "15" }, Headings().Select(h => h.Split('(')[1].TrimEnd(')')));
		}

		[Fact]
		public void ReportIsEmptyWithNoFontCheckedOrFromAboveTo()
		{
			Generate(0, 10, 12, 1, "regular");
			Assert.Equal("", Result.Text);
			Assert.Equal("生成が完了しました。", Status);

			// When from is above to, no size is produced, yet the run still reports that it
			// finished.
			Generate(1, 20, 10, 1, "regular");
			Assert.Empty(Headings());
			Assert.Equal("生成が完了しました。", Status);
		}

		[Fact]
		public void CancelOrClosingTheWindowStopsARun()
		{
			bool executeEnabled = true, cancelEnabled = false;
			int changes = 0;
			Action stop = () => Click("cancelMenu");
			// Each run would write 80 sizes of two fonts; it is stopped at the third size.
			Result.TextChanged += delegate
			{
				if (++changes == 5)
				{
					// These states are read in the middle of the run, when execute must be off and
					// cancel on.
					executeEnabled = Field<MenuItem>("executeMenu").Enabled;
					cancelEnabled = Field<MenuItem>("cancelMenu").Enabled;
					stop();
				}
			};

			Generate(2, 1, 80, 1, "regular");

			Assert.False(executeEnabled);
			Assert.True(cancelEnabled);
			Assert.Equal("生成を中止しました。", Status);
			Assert.True(Field<MenuItem>("executeMenu").Enabled);
			// No heading of the second font appears, so the run stopped while still on the first
			// font.
			Assert.DoesNotContain(FontList.Items[1].Text + " - ", Result.Text);

			changes = 0;
			// Close on a shown modeless form disposes it, which the run must notice in order to
			// stop.
			stop = window.Close;
			Generate(2, 1, 80, 1, "regular");
			Assert.True(window.IsDisposed);
			// The fourth size is never reached, so closing ended the run early.
			Assert.DoesNotContain(" - Regular(4)", Result.Text);
		}

		// Prints through the window's own document into a preview, by print or else by the
		// document's Print; returns where each page ended.
		private List<int> PrintPreview(PreviewPrintController preview, Action print = null)
		{
			List<int> pageEnds = new List<int>();
			PrintDocument document = Field<PrintDocument>("printDocument");
			// Records the window's page-end field at each page event.
			document.PrintPage += delegate { pageEnds.Add(Field<int>("_checkPrint")); };
			document.PrintController = preview;
			(print ?? document.Print)();
			return pageEnds;
		}

		[Fact]
		public void PrintingALongReportGoesOnPageByPageToTheEnd()
		{
			Generate(3, 10, 40, 1, "regular");
			PreviewPrintController preview = new PreviewPrintController();
			// The print dialog is modal and blocks the menu click, so a timer acts inside it while
			// it is open.
			Timer choose = new Timer { Interval = 100 };
			// In the print menu's dialog, 2 copies are chosen and OK is pressed.
			choose.Tick += delegate
			{
				choose.Dispose();
				// The dialog is taken to be the only open form other than the main window.
				Form dialog = Application.OpenForms.Cast<Form>().Single(form => form != window);
				dialog.Controls.Cast<Control>().SelectMany(box => box.Controls.Cast<Control>()).OfType<NumericUpDown>().Single().Value = 2;
				((Button)dialog.AcceptButton).PerformClick();
			};
			choose.Start();

			List<int> pageEnds = PrintPreview(preview, () => Click("printMenu"));

			Assert.Equal(2, Field<PrintDocument>("printDocument").PrinterSettings.Copies);
			Assert.True(1 < pageEnds.Count);
			// The page ends must strictly increase, so that every page moves the printout forward.
			Assert.Equal(pageEnds.Distinct().OrderBy(end => end), pageEnds);
			// The last page ends at the text length, so the whole report was printed.
			Assert.Equal(Result.TextLength, pageEnds.Last());
			// The last page holds the largest samples, drawn in their own size: some line is inked
			// over more than 0.3 inch, taller than any line in the box's own font.
			Bitmap page = (Bitmap)preview.GetPreviewPageInfo().Last().Image;
			int inkedRun = 0, tallestRun = 0;
			for (int y = 0; y < page.Height; y++)
			{
				// Only the left half of each row is scanned, and a row counts as inked if any
				// pixel there is darker than half brightness.
				bool inked = Enumerable.Range(0, page.Width / 2).Any(x => page.GetPixel(x, y).GetBrightness() < 0.5f);
				// An uninked row resets the run, so tallestRun is the tallest unbroken block of
				// ink.
				inkedRun = inked ? inkedRun + 1 : 0;
				tallestRun = Math.Max(tallestRun, inkedRun);
			}
			// For a page 1100 pixels tall, a run must be longer than 30 rows to pass.
			Assert.True(page.Height * 3 / 110 < tallestRun);
		}

		[Fact]
		public void PrintingAnEmptyReportGivesOnePage()
		{
			Generate(0, 10, 40, 1, "regular");

			// Print returns its start index when there is no text, so an empty report gives one
			// page that ends at 0.
			Assert.Equal(new[] { 0 }, PrintPreview(new PreviewPrintController()));
		}

		[Fact]
		public void SavedReportIsRtfNamingItsFonts()
		{
			// The name that the save dialog offers: Mono writes RTF for names ending in .rtf.
			string path = Path.Combine(Path.GetTempPath(), "フォントレポート.rtf");
			Generate(2, 10, 10, 1, "regular");

			// SaveFile picks the format from the extension, so the .rtf name alone makes it write
			// RTF.
			Result.SaveFile(path);

			string rtf = File.ReadAllText(path);
			// Deleted before the asserts, so a failed check leaves no file behind.
			File.Delete(path);
			Assert.StartsWith(@"{\rtf", rtf);
			Assert.Contains(FontList.Items[0].Text, rtf);
			Assert.Contains(FontList.Items[1].Text, rtf);
		}

		[Fact]
		public void HelpFindsTheReadmeAndTheProductName()
		{
			// The path that readmeMenu_Click builds, and the attributes behind the About box's
			// Application.ProductName and ProductVersion.
			Assembly program = typeof(MainWindow).Assembly;
			Assert.True(File.Exists(Path.GetDirectoryName(program.Location) + @"\readme.txt"));
			Assert.Equal("MM Font Reports", program.GetCustomAttribute<AssemblyProductAttribute>().Product);
			Assert.Equal("1.0.0", program.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion);
		}
	}
}
