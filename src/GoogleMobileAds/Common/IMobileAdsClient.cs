namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Volume and mute here apply to ads, separately from the game's own sound.
    /// </summary>
    public interface IMobileAdsClient
    {
        // Initializes the ads SDK with the application id.
        void Initialize(string appId);

        // Sets the volume used by ads.
        void SetApplicationVolume(float volume);

        // Mutes or unmutes ads.
        void SetApplicationMuted(bool muted);
    }
}
