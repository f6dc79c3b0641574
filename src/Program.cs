/*
 * Self-hosts Web API at localhost:8080, where the "endpoints/{controller}" route sends
 * /endpoints/episode to EpisodeController. The XML formatter is removed, so responses fall back to
 * JSON. The server runs until Enter is pressed, then is disposed.
 */
using System;
using System.Web.Http;
using System.Web.Http.SelfHost;
using System.Net.Http;
using System.Collections.Generic;

namespace WebApi.SelfHostingExample
{
    class Program
    {
        static void Main(string[] args)
        {
            var config = new HttpSelfHostConfiguration("http://localhost:8080");
            config.Routes.MapHttpRoute(
              name: "DefaultRoute",
              routeTemplate: "endpoints/{controller}",
              defaults: null);

            using (var server = new HttpSelfHostServer(config))
            {
                // Remove XML Formatter for cleaner JSON responses
                var formatters = server.Configuration.Formatters;
                formatters.Remove(formatters.XmlFormatter);

                // Wait blocks until the listener is open, and a failure to open surfaces here as
                // an AggregateException.
                server.OpenAsync().Wait();
                Console.WriteLine("We are up and running at http://localhost:8080/");

                // Keeps the process alive; returning disposes the server and stops listening.
                Console.ReadLine();
            }
        }
    }
}
