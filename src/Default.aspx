<%@ Page Language="C#" AutoEventWireup="true" Inherits="TimeZoneGadget._Default" %>
