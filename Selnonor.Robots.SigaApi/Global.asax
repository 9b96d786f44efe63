<%@ Application Inherits="Selnonor.Robots.SigaApi.WebApiApplication" %>
