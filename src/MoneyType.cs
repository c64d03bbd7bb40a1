/// <summary>
/// Dollar must stay first: the scripts cast it to int and take 0 as Dollar.
/// </summary>
public enum MoneyType
{
    Dollar,
    Gold,
    FREE
}
