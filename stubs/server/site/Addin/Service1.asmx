<%-- Stand-in for the add-in server (proxy localhost4.Service1Wse); its code is built into bin/StandInServer.exe from stubs/server/*.cs. --%>
<%@ WebService Language="C#" Class="StandInServer.AddinService, StandInServer" %>
