<%@ Application Inherits="WebMvc.MvcApplication" %>
