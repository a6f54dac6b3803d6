// Stand-in for the device camera (WebCamTexture, WebCamDevice): one back camera whose frames are a blank picture of
// the requested size; until Play gives the first frame it is 16x16, as Unity reports.
namespace UnityEngine
{
	public struct WebCamDevice
	{
		public string name { get; internal set; }
		public bool isFrontFacing { get; internal set; }
	}

	public class WebCamTexture : Texture
	{
		readonly int trazenaSirina, trazenaVisina;

		public static WebCamDevice[] devices => new[] { new WebCamDevice { name = "Camera 0", isFrontFacing = false } };

		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
		{
			trazenaSirina = requestedWidth;
			trazenaVisina = requestedHeight;
			width = height = 16;
			pikseli = new Color[16 * 16];
		}

		public bool isPlaying { get; private set; }
		public int videoRotationAngle => 0;

		public void Play()
		{
			width = trazenaSirina;
			height = trazenaVisina;
			pikseli = new Color[width * height];
			isPlaying = true;
		}

		public void Stop() { isPlaying = false; }
	}
}
