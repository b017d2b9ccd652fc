/*
 * Wraps the non-public OfficeInterfaces.My.MyComputer type for tests in the same way as the
 * application wrapper: a static PrivateType is resolved once, and AttachShadow binds a target
 * object to it.
 */
namespace OfficeInterfaces.My
{
	using System;
	using System.Runtime.CompilerServices;
	using Microsoft.VisualBasic.MyServices;
	using System.Net.NetworkInformation;
	using System.Net.Sockets;
	using System.IO.Compression;
	using Microsoft.VisualBasic.Devices;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;
	using System.Windows;
	using System.Windows.Controls;
	using System.Security.Permissions;
	using Microsoft.VisualBasic.ApplicationServices;
	using Microsoft.VisualStudio.TestTools.UnitTesting;


	[ShadowingAttribute("OfficeInterfaces.My.MyComputer")]
	public class MyComputer_Accessor : BaseShadow
	{

		protected static PrivateType m_privateType;

		/// <summary>
		/// Runs before the first use of this class, so m_privateType is set before AttachShadow or
		/// ShadowedType read it. If the type can't be resolved, the failure surfaces as a
		/// type-initialization error on that first use.
		/// </summary>
		static MyComputer_Accessor()
		{
			m_privateType = new PrivateType(@"OfficeInterfaces, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", @"OfficeInterfaces.My.MyComputer");
		}

		public MyComputer_Accessor(PrivateObject privateObject) : 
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

		public static MyComputer_Accessor AttachShadow(object target)
		{
			return new MyComputer_Accessor(new PrivateObject(target, m_privateType));
		}
	}
}
