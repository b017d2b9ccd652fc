/*
 * Checks that MyProject's accessor exposes working My objects. Computer, Application, User and
 * WebServices must resolve to live objects of the expected types, and the object providers behind
 * them must be populated.
 */
extern alias MSTest;

namespace OfficeInterfaces.My
{
	using System;
	using MSTest::Microsoft.VisualStudio.TestTools.UnitTesting;


	/// <summary>
	/// The library's My namespace, reached through its accessors.
	/// </summary>
	[TestClass]
	public class MyProjectTests
	{
		[TestMethod]
		public void MyObjectsAreTheLibrarysOwn()
		{
			// Target unwraps the accessor, so the Visual Basic Computer object's Name can be
			// compared with the machine name.
			Assert.AreEqual(Environment.MachineName, ((Microsoft.VisualBasic.Devices.Computer) MyProject_Accessor.Computer.Target).Name);
			Assert.IsInstanceOfType(MyProject_Accessor.Application.Target, typeof(Microsoft.VisualBasic.ApplicationServices.ApplicationBase));
			Assert.IsNotNull(MyProject_Accessor.User);
			Assert.AreEqual("OfficeInterfaces.My.MyProject+MyWebServices", MyProject_Accessor.WebServices.GetType().FullName);
		}

		[TestMethod]
		public void ObjectProvidersAreWrapped()
		{
			Assert.IsNotNull(MyProject_Accessor.m_ComputerObjectProvider.Target);
			Assert.IsNotNull(MyProject_Accessor.m_AppObjectProvider.Target);
			Assert.IsNotNull(MyProject_Accessor.m_MyWebServicesObjectProvider.Target);
			// AreSame shows that User is the same object held in its provider's context, not a
			// fresh one.
			Assert.AreSame(MyProject_Accessor.User, MyProject_Accessor.m_UserObjectProvider.m_Context.Value);
		}
	}
}
