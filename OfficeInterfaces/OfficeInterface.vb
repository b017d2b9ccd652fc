Imports System.IO
Imports System.IO.Packaging
Imports DocumentFormat.OpenXml.Packaging

''' <summary>
''' Base of the interfaces that fill an Office template from a dictionary of field values and read
''' the fields back. The template is copied into memory first, so the template file is never edited.
''' </summary>
Public MustInherit Class OfficeInterface
    Implements IDisposable

    ''' <summary>
    ''' Path of the template document.
    ''' </summary>
    Public Property Document As String

    ''' <summary>
    ''' Output path the filled document is written to.
    ''' </summary>
    Public Property SaveAs As String

    ''' <summary>
    ''' Field values keyed by field name.
    ''' </summary>
    Public Property Fields As Dictionary(Of String, String)

    ''' <summary>
    ''' Package opened on <see cref="DocumentStream"/>. Setting it does not close the old one.
    ''' </summary>
    Public Property DocumentPackage As Package

    ''' <summary>
    ''' The main part of the package being filled.
    ''' </summary>
    Public Property PackagePart As PackagePart

    ''' <summary>
    ''' In-memory copy of the template; it is edited in place of the template file.
    ''' </summary>
    Public Property DocumentStream As MemoryStream

    ''' <summary>
    ''' True once <see cref="Dispose()"/> has run.
    ''' </summary>
    Public Property IsDisposed As Boolean

    ''' <summary>
    ''' Closes the open package.
    ''' </summary>
    Public Overridable Sub Close()
        CloseDocumentPackage()
    End Sub

    ''' <summary>
    ''' Fills <see cref="Document"/> with <see cref="Fields"/>.
    ''' </summary>
    ''' <returns>True when every field was found in the document.</returns>
    Public Function FillInDocument() As Boolean
        Return FillInDocument(Document, Fields)
    End Function

    ''' <summary>
    ''' Fills a copy of the template with the field values and writes it to <see cref="SaveAs"/>
    ''' when that is set.
    ''' </summary>
    ''' <returns>True when every field was found in the document.</returns>
    Public MustOverride Function FillInDocument(document As String, fields As Dictionary(Of String, String)) As Boolean

    ''' <summary>
    ''' Reads the fields of the document at the given path, each with its current value.
    ''' </summary>
    Public MustOverride Function GetFieldNames(document As String) As Dictionary(Of String, String)

    ''' <summary>
    ''' Loads the file at the given path into <see cref="DocumentStream"/> and opens
    ''' <see cref="DocumentPackage"/> on it.
    ''' </summary>
    Protected Sub LoadDocumentToMemoryStream(documentPath As String)
        Dim bytes = File.ReadAllBytes(documentPath)
        DocumentStream = New MemoryStream()
        DocumentStream.Write(bytes, 0, bytes.Length)
        DocumentPackage = Package.Open(DocumentStream, FileMode.Open, FileAccess.ReadWrite)
    End Sub

    ''' <summary>
    ''' Closes <see cref="DocumentPackage"/>, which writes its parts to <see cref="DocumentStream"/>.
    ''' </summary>
    Protected Sub CloseDocumentPackage()
        If DocumentPackage IsNot Nothing Then
            DocumentPackage.Close()
            DocumentPackage = Nothing
        End If
    End Sub

    ''' <summary>
    ''' Builds a person's name from the fields FirstName, MiddleName and LastName, leaving out
    ''' those that are missing or empty.
    ''' </summary>
    Public Function GetFullName(fields As Dictionary(Of String, String)) As String
        Dim names As New List(Of String)
        For Each key In {"FirstName", "MiddleName", "LastName"}
            Dim name As String = Nothing
            If fields.TryGetValue(key, name) AndAlso Not String.IsNullOrEmpty(name) Then names.Add(name)
        Next
        Return String.Join(" ", names)
    End Function

    ''' <summary>
    ''' Writes one Open XML part to the given file.
    ''' </summary>
    Protected Sub SavePartAs(part As OpenXmlPart, filePath As String)
        Using source = part.GetStream(FileMode.Open, FileAccess.Read), target = File.Create(filePath)
            source.CopyTo(target)
        End Using
    End Sub

    ''' <summary>
    ''' Writes <see cref="DocumentStream"/> to the given path.
    ''' </summary>
    Public Sub SaveDocument(path As String)
        File.WriteAllBytes(path, DocumentStream.ToArray())
    End Sub

    ''' <summary>
    ''' Writes <see cref="DocumentStream"/> to <see cref="SaveAs"/>.
    ''' </summary>
    Public Sub SaveDocument()
        SaveDocument(SaveAs)
    End Sub

    ''' <summary>
    ''' Closes what is open; with <paramref name="disposing"/> True, from <see cref="Dispose()"/>,
    ''' the managed resources are released too.
    ''' </summary>
    Protected Overridable Sub Dispose(disposing As Boolean)
        If Not IsDisposed Then
            If disposing Then
                Close()
                If DocumentStream IsNot Nothing Then DocumentStream.Dispose()
            End If
            IsDisposed = True
        End If
    End Sub

    ''' <summary>
    ''' Closes the open documents and releases the in-memory copy.
    ''' </summary>
    Public Sub Dispose() Implements IDisposable.Dispose
        Dispose(True)
        GC.SuppressFinalize(Me)
    End Sub

End Class
