Imports System.IO
Imports OfficeInterfaces

''' <summary>
''' Fills a template and prints the fields of the result:
''' Example.exe TEMPLATE OUTPUT name=value ...
''' A .xlsx template is filled by <see cref="ExcelInterface"/>, any other by <see cref="WordInterface"/>.
''' </summary>
Module Program

    Function Main(args As String()) As Integer
        If args.Length < 2 Then
            Console.WriteLine("Usage: Example.exe TEMPLATE OUTPUT name=value ...")
            Return 1
        End If
        Using office As OfficeInterface = If(Path.GetExtension(args(0)).ToLowerInvariant() = ".xlsx", CType(New ExcelInterface(), OfficeInterface), New WordInterface())
            office.Document = args(0)
            office.SaveAs = args(1)
            office.Fields = New Dictionary(Of String, String)
            For Each argument In args.Skip(2)
                office.Fields(argument.Substring(0, argument.IndexOf("="c))) = argument.Substring(argument.IndexOf("="c) + 1)
            Next
            Dim filled = office.FillInDocument()
            Dim fieldNames = office.GetFieldNames(args(1))
            If Not filled Then
                For Each name In office.Fields.Keys.Where(Function(key) Not fieldNames.ContainsKey(key))
                    Console.WriteLine("Field not found: " & name)
                Next
            End If
            For Each field In fieldNames
                Console.WriteLine(field.Key & " = " & field.Value)
            Next
        End Using
        Return 0
    End Function

End Module
