using System;

namespace SmartPlay.Core
{
    /// <summary>
    /// An http:// stream; it has no length and its tags arrive while it plays.
    /// </summary>
    public class OnlineStream : PlayableObject
    {
        private string url;

        public OnlineStream(PlayerCore player, string url)
            : base(url, new AudioTagInformation())
        {
            this.url = url;
        }

        public string URL
        {
            get
            {
                return url;
            }
        }

        protected override string Name
        {
            get
            {
                return url;
            }
        }
    }
}
