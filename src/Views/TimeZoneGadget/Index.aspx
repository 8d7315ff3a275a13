<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<System.Collections.Generic.List<TimeZoneGadget.Models.Location>>" %>
<%@ Import Namespace="System.Web.Mvc.Html" %>
<html>
<head><link rel="stylesheet" href="<%= Url.Content("~/Styles/TimeZone.css") %>" /></head>
<body>
<form action="<%= Url.Action("FindLocation") %>"><input name="location" /> <input type="submit" value="Search" /></form>
<table>
<% foreach (var place in Model) { %>
<tr><td><%: place.Name %></td>
<% if (place.TimeZone == null) { %>
<td><%: place.Country %></td><td><%: place.Lat %></td><td><%: place.Lng %></td><td><%: place.FCode %></td>
<td><%= Html.ActionLink("Pick", "GetTimeZone", new { geonameId = place.GeonameId }) %></td>
<% } else { %>
<td><%: place.TimeZone %></td><td>GMT <%: place.GmtOffset %> (<%: place.GmtOffsetInt %>)</td>
<% } %></tr>
<% } %>
</table>
<%= Html.ActionLink("Remove all", "RemoveAllLocations") %>
</body>
</html>
