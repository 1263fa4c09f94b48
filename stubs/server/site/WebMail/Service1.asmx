<%-- Stand-in for the web-mail library service (proxy localhost3.Service1Wse); its code is built into bin/StandInServer.exe from stubs/server/*.cs. --%>
<%@ WebService Language="C#" Class="StandInServer.WebMailService, StandInServer" %>
