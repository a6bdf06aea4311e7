/// <summary>
/// The first candle of level two's door puzzle.
/// </summary>
public class FirstCandle : Candle
{
}
