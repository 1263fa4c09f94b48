<%-- Stand-in for the network web service (proxy localhost2.Service1Wse); its code is built into bin/StandInServer.exe from stubs/server/*.cs. --%>
<%@ WebService Language="C#" Class="StandInServer.NetworkService, StandInServer" %>
