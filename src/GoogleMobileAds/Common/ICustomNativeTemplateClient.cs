using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Represents a custom native template ad.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary> Returns the template id of the custom native ad. </summary>
        string GetTemplateId();

        /// <summary> Returns the image with the given key. </summary>
        byte[] GetImageByteArray(string key);

        /// <summary> Returns the available asset names of all resources. </summary>
        List<string> GetAvailableAssetNames();

        /// <summary> Returns the text value with the given key in string format. </summary>
        string GetText(string key);

        /// <summary> Performs a click event. </summary>
        void PerformClick(string assetName);

        /// <summary> Records an impression on an native ad object. </summary>
        void RecordImpression();
    }
}
