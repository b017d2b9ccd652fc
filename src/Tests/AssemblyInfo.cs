using Microsoft.VisualStudio.TestTools.UnitTesting;

// BaseShadow.GetTargetType reads this to map a generic accessor onto the library's type.
[assembly: Shadowing("OfficeInterfaces, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
