/// <summary>
/// Build flavour. This is the standard build: every partner flag is off.
/// </summary>
public static class MMBuildConfig
{
    public static readonly bool IsWynkBuild = false;

    public static readonly bool IsCyvilioBuild = false;

    public static readonly bool Is9GamesBuild = false;

    public static readonly bool IsAdTestMode = false;

    public static readonly bool IsLordaRioIssue = false;

    /// <summary>
    /// The partner app whose install earns the free coins.
    /// </summary>
    public static readonly string ErosnowScheme = "erosnow://";

    public static readonly string LorrevioStoreLink = "https://play.google.com/store/apps/developer?id=Lorrevio";
}
