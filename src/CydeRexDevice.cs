using RaltaLia.LVDacEms.LVEmsCommon;

namespace RaltaLia.Instruments.CydeRex
{
	/// <summary>
	/// The layout of the data a DAI module sends, and its reading into CydeRexData.
	/// </summary>
	internal static class CydeRexDevice
	{
		public const int NB_CHANNEL = 1;
		public const short NB_DATA_PER_CHANNEL = 4;

		/// <summary>
		/// Reads the next frame of the controller into a new CydeRexData; null when none came
		/// within the timeout.
		/// </summary>
		public static CydeRexData Read(IEmsDaiController controller, int timeoutMs)
		{
			byte[] frame = controller.ReadData(timeoutMs);
			if (frame == null)
			{
				return null;
			}
			CydeRexData data = new CydeRexData();
			System.Array.Copy(frame, data.Data, System.Math.Min(frame.Length, data.Data.Length));
			return data;
		}
	}
}
