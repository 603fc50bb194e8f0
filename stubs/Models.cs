// Stand-ins for the outside framework's helpers and result model.
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;

namespace Pek.Helpers
{
    public static class Randoms
    {
        private const string Chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        public static string RandomStr(int length) => new string(Random.Shared.GetItems(Chars.AsSpan(), length));
    }
}

namespace Pek.Models
{
    public enum StateCode
    {
        Success
    }

    /// <summary>
    /// Writes itself as JSON: {"code":…,"data":…}.
    /// </summary>
    public class DGResult : IActionResult
    {
        public StateCode Code { get; set; }

        public object Data { get; set; }

        public Task ExecuteResultAsync(ActionContext context) => new JsonResult(this).ExecuteResultAsync(context);
    }
}
