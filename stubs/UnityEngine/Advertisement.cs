// A stand-in for the Unity ads service: always ready; Show() writes one line to the console. No network.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isReady() => true;

        public static void Show() => System.Console.WriteLine("an ad was shown (ads service stand-in)");
    }
}
