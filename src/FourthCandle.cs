/// <summary>
/// The fourth candle of level two's door puzzle.
/// </summary>
public class FourthCandle : Candle
{
}
