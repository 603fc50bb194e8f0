// Stand-in for the outside framework's rate limiter.
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace DH.RateLimter
{
    public enum Policy
    {
        CircuitBreaker
    }

    /// <summary>
    /// Counts the calls to the action it marks; once Limit calls have come within Duration seconds,
    /// each further call is refused with 429 until that window ends.
    /// </summary>
    public class RateValveAttribute : ActionFilterAttribute
    {
        private readonly object gate = new object();
        private DateTime windowStart;
        private int count;

        public Policy Policy { get; set; }

        public int Limit { get; set; }

        public int Duration { get; set; }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            lock (gate)
            {
                var now = DateTime.UtcNow;
                if (now >= windowStart.AddSeconds(Duration))
                {
                    windowStart = now;
                    count = 0;
                }
                if (++count > Limit)
                {
                    context.Result = new StatusCodeResult(StatusCodes.Status429TooManyRequests);
                }
            }
        }
    }
}
