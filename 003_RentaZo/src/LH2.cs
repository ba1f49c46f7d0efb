/// <summary>
/// Pairs two byte fields, L and H, in one value type.
/// </summary>
public struct LH2
{
	public byte L;

    public byte H;
}
