/*
 * Tests ExcelInterface on the Order.xlsx template through its accessor. The tests cover filling
 * defined names and reading them back, inserting and deleting cells and shared strings, and the
 * helpers for references, formats and dates. Initialize gives every test a new instance and its
 * own temporary output path, and Cleanup disposes the instance and deletes that file. Tests that
 * change a workbook work on the output path or on a copy, so the template is never written.
 */
extern alias MSTest;

namespace OfficeInterfaces
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Globalization;
	using System.Threading;
	using System.Collections.Generic;
	using DocumentFormat.OpenXml.Packaging;
	using DocumentFormat.OpenXml.Spreadsheet;
	using MSTest::Microsoft.VisualStudio.TestTools.UnitTesting;


	/// <summary>
	/// Excel templates through the accessors, on the shipped template Order.xlsx: Customer (B1, text),
	/// Quantity (B2, number), OrderDate (B3, date format 14) and Notes (B4, no cell yet).
	/// </summary>
	[TestClass]
	public class ExcelInterfaceTests
	{
		/// <summary>
		/// Resolved against the test run's base directory, so Order.xlsx must be deployed next to
		/// the test assembly.
		/// </summary>
		private static readonly string Template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Order.xlsx");

		/// <summary>
		/// The GUID keeps parallel or repeated runs from sharing a file; tests that never write it
		/// still reach the File.Delete in Cleanup, which does not throw for a missing file.
		/// </summary>
		private string output;

		private ExcelInterface_Accessor excel;

		[TestInitialize]
		public void Initialize()
		{
			output = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
			excel = ExcelInterface_Accessor.AttachShadow(new ExcelInterface());
		}

		[TestCleanup]
		public void Cleanup()
		{
			excel.Dispose();
			File.Delete(output);
		}

		[TestMethod]
		public void FillInDocumentWritesTextNumberAndDate()
		{
			// The template bytes are captured before filling so the last assert can show that
			// FillInDocument wrote only to SaveAs.
			byte[] template = File.ReadAllBytes(Template);
			excel.Document = Template;
			excel.SaveAs = output;
			// Notes gets the same date text as OrderDate, but its cell has no date format, so it
			// is read back unchanged while OrderDate comes back reformatted.
			excel.Fields = new Dictionary<string, string> { { "Customer", "Ada Lovelace" }, { "Quantity", "3" }, { "OrderDate", "2026-12-14" }, { "Notes", "2026-12-14" } };
			Assert.IsTrue(excel.FillInDocument());
			Dictionary<string, string> fields = excel.GetFieldNames(output);
			Assert.AreEqual("Ada Lovelace", fields["Customer"]);
			Assert.AreEqual("3", fields["Quantity"]);
			// OrderDate's format 14 maps to "mm-dd-yy", as the last test shows, so the stored date
			// is read back in that pattern.
			Assert.AreEqual("12-14-26", fields["OrderDate"]);
			Assert.AreEqual("2026-12-14", fields["Notes"]);
			using (SpreadsheetDocument document = excel.CreateSpreadSheetDocument(output, false, null))
			{
				Worksheet worksheet = document.WorkbookPart.WorksheetParts.First().Worksheet;
				// A null DataType is how the number written to Quantity is stored, as opposed to a
				// shared string.
				Assert.IsNull(excel.GetSpreadsheetCell(worksheet, "B", 2).DataType);
				// The raw cell holds the serial number for the date, the same serial the date
				// conversion test uses.
				Assert.AreEqual("46370", excel.GetSpreadsheetCell(worksheet, "B", 3).CellValue.Text);
			}
			CollectionAssert.AreEqual(template, File.ReadAllBytes(Template));
		}

		[TestMethod]
		public void KeyWithoutDefinedNameLeavesTheOthersFilled()
		{
			excel.SaveAs = output;
			// Total has no defined name (GetRangeLocation returns null for it), so the call
			// reports false, yet Customer is still written.
			Assert.IsFalse(excel.FillInDocument(Template, new Dictionary<string, string> { { "Total", "9" }, { "Customer", "Bob" } }));
			Assert.AreEqual("Bob", excel.GetFieldNames(output)["Customer"]);
		}

		[TestMethod]
		public void FieldsAndRangeLocationsOfAPath()
		{
			Assert.AreEqual("Sheet1!$B$3", excel.GetRangeLocation("OrderDate", Template));
			Assert.IsNull(excel.GetRangeLocation("Total", Template));
			Dictionary<string, string> fields = excel.GetFieldNames(Template);
			Assert.AreEqual("Name", fields["Customer"]);
			Assert.AreEqual("1", fields["Quantity"]);
			Assert.AreEqual("12-09-25", fields["OrderDate"]);
			// Notes has no cell yet, so its field reads as an empty string rather than being left
			// out.
			Assert.AreEqual("", fields["Notes"]);
		}

		[TestMethod]
		public void InsertReadAndDeleteCellWithItsSharedString()
		{
			File.Copy(Template, output);
			using (SpreadsheetDocument document = excel.CreateSpreadSheetDocument(output, true, null))
			{
				WorksheetPart part = document.WorkbookPart.WorksheetParts.First();
				// Cells are inserted out of order (D7, B7, then B6); the asserts show that cells
				// stay sorted by column within a row and rows stay sorted by index.
				Cell d7 = excel.InsertCellInWorksheet("D", 7, part);
				Cell b7 = excel.InsertCellInWorksheet("B", 7, part);
				Cell b6 = excel.InsertCellInWorksheet("B", 6, part);
				Assert.AreSame(b7, excel.GetSpreadsheetCell(part.Worksheet, "B", 7));
				Assert.AreSame(b7, d7.PreviousSibling());
				Assert.AreSame(b6.Parent, d7.Parent.PreviousSibling());
				int id = excel.InsertSharedStringItem("new text", document);
				// The template's table already holds items 0 to 4, so the new string is appended
				// at index 5.
				Assert.AreEqual(5, id);
				// Inserting an existing string returns its index instead of adding a duplicate.
				Assert.AreEqual(id, excel.InsertSharedStringItem("new text", document));
				b7.CellValue = new CellValue(id.ToString());
				b7.DataType = CellValues.SharedString;
				excel.DeleteTextFromCell(document, "Sheet1", "B", 7);
				Assert.IsNull(b7.CellValue);
				// The count drops back from six to five, so DeleteTextFromCell removed the shared
				// string once no cell used it.
				Assert.AreEqual(5, document.WorkbookPart.SharedStringTablePart.SharedStringTable.Count());
			}
		}

		[TestMethod]
		public void SharedStringGoesOnlyWhenUnusedAndLaterOnesAreRenumbered()
		{
			File.Copy(Template, output);
			excel.DeleteTextFromCell(output, "Sheet1", "A", 2);
			using (SpreadsheetDocument document = excel.CreateSpreadSheetDocument(output, true, null))
			{
				Worksheet worksheet = document.WorkbookPart.WorksheetParts.First().Worksheet;
				// The text in A2 was the only use of its string, so the table shrinks from five
				// items to four.
				Assert.AreEqual(4, document.WorkbookPart.SharedStringTablePart.SharedStringTable.Count());
				// A3 now points at index 2: references to items after the removed one were shifted
				// down.
				Assert.AreEqual("2", excel.GetSpreadsheetCell(worksheet, "A", 3).CellValue.Text);
				excel.RemoveSharedStringItem(1, document);
				// Index 1 is still referenced, so RemoveSharedStringItem leaves the table
				// unchanged.
				Assert.AreEqual(4, document.WorkbookPart.SharedStringTablePart.SharedStringTable.Count());
			}
		}

		[TestMethod]
		public void ReferencesFormatsAndDates()
		{
			Assert.AreEqual(12u, excel.GetRowIndex("B12"));
			Assert.AreEqual("AB", excel.GetColumnName("AB12"));
			Assert.AreEqual("mm-dd-yy", excel.GetImplicitCellFormat(14));
			// Null is returned for a format id with no implicit pattern.
			Assert.IsNull(excel.GetImplicitCellFormat(164));
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// de-DE uses a comma as decimal separator, so these asserts show that both conversions
			// use a dot regardless of the current culture; the fraction .5 is noon.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Assert.AreEqual(new DateTime(2026, 12, 14, 12, 0, 0), excel.ConvertExcelDateToDateTime("46370.5"));
				Assert.AreEqual("46370.5", excel.ConvertDateTimeToExcelDate(new DateTime(2026, 12, 14, 12, 0, 0)));
			}
			finally
			{
				// Restored in finally so later tests on this thread keep the original culture even
				// if an assert fails.
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}
	}
}
