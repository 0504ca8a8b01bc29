// Stands in for the Google Static Maps API's picture (/maps/api/staticmap), which the phone's map stand-in
// (stubs/GoogleApi) addresses here: no map is drawn on this machine, the answer is a blank PNG of the asked size.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace obsario.Server
{
	public static class MapsApi
	{
		public static void Map(IEndpointRouteBuilder root)
		{
			root.MapGet("/maps/api/staticmap", (HttpContext http) =>
			{
				var size = http.Request.Query["size"].ToString().Split('x');
				if (size.Length != 2 || !int.TryParse(size[0], out var width) || !int.TryParse(size[1], out var height))
					return Results.BadRequest();
				using var picture = new Image<Rgba32>(width, height, new Rgba32(255, 255, 255));
				var png = new System.IO.MemoryStream();
				picture.SaveAsPng(png);
				return Results.Bytes(png.ToArray(), "image/png");
			});
		}
	}
}
