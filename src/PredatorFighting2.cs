/// <summary>
/// Level5's second predator: it patrols, rears and dies as PredatorEnemy1 does.
/// </summary>
public class PredatorFighting2 : PredatorEnemy1
{
}
