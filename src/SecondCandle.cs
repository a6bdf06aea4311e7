/// <summary>
/// The second candle of level two's door puzzle.
/// </summary>
public class SecondCandle : Candle
{
}
