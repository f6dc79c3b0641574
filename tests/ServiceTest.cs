/*
 * Runs the self-hosted service under mono as a child process, waits for its startup line, calls
 * its episode endpoint over HTTP, then stops it by writing a newline to its standard input. Checks
 * cover JSON despite an XML Accept header, three seeded episodes, rejected POST and item routes,
 * and a zero exit code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using WebApi.SelfHostingExample.Models;
using Xunit;

namespace WebApi.SelfHostingExample.Tests
{
    public class ServiceTest
    {
        [Fact]
        public void ServesEpisodesAsJsonUntilEnter()
        {
            // Redirecting input and output needs UseShellExecute off; the quotes keep a base
            // directory with spaces as one argument.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebApi.SelfHostingExample.exe") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (var service = Process.Start(start))
            using (var client = new HttpClient { BaseAddress = new Uri("http://localhost:8080/endpoints/") })
            {
                // ReadLine blocks until the service prints this, so no request is sent before it
                // listens.
                Assert.Equal("We are up and running at http://localhost:8080/", service.StandardOutput.ReadLine());

                var request = new HttpRequestMessage(HttpMethod.Get, "episode");
                request.Headers.Accept.ParseAdd("application/xml");
                var response = client.SendAsync(request).Result;
                Assert.Equal("application/json", response.Content.Headers.ContentType.MediaType);
                var episodes = response.Content.ReadAsAsync<List<Episode>>().Result;
                Assert.Equal(3, episodes.Count);
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal(i + 1, episodes[i].Id);
                    Assert.Equal("Episode " + (i + 1), episodes[i].Name);
                    // Episode i must be released i−2 days from now, up to a minute earlier: index
                    // 0 two days ago, index 2 today.
                    Assert.InRange(DateTime.Now.AddDays(i - 2) - episodes[i].ReleasedOn, TimeSpan.Zero, TimeSpan.FromMinutes(1));
                }

                Assert.Equal(HttpStatusCode.MethodNotAllowed, client.PostAsync("episode", new StringContent("")).Result.StatusCode);
                Assert.Equal(HttpStatusCode.NotFound, client.GetAsync("episode/1").Result.StatusCode);

                service.StandardInput.WriteLine();
                // Allows ten seconds for the newline to end it.
                Assert.True(service.WaitForExit(10000));
                Assert.Equal(0, service.ExitCode);
            }
        }
    }
}
