/*
 * Gives test code access to members of the Excel and Word interface classes in the
 * OfficeInterfaces assembly, whatever their accessibility, through reflection. Each accessor class
 * resolves its target type once in a static constructor. It wraps a live target in a PrivateObject
 * through AttachShadow or its constructor, then forwards each method, property accessor and field
 * access by name to that object. Methods build a parallel array of parameter types and an array of
 * argument values, call Invoke, and cast the boxed result back to the declared return type. Field
 * properties read and write the target's fields directly rather than going through its properties.
 */
namespace OfficeInterfaces
{
    using System;
    using System.Collections.Generic;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    using DocumentFormat.OpenXml.Packaging;
    
    
    /// <summary>
    /// The Shadowing argument names the ExcelInterface type this accessor mirrors; each member
    /// below carries its own attribute naming the target member, with an @ suffix equal to its
    /// parameter count.
    /// </summary>
    [Shadowing("OfficeInterfaces.ExcelInterface")]
    public class ExcelInterface_Accessor : OfficeInterface_Accessor
    {
        
        /// <summary>
        /// Resolved once for ExcelInterface and shared by all instances of this accessor;
        /// AttachShadow needs it to wrap a target, and ShadowedType exposes it.
        /// </summary>
        protected static PrivateType m_privateType;
        
        static ExcelInterface_Accessor()
        {
            // A static constructor runs before the first use of this accessor type, so the target
            // type is resolved from its assembly display name and full type name before
            // AttachShadow or ShadowedType can read it.
            m_privateType = new PrivateType("OfficeInterfaces, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "OfficeInterfaces.ExcelInterface");
        }
        
        /// <summary>
        /// Expects a PrivateObject already bound to an ExcelInterface instance; the base accessor
        /// receives it, and every member below forwards through m_privateObject.
        /// </summary>
        public ExcelInterface_Accessor(PrivateObject privateObject) : 
                base(privateObject)
        {
        }
        
        public static PrivateType ShadowedType
        {
            get
            {
                return m_privateType;
            }
        }
        
        /// <summary>
        /// Wraps an existing ExcelInterface object, such as one a test created, pairing it with the
        /// cached PrivateType so member lookups use that type.
        /// </summary>
        public static ExcelInterface_Accessor AttachShadow(object target)
        {
            return new ExcelInterface_Accessor(new PrivateObject(target, m_privateType));
        }
        
        [Shadowing("SpreadSheetDocument")]
        public SpreadsheetDocument SpreadSheetDocument
        {
            [Shadowing("get_SpreadSheetDocument@0")]
            get
            {
                // The property getter is reached through its accessor method name with no
                // parameters; the empty arrays select the zero-argument form.
                Type[] types = new Type[0];
                object[] args = new object[0];
                return (SpreadsheetDocument)(m_privateObject.Invoke("get_SpreadSheetDocument", types, args));
            }
            [Shadowing("set_SpreadSheetDocument@1")]
            set
            {
                // The type array names SpreadsheetDocument explicitly, so the setter is still
                // found when value is null and its type cannot be read from the argument.
                Type[] types = new Type[1] {
                        typeof(SpreadsheetDocument)};
                object[] args = new object[1] {
                        value};
                m_privateObject.Invoke("set_SpreadSheetDocument", types, args);
            }
        }
        
        [Shadowing("Close@0")]
        public override void Close()
        {
            // Overrides the base accessor's Close, so a caller holding the base accessor type
            // still reaches the ExcelInterface method.
            Type[] types = new Type[0];
            object[] args = new object[0];
            m_privateObject.Invoke("Close", types, args);
        }
        
        [Shadowing("FillInDocument@2")]
        public override bool FillInDocument(string document, Dictionary<string, string> fields)
        {
            // Two FillInDocument methods here share the same two-argument shape and the same
            // attribute. Only the first entry in the type array tells Invoke which target overload
            // to run: string here, SpreadsheetDocument in the next method.
            Type[] types = new Type[2] {
                    typeof(string),
                    typeof(Dictionary<string, string>)};
            object[] args = new object[2] {
                    document,
                    fields};
            // The boxed result is unboxed directly to bool, so this succeeds only when the target
            // returns exactly a bool; a null result would throw rather than give false.
            return (bool)(m_privateObject.Invoke("FillInDocument", types, args));
        }
        
        [Shadowing("FillInDocument@2")]
        public bool FillInDocument(SpreadsheetDocument spreadSheetDocument, Dictionary<string, string> fields)
        {
            // Listing SpreadsheetDocument first routes the call to the document-object overload
            // rather than the path overload above.
            Type[] types = new Type[2] {
                    typeof(SpreadsheetDocument),
                    typeof(Dictionary<string, string>)};
            object[] args = new object[2] {
                    spreadSheetDocument,
                    fields};
            return (bool)(m_privateObject.Invoke("FillInDocument", types, args));
        }
        
        [Shadowing("FillInDocument@0")]
        public override bool FillInDocument()
        {
            Type[] types = new Type[0];
            object[] args = new object[0];
            return (bool)(m_privateObject.Invoke("FillInDocument", types, args));
        }
        
        [Shadowing("GetRangeLocation@2")]
        public string GetRangeLocation(string rangeName, string documentPath)
        {
            // Three GetRangeLocation forms are mirrored: this one takes the range name and a
            // document path, the next takes a SpreadsheetDocument, and the last takes only the
            // name.
            Type[] types = new Type[2] {
                    typeof(string),
                    typeof(string)};
            object[] args = new object[2] {
                    rangeName,
                    documentPath};
            // A null result from the target passes through the string cast unchanged.
            return (string)(m_privateObject.Invoke("GetRangeLocation", types, args));
        }
        
        [Shadowing("GetRangeLocation@2")]
        public string GetRangeLocation(string rangeName, SpreadsheetDocument spreadsheetDocument)
        {
            // For GetRangeLocation("Total", (SpreadsheetDocument)null), the type array {string,
            // SpreadsheetDocument} still selects this overload rather than the path one, because
            // the null argument carries no type of its own.
            Type[] types = new Type[2] {
                    typeof(string),
                    typeof(SpreadsheetDocument)};
            object[] args = new object[2] {
                    rangeName,
                    spreadsheetDocument};
            return (string)(m_privateObject.Invoke("GetRangeLocation", types, args));
        }
        
        [Shadowing("GetRangeLocation@1")]
        public string GetRangeLocation(string rangeName)
        {
            Type[] types = new Type[1] {
                    typeof(string)};
            object[] args = new object[1] {
                    rangeName};
            return (string)(m_privateObject.Invoke("GetRangeLocation", types, args));
        }
        
        [Shadowing("GetFieldNames@1")]
        public override Dictionary<string, string> GetFieldNames(string documentPath)
        {
            Type[] types = new Type[1] {
                    typeof(string)};
            object[] args = new object[1] {
                    documentPath};
            // The cast does not copy, so the caller receives whatever dictionary instance the
            // target returned.
            return (Dictionary<string, string>)(m_privateObject.Invoke("GetFieldNames", types, args));
        }
        
        [Shadowing("GetFieldNames@0")]
        public Dictionary<string, string> GetFieldNames()
        {
            Type[] types = new Type[0];
            object[] args = new object[0];
            return (Dictionary<string, string>)(m_privateObject.Invoke("GetFieldNames", types, args));
        }
        
        [Shadowing("GetFieldNames@1")]
        public Dictionary<string, string> GetFieldNames(SpreadsheetDocument spreadsheetDocument)
        {
            // This shares the GetFieldNames@1 attribute with the path overload above; only the
            // SpreadsheetDocument entry in the type array separates them.
            Type[] types = new Type[1] {
                    typeof(SpreadsheetDocument)};
            object[] args = new object[1] {
                    spreadsheetDocument};
            return (Dictionary<string, string>)(m_privateObject.Invoke("GetFieldNames", types, args));
        }
        
        [Shadowing("CreateSpreadSheetDocument@3")]
        public SpreadsheetDocument CreateSpreadSheetDocument(string document, bool isEditable, [System.Runtime.InteropServices.OptionalAttribute()] 
        OpenSettings settings)
        {
            // The settings parameter is marked optional, yet it is always placed in the args
            // array. typeof(OpenSettings) is listed so the three-parameter target is found even
            // when settings arrives as null.
            Type[] types = new Type[3] {
                    typeof(string),
                    typeof(bool),
                    typeof(OpenSettings)};
            object[] args = new object[3] {
                    document,
                    isEditable,
                    settings};
            return (SpreadsheetDocument)(m_privateObject.Invoke("CreateSpreadSheetDocument", types, args));
        }
        
        [Shadowing("DeleteTextFromCell@4")]
        public void DeleteTextFromCell(string docName, string sheetName, string colName, uint rowIndex)
        {
            // rowIndex is listed as uint, so the lookup matches a target parameter of exactly that
            // type; the value is boxed as uint in args.
            Type[] types = new Type[4] {
                    typeof(string),
                    typeof(string),
                    typeof(string),
                    typeof(uint)};
            object[] args = new object[4] {
                    docName,
                    sheetName,
                    colName,
                    rowIndex};
            m_privateObject.Invoke("DeleteTextFromCell", types, args);
        }
        
        [Shadowing("InsertCellInWorksheet@3")]
        public DocumentFormat.OpenXml.Spreadsheet.Cell InsertCellInWorksheet(string columnName, uint rowIndex, WorksheetPart worksheetPart)
        {
            Type[] types = new Type[3] {
                    typeof(string),
                    typeof(uint),
                    typeof(WorksheetPart)};
            object[] args = new object[3] {
                    columnName,
                    rowIndex,
                    worksheetPart};
            // The result is cast to the Open XML Cell type; a null from the target stays null.
            return (DocumentFormat.OpenXml.Spreadsheet.Cell)(m_privateObject.Invoke("InsertCellInWorksheet", types, args));
        }
        
        [Shadowing("DeleteTextFromCell@4")]
        public void DeleteTextFromCell(SpreadsheetDocument document, string sheetName, string colName, uint rowIndex)
        {
            // This has the same four-argument shape as the path-based DeleteTextFromCell above;
            // the first entry, SpreadsheetDocument instead of string, routes the call to the
            // overload taking a document object.
            Type[] types = new Type[4] {
                    typeof(SpreadsheetDocument),
                    typeof(string),
                    typeof(string),
                    typeof(uint)};
            object[] args = new object[4] {
                    document,
                    sheetName,
                    colName,
                    rowIndex};
            m_privateObject.Invoke("DeleteTextFromCell", types, args);
        }
        
        [Shadowing("GetSpreadsheetCell@3")]
        public DocumentFormat.OpenXml.Spreadsheet.Cell GetSpreadsheetCell(DocumentFormat.OpenXml.Spreadsheet.Worksheet worksheet, string columnName, uint rowIndex)
        {
            // The Worksheet type is given by its full name, alongside the column name and a uint
            // row index, in the order the target expects.
            Type[] types = new Type[3] {
                    typeof(DocumentFormat.OpenXml.Spreadsheet.Worksheet),
                    typeof(string),
                    typeof(uint)};
            object[] args = new object[3] {
                    worksheet,
                    columnName,
                    rowIndex};
            return (DocumentFormat.OpenXml.Spreadsheet.Cell)(m_privateObject.Invoke("GetSpreadsheetCell", types, args));
        }
        
        [Shadowing("RemoveSharedStringItem@2")]
        public void RemoveSharedStringItem(int sharedStringId, SpreadsheetDocument document)
        {
            Type[] types = new Type[2] {
                    typeof(int),
                    typeof(SpreadsheetDocument)};
            // The int id comes first and the document second; the type array must keep the
            // target's parameter order, because Invoke matches positionally.
            object[] args = new object[2] {
                    sharedStringId,
                    document};
            m_privateObject.Invoke("RemoveSharedStringItem", types, args);
        }
        
        [Shadowing("InsertSharedStringItem@2")]
        public int InsertSharedStringItem(string text, SpreadsheetDocument spreadSheetDocument)
        {
            Type[] types = new Type[2] {
                    typeof(string),
                    typeof(SpreadsheetDocument)};
            object[] args = new object[2] {
                    text,
                    spreadSheetDocument};
            // Unboxed to int, so the call fails with an invalid cast if the target returns any
            // other numeric type.
            return (int)(m_privateObject.Invoke("InsertSharedStringItem", types, args));
        }
        
        [Shadowing("GetRowIndex@1")]
        public uint GetRowIndex(string cellName)
        {
            Type[] types = new Type[1] {
                    typeof(string)};
            object[] args = new object[1] {
                    cellName};
            // Unboxing to uint needs the target to return exactly a uint; a boxed int would not
            // convert.
            return (uint)(m_privateObject.Invoke("GetRowIndex", types, args));
        }
        
        [Shadowing("GetColumnName@1")]
        public string GetColumnName(string cellName)
        {
            Type[] types = new Type[1] {
                    typeof(string)};
            object[] args = new object[1] {
                    cellName};
            return (string)(m_privateObject.Invoke("GetColumnName", types, args));
        }
        
        [Shadowing("GetImplicitCellFormat@1")]
        public string GetImplicitCellFormat(int formatNumber)
        {
            // The format number is boxed as int and typed as int for the lookup; the string result
            // is returned as given.
            Type[] types = new Type[1] {
                    typeof(int)};
            object[] args = new object[1] {
                    formatNumber};
            return (string)(m_privateObject.Invoke("GetImplicitCellFormat", types, args));
        }
        
        [Shadowing("ConvertExcelDateToDateTime@1")]
        public System.DateTime ConvertExcelDateToDateTime(string excelDate)
        {
            Type[] types = new Type[1] {
                    typeof(string)};
            object[] args = new object[1] {
                    excelDate};
            // DateTime is a value type, so this cast unboxes; a null result would throw instead of
            // giving a default date.
            return (DateTime)(m_privateObject.Invoke("ConvertExcelDateToDateTime", types, args));
        }
        
        [Shadowing("ConvertDateTimeToExcelDate@1")]
        public string ConvertDateTimeToExcelDate(System.DateTime dateValue)
        {
            // The DateTime is boxed into args and typed explicitly, so the single-argument
            // overload taking DateTime is found.
            Type[] types = new Type[1] {
                    typeof(DateTime)};
            object[] args = new object[1] {
                    dateValue};
            return (string)(m_privateObject.Invoke("ConvertDateTimeToExcelDate", types, args));
        }
        
        [Shadowing("CloseSpreadSheetDocument@0")]
        public void CloseSpreadSheetDocument()
        {
            Type[] types = new Type[0];
            object[] args = new object[0];
            // Forwards to a separate parameterless CloseSpreadSheetDocument on the target,
            // distinct from the overridden Close above.
            m_privateObject.Invoke("CloseSpreadSheetDocument", types, args);
        }
        
        [Shadowing("Dispose@1")]
        public override void Dispose(bool disposing)
        {
            // Overrides the base accessor's Dispose(bool) and passes the flag through unchanged,
            // so the target's own method receives true or false as given.
            Type[] types = new Type[1] {
                    typeof(bool)};
            object[] args = new object[1] {
                    disposing};
            m_privateObject.Invoke("Dispose", types, args);
        }
        
        [Shadowing("_SpreadSheetDocument")]
        public SpreadsheetDocument _SpreadSheetDocument
        {
            get
            {
                // Reads the field by name instead of calling the property, so no getter logic on
                // the target runs; a null field comes back as null.
                return (SpreadsheetDocument)(m_privateObject.GetField("_SpreadSheetDocument"));
            }
            set
            {
                // Writes the field directly, bypassing the set_SpreadSheetDocument method used by
                // the SpreadSheetDocument property above.
                m_privateObject.SetField("_SpreadSheetDocument", value);
            }
        }
        
        [Shadowing("Formats")]
        public string[] Formats
        {
            get
            {
                // The array reference is returned as stored, so changing its elements changes the
                // target's field.
                object field = m_privateObject.GetField("Formats");
                return ((string[])(field));
            }
            set
            {
                m_privateObject.SetField("Formats", value);
            }
        }
        
        [Shadowing("DateFormats")]
        public Dictionary<string, string> DateFormats
        {
            get
            {
                // Reads the raw field by name. When the declared type derives from BaseShadow, its
                // static AttachShadow is called reflectively to wrap the value; otherwise the raw
                // value is cast and returned.
                object field = m_privateObject.GetField("DateFormats");
                Type fieldType = typeof(Dictionary<string, string>);
                if (fieldType.IsSubclassOf(typeof(BaseShadow)))
                {
                    System.Reflection.MethodInfo attachMethod = fieldType.GetMethod("AttachShadow");
                    object[] attachArgs = new object[1] {
                            field};
                    field = attachMethod.Invoke(null, attachArgs);
                }
                return ((Dictionary<string, string>)field);
            }
            set
            {
                // Replaces the whole field reference on the target.
                m_privateObject.SetField("DateFormats", value);
            }
        }
    }
    
    /// <summary>
    /// Mirrors OfficeInterfaces.WordInterface in the same way as the Excel accessor, forwarding
    /// each call through the base accessor's m_privateObject.
    /// </summary>
    [Shadowing("OfficeInterfaces.WordInterface")]
    public class WordInterface_Accessor : OfficeInterface_Accessor
    {
        
        /// <summary>
        /// This is separate from the Excel accessor's field, so each accessor type resolves and
        /// keeps its own target type.
        /// </summary>
        protected static PrivateType m_privateType;
        
        static WordInterface_Accessor()
        {
            m_privateType = new PrivateType("OfficeInterfaces, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "OfficeInterfaces.WordInterface");
        }
        
        public WordInterface_Accessor(PrivateObject privateObject) : 
                base(privateObject)
        {
        }
        
        public static PrivateType ShadowedType
        {
            get
            {
                return m_privateType;
            }
        }
        
        /// <summary>
        /// Pairs a target with the WordInterface type so member lookups use that type.
        /// </summary>
        public static WordInterface_Accessor AttachShadow(object target)
        {
            return new WordInterface_Accessor(new PrivateObject(target, m_privateType));
        }
        
        [Shadowing("WordDocument")]
        public WordprocessingDocument WordDocument
        {
            [Shadowing("get_WordDocument@0")]
            get
            {
                // Only a getter is mirrored for WordDocument, reached as get_WordDocument; the
                // _WordDocument property below writes the field itself.
                Type[] types = new Type[0];
                object[] args = new object[0];
                return (WordprocessingDocument)(m_privateObject.Invoke("get_WordDocument", types, args));
            }
        }
        
        [Shadowing("BuiltInDocumentProperties")]
        public Dictionary<string, string> BuiltInDocumentProperties
        {
            [Shadowing("get_BuiltInDocumentProperties@0")]
            get
            {
                Type[] types = new Type[0];
                object[] args = new object[0];
                // The result is cast to a string-to-string dictionary. The void
                // GetBuiltInDocumentProperties method and the _Properties field are separate
                // members, reached by their own names.
                return (Dictionary<string, string>)(m_privateObject.Invoke("get_BuiltInDocumentProperties", types, args));
            }
        }
        
        [Shadowing("Close@0")]
        public override void Close()
        {
            Type[] types = new Type[0];
            object[] args = new object[0];
            m_privateObject.Invoke("Close", types, args);
        }
        
        [Shadowing("FillInDocument@2")]
        public override bool FillInDocument(string document, Dictionary<string, string> fields)
        {
            // Unlike the Excel accessor, only one two-argument FillInDocument is mirrored here,
            // taking a path string and the field dictionary.
            Type[] types = new Type[2] {
                    typeof(string),
                    typeof(Dictionary<string, string>)};
            object[] args = new object[2] {
                    document,
                    fields};
            return (bool)(m_privateObject.Invoke("FillInDocument", types, args));
        }
        
        [Shadowing("FillInDocument@0")]
        public override bool FillInDocument()
        {
            Type[] types = new Type[0];
            object[] args = new object[0];
            return (bool)(m_privateObject.Invoke("FillInDocument", types, args));
        }
        
        [Shadowing("GetBuiltInDocumentProperties@0")]
        public void GetBuiltInDocumentProperties()
        {
            Type[] types = new Type[0];
            object[] args = new object[0];
            // The target method returns nothing, so the result of Invoke is discarded.
            m_privateObject.Invoke("GetBuiltInDocumentProperties", types, args);
        }
        
        [Shadowing("CreateWordDocument@3")]
        public WordprocessingDocument CreateWordDocument(string document, bool isEditable, [System.Runtime.InteropServices.OptionalAttribute()] 
        OpenSettings settings)
        {
            // As with the spreadsheet version, settings is always forwarded, and the explicit
            // OpenSettings type keeps the lookup working when it is null.
            Type[] types = new Type[3] {
                    typeof(string),
                    typeof(bool),
                    typeof(OpenSettings)};
            object[] args = new object[3] {
                    document,
                    isEditable,
                    settings};
            return (WordprocessingDocument)(m_privateObject.Invoke("CreateWordDocument", types, args));
        }
        
        [Shadowing("GetFieldNames@1")]
        public override Dictionary<string, string> GetFieldNames(string documentPath)
        {
            // This shares GetFieldNames@1 with the Body overload; typeof(string) rather than the
            // Body type decides which target method runs.
            Type[] types = new Type[1] {
                    typeof(string)};
            object[] args = new object[1] {
                    documentPath};
            return (Dictionary<string, string>)(m_privateObject.Invoke("GetFieldNames", types, args));
        }
        
        [Shadowing("GetFieldNames@1")]
        public Dictionary<string, string> GetFieldNames(DocumentFormat.OpenXml.Wordprocessing.Body documentBody)
        {
            Type[] types = new Type[1] {
                    typeof(DocumentFormat.OpenXml.Wordprocessing.Body)};
            object[] args = new object[1] {
                    documentBody};
            return (Dictionary<string, string>)(m_privateObject.Invoke("GetFieldNames", types, args));
        }
        
        [Shadowing("GetFieldNames@0")]
        public Dictionary<string, string> GetFieldNames()
        {
            Type[] types = new Type[0];
            object[] args = new object[0];
            return (Dictionary<string, string>)(m_privateObject.Invoke("GetFieldNames", types, args));
        }
        
        [Shadowing("GetBookMarksByElement@1")]
        public Dictionary<string, string> GetBookMarksByElement(DocumentFormat.OpenXml.OpenXmlElement element)
        {
            // The parameter is listed as the base OpenXmlElement type, so the lookup needs a
            // target parameter of that exact type, while callers may pass any element subclass.
            Type[] types = new Type[1] {
                    typeof(DocumentFormat.OpenXml.OpenXmlElement)};
            object[] args = new object[1] {
                    element};
            return (Dictionary<string, string>)(m_privateObject.Invoke("GetBookMarksByElement", types, args));
        }
        
        [Shadowing("SetBookMarkValueByElement@3")]
        public bool SetBookMarkValueByElement(DocumentFormat.OpenXml.OpenXmlElement element, string name, string value)
        {
            Type[] types = new Type[3] {
                    typeof(DocumentFormat.OpenXml.OpenXmlElement),
                    typeof(string),
                    typeof(string)};
            object[] args = new object[3] {
                    element,
                    name,
                    value};
            // Element, bookmark name and value go in that order, and the boolean result is unboxed
            // directly.
            return (bool)(m_privateObject.Invoke("SetBookMarkValueByElement", types, args));
        }
        
        [Shadowing("Dispose@1")]
        public override void Dispose(bool disposing)
        {
            Type[] types = new Type[1] {
                    typeof(bool)};
            object[] args = new object[1] {
                    disposing};
            // Passes the disposing flag through unchanged to the target's Dispose(bool).
            m_privateObject.Invoke("Dispose", types, args);
        }
        
        [Shadowing("CloseWordDocument@0")]
        public void CloseWordDocument()
        {
            Type[] types = new Type[0];
            object[] args = new object[0];
            // Forwards to a parameterless CloseWordDocument, distinct from the overridden Close
            // above.
            m_privateObject.Invoke("CloseWordDocument", types, args);
        }
        
        [Shadowing("SaveDocument@1")]
        public void SaveDocument(WordprocessingDocument document)
        {
            // The document object is forwarded as given; this method itself does not check it for
            // null.
            Type[] types = new Type[1] {
                    typeof(WordprocessingDocument)};
            object[] args = new object[1] {
                    document};
            m_privateObject.Invoke("SaveDocument", types, args);
        }
        
        [Shadowing("_WordDocument")]
        public WordprocessingDocument _WordDocument
        {
            get
            {
                // Reads the field directly, so no getter logic in the WordDocument property runs.
                return (WordprocessingDocument)(m_privateObject.GetField("_WordDocument"));
            }
            set
            {
                m_privateObject.SetField("_WordDocument", value);
            }
        }
        
        [Shadowing("_Properties")]
        public Dictionary<string, string> _Properties
        {
            get
            {
                // Reads _Properties straight from the field instead of through
                // BuiltInDocumentProperties. When the declared type derives from BaseShadow, the
                // value is wrapped through its AttachShadow; otherwise it is cast and returned.
                object field = m_privateObject.GetField("_Properties");
                Type fieldType = typeof(Dictionary<string, string>);
                if (fieldType.IsSubclassOf(typeof(BaseShadow)))
                {
                    System.Reflection.MethodInfo attachMethod = fieldType.GetMethod("AttachShadow");
                    object[] attachArgs = new object[1] {
                            field};
                    field = attachMethod.Invoke(null, attachArgs);
                }
                return ((Dictionary<string, string>)field);
            }
            set
            {
                m_privateObject.SetField("_Properties", value);
            }
        }
    }
}
