namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Assets are looked up by name. GetAvailableAssetNames lists the names to pass to the getters
    /// and PerformClick.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Returns the ID of template.
        string GetTemplateId();

        // Gets an image asset.
        byte[] GetImageByteArray(string key);

        // Gets the asset names of all available assets.
        List<string> GetAvailableAssetNames();

        // Gets a string asset.
        string GetText(string key);

        // Performs a click of the view mapped to assetName.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }
}
