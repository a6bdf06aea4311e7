/// <summary>
/// The third candle of level two's door puzzle.
/// </summary>
public class ThirdCandle : Candle
{
}
