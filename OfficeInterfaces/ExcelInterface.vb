Imports System.Globalization
Imports DocumentFormat.OpenXml.Packaging
Imports DocumentFormat.OpenXml.Spreadsheet

''' <summary>
''' Fills an Excel (.xlsx) template: each field is a defined name that points at one cell, such as
''' Sheet1!$B$2, and its value goes into that cell.
''' </summary>
Public Class ExcelInterface
    Inherits OfficeInterface

    Private _SpreadSheetDocument As SpreadsheetDocument

    ''' <summary>
    ''' The built-in number formats, by their id.
    ''' </summary>
    Private Formats As String() = {
        "General", "0", "0.00", "#,##0", "#,##0.00", Nothing, Nothing, Nothing, Nothing, "0%",
        "0.00%", "0.00E+00", "# ?/?", "# ??/??", "mm-dd-yy", "d-mmm-yy", "d-mmm", "mmm-yy", "h:mm AM/PM", "h:mm:ss AM/PM",
        "h:mm", "h:mm:ss", "m/d/yy h:mm", Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing,
        Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, Nothing, "#,##0 ;(#,##0)", "#,##0 ;[Red](#,##0)", "#,##0.00;(#,##0.00)",
        "#,##0.00;[Red](#,##0.00)", Nothing, Nothing, Nothing, Nothing, "mm:ss", "[h]:mm:ss", "mmss.0", "##0.0E+0", "@"}

    ''' <summary>
    ''' The .NET format string of each date number format.
    ''' </summary>
    Private DateFormats As New Dictionary(Of String, String) From {
        {"mm-dd-yy", "MM-dd-yy"}, {"d-mmm-yy", "d-MMM-yy"}, {"d-mmm", "d-MMM"}, {"mmm-yy", "MMM-yy"},
        {"h:mm AM/PM", "h:mm tt"}, {"h:mm:ss AM/PM", "h:mm:ss tt"}, {"h:mm", "H:mm"}, {"h:mm:ss", "H:mm:ss"},
        {"m/d/yy h:mm", "M/d/yy H:mm"}, {"mm:ss", "mm:ss"}, {"yyyy-mm-dd", "yyyy-MM-dd"}, {"dd/mm/yyyy", "dd/MM/yyyy"},
        {"m/d/yyyy", "M/d/yyyy"}}

    ''' <summary>
    ''' The open spreadsheet; when none is open, <see cref="OfficeInterface.Document"/> is opened read-only.
    ''' </summary>
    Public Property SpreadSheetDocument As SpreadsheetDocument
        Get
            If _SpreadSheetDocument Is Nothing Then _SpreadSheetDocument = CreateSpreadSheetDocument(Document, False)
            Return _SpreadSheetDocument
        End Get
        Set(value As SpreadsheetDocument)
            _SpreadSheetDocument = value
        End Set
    End Property

    ''' <summary>
    ''' Closes the open spreadsheet and the package.
    ''' </summary>
    Public Overrides Sub Close()
        CloseSpreadSheetDocument()
        MyBase.Close()
    End Sub

    ''' <summary>
    ''' Fills the named cells of a copy of the template, and writes the result to
    ''' <see cref="OfficeInterface.SaveAs"/> when that is set.
    ''' </summary>
    ''' <returns>True when every field found its defined name; the fields that did are filled either way.</returns>
    Public Overrides Function FillInDocument(document As String, fields As Dictionary(Of String, String)) As Boolean
        LoadDocumentToMemoryStream(document)
        _SpreadSheetDocument = SpreadsheetDocument.Open(DocumentPackage)
        PackagePart = DocumentPackage.GetPart(_SpreadSheetDocument.WorkbookPart.Uri)
        Dim allFound = FillInDocument(_SpreadSheetDocument, fields)
        Close()
        If Not String.IsNullOrEmpty(SaveAs) Then SaveDocument()
        Return allFound
    End Function

    ''' <summary>
    ''' Puts each value into the cell of its defined name: a number as a number, a date into a cell
    ''' with a date format as its serial number, other text as a shared string.
    ''' </summary>
    ''' <returns>True when every field found its defined name.</returns>
    Public Overloads Function FillInDocument(spreadSheetDocument As SpreadsheetDocument, fields As Dictionary(Of String, String)) As Boolean
        Dim allFound = True
        For Each field In fields
            Dim location = GetRangeLocation(field.Key, spreadSheetDocument)
            If location Is Nothing Then
                allFound = False
                Continue For
            End If
            Dim reference = location.Substring(location.LastIndexOf("!"c) + 1).Replace("$", "")
            Dim worksheetPart = GetWorksheetPart(spreadSheetDocument, location.Substring(0, location.LastIndexOf("!"c)).Trim("'"c))
            Dim cell = InsertCellInWorksheet(GetColumnName(reference), GetRowIndex(reference), worksheetPart)
            Dim number As Double
            Dim dateValue As DateTime
            If Double.TryParse(field.Value, NumberStyles.Float, CultureInfo.InvariantCulture, number) Then
                cell.CellValue = New CellValue(field.Value)
                cell.DataType = Nothing
            ElseIf GetDateFormat(cell, spreadSheetDocument) IsNot Nothing AndAlso DateTime.TryParse(field.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, dateValue) Then
                cell.CellValue = New CellValue(ConvertDateTimeToExcelDate(dateValue))
                cell.DataType = Nothing
            Else
                cell.CellValue = New CellValue(InsertSharedStringItem(field.Value, spreadSheetDocument).ToString(CultureInfo.InvariantCulture))
                cell.DataType = CellValues.SharedString
            End If
        Next
        Return allFound
    End Function

    ''' <summary>
    ''' The reference of a defined name in the spreadsheet at the given path, e.g. Sheet1!$B$2.
    ''' </summary>
    Public Function GetRangeLocation(rangeName As String, documentPath As String) As String
        Using spreadsheet = CreateSpreadSheetDocument(documentPath, False)
            Return GetRangeLocation(rangeName, spreadsheet)
        End Using
    End Function

    ''' <summary>
    ''' The reference of a defined name in the spreadsheet, e.g. Sheet1!$B$2; Nothing when there is no such name.
    ''' </summary>
    Public Function GetRangeLocation(rangeName As String, spreadsheetDocument As SpreadsheetDocument) As String
        Dim definedNames = spreadsheetDocument.WorkbookPart.Workbook.DefinedNames
        If definedNames Is Nothing Then Return Nothing
        Dim definedName = definedNames.Elements(Of DefinedName)().FirstOrDefault(Function(name) name.Name.Value = rangeName)
        Return If(definedName Is Nothing, Nothing, definedName.Text)
    End Function

    ''' <summary>
    ''' The reference of a defined name in <see cref="SpreadSheetDocument"/>, e.g. Sheet1!$B$2.
    ''' </summary>
    Public Function GetRangeLocation(rangeName As String) As String
        Return GetRangeLocation(rangeName, SpreadSheetDocument)
    End Function

    ''' <summary>
    ''' Reads the defined names of the spreadsheet at the given path, each with the value its cell shows.
    ''' </summary>
    Public Overrides Function GetFieldNames(documentPath As String) As Dictionary(Of String, String)
        Using spreadsheet = CreateSpreadSheetDocument(documentPath, False)
            Return GetFieldNames(spreadsheet)
        End Using
    End Function

    ''' <summary>
    ''' Reads the defined names of <see cref="SpreadSheetDocument"/>, each with the value its cell shows.
    ''' </summary>
    Public Overloads Function GetFieldNames() As Dictionary(Of String, String)
        Return GetFieldNames(SpreadSheetDocument)
    End Function

    ''' <summary>
    ''' Reads the defined names that point at one cell, each with the value that cell shows: the
    ''' text of a shared string, a number, or the date of a cell with a date format.
    ''' </summary>
    Public Overloads Function GetFieldNames(spreadsheetDocument As SpreadsheetDocument) As Dictionary(Of String, String)
        Dim fieldNames As New Dictionary(Of String, String)
        Dim definedNames = spreadsheetDocument.WorkbookPart.Workbook.DefinedNames
        If definedNames Is Nothing Then Return fieldNames
        For Each definedName In definedNames.Elements(Of DefinedName)()
            Dim location = definedName.Text
            If Not location.Contains("!") OrElse location.Contains(":") Then Continue For
            Dim reference = location.Substring(location.LastIndexOf("!"c) + 1).Replace("$", "")
            Dim worksheetPart = GetWorksheetPart(spreadsheetDocument, location.Substring(0, location.LastIndexOf("!"c)).Trim("'"c))
            Dim cell = GetSpreadsheetCell(worksheetPart.Worksheet, GetColumnName(reference), GetRowIndex(reference))
            Dim value = String.Empty
            If cell IsNot Nothing Then
                Dim dateFormat = GetDateFormat(cell, spreadsheetDocument)
                If cell.DataType IsNot Nothing AndAlso cell.DataType.Value = CellValues.SharedString Then
                    value = spreadsheetDocument.WorkbookPart.SharedStringTablePart.SharedStringTable.Elements(Of SharedStringItem)().ElementAt(Integer.Parse(cell.CellValue.Text)).InnerText
                ElseIf cell.CellValue IsNot Nothing AndAlso dateFormat IsNot Nothing Then
                    value = ConvertExcelDateToDateTime(cell.CellValue.Text).ToString(dateFormat, CultureInfo.InvariantCulture)
                Else
                    value = If(cell.CellValue IsNot Nothing, cell.CellValue.Text, cell.InnerText)
                End If
            End If
            fieldNames(definedName.Name.Value) = value
        Next
        Return fieldNames
    End Function

    ''' <summary>
    ''' Opens the spreadsheet at the given path.
    ''' </summary>
    Protected Function CreateSpreadSheetDocument(document As String, isEditable As Boolean, Optional settings As OpenSettings = Nothing) As SpreadsheetDocument
        Return SpreadsheetDocument.Open(document, isEditable, If(settings, New OpenSettings()))
    End Function

    ''' <summary>
    ''' Clears the value of a cell in the spreadsheet at the given path.
    ''' </summary>
    Public Sub DeleteTextFromCell(docName As String, sheetName As String, colName As String, rowIndex As UInteger)
        Using spreadsheet = CreateSpreadSheetDocument(docName, True)
            DeleteTextFromCell(spreadsheet, sheetName, colName, rowIndex)
        End Using
    End Sub

    ''' <summary>
    ''' Clears the value of a cell; its shared string goes when no other cell uses it.
    ''' </summary>
    Public Sub DeleteTextFromCell(document As SpreadsheetDocument, sheetName As String, colName As String, rowIndex As UInteger)
        Dim cell = GetSpreadsheetCell(GetWorksheetPart(document, sheetName).Worksheet, colName, rowIndex)
        If cell Is Nothing OrElse cell.CellValue Is Nothing Then Return
        Dim isSharedString = cell.DataType IsNot Nothing AndAlso cell.DataType.Value = CellValues.SharedString
        Dim text = cell.CellValue.Text
        cell.CellValue = Nothing
        cell.DataType = Nothing
        If isSharedString Then RemoveSharedStringItem(Integer.Parse(text), document)
    End Sub

    ''' <summary>
    ''' The cell of a worksheet at the given column and row, created in order with its row when missing.
    ''' </summary>
    Protected Function InsertCellInWorksheet(columnName As String, rowIndex As UInteger, worksheetPart As WorksheetPart) As Cell
        Dim sheetData = worksheetPart.Worksheet.GetFirstChild(Of SheetData)()
        Dim row = sheetData.Elements(Of Row)().FirstOrDefault(Function(r) r.RowIndex.Value = rowIndex)
        If row Is Nothing Then
            row = New Row With {.RowIndex = rowIndex}
            sheetData.InsertBefore(row, sheetData.Elements(Of Row)().FirstOrDefault(Function(r) r.RowIndex.Value > rowIndex))
        End If
        Dim cell = GetSpreadsheetCell(worksheetPart.Worksheet, columnName, rowIndex)
        If cell Is Nothing Then
            cell = New Cell With {.CellReference = columnName & rowIndex}
            row.InsertBefore(cell, row.Elements(Of Cell)().FirstOrDefault(
                Function(c)
                    Dim column = GetColumnName(c.CellReference.Value)
                    Return column.Length > columnName.Length OrElse (column.Length = columnName.Length AndAlso String.CompareOrdinal(column, columnName) > 0)
                End Function))
        End If
        Return cell
    End Function

    ''' <summary>
    ''' The cell of a worksheet at the given column and row; Nothing when there is none.
    ''' </summary>
    Protected Function GetSpreadsheetCell(worksheet As Worksheet, columnName As String, rowIndex As UInteger) As Cell
        Return worksheet.Descendants(Of Cell)().FirstOrDefault(Function(c) String.Equals(c.CellReference.Value, columnName & rowIndex, StringComparison.OrdinalIgnoreCase))
    End Function

    ''' <summary>
    ''' Removes a shared string when no cell uses it; the cells that point past it are renumbered.
    ''' </summary>
    Protected Sub RemoveSharedStringItem(sharedStringId As Integer, document As SpreadsheetDocument)
        Dim sharedStringCells = document.WorkbookPart.WorksheetParts.SelectMany(Function(part) part.Worksheet.Descendants(Of Cell)()).Where(
            Function(c) c.DataType IsNot Nothing AndAlso c.DataType.Value = CellValues.SharedString).ToList()
        If sharedStringCells.Any(Function(c) Integer.Parse(c.CellValue.Text) = sharedStringId) Then Return
        document.WorkbookPart.SharedStringTablePart.SharedStringTable.Elements(Of SharedStringItem)().ElementAt(sharedStringId).Remove()
        For Each cell In sharedStringCells
            Dim id = Integer.Parse(cell.CellValue.Text)
            If id > sharedStringId Then cell.CellValue = New CellValue((id - 1).ToString(CultureInfo.InvariantCulture))
        Next
    End Sub

    ''' <summary>
    ''' The index of a text in the shared string table, which gets it when it is not there yet.
    ''' </summary>
    Protected Function InsertSharedStringItem(text As String, spreadSheetDocument As SpreadsheetDocument) As Integer
        Dim sharedStringTablePart = spreadSheetDocument.WorkbookPart.SharedStringTablePart
        If sharedStringTablePart Is Nothing Then sharedStringTablePart = spreadSheetDocument.WorkbookPart.AddNewPart(Of SharedStringTablePart)()
        If sharedStringTablePart.SharedStringTable Is Nothing Then sharedStringTablePart.SharedStringTable = New SharedStringTable()
        Dim index = 0
        For Each item In sharedStringTablePart.SharedStringTable.Elements(Of SharedStringItem)()
            If item.InnerText = text Then Return index
            index += 1
        Next
        sharedStringTablePart.SharedStringTable.AppendChild(New SharedStringItem(New Text(text)))
        Return index
    End Function

    ''' <summary>
    ''' The row of a cell reference: 12 for B12.
    ''' </summary>
    Protected Function GetRowIndex(cellName As String) As UInteger
        Return UInteger.Parse(cellName.TrimStart("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz".ToCharArray()))
    End Function

    ''' <summary>
    ''' The column of a cell reference: B for B12.
    ''' </summary>
    Protected Function GetColumnName(cellName As String) As String
        Return cellName.TrimEnd("0123456789".ToCharArray())
    End Function

    ''' <summary>
    ''' The code of a built-in number format; Nothing for an id that has none.
    ''' </summary>
    Protected Function GetImplicitCellFormat(formatNumber As Integer) As String
        If formatNumber < 0 OrElse formatNumber >= Formats.Length Then Return Nothing
        Return Formats(formatNumber)
    End Function

    ''' <summary>
    ''' The date of an Excel serial number written in the invariant culture.
    ''' </summary>
    Protected Function ConvertExcelDateToDateTime(excelDate As String) As DateTime
        Return DateTime.FromOADate(Double.Parse(excelDate, CultureInfo.InvariantCulture))
    End Function

    ''' <summary>
    ''' The Excel serial number of a date, written in the invariant culture.
    ''' </summary>
    Protected Function ConvertDateTimeToExcelDate(dateValue As DateTime) As String
        Return dateValue.ToOADate().ToString(CultureInfo.InvariantCulture)
    End Function

    ''' <summary>
    ''' The .NET date format of a cell whose number format is a date format; Nothing for any other cell.
    ''' </summary>
    Private Function GetDateFormat(cell As Cell, spreadsheetDocument As SpreadsheetDocument) As String
        Dim stylesPart = spreadsheetDocument.WorkbookPart.WorkbookStylesPart
        If cell.StyleIndex Is Nothing OrElse stylesPart Is Nothing Then Return Nothing
        Dim formatId = stylesPart.Stylesheet.CellFormats.Elements(Of CellFormat)().ElementAt(CInt(cell.StyleIndex.Value)).NumberFormatId
        If formatId Is Nothing Then Return Nothing
        Dim formatCode = GetImplicitCellFormat(CInt(formatId.Value))
        If stylesPart.Stylesheet.NumberingFormats IsNot Nothing Then
            Dim numberingFormat = stylesPart.Stylesheet.NumberingFormats.Elements(Of NumberingFormat)().FirstOrDefault(Function(format) format.NumberFormatId.Value = formatId.Value)
            If numberingFormat IsNot Nothing Then formatCode = numberingFormat.FormatCode.Value
        End If
        Dim dateFormat As String = Nothing
        If formatCode IsNot Nothing Then DateFormats.TryGetValue(formatCode, dateFormat)
        Return dateFormat
    End Function

    ''' <summary>
    ''' The worksheet of the given name.
    ''' </summary>
    Private Function GetWorksheetPart(document As SpreadsheetDocument, sheetName As String) As WorksheetPart
        Dim sheet = document.WorkbookPart.Workbook.Descendants(Of Sheet)().First(Function(s) s.Name.Value = sheetName)
        Return CType(document.WorkbookPart.GetPartById(sheet.Id.Value), WorksheetPart)
    End Function

    ''' <summary>
    ''' Closes <see cref="SpreadSheetDocument"/>.
    ''' </summary>
    Protected Sub CloseSpreadSheetDocument()
        If _SpreadSheetDocument IsNot Nothing Then
            _SpreadSheetDocument.Dispose()
            _SpreadSheetDocument = Nothing
        End If
    End Sub

End Class
