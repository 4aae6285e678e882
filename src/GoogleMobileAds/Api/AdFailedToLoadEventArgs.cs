using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Event data passed when an ad fails to load.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the failure message.
        /// </summary>
        public string Message { get; set; }
    }
}
