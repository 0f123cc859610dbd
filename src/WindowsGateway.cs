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
        Close = () => { };
        TellAFriendWP = (a) => { };
        ShowBannerWP = () => { };
        HideBannerWP = () => { };
        ShowInterstitialWP = () => { };
        RateWP = () => { };
        QuitWP = () => { };
        TellAFriendWP = (a) => { };
        // Close is assigned last, so by default it quits the application instead of doing nothing.
        Close = () => { UnityEngine.Application.Quit(); };
    }
}
