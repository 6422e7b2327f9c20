<%@ WebService Language="C#" Class="MiTunes.MiTunesService" %>
