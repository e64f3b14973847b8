// Stand-in for the app's REST back end and SignalR hub (replaces the real server; in-memory data)
DaldaRex.ApiServer.ApiServerApp.Create(args).Run();
