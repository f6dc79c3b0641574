/*
 * Returns a fixed list of three episodes through Web API; a GET to the controller route selects
 * this action by its "Get" prefix. Each call builds a fresh list, so ids and names never change
 * but dates follow the current local time.
 */
using System;
using System.Collections.Generic;
using System.Web.Http;
using WebApi.SelfHostingExample.Models;

namespace WebApi.SelfHostingExample.Controllers
{
   public class EpisodeController : ApiController
   {
      public IList<Episode> GetAllEpisodes()
      {
         var episodes = new List<Episode>();

         // Release dates step by day: two days ago, yesterday, then now.
         episodes.Add(new Episode
         {
            Id = 1,
            Name = "Episode 1",
            ReleasedOn = DateTime.Now.AddDays(-2)
         });

         episodes.Add(new Episode
         {
            Id = 2,
            Name = "Episode 2",
            ReleasedOn = DateTime.Now.AddDays(-1)
         });

         episodes.Add(new Episode
         {
            Id = 3,
            Name = "Episode 3",
            ReleasedOn = DateTime.Now.AddDays(0)
         });

         return episodes;
      }
   }
}
