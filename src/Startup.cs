using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using AutoMapper;
using GardaZa.BusinessServices;
using GardaZa.BusinessServices.Interface;
using GardaZa.Infrastructure.Entitites;
using System;

namespace GardaZa
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddControllersWithViews();
           

            // GetConnectionString reads ConnectionStrings:VALVIVELDatabase; that entry must exist
            // in configuration.
            services.AddDbContext<SLCIHSContext>(options =>
            options.UseSqlServer(Configuration.GetConnectionString("VALVIVELDatabase")));

            // Views recompile when edited, without a rebuild.
            services.AddRazorPages().AddRazorRuntimeCompilation();

            services.AddSession(options =>
            {
                // 6000 seconds is 100 minutes of idle time before the session is dropped.
                options.IdleTimeout = TimeSpan.FromSeconds(6000);
                // Page scripts cannot read the session cookie.
                options.Cookie.HttpOnly = true;
                // Make the session cookie essential
                options.Cookie.IsEssential = true;
            });

            // One instance per request, the same lifetime as the DbContext it is given.
            services.AddScoped<IAirLineSupplierServices, AirLineSupplierServices>();
            // Scans the assembly holding Startup, which picks up DomainToResponseProfile.
            services.AddAutoMapper(typeof(Startup));
        }


        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            // Development shows full exception pages. Elsewhere the request is re-run against
            // /Home/Error.
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                app.UseExceptionHandler("/Home/Error");
            }
        
            // Comes before routing, so static files are served without reaching controllers.
            app.UseStaticFiles();

            app.UseRouting();

            // Must sit between UseRouting and UseEndpoints to see the chosen endpoint.
            app.UseAuthorization();

            // Must run before UseEndpoints, or controllers cannot read the session.
            app.UseSession();

           

            app.UseEndpoints(endpoints =>
            {
                // A bare URL opens User/AppLogin, the login page.
                endpoints.MapControllerRoute(
                  name: "default",
                    pattern: "{controller=User}/{action=AppLogin}/{id?}");
            

            });
           
         }
    }
}
