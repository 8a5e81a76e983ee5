// Stand-in for the member portal REST service that the app's DataService calls: a small working
// server for local runs and tests, not the real service. It answers GET /api/memberportal/<Method>
// from data.json (shipped beside the program) and from the request; event and news dates are
// computed relative to today, so the data never runs out. Listens where --urls says
// (default http://127.0.0.1:5080), e.g.
//   dotnet run --project stubs/MemberPortalServer -- --urls http://127.0.0.1:5080
// Every endpoint needs HTTP Basic credentials "domain\user:password" and answers 401 otherwise.
// Accounts (the domain may only be left out for demo):
//   demo                  / demo
//   elnono1\anna.berger   / anna123
//   appdomain\portal-app  / portal123
// Rate appends to ratings.json in the folder named by MEMBERPORTAL_SERVER_DATA, else beside data.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Json;
using Microsoft.Extensions.DependencyInjection;

var jsonOptions = new JsonSerializerOptions { PropertyNamingPolicy = null, WriteIndented = true };
jsonOptions.Converters.Add(new JsonStringEnumConverter());
var data = JsonSerializer.Deserialize<PortalData>(
    File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")), jsonOptions);
var ratingsFile = Path.Combine(
    Environment.GetEnvironmentVariable("MEMBERPORTAL_SERVER_DATA") ?? AppContext.BaseDirectory, "ratings.json");
var ratingsLock = new object();

var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
{
    builder.WebHost.UseUrls("http://127.0.0.1:5080");
}
builder.Services.Configure<JsonOptions>(o =>
{
    o.SerializerOptions.PropertyNamingPolicy = null;
    o.SerializerOptions.Converters.Add(new JsonStringEnumConverter());
});
var app = builder.Build();

var api = app.MapGroup("/api/memberportal").AddEndpointFilter(async (context, next) =>
{
    var user = Authenticate(context.HttpContext.Request.Headers.Authorization.ToString());
    if (user == null)
    {
        context.HttpContext.Response.Headers.WWWAuthenticate = "Basic realm=\"memberportal\"";
        return Results.Unauthorized();
    }
    context.HttpContext.Items["User"] = user;
    return await next(context);
});

api.MapGet("/Login", (HttpContext http) =>
{
    var user = (User)http.Items["User"];
    return new { user.FirstName, user.Image };
});

api.MapGet("/SearchMembers", (string SearchTerm, string ExtendedResult) =>
{
    var term = SearchTerm ?? "";
    var extended = string.Equals(ExtendedResult, "True", StringComparison.OrdinalIgnoreCase);
    var found = term.Trim().Length == 0
        ? new List<Member>()
        : data.Members.Where(m => (m.FirstName + " " + m.LastName).Contains(term.Trim(), StringComparison.OrdinalIgnoreCase)).ToList();
    const int shortLimit = 5;
    return new
    {
        Members = extended ? found : found.Take(shortLimit).ToList(),
        SearchTerm = term,
        IsExtendedResult = extended,
        IsMoreAvailable = !extended && found.Count > shortLimit
    };
});

api.MapGet("/GetMember", (string Mid) =>
{
    var member = data.Members.FirstOrDefault(m => string.Equals(m.Mid, Mid, StringComparison.OrdinalIgnoreCase));
    return member == null ? Results.NotFound() : Results.Ok(member);
});

api.MapGet("/SearchNews", () => new
{
    Messages = data.News
        .Select(n => new { n.Title, n.Description, n.Images, Date = Today().AddDays(n.DayOffset).AddHours(9), n.NewsCategory, n.Author })
        .OrderByDescending(n => n.Date)
        .ToList()
});

api.MapGet("/SearchEventMonths", (int YearStart, int MonthStart, int YearEnd, int MonthEnd) =>
{
    var first = YearStart * 12 + MonthStart - 1;
    var last = YearEnd * 12 + MonthEnd - 1;
    var months = Events()
        .GroupBy(e => e.Start.Year * 12 + e.Start.Month - 1)
        .Where(g => g.Key >= first && g.Key <= last)
        .OrderBy(g => g.Key)
        .Select(g => new
        {
            Year = g.Key / 12,
            Month = g.Key % 12 + 1,
            Count = g.GroupBy(e => e.Category).ToDictionary(c => c.Key, c => c.Count())
        });
    return new { Months = months.ToList() };
});

api.MapGet("/SearchEvents", (int Year, int Month, string AutoNext) =>
{
    if (Month < 1 || Month > 12 || Year < 1)
    {
        return Results.BadRequest();
    }
    var autoNext = string.Equals(AutoNext, "True", StringComparison.OrdinalIgnoreCase);
    var month = new DateTime(Year, Month, 1);
    var events = Events();
    if (autoNext && !events.Any(e => InMonth(e, month)))
    {
        var later = events.FirstOrDefault(e => e.Start >= month.AddMonths(1));
        if (later != null)
        {
            month = new DateTime(later.Start.Year, later.Start.Month, 1);
        }
    }
    return Results.Ok(new
    {
        Events = events.Where(e => InMonth(e, month)).ToList(),
        month.Year,
        month.Month,
        SearchedYear = Year,
        SearchedMonth = Month,
        IsAutoNext = autoNext
    });
});

api.MapGet("/GetEvent", (string Id) =>
{
    var found = Events().FirstOrDefault(e => e.Id.ToString() == Id);
    return found == null ? Results.NotFound() : Results.Ok(found);
});

api.MapGet("/SearchVideos", (HttpContext http) => new
{
    Videos = data.Videos.Select(v => new
    {
        v.Id,
        v.Title,
        StreamUrl = $"{http.Request.Scheme}://{http.Request.Host}/videos/{v.Id}.mp4"
    }).ToList()
});

api.MapGet("/Rate", (HttpContext http, string Value, string Description) =>
{
    if (!byte.TryParse(Value, out var value) || value < 1 || value > 5)
    {
        return Results.BadRequest();
    }
    var user = (User)http.Items["User"];
    lock (ratingsLock)
    {
        var ratings = File.Exists(ratingsFile)
            ? JsonSerializer.Deserialize<List<Rating>>(File.ReadAllText(ratingsFile), jsonOptions)
            : new List<Rating>();
        ratings.Add(new Rating(value, Description, user.Domain.Length == 0 ? user.UserName : user.Domain + "\\" + user.UserName, DateTime.Now));
        File.WriteAllText(ratingsFile, JsonSerializer.Serialize(ratings, jsonOptions));
    }
    return Results.Text("{}", "application/json");
});

app.Run();

// "Basic base64(domain\user:password)"; domain and user name ignore case, the password does not.
User Authenticate(string header)
{
    if (!header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
    {
        return null;
    }
    string decoded;
    try
    {
        decoded = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
    }
    catch (FormatException)
    {
        return null;
    }
    var colon = decoded.IndexOf(':');
    if (colon < 0)
    {
        return null;
    }
    var account = decoded.Substring(0, colon);
    var password = decoded.Substring(colon + 1);
    var slash = account.IndexOf('\\');
    var domain = slash < 0 ? "" : account.Substring(0, slash);
    var name = account.Substring(slash + 1);
    return data.Users.FirstOrDefault(u =>
        string.Equals(u.Domain, domain, StringComparison.OrdinalIgnoreCase) &&
        string.Equals(u.UserName, name, StringComparison.OrdinalIgnoreCase) &&
        u.Password == password);
}

DateTime Today() => DateTime.SpecifyKind(DateTime.Today, DateTimeKind.Unspecified);

List<Event> Events() => data.Events
    .Select(e =>
    {
        var start = Today().AddDays(e.DayOffset).AddHours(e.StartHour);
        return new Event(e.Id, e.Title, e.Description, start, start.AddHours(e.Hours), e.Location, e.Category);
    })
    .OrderBy(e => e.Start)
    .ToList();

bool InMonth(Event e, DateTime month) => e.Start.Year == month.Year && e.Start.Month == month.Month;

enum EventCategory { Poker, LifeShape, LanParty, MoviesAndSeries, Fair, Information }

record User(string Domain, string UserName, string Password, string FirstName, string Image);
record Member(string Mid, string FirstName, string LastName, string Email, string Phone, string Mobile, string Location1, string Location2, string Image);
record NewsData(int DayOffset, string Title, string Description, List<string> Images, string NewsCategory, string Author);
record EventData(int Id, int DayOffset, int StartHour, int Hours, string Title, string Description, string Location, EventCategory Category);
record VideoData(string Id, string Title);
record PortalData(List<User> Users, List<Member> Members, List<NewsData> News, List<EventData> Events, List<VideoData> Videos);
record Event(int Id, string Title, string Description, DateTime Start, DateTime End, string Location, EventCategory Category);
record Rating(byte Value, string Description, string User, DateTime Time);
