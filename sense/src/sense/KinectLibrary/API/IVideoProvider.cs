/*
 * Contract for sources that push video images to subscribers through an event.
 */
using System.Drawing;

namespace sense.KinectLibrary.API
{
	public delegate void VideoFrameHandler(Image frame);

	public interface IVideoProvider
	{
		event VideoFrameHandler OnNewFrame;
	}
}
