public static class GlobalVariable
{
    public static bool isremoveads;
    public static string banneradmob = "banner";
    public static string interadmob = "interstitial";
    public static string mediationinteradmob = "mediation-interstitial";
    public static string mediationrewardedvideoadmob = "mediation-rewarded";
    public static bool mediationadmob;
    public static float timerad = 30f;
}
