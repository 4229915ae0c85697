/*
 * Holds the game's shared state in static fields. SDKManager loads these from PlayerPrefs keys
 * with the same names, or saves these starting values on first launch.
 */
using System;

public static class MyData
{
    public static String weapoStr = "012345";
    public static String SkinStr = "012345";
    
    public static int uiTypeNum = 0;
    public static int adNum = 0;
    
    public static int StartMenuOpenCount = 0;
    public static int SelectPanelOpenCount = 0;

    public static int playergoldCount = 0;

    public static int selectWeaponIndex = 0;
    public static int selectSkinIndex = 0;

    public static int signinDay = 0;
    public static int isSigninDay = 0;
    public static String dayStr="2010-1-1";
    
    public static int AddGold500Count = 0;
    
}
