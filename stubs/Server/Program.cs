// Stand-in for the chat server, which is not ours: the HTTP API under /api and the SignalR hubs
// /chat and /tttgame, in memory, saved to a JSON file in the data folder.
using System.Security.Claims;
using QtCNETServer;

var builder = WebApplication.CreateBuilder(args);
string dataFolder = Path.GetFullPath(builder.Configuration["DataFolder"] ?? "data", builder.Environment.ContentRootPath);
var store = Store.Load(dataFolder);
builder.Services.AddSingleton(store);
builder.Services.AddSignalR();

var app = builder.Build();

// The session token comes as a bearer header, or as access_token on the hubs' query string.
app.Use(async (context, next) =>
{
    string? token = context.Request.Headers.Authorization.ToString() is { Length: > 7 } header && header.StartsWith("Bearer ")
        ? header[7..]
        : context.Request.Query["access_token"].FirstOrDefault();
    var account = store.FindByToken(token);
    if (account != null)
    {
        context.User = new ClaimsPrincipal(new ClaimsIdentity(
            [new Claim(ClaimTypes.NameIdentifier, account.Id), new Claim(ClaimTypes.Name, account.Username), new Claim(ClaimTypes.Role, account.Role)], "Token"));
    }
    else if (context.Request.Path.StartsWithSegments("/chat") || context.Request.Path.StartsWithSegments("/tttgame"))
    {
        context.Response.StatusCode = StatusCodes.Status401Unauthorized;
        return;
    }
    await next();
});

app.MapApi(store, dataFolder);
app.MapHub<ChatHub>("/chat");
app.MapHub<GameHub>("/tttgame");

app.Run();
