using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    // Summary: Event args passed in a failed to load ad event.
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// An auto-property, so it stays null unless the raiser sets it.
        /// </summary>
        public string Message { get; set; }

    }
}
