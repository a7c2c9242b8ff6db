using UnityEngine;

// Where the player is now, kept on the "GlobalEco" object.
public class GlobalEco : MonoBehaviour
{
    // "星球地表" while on a planet surface.
    public string NowWhereAre;
    // A planet or moon name + "地表", or a star's name.
    public string NowWhereAreAcutally;
    // The index of the current map in MapList's planet_data. 999 means none.
    public int NowMapListIndex = 999;
}
