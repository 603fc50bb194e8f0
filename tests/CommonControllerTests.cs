/*
 * Requests a verification code through the in-memory test host and checks the whole round trip.
 * The response must be 200 with a JSON body whose data.img is a base64 PNG of 72×32 pixels. Its
 * data.uuid must be a key that the application's own ICache maps to a four-character code.
 */
using System;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using NewLife.Caching;
using SkiaSharp;
using Xunit;

namespace QUASAVEL.Api.Framework.Tests
{
    public class CommonControllerTests
    {
        [Fact]
        public async Task GetVierificationCodeServesPngAndCachesItsCodeUnderUuid()
        {
            using var factory = new WebApplicationFactory<Program>();

            var response = await factory.CreateClient().GetAsync("api/v1/Common/GetVierificationCode");

            Assert.Equal(200, (int)response.StatusCode);
            var data = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("data");
            using var bitmap = SKBitmap.Decode(Convert.FromBase64String(data.GetProperty("img").GetString()));
            // The width is 4 characters × 18 pixels each (see the helper tests) = 72.
            Assert.Equal((72, 32), (bitmap.Width, bitmap.Height));
            var code = factory.Services.GetRequiredService<ICache>().Get<string>(data.GetProperty("uuid").GetString());
            Assert.Equal(4, code.Length);
        }
    }
}
