/*
 * Forwards images passed to RaiseNewFrame on to OnNewFrame subscribers.
 */
using sense.KinectLibrary.API;
using System.Drawing;

namespace KinectVideo
{
	internal sealed class KinectVideoProvider : IVideoProvider
	{
		public event VideoFrameHandler OnNewFrame;

		public void RaiseNewFrame(Image frame)
		{
			// Copying the delegate first means an unsubscribe between the null check and the call
			// cannot cause a null call.
			VideoFrameHandler videoFrameHandler = OnNewFrame;
			if (videoFrameHandler != null)
			{
				videoFrameHandler(frame);
			}
		}
	}
}
