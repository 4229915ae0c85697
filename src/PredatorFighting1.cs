/// <summary>
/// Level5's first predator: it patrols, attacks and dies as PredatorEnemy1Attack does.
/// </summary>
public class PredatorFighting1 : PredatorEnemy1Attack
{
}
