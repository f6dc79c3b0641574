/*
 * Plain data holder for an episode's id, name and release date, with no validation.
 */
using System;

namespace WebApi.SelfHostingExample.Models
{
    public class Episode
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public DateTime ReleasedOn { get; set; }
    }
}
