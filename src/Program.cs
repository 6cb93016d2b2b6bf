/*
 * Entry point that builds and runs the web host, using default host setup, Startup for services
 * and the request pipeline, and Serilog for logging.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Serilog;

namespace GardaZa
{
    public class Program
    {
        public static void Main(string[] args)
        {
            // Run blocks until the host shuts down.
            CreateHostBuilder(args).Build().Run();
        }

        public static IHostBuilder CreateHostBuilder(string[] args) =>
            Host.CreateDefaultBuilder(args)
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder.UseStartup<Startup>();
                })
                .UseSerilog((hostingContext, loggerConfig) =>
                {
                    // Serilog settings are read from app configuration, so sinks and levels change
                    // there without code edits.
                    loggerConfig.ReadFrom.Configuration(hostingContext.Configuration);
                });
                
    }
}
