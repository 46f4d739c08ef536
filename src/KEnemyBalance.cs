/// <summary>
/// Keeps a difficulty multiplier for enemies, set from the stage level when a party starts and
/// lowered when players leave. StartBalance fixes the base value and the starting head count.
/// UpdateBalance then recomputes the current value against that count on each call that sees a
/// changed count, and the properties expose both values.
/// </summary>
public class KEnemyBalance : KSingleton<KEnemyBalance>
{
    /* --- Member Variables --- */
    private float _baseBalancePoint = 1.0f;
    /// <summary>
    /// Current multiplier; it equals the base until UpdateBalance lowers it.
    /// </summary>
    private float _balancePoint = 1.0f;

    private int _playerCount = 1;
    private int _level = 1;

    // constructors
    public KEnemyBalance()
    {
    }

    protected override void OnCreate()
    {
        base.OnCreate();
    }

    /// <summary>
    /// Level 1 gives 1.0, level 2 gives 1.2 and level 3 gives 1.5, whatever the player count. Any
    /// other level keeps the earlier base, which is 1.0 on first use.
    /// </summary>
    public void StartBalance(int playerCount, byte level)
    {
        _playerCount = playerCount;
        _level = level;

        switch (level)
        {
            case 1:
                if (playerCount == 1)
                {
                    _baseBalancePoint = 1.0f;
                }
                else if (playerCount == 2)
                {
                    _baseBalancePoint = 1.0f;
                }
                else
                {
                    _baseBalancePoint = 1.0f;
                }
                break;
            case 2:
                if (playerCount == 1)
                {
                    _baseBalancePoint = 1.2f;
                }
                else if (playerCount == 2)
                {
                    _baseBalancePoint = 1.2f;
                }
                else
                {
                    _baseBalancePoint = 1.2f;
                }
                break;
            case 3:
                if (playerCount == 1)
                {
                    _baseBalancePoint = 1.5f;
                }
                else if (playerCount == 2)
                {
                    _baseBalancePoint = 1.5f;
                }
                else
                {
                    _baseBalancePoint = 1.5f;
                }
                break;
            default:
                break;
        }

        _balancePoint = _baseBalancePoint;
    }

    public float UpdateBalance(int playerCount)
    {
        // if the party started with one player, don't control the monster level.
        if (_playerCount <= 1)
            return _balancePoint;

        // When the head count is unchanged, the stored value is returned without being recomputed.
        if (_playerCount == playerCount)
            return _balancePoint;

        // Because each change is recomputed from the base, reductions don't stack across calls.
        _balancePoint = _baseBalancePoint;

        // update balance point relative to level.
        switch (_level)
        {
            // The steps are the same at every level: going from three players to two subtracts
            // 0.2, from three to one subtracts 0.3, and from two to one subtracts 0.2. Example:
            // level 3 started with three players and now down to one gives 1.5 - 0.3 = 1.2. A
            // count above the start, or a level not listed, gets the base value.
            case 1:
                if (_playerCount == 3)
                {
                    if (playerCount == 2)
                    {
                        _balancePoint -= 0.2f;
                    }
                    else if (playerCount == 1)
                    {
                        _balancePoint -= 0.3f;
                    }
                }
                else if (_playerCount == 2)
                {
                    if (playerCount == 1)
                    {
                        _balancePoint -= 0.2f;
                    }
                }
                break;
            case 2:
                if (_playerCount == 3)
                {
                    if (playerCount == 2)
                    {
                        _balancePoint -= 0.2f;
                    }
                    else if (playerCount == 1)
                    {
                        _balancePoint -= 0.3f;
                    }
                }
                else if (_playerCount == 2)
                {
                    if (playerCount == 1)
                    {
                        _balancePoint -= 0.2f;
                    }
                }

                break;
            case 3:
                if (_playerCount == 3)
                {
                    if (playerCount == 2)
                    {
                        _balancePoint -= 0.2f;
                    }
                    else if (playerCount == 1)
                    {
                        _balancePoint -= 0.3f;
                    }
                }
                else if (_playerCount == 2)
                {
                    if (playerCount == 1)
                    {
                        _balancePoint -= 0.2f;
                    }
                }
                break;
        }

        return _balancePoint;
    }
    public float baseBalancePoint
    {
        get { return _baseBalancePoint; }
    }
    public float balancePoint
    {
        get { return _balancePoint; }
    }
}
