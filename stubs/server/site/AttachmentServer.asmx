<%-- Stand-in for a licence's attachment server (proxy localhost1.AttachmentServerWse); its code is built into bin/StandInServer.exe from stubs/server/*.cs. --%>
<%@ WebService Language="C#" Class="StandInServer.AttachmentServer, StandInServer" %>
