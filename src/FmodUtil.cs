/*
 * Turns the FMOD sound-effect and music VCAs fully on or off by setting their volume to 1 or 0.
 */
using FMODUnity;

public class FmodUtil
{
    public static void EnableSound(bool shouldEnable)
    {
        RuntimeManager.GetVCA(Sounds.SFX_VCA).setVolume(shouldEnable ? 1 : 0);
    }

    public static void EnableMusic(bool shouldEnable)
    {
        RuntimeManager.GetVCA(Sounds.MUSIC_VCA).setVolume(shouldEnable ? 1 : 0);
    }
}
