// Stand-in for XNA's Video and VideoPlayer, which throw on MonoGame's desktop build: no video is
// decoded; a video is its width and height, and while it plays the player gives a blank frame
// of that size.
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    public class Video
    {
        public int Width, Height;
        internal Texture2D Frame;
    }

    public class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            Video video = new Video();
            video.Width = input.ReadInt32();
            video.Height = input.ReadInt32();
            GraphicsDevice device = ((IGraphicsDeviceService)input.ContentManager.ServiceProvider.GetService(typeof(IGraphicsDeviceService))).GraphicsDevice;
            video.Frame = new Texture2D(device, video.Width, video.Height);
            return video;
        }
    }

    public class VideoPlayer
    {
        Video video;

        public MediaState State { get; private set; }

        public float Volume = 1f;

        public void Play(Video video) { this.video = video; State = MediaState.Playing; }

        public void Stop() { State = MediaState.Stopped; }

        public Texture2D GetTexture() { return State == MediaState.Stopped ? null : video.Frame; }
    }
}
