/*
 * Serves an anonymous endpoint that makes a four-character random code, renders it to a base64
 * PNG, and caches the code under a fresh GUID for 300 seconds so a later request can check an
 * answer by that GUID.
 */
using DH.Core.Infrastructure;
using DH.RateLimter;
using DH.Web.Framework;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using NewLife.Caching;
using Pek.Helpers;
using Pek.Models;
using Pek.MVC;
using Pek.Swagger;
using System;
using QUASAVEL.Api.Framework.Utilities;

namespace QUASAVEL.Api.Framework.Controllers
{
    /// <summary>
    /// 通用控制器
    /// </summary>
    [Produces("application/json")]
    [CustomRoute(ApiVersions.V1)]
    [Authorize("jwt")]
    public class CommonController : ApiControllerBaseX
    {
       
        /// <summary>
        /// AllowAnonymous lifts the class-level jwt policy for this action only, and RateValve
        /// applies a circuit-breaker policy with limit 600 over a duration of 3600.
        /// </summary>
        [AllowAnonymous] 
        [HttpGet("GetVierificationCode"), RateValve(Policy = Policy.CircuitBreaker, Limit = 600, Duration = 3600)]
        public IActionResult GetVierificationCode()
        {
            DGResult result = new DGResult() { };
            string code = Randoms.RandomStr(4);
            var info = new
            {
                img = VierificationCodeHelpers.CreateBase64Image(code),
                uuid = Guid.NewGuid()
            };
            ICache cache = EngineContext.Current.Resolve<ICache>();
            //缓存
            cache.Set(info.uuid.ToString(), code, 300); // 单位为秒
            result.Code = StateCode.Success;
            result.Data = info;
            return result;
        }

      
    }
}
