/// <summary>
/// Gacha block of a gacha/draw answer; the drawn pickels come in the answer's "pickel" block.
/// </summary>
public class CAPIData_GachaDraw
{
}
