/*
 * Gives test code a typed handle on the non-public OfficeInterfaces.My.MyApplication type through
 * the unit-testing library's PrivateObject and PrivateType reflection helpers. The static
 * constructor resolves the target type once by assembly and type name, and AttachShadow pairs any
 * object with that resolved type before wrapping it.
 */
namespace OfficeInterfaces.My
{
	using System;
	using System.Runtime.CompilerServices;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;
	using System.Windows;
	using System.Windows.Controls;
	using System.Security.Permissions;
	using Microsoft.VisualBasic.ApplicationServices;
	using Microsoft.VisualStudio.TestTools.UnitTesting;


	[ShadowingAttribute("OfficeInterfaces.My.MyApplication")]
	public class MyApplication_Accessor : BaseShadow
	{

		protected static PrivateType m_privateType;

		static MyApplication_Accessor()
		{
			m_privateType = new PrivateType(@"OfficeInterfaces, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", @"OfficeInterfaces.My.MyApplication");
		}

		public MyApplication_Accessor(PrivateObject privateObject) : 
				base(privateObject)
		{
		}


		/// <summary>
		/// Hides the inherited member of the same name so this class reports its own resolved
		/// target type.
		/// </summary>
		public new static PrivateType ShadowedType
		{
			get
			{
				return m_privateType;
			}
		}

		public static MyApplication_Accessor AttachShadow(object target)
		{
			return new MyApplication_Accessor(new PrivateObject(target, m_privateType));
		}
	}
}
