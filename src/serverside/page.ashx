<%@ WebHandler Language="C#" Class="PdfDemo.Page" %>
