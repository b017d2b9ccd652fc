/*
 * Tests WordInterface on the Letter.docx template through its accessor: filling bookmarks, reading
 * them, replacing bookmark runs, core properties, name joining, saving a part and disposal.
 * Initialize gives each test a new instance and its own temporary output path, and Cleanup
 * disposes the instance and deletes that file.
 */
extern alias MSTest;

namespace OfficeInterfaces
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Collections.Generic;
	using DocumentFormat.OpenXml.Wordprocessing;
	using MSTest::Microsoft.VisualStudio.TestTools.UnitTesting;


	/// <summary>
	/// Word templates through the accessors, on the shipped template Letter.docx.
	/// </summary>
	[TestClass]
	public class WordInterfaceTests
	{
		private static readonly string Template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Letter.docx");

		private string output;

		private WordInterface_Accessor word;

		[TestInitialize]
		public void Initialize()
		{
			output = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");
			word = WordInterface_Accessor.AttachShadow(new WordInterface());
		}

		[TestCleanup]
		public void Cleanup()
		{
			word.Dispose();
			File.Delete(output);
		}

		[TestMethod]
		public void FillInDocumentSetsBookmarksAndKeepsTheTemplate()
		{
			byte[] template = File.ReadAllBytes(Template);
			// The template bytes taken above let the last assert show that filling left
			// Letter.docx untouched.
			word.Document = Template;
			word.SaveAs = output;
			word.Fields = new Dictionary<string, string> { { "FirstName", "Ada" }, { "LastName", "Lovelace" } };
			Assert.IsTrue(word.FillInDocument());
			Dictionary<string, string> fields = word.GetFieldNames(output);
			Assert.AreEqual("Ada", fields["FirstName"]);
			Assert.AreEqual("Lovelace", fields["LastName"]);
			// OrderNumber is not in Fields, so it keeps the template's own text.
			Assert.AreEqual("0000", fields["OrderNumber"]);
			CollectionAssert.AreEqual(template, File.ReadAllBytes(Template));
		}

		[TestMethod]
		public void KeyWithoutBookmarkLeavesTheOthersFilled()
		{
			word.SaveAs = output;
			// Phone has no bookmark, so the call reports false, but OrderNumber is still filled
			// and saved.
			Assert.IsFalse(word.FillInDocument(Template, new Dictionary<string, string> { { "Phone", "123" }, { "OrderNumber", "1042" } }));
			Assert.AreEqual("1042", word.GetFieldNames(output)["OrderNumber"]);
		}

		[TestMethod]
		public void FieldsOfTheOpenDocument()
		{
			word.Document = Template;
			Dictionary<string, string> fields = word.GetFieldNames();
			// Setting Document is enough to load the underlying _WordDocument.
			Assert.IsNotNull(word._WordDocument);
			// GetFieldNames returns every bookmark with its current text, e.g. FirstName still
			// holds the placeholder "First".
			CollectionAssert.AreEquivalent(new[] { "FirstName", "LastName", "OrderNumber", "ShipDate" }, fields.Keys.ToArray());
			Assert.AreEqual("First", fields["FirstName"]);
		}

		[TestMethod]
		public void BookmarkValueReplacesItsRunsInTheFirstRunsFormat()
		{
			// The bookmark spans a bold run "First" and a plain run " Last"; "Dear " lies outside
			// it.
			Body body = new Body(new Paragraph(new Run(new Text("Dear ")), new BookmarkStart { Name = "Name", Id = "1" },
				new Run(new RunProperties(new Bold()), new Text("First")), new Run(new Text(" Last")), new BookmarkEnd { Id = "1" }));
			Assert.IsTrue(word.SetBookMarkValueByElement(body, "Name", "Ada Lovelace"));
			Assert.IsFalse(word.SetBookMarkValueByElement(body, "Phone", "123"));
			Assert.AreEqual("Ada Lovelace", word.GetBookMarksByElement(body)["Name"]);
			// Two runs remain: "Dear " and one run with the new text, which replaced both
			// bookmarked runs.
			Assert.AreEqual(2, body.Descendants<Run>().Count());
			// The surviving run keeps the bold formatting of the first run inside the bookmark.
			Assert.IsNotNull(body.Descendants<Run>().Last().RunProperties.Bold);
		}

		[TestMethod]
		public void BuiltInDocumentPropertiesAreTheCoreProperties()
		{
			word.Document = Template;
			Dictionary<string, string> properties = word.BuiltInDocumentProperties;
			Assert.AreEqual("Letter", properties["Title"]);
			Assert.AreEqual("OfficeInterfaces", properties["Creator"]);
			// A property the template does not set is left out of the dictionary rather than
			// stored as empty.
			Assert.IsFalse(properties.ContainsKey("Category"));
			// AreSame shows that the dictionary is cached in _Properties and reused, not rebuilt
			// per call.
			Assert.AreSame(properties, word._Properties);
		}

		[TestMethod]
		public void FullNameLeavesOutMissingNames()
		{
			// The empty MiddleName is skipped, so the parts are joined with a single space.
			Assert.AreEqual("Ada Lovelace", word.GetFullName(new Dictionary<string, string> { { "FirstName", "Ada" }, { "MiddleName", "" }, { "LastName", "Lovelace" } }));
		}

		[TestMethod]
		public void SavePartAsWritesThePart()
		{
			word.Document = Template;
			word.SavePartAs(word.WordDocument.MainDocumentPart, output);
			// The saved part is the main document XML, so it contains the bookmark's name
			// attribute.
			StringAssert.Contains(File.ReadAllText(output), "w:name=\"OrderNumber\"");
		}

		[TestMethod]
		public void DisposeClosesTheDocument()
		{
			word.Document = Template;
			Assert.IsNotNull(word.WordDocument);
			word.Dispose();
			Assert.IsTrue(word.IsDisposed);
			// Dispose both marks the instance disposed and drops the open document.
			Assert.IsNull(word._WordDocument);
		}
	}
}
