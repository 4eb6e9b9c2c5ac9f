// Stand-in for the Everyplay SDK: nothing records video here, so it is never supported.
public static class Everyplay
{
    public static bool IsSupported() => false;
}
