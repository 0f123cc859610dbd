/*
 * Holds replaceable platform hooks that start as no-op delegates, so callers can invoke them
 * without null checks. Other code may assign real handlers.
 */
using System;

public static class WindowsGateway
{
    public static Action ShowBannerWP;
    public static Action HideBannerWP;
    public static Action ShowInterstitialWP;
    public static Action RateWP;
    public static Action QuitWP;
    public static Action Close;
    public static Action<string> TellAFriendWP;

    static WindowsGateway()
    {
        ShowBannerWP = () => { };
        HideBannerWP = () => { };
        ShowInterstitialWP = () => { };
        RateWP = () => { };
        QuitWP = () => { };
        TellAFriendWP = (a) => { };
        // By default Close quits the application.
        Close = () => { UnityEngine.Application.Quit(); };
    }
}
