<%@ WebHandler Language="C#" Class="PdfDemo.View" %>
