<%@ WebService Language="C#" Class="Web.OpenErp" %>
