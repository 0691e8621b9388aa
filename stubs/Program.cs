// Stand-in for the GeneXus startup for .NET, which no registry serves: an ASP.NET Core app with
// session that hands the request for /gruposyswwexportcsv.aspx to the web procedure.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
builder.Services.AddDistributedMemoryCache();
builder.Services.AddSession();
WebApplication app = builder.Build();
app.UseSession();
app.Map("/gruposyswwexportcsv.aspx", (HttpContext http) => new GeneXus.Programs.gruposyswwexportcsv().Execute(http));
app.Run();

public partial class Program
{
}
