/*
 * Lets tests drive a non-public OfficeInterfaces.OfficeInterface instance by reflection. Every
 * property read or write and every method call builds a parameter-type array and an argument
 * array, then asks the wrapped PrivateObject to invoke the target member by name. The accessor
 * keeps no state of its own beyond the wrapped target, so each read reflects the target's current
 * state. Dispose and Close go straight to the target, which lets a test put the accessor in a
 * using block to release the target.
 */
namespace OfficeInterfaces
{
	using System;
	using System.IO;
	using System.IO.Packaging;
	using System.Collections.Generic;
	using DocumentFormat.OpenXml.Packaging;
	using DocumentFormat.OpenXml.Wordprocessing;
	using DocumentFormat.OpenXml;
	using Microsoft.VisualStudio.TestTools.UnitTesting;


	[ShadowingAttribute("OfficeInterfaces.OfficeInterface")]
	public class OfficeInterface_Accessor : BaseShadow, IDisposable
	{

		protected static PrivateType m_privateType;

		static OfficeInterface_Accessor()
		{
			m_privateType = new PrivateType(@"OfficeInterfaces, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", @"OfficeInterfaces.OfficeInterface");
		}

		public OfficeInterface_Accessor(PrivateObject privateObject) : 
				base(privateObject)
		{
		}


		public new static PrivateType ShadowedType
		{
			get
			{
				return m_privateType;
			}
		}

		public static OfficeInterface_Accessor AttachShadow(object target)
		{
			return new OfficeInterface_Accessor(new PrivateObject(target, m_privateType));
		}

		/// <summary>
		/// Each access invokes the target's get_Document or set_Document method by name; nothing is
		/// cached here.
		/// </summary>
		[ShadowingAttribute("Document")]
		public string Document
		{
			[ShadowingAttribute("get_Document@0")]
			get
			{
				System.Type[] args0 = new System.Type[0];
				Object[] args1 = new Object[0];
				return (string) m_privateObject.Invoke("get_Document", args0, args1);
			}
			[ShadowingAttribute("set_Document@1")]
			set
			{
				System.Type[] args0 = new System.Type[1];
				Object[] args1 = new Object[1];
				// The declared parameter type is given explicitly because a null value carries no
				// type, and overload lookup needs one to find set_Document.
				args0[0] = typeof(System.String);
				args1[0] = value;
				m_privateObject.Invoke("set_Document", args0, args1);
			}
		}

		[ShadowingAttribute("SaveAs")]
		public string SaveAs
		{
			[ShadowingAttribute("get_SaveAs@0")]
			get
			{
				System.Type[] args0 = new System.Type[0];
				Object[] args1 = new Object[0];
				return (string) m_privateObject.Invoke("get_SaveAs", args0, args1);
			}
			[ShadowingAttribute("set_SaveAs@1")]
			set
			{
				System.Type[] args0 = new System.Type[1];
				Object[] args1 = new Object[1];
				args0[0] = typeof(System.String);
				args1[0] = value;
				m_privateObject.Invoke("set_SaveAs", args0, args1);
			}
		}

		[ShadowingAttribute("Fields")]
		public System.Collections.Generic.Dictionary<string, string> Fields
		{
			[ShadowingAttribute("get_Fields@0")]
			get
			{
				System.Type[] args0 = new System.Type[0];
				Object[] args1 = new Object[0];
				// The dictionary comes back exactly as the target's getter returns it, including
				// null.
				return (System.Collections.Generic.Dictionary<string, string>) m_privateObject.Invoke("get_Fields", args0, args1);
			}
			[ShadowingAttribute("set_Fields@1")]
			set
			{
				System.Type[] args0 = new System.Type[1];
				Object[] args1 = new Object[1];
				args0[0] = typeof(System.Collections.Generic.Dictionary<string, string>);
				args1[0] = value;
				m_privateObject.Invoke("set_Fields", args0, args1);
			}
		}

		[ShadowingAttribute("DocumentPackage")]
		public System.IO.Packaging.Package DocumentPackage
		{
			[ShadowingAttribute("get_DocumentPackage@0")]
			get
			{
				System.Type[] args0 = new System.Type[0];
				Object[] args1 = new Object[0];
				return (System.IO.Packaging.Package) m_privateObject.Invoke("get_DocumentPackage", args0, args1);
			}
			[ShadowingAttribute("set_DocumentPackage@1")]
			set
			{
				System.Type[] args0 = new System.Type[1];
				Object[] args1 = new Object[1];
				args0[0] = typeof(System.IO.Packaging.Package);
				args1[0] = value;
				// As with the other setters, the type array names Package, so a null or any
				// Package instance resolves to the same setter.
				m_privateObject.Invoke("set_DocumentPackage", args0, args1);
			}
		}

		[ShadowingAttribute("PackagePart")]
		public System.IO.Packaging.PackagePart PackagePart
		{
			[ShadowingAttribute("get_PackagePart@0")]
			get
			{
				System.Type[] args0 = new System.Type[0];
				Object[] args1 = new Object[0];
				return (System.IO.Packaging.PackagePart) m_privateObject.Invoke("get_PackagePart", args0, args1);
			}
			[ShadowingAttribute("set_PackagePart@1")]
			set
			{
				System.Type[] args0 = new System.Type[1];
				Object[] args1 = new Object[1];
				args0[0] = typeof(System.IO.Packaging.PackagePart);
				args1[0] = value;
				m_privateObject.Invoke("set_PackagePart", args0, args1);
			}
		}

		[ShadowingAttribute("DocumentStream")]
		public System.IO.MemoryStream DocumentStream
		{
			[ShadowingAttribute("get_DocumentStream@0")]
			get
			{
				System.Type[] args0 = new System.Type[0];
				Object[] args1 = new Object[0];
				return (System.IO.MemoryStream) m_privateObject.Invoke("get_DocumentStream", args0, args1);
			}
			[ShadowingAttribute("set_DocumentStream@1")]
			set
			{
				System.Type[] args0 = new System.Type[1];
				Object[] args1 = new Object[1];
				args0[0] = typeof(System.IO.MemoryStream);
				args1[0] = value;
				m_privateObject.Invoke("set_DocumentStream", args0, args1);
			}
		}

		[ShadowingAttribute("IsDisposed")]
		public bool IsDisposed
		{
			[ShadowingAttribute("get_IsDisposed@0")]
			get
			{
				System.Type[] args0 = new System.Type[0];
				Object[] args1 = new Object[0];
				// The boxed bool returned by reflection is unboxed here; the target's property is
				// a bool, so null can't occur.
				return (bool) m_privateObject.Invoke("get_IsDisposed", args0, args1);
			}
			[ShadowingAttribute("set_IsDisposed@1")]
			set
			{
				System.Type[] args0 = new System.Type[1];
				Object[] args1 = new Object[1];
				args0[0] = typeof(System.Boolean);
				args1[0] = value;
				m_privateObject.Invoke("set_IsDisposed", args0, args1);
			}
		}

		[ShadowingAttribute("Close@0")]
		public virtual void Close()
		{
			System.Type[] args0 = new System.Type[0];
			Object[] args1 = new Object[0];
			// The name and empty type array select the target's parameterless Close.
			m_privateObject.Invoke("Close", args0, args1);
		}

		[ShadowingAttribute("FillInDocument@0")]
		public virtual bool FillInDocument()
		{
			System.Type[] args0 = new System.Type[0];
			Object[] args1 = new Object[0];
			// The empty type array selects the parameterless FillInDocument, not the two-argument
			// overload below.
			return (bool) m_privateObject.Invoke("FillInDocument", args0, args1);
		}

		[ShadowingAttribute("FillInDocument@2")]
		public virtual bool FillInDocument(string document, System.Collections.Generic.Dictionary<string, string> fields)
		{
			// The order of types must match the target's parameter order (String, then
			// Dictionary), or the lookup won't find this overload.
			System.Type[] args0 = new System.Type[2];
			Object[] args1 = new Object[2];
			args0[0] = typeof(System.String);
			args0[1] = typeof(System.Collections.Generic.Dictionary<string, string>);
			args1[0] = document;
			args1[1] = fields;
			return (bool) m_privateObject.Invoke("FillInDocument", args0, args1);
		}

		[ShadowingAttribute("GetFieldNames@1")]
		public virtual System.Collections.Generic.Dictionary<string, string> GetFieldNames(string document)
		{
			System.Type[] args0 = new System.Type[1];
			Object[] args1 = new Object[1];
			args0[0] = typeof(System.String);
			args1[0] = document;
			// The document string goes to the target's one-parameter GetFieldNames, and its
			// dictionary result is returned unchanged.
			return (System.Collections.Generic.Dictionary<string, string>) m_privateObject.Invoke("GetFieldNames", args0, args1);
		}

		[ShadowingAttribute("LoadDocumentToMemoryStream@1")]
		public void LoadDocumentToMemoryStream(string documentPath)
		{
			System.Type[] args0 = new System.Type[1];
			Object[] args1 = new Object[1];
			args0[0] = typeof(System.String);
			args1[0] = documentPath;
			// Only the path is passed; what the target loads into DocumentStream is its own
			// concern.
			m_privateObject.Invoke("LoadDocumentToMemoryStream", args0, args1);
		}

		[ShadowingAttribute("CloseDocumentPackage@0")]
		public void CloseDocumentPackage()
		{
			System.Type[] args0 = new System.Type[0];
			Object[] args1 = new Object[0];
			// Forwarded with no arguments to the target's CloseDocumentPackage.
			m_privateObject.Invoke("CloseDocumentPackage", args0, args1);
		}

		[ShadowingAttribute("GetFullName@1")]
		public string GetFullName(System.Collections.Generic.Dictionary<string, string> fields)
		{
			System.Type[] args0 = new System.Type[1];
			Object[] args1 = new Object[1];
			args0[0] = typeof(System.Collections.Generic.Dictionary<string, string>);
			args1[0] = fields;
			// The fields dictionary is handed to the target, which builds the returned string.
			return (string) m_privateObject.Invoke("GetFullName", args0, args1);
		}

		[ShadowingAttribute("SavePartAs@2")]
		public void SavePartAs(DocumentFormat.OpenXml.Packaging.OpenXmlPart part, string filePath)
		{
			System.Type[] args0 = new System.Type[2];
			Object[] args1 = new Object[2];
			// The base type OpenXmlPart is declared, so a derived part such as MainDocumentPart
			// still matches the target's method.
			args0[0] = typeof(DocumentFormat.OpenXml.Packaging.OpenXmlPart);
			args0[1] = typeof(System.String);
			args1[0] = part;
			args1[1] = filePath;
			m_privateObject.Invoke("SavePartAs", args0, args1);
		}

		[ShadowingAttribute("SaveDocument@1")]
		public void SaveDocument(string path)
		{
			System.Type[] args0 = new System.Type[1];
			Object[] args1 = new Object[1];
			args0[0] = typeof(System.String);
			args1[0] = path;
			// The single String type picks SaveDocument(string) over the parameterless overload
			// below.
			m_privateObject.Invoke("SaveDocument", args0, args1);
		}

		[ShadowingAttribute("SaveDocument@0")]
		public void SaveDocument()
		{
			System.Type[] args0 = new System.Type[0];
			Object[] args1 = new Object[0];
			// The empty arrays pick the target's parameterless SaveDocument.
			m_privateObject.Invoke("SaveDocument", args0, args1);
		}

		[ShadowingAttribute("Dispose@1")]
		public virtual void Dispose(bool disposing)
		{
			System.Type[] args0 = new System.Type[1];
			Object[] args1 = new Object[1];
			args0[0] = typeof(System.Boolean);
			args1[0] = disposing;
			// The flag is forwarded unchanged to the target's Dispose(bool).
			m_privateObject.Invoke("Dispose", args0, args1);
		}

		[ShadowingAttribute("Dispose@0")]
		public void Dispose()
		{
			System.Type[] args0 = new System.Type[0];
			Object[] args1 = new Object[0];
			// Implements IDisposable by forwarding to the target's parameterless Dispose, so
			// disposing the accessor disposes the wrapped object.
			m_privateObject.Invoke("Dispose", args0, args1);
		}
	}
}
