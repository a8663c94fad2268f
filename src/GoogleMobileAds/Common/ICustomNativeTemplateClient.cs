using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform side of a custom native template ad. Assets are looked up by key, and
    /// GetAvailableAssetNames lists the keys that GetText and GetImageByteArray accept.
    /// RecordImpression and PerformClick report display and clicks to the SDK.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the template ID of the ad, which determines its layout.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Returns the image for the asset with the given key in bytes as an
        /// array.
        /// </summary>
        /// <param name="key">Key for the image which you are trying to obtain.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Lists the keys of all assets (text and images) which are available.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Returns the text for the asset with the given key as a string.
        /// </summary>
        /// <param name="key">Key for the image which you are trying to obtain.</param>
        string GetText(string key);

        /// <summary>
        /// Informs the Google Mobile Ads SDK that an asset in the view was clicked.
        /// </summary>
        /// <param name="assetName">The key of the asset in the native custom
        /// template ad.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Informs the Google Mobile Ads SDK that the native custom template ad has
        /// been shown in your UI.
        /// </summary>
        void RecordImpression();
    }
}
