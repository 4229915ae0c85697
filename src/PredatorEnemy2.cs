/// <summary>
/// Level3's second predator: it patrols, rears and dies as PredatorEnemy1 does.
/// </summary>
public class PredatorEnemy2 : PredatorEnemy1
{
}
