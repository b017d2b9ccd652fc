/*
 * Round-trips a document through OfficeInterface's own accessor, using a WordInterface as the
 * instance. The template is loaded into memory, saved unchanged, compared byte for byte, and then
 * the package is closed.
 */
extern alias MSTest;

namespace OfficeInterfaces
{
	using System;
	using System.IO;
	using MSTest::Microsoft.VisualStudio.TestTools.UnitTesting;


	/// <summary>
	/// The document plumbing of the base class, through its own accessor.
	/// </summary>
	[TestClass]
	public class OfficeInterfaceTests
	{
		[TestMethod]
		public void LoadedDocumentIsSavedAsItWas()
		{
			string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Letter.docx");
			string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");
			OfficeInterface_Accessor office = OfficeInterface_Accessor.AttachShadow(new WordInterface());
			office.LoadDocumentToMemoryStream(template);
			Assert.IsNotNull(office.DocumentPackage);
			office.SaveDocument(output);
			// Byte equality requires SaveDocument to write out the loaded bytes without changing
			// the package.
			CollectionAssert.AreEqual(File.ReadAllBytes(template), File.ReadAllBytes(output));
			office.CloseDocumentPackage();
			// CloseDocumentPackage must clear DocumentPackage, not just close it.
			Assert.IsNull(office.DocumentPackage);
			File.Delete(output);
		}
	}
}
