Imports System.Globalization
Imports DocumentFormat.OpenXml
Imports DocumentFormat.OpenXml.Packaging
Imports DocumentFormat.OpenXml.Wordprocessing

''' <summary>
''' Fills a Word (.docx) template: each field is a bookmark, and its value becomes the bookmark's text.
''' </summary>
Public Class WordInterface
    Inherits OfficeInterface

    Private _WordDocument As WordprocessingDocument
    Private _Properties As Dictionary(Of String, String)

    ''' <summary>
    ''' The open document; when none is open, <see cref="OfficeInterface.Document"/> is opened read-only.
    ''' </summary>
    Public ReadOnly Property WordDocument As WordprocessingDocument
        Get
            If _WordDocument Is Nothing Then _WordDocument = CreateWordDocument(Document, False)
            Return _WordDocument
        End Get
    End Property

    ''' <summary>
    ''' The core properties of <see cref="WordDocument"/> (Title, Subject, Creator, ...) by name.
    ''' </summary>
    Public ReadOnly Property BuiltInDocumentProperties As Dictionary(Of String, String)
        Get
            If _Properties Is Nothing Then GetBuiltInDocumentProperties()
            Return _Properties
        End Get
    End Property

    ''' <summary>
    ''' Closes the open document and the package.
    ''' </summary>
    Public Overrides Sub Close()
        CloseWordDocument()
        MyBase.Close()
    End Sub

    ''' <summary>
    ''' Sets the text of the bookmark named by each field in a copy of the template, and writes the
    ''' result to <see cref="OfficeInterface.SaveAs"/> when that is set.
    ''' </summary>
    ''' <returns>True when every field found its bookmark; the fields that did are filled either way.</returns>
    Public Overrides Function FillInDocument(document As String, fields As Dictionary(Of String, String)) As Boolean
        Dim allFound = True
        LoadDocumentToMemoryStream(document)
        _WordDocument = WordprocessingDocument.Open(DocumentPackage)
        PackagePart = DocumentPackage.GetPart(_WordDocument.MainDocumentPart.Uri)
        For Each field In fields
            If Not SetBookMarkValueByElement(_WordDocument.MainDocumentPart.Document.Body, field.Key, field.Value) Then allFound = False
        Next
        SaveDocument(_WordDocument)
        Close()
        If Not String.IsNullOrEmpty(SaveAs) Then SaveDocument()
        Return allFound
    End Function

    ''' <summary>
    ''' Reads the core properties of <see cref="WordDocument"/> into <see cref="BuiltInDocumentProperties"/>.
    ''' </summary>
    Protected Sub GetBuiltInDocumentProperties()
        Dim properties = WordDocument.PackageProperties
        _Properties = New Dictionary(Of String, String)
        For Each [property] In New Dictionary(Of String, Object) From {
                {"Title", properties.Title}, {"Subject", properties.Subject}, {"Creator", properties.Creator},
                {"Keywords", properties.Keywords}, {"Description", properties.Description},
                {"LastModifiedBy", properties.LastModifiedBy}, {"Revision", properties.Revision},
                {"Created", properties.Created}, {"Modified", properties.Modified},
                {"LastPrinted", properties.LastPrinted}, {"Category", properties.Category},
                {"ContentStatus", properties.ContentStatus}, {"ContentType", properties.ContentType},
                {"Identifier", properties.Identifier}, {"Language", properties.Language},
                {"Version", properties.Version}}
            If [property].Value IsNot Nothing Then _Properties([property].Key) = Convert.ToString([property].Value, CultureInfo.InvariantCulture)
        Next
    End Sub

    ''' <summary>
    ''' Opens the Word document at the given path.
    ''' </summary>
    Protected Function CreateWordDocument(document As String, isEditable As Boolean, Optional settings As OpenSettings = Nothing) As WordprocessingDocument
        Return WordprocessingDocument.Open(document, isEditable, If(settings, New OpenSettings()))
    End Function

    ''' <summary>
    ''' Reads the bookmarks of the document at the given path, each with its text.
    ''' </summary>
    Public Overrides Function GetFieldNames(documentPath As String) As Dictionary(Of String, String)
        Using wordDocument = CreateWordDocument(documentPath, False)
            Return GetFieldNames(wordDocument.MainDocumentPart.Document.Body)
        End Using
    End Function

    ''' <summary>
    ''' Reads the bookmarks of <see cref="WordDocument"/>, each with its text.
    ''' </summary>
    Public Overloads Function GetFieldNames() As Dictionary(Of String, String)
        Return GetFieldNames(WordDocument.MainDocumentPart.Document.Body)
    End Function

    ''' <summary>
    ''' Reads the bookmarks of a document body, each with its text.
    ''' </summary>
    Public Overloads Function GetFieldNames(documentBody As Body) As Dictionary(Of String, String)
        Return GetBookMarksByElement(documentBody)
    End Function

    ''' <summary>
    ''' Reads the bookmarks inside an element, each with the text between its start and its end.
    ''' </summary>
    Protected Function GetBookMarksByElement(element As OpenXmlElement) As Dictionary(Of String, String)
        Dim bookMarks As New Dictionary(Of String, String)
        Dim openBookMarks As New Dictionary(Of String, String)
        For Each descendant In element.Descendants()
            If TypeOf descendant Is BookmarkStart Then
                Dim start = CType(descendant, BookmarkStart)
                openBookMarks(start.Id.Value) = start.Name.Value
                bookMarks(start.Name.Value) = String.Empty
            ElseIf TypeOf descendant Is BookmarkEnd Then
                openBookMarks.Remove(CType(descendant, BookmarkEnd).Id.Value)
            ElseIf TypeOf descendant Is Text Then
                For Each name In openBookMarks.Values
                    bookMarks(name) &= descendant.InnerText
                Next
            End If
        Next
        Return bookMarks
    End Function

    ''' <summary>
    ''' Replaces the runs of the named bookmark inside an element by one run holding the value, in
    ''' the format of the first run it replaces.
    ''' </summary>
    ''' <returns>False when the element holds no bookmark of that name.</returns>
    Protected Function SetBookMarkValueByElement(element As OpenXmlElement, name As String, value As String) As Boolean
        Dim start = element.Descendants(Of BookmarkStart)().FirstOrDefault(Function(bookMark) bookMark.Name.Value = name)
        If start Is Nothing Then Return False
        Dim runProperties As RunProperties = Nothing
        Dim sibling = start.NextSibling()
        While sibling IsNot Nothing AndAlso Not (TypeOf sibling Is BookmarkEnd AndAlso CType(sibling, BookmarkEnd).Id.Value = start.Id.Value)
            Dim nextSibling = sibling.NextSibling()
            If TypeOf sibling Is Run Then
                If runProperties Is Nothing Then runProperties = CType(sibling, Run).RunProperties
                sibling.Remove()
            End If
            sibling = nextSibling
        End While
        Dim run As New Run(New Text(value) With {.Space = SpaceProcessingModeValues.Preserve})
        If runProperties IsNot Nothing Then run.PrependChild(runProperties.CloneNode(True))
        start.InsertAfterSelf(run)
        Return True
    End Function

    ''' <summary>
    ''' Saves the parts of the given document to its package.
    ''' </summary>
    Protected Overloads Sub SaveDocument(document As WordprocessingDocument)
        document.Save()
    End Sub

    ''' <summary>
    ''' Closes <see cref="WordDocument"/>.
    ''' </summary>
    Protected Sub CloseWordDocument()
        If _WordDocument IsNot Nothing Then
            _WordDocument.Dispose()
            _WordDocument = Nothing
        End If
    End Sub

End Class
