<%-- Stand-in for the offline data web service (proxy localhost.Service1Wse); its code is built into bin/StandInServer.exe from stubs/server/*.cs. --%>
<%@ WebService Language="C#" Class="StandInServer.OfflineService, StandInServer" %>
