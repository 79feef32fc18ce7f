// Stand-in for Google Mobile Ads' request, size, reward and event-argument types (ad service).
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddMediationExtras(Mediation.MobvistaMediationExtras extras) { return this; }

            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class Reward : EventArgs { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}

namespace GoogleMobileAds.Api.Mediation
{
    public class MobvistaMediationExtras { }
}
