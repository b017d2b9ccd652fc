/*
 * Exposes the static members and fields of the non-public OfficeInterfaces.My.MyProject type to
 * tests by reflection, and nests shadows for its MyWebServices and generic
 * ThreadSafeObjectProvider types. Each static getter has the shared PrivateType call the target's
 * accessor method or read its static field. If the result is non-null and has a shadow class, the
 * getter wraps it in a new accessor through that class's AttachShadow; library-typed results such
 * as User come back unwrapped. Each nested shadow resolves its own target type in a static
 * constructor and forwards instance calls through m_privateObject.
 */
namespace OfficeInterfaces.My
{
	using System;
	using System.Reflection;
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


	[ShadowingAttribute("OfficeInterfaces.My.MyProject")]
	public class MyProject_Accessor : BaseShadow
	{

		/// <summary>
		/// Shared by every static member below; because the target members are static, they go
		/// through InvokeStatic and GetStaticField rather than an instance.
		/// </summary>
		protected static PrivateType m_privateType;

		static MyProject_Accessor()
		{
			m_privateType = new PrivateType(@"OfficeInterfaces, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", @"OfficeInterfaces.My.MyProject");
		}

		public MyProject_Accessor(PrivateObject privateObject) : 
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

		public static MyProject_Accessor AttachShadow(object target)
		{
			return new MyProject_Accessor(new PrivateObject(target, m_privateType));
		}

		[ShadowingAttribute("Computer")]
		public static MyComputer_Accessor Computer
		{
			[ShadowingAttribute("get_Computer@0")]
			get
			{
				// Empty type and argument arrays make the reflection lookup pick the parameterless
				// get_Computer method.
				System.Type[] args0 = new System.Type[0];
				Object[] args1 = new Object[0];
				Object tmp_rtn = m_privateType.InvokeStatic("get_Computer", args0, args1);
				// A null result passes through as null, since casting null always succeeds;
				// anything else is wrapped. Each read builds a new accessor object, so two reads
				// never return the same accessor reference.
				return ((tmp_rtn == null) ? (MyComputer_Accessor) tmp_rtn : MyComputer_Accessor.AttachShadow(tmp_rtn));
			}
		}

		[ShadowingAttribute("Application")]
		public static MyApplication_Accessor Application
		{
			[ShadowingAttribute("get_Application@0")]
			get
			{
				System.Type[] args0 = new System.Type[0];
				Object[] args1 = new Object[0];
				Object tmp_rtn = m_privateType.InvokeStatic("get_Application", args0, args1);
				// Same null pass-through and wrapping as Computer, using the application shadow
				// instead.
				return ((tmp_rtn == null) ? (MyApplication_Accessor) tmp_rtn : MyApplication_Accessor.AttachShadow(tmp_rtn));
			}
		}

		[ShadowingAttribute("User")]
		public static Microsoft.VisualBasic.ApplicationServices.User User
		{
			[ShadowingAttribute("get_User@0")]
			get
			{
				System.Type[] args0 = new System.Type[0];
				Object[] args1 = new Object[0];
				// User is a public library type with no shadow class, so the result is cast
				// directly; a null result stays null.
				return (Microsoft.VisualBasic.ApplicationServices.User) m_privateType.InvokeStatic("get_User", args0, args1);
			}
		}

		[ShadowingAttribute("WebServices")]
		public static MyProject_Accessor.MyWebServices WebServices
		{
			[ShadowingAttribute("get_WebServices@0")]
			get
			{
				System.Type[] args0 = new System.Type[0];
				Object[] args1 = new Object[0];
				Object tmp_rtn = m_privateType.InvokeStatic("get_WebServices", args0, args1);
				// The target's nested web-services object is wrapped by the MyWebServices shadow
				// declared further down in this class.
				return ((tmp_rtn == null) ? (MyProject_Accessor.MyWebServices) tmp_rtn : MyProject_Accessor.MyWebServices.AttachShadow(tmp_rtn));
			}
		}

		[ShadowingAttribute("m_ComputerObjectProvider")]
		public static MyProject_Accessor.ThreadSafeObjectProvider<MyComputer_Accessor> m_ComputerObjectProvider
		{
			get
			{
				Object o = m_privateType.GetStaticField("m_ComputerObjectProvider");
				// The check is made against the shadow type this getter returns; it derives from
				// BaseShadow, so the field is rewrapped through its AttachShadow method.
				System.Type shadow_type = typeof(MyProject_Accessor.ThreadSafeObjectProvider<MyComputer_Accessor>);
				if (shadow_type.IsSubclassOf(typeof(BaseShadow)))
				{
					MethodInfo method = shadow_type.GetMethod("AttachShadow");
					o = method.Invoke(null, new object[]{o});
				}
				// The cast needs the object to already be an instance of the shadow type, which
				// the rewrapping above makes it.
				return (MyProject_Accessor.ThreadSafeObjectProvider<MyComputer_Accessor>) o;
			}
		}

		[ShadowingAttribute("m_AppObjectProvider")]
		public static MyProject_Accessor.ThreadSafeObjectProvider<MyApplication_Accessor> m_AppObjectProvider
		{
			get
			{
				Object o = m_privateType.GetStaticField("m_AppObjectProvider");
				System.Type shadow_type = typeof(MyProject_Accessor.ThreadSafeObjectProvider<MyApplication_Accessor>);
				// ThreadSafeObjectProvider<T> derives from BaseShadow for every T, so this branch
				// is taken for each provider field here.
				if (shadow_type.IsSubclassOf(typeof(BaseShadow)))
				{
					// AttachShadow is public and static on the closed generic type, so GetMethod
					// finds it by name and Invoke needs no instance.
					MethodInfo method = shadow_type.GetMethod("AttachShadow");
					o = method.Invoke(null, new object[]{o});
				}
				return (MyProject_Accessor.ThreadSafeObjectProvider<MyApplication_Accessor>) o;
			}
		}

		[ShadowingAttribute("m_UserObjectProvider")]
		public static MyProject_Accessor.ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.User> m_UserObjectProvider
		{
			get
			{
				Object o = m_privateType.GetStaticField("m_UserObjectProvider");
				System.Type shadow_type = typeof(MyProject_Accessor.ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.User>);
				// Only the provider is wrapped; the User values it holds remain library objects.
				if (shadow_type.IsSubclassOf(typeof(BaseShadow)))
				{
					MethodInfo method = shadow_type.GetMethod("AttachShadow");
					o = method.Invoke(null, new object[]{o});
				}
				return (MyProject_Accessor.ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.User>) o;
			}
		}

		[ShadowingAttribute("m_MyWebServicesObjectProvider")]
		public static MyProject_Accessor.ThreadSafeObjectProvider<MyProject_Accessor.MyWebServices> m_MyWebServicesObjectProvider
		{
			get
			{
				Object o = m_privateType.GetStaticField("m_MyWebServicesObjectProvider");
				System.Type shadow_type = typeof(MyProject_Accessor.ThreadSafeObjectProvider<MyProject_Accessor.MyWebServices>);
				if (shadow_type.IsSubclassOf(typeof(BaseShadow)))
				{
					MethodInfo method = shadow_type.GetMethod("AttachShadow");
					o = method.Invoke(null, new object[]{o});
				}
				return (MyProject_Accessor.ThreadSafeObjectProvider<MyProject_Accessor.MyWebServices>) o;
			}
		}

		/// <summary>
		/// The '+' in the target name is the reflection separator for a nested type.
		/// </summary>
		[ShadowingAttribute("OfficeInterfaces.My.MyProject+MyWebServices")]
		public class MyWebServices : BaseShadow
		{

			/// <summary>
			/// Inside this nested class, this field hides the outer class's m_privateType, so calls
			/// here resolve against MyWebServices, not MyProject.
			/// </summary>
			protected static PrivateType m_privateType;

			static MyWebServices()
			{
				m_privateType = new PrivateType(@"OfficeInterfaces, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", @"OfficeInterfaces.My.MyProject+MyWebServices");
			}

			public MyWebServices(PrivateObject privateObject) : 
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

			public static MyProject_Accessor.MyWebServices AttachShadow(object target)
			{
				return new MyProject_Accessor.MyWebServices(new PrivateObject(target, m_privateType));
			}

			[ShadowingAttribute("Equals@1")]
			public override bool Equals(object o)
			{
				System.Type[] args0 = new System.Type[1];
				Object[] args1 = new Object[1];
				args0[0] = typeof(Object);
				// Shadow arguments are unwrapped to their Target so that real object is compared
				// with real object. Null and plain objects pass unchanged; for example, two
				// MyWebServices accessors over the same target compare through that target.
				args1[0] = (o == null) ? o : ((o is BaseShadow) ? ((BaseShadow) o).Target : o);
				return (bool) m_privateObject.Invoke("Equals", args0, args1);
			}

			[ShadowingAttribute("GetHashCode@0")]
			public override int GetHashCode()
			{
				System.Type[] args0 = new System.Type[0];
				Object[] args1 = new Object[0];
				// Forwarded to the target so the hash stays consistent with the forwarded Equals.
				return (int) m_privateObject.Invoke("GetHashCode", args0, args1);
			}

			[ShadowingAttribute("GetType@0")]
			public System.Type GetType()
			{
				System.Type[] args0 = new System.Type[0];
				Object[] args1 = new Object[0];
				return (System.Type) m_privateObject.Invoke("GetType", args0, args1);
			}

			[ShadowingAttribute("ToString@0")]
			public override string ToString()
			{
				System.Type[] args0 = new System.Type[0];
				Object[] args1 = new Object[0];
				return (string) m_privateObject.Invoke("ToString", args0, args1);
			}
		}

		[ShadowingAttribute("OfficeInterfaces.My.MyProject+ThreadSafeObjectProvider`1")]
		public class ThreadSafeObjectProvider<T> : BaseShadow
		{

			protected static PrivateType m_privateType;

			/// <summary>
			/// C# gives each closed generic type its own static fields, so this runs once per T and
			/// each T gets its own PrivateType.
			/// </summary>
			static ThreadSafeObjectProvider()
			{
				string assemblyQualifiedName = @"OfficeInterfaces, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";
				System.Type unboundGenericType = typeof(MyProject_Accessor.ThreadSafeObjectProvider<>);
				// For example, with T = MyComputer_Accessor this builds
				// ThreadSafeObjectProvider<MyComputer_Accessor>, the accessor type itself.
				System.Type genericType = unboundGenericType.MakeGenericType(new System.Type[]{typeof(T)});
				// GetTargetType maps the closed accessor type to the type it shadows, and that
				// type's FullName is then looked up in the target assembly.
				MyProject_Accessor.ThreadSafeObjectProvider<T>.m_privateType = new PrivateType(assemblyQualifiedName, BaseShadow.GetTargetType(genericType).FullName);
			}

			public ThreadSafeObjectProvider(PrivateObject privateObject) : 
					base(privateObject)
			{
			}


			public new static PrivateType ShadowedType
			{
				get
				{
					return MyProject_Accessor.ThreadSafeObjectProvider<T>.m_privateType;
				}
			}

			public static MyProject_Accessor.ThreadSafeObjectProvider<T> AttachShadow(object target)
			{
				return new MyProject_Accessor.ThreadSafeObjectProvider<T>(new PrivateObject(target, MyProject_Accessor.ThreadSafeObjectProvider<T>.m_privateType));
			}

			[ShadowingAttribute("m_Context")]
			public Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context
			{
				get
				{
					Object o = m_privateObject.GetField("m_Context");
					System.Type shadow_type = typeof(Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>);
					// ContextValue<T> is a library type outside the BaseShadow hierarchy, so this
					// branch is skipped and the raw field value is cast as is.
					if (shadow_type.IsSubclassOf(typeof(BaseShadow)))
					{
						MethodInfo method = shadow_type.GetMethod("AttachShadow");
						o = method.Invoke(null, new object[]{o});
					}
					return (Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>) o;
				}
			}
		}
	}
}
