<%@ Application Inherits="TimeZoneGadget.MvcApplication" Language="C#" %>
