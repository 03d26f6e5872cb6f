<%@ WebService Language="C#" Class="Alrato.Stubs.CommonService.Common" %>
